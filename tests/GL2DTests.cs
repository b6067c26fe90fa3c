/*
 * Checks the GL2D behaviour the examples depend on by drawing into a 128x64 window and reading the
 * pixels back. The test class writes one 48x32 PNG sheet and every test loads sprites from it.
 * Each test's constructor sets up the projection, clears the screen and calls Begin2D. A test
 * draws and then calls Shown, which ends 2D mode and reads the back buffer before any swap.
 * Dispose closes the window after each test.
 */
using System;
using System.Drawing;
using System.IO;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using Xunit;
using SpriteGL = EZGL2D.GL2D.SpriteGL;

namespace EZGL2D.Tests
{
	/// <summary>
	/// The GL2D rules that the examples rest on, drawn in a 128x64 window and read back before the swap.
	/// </summary>
	public class GL2DTests : IDisposable
	{
		private static readonly string sheet = MakeSheet();
		private readonly GameWindow window = new GameWindow(128, 64);

		public GL2DTests()
		{
			// Begin2D's orthographic projection uses the size stored here, so pixel coordinates
			// match the 128x64 window.
			GL2D.Screen2D(128, 64);
			GL2D.ClearScreen();
			GL2D.Begin2D();
		}

		public void Dispose()
		{
			window.Dispose();
		}

		/// <summary>
		/// 48x32 in tiles of 16: red, green, clear on the first row; blue, white, half-transparent
		/// white on the second.
		/// </summary>
		private static string MakeSheet()
		{
			string file = Path.Combine(Path.GetTempPath(), "ezgl2d-test-sheet.png");
			using (Bitmap bitmap = new Bitmap(48, 32))
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				// The clear leaves tile 2, at x 32 to 48 on the top row, fully transparent.
				graphics.Clear(Color.Transparent);
				graphics.FillRectangle(Brushes.Red, 0, 0, 16, 16);
				graphics.FillRectangle(Brushes.Lime, 16, 0, 16, 16);
				graphics.FillRectangle(Brushes.Blue, 0, 16, 16, 16);
				graphics.FillRectangle(Brushes.White, 16, 16, 16, 16);
				graphics.FillRectangle(new SolidBrush(Color.FromArgb(128, 255, 255, 255)), 32, 16, 16, 16);
				bitmap.Save(file);
			}
			return file;
		}

		private Pixels Shown()
		{
			GL2D.End2D();
			return new Pixels(128, 64, ReadBufferMode.Back);
		}

		[Fact]
		public void TileSetsAreCutRowByRowAndSpriteSetsByCoordinates()
		{
			// 48/16 gives 3 columns and 32/16 gives 2 rows, so there are 6 tiles: tiles[1] is
			// green (top row, second column) and tiles[3] is blue (second row, first column).
			SpriteGL[] tiles = GL2D.LoadTileSet(sheet, 16, 16, SpriteGL.FILTER_NEAREST);
			// Sprite 0 is the 16x16 white tile at (16,16). Sprite 1 is 32x16 from (0,16) and spans
			// blue then white, which the checks at x 72, 88 and 104 trace.
			SpriteGL[] sprites = GL2D.LoadSpriteSet(sheet, 2, new[] { 16, 16, 16, 16, 0, 16, 32, 16 }, SpriteGL.FILTER_NEAREST);
			Assert.Equal(6, tiles.Length);
			GL2D.Sprite(0, 0, SpriteGL.FLIP_NONE, tiles[1]);
			GL2D.Sprite(16, 0, SpriteGL.FLIP_NONE, tiles[3]);
			GL2D.Sprite(64, 0, SpriteGL.FLIP_NONE, sprites[0]);
			GL2D.Sprite(64, 32, SpriteGL.FLIP_NONE, sprites[1]);
			Pixels shown = Shown();
			Assert.Equal((0, 255, 0), shown[8, 8]);
			Assert.Equal((0, 0, 255), shown[24, 8]);
			Assert.Equal((0, 0, 0), shown[40, 8]);         // a sprite is drawn at its own size
			Assert.Equal((255, 255, 255), shown[72, 8]);
			Assert.Equal((0, 0, 0), shown[72, 24]);
			Assert.Equal((0, 0, 255), shown[72, 40]);
			Assert.Equal((255, 255, 255), shown[88, 40]);
			Assert.Equal((0, 0, 0), shown[104, 40]);
		}

		[Fact]
		public void SpritesAreFlippedRotatedMirroredAndStretched()
		{
			// Red, green over blue, white.
			SpriteGL square = GL2D.LoadSpriteSet(sheet, 1, new[] { 0, 0, 32, 32 }, SpriteGL.FILTER_NEAREST)[0];
			// The 32x32 square has red at top-left, green at top-right, blue at bottom-left and
			// white at bottom-right. FLIP_H brings green to the left, FLIP_V brings blue to the
			// top, and both together bring white to the top-left.
			GL2D.Sprite(0, 0, SpriteGL.FLIP_H, square);
			GL2D.Sprite(32, 0, SpriteGL.FLIP_V, square);
			GL2D.Sprite(64, 0, SpriteGL.FLIP_H | SpriteGL.FLIP_V, square);
			GL2D.SpriteRotateScale(16, 48, 90, 1, 1, SpriteGL.FLIP_NONE, square);
			GL2D.SpriteRotateScale(48, 48, 0, -1, 1, SpriteGL.FLIP_NONE, square);
			// The line is 64 pixels long, so the quad spans x 64 to 128 and y 44 to 52. The red
			// and green top half fills y 44 to 48, and nothing is drawn at y 42.
			GL2D.SpriteOnLine(64, 48, 128, 48, 8, square);
			Pixels shown = Shown();
			Assert.Equal((0, 255, 0), shown[8, 8]);
			Assert.Equal((255, 0, 0), shown[24, 8]);
			Assert.Equal((0, 0, 255), shown[40, 8]);
			Assert.Equal((255, 255, 255), shown[72, 8]);
			Assert.Equal((0, 0, 255), shown[8, 40]);       // turned 90 degrees clockwise on screen
			Assert.Equal((255, 0, 0), shown[24, 40]);
			Assert.Equal((0, 255, 0), shown[40, 40]);      // mirrored by the negative scale
			Assert.Equal((255, 0, 0), shown[80, 46]);      // stretched along the line, 8 pixels thick
			Assert.Equal((0, 255, 0), shown[120, 46]);
			Assert.Equal((0, 0, 0), shown[96, 42]);
		}

		[Fact]
		public void BoxesTakeOppositeCornersInEitherOrder()
		{
			GL2D.SetColor(1, 0, 0, 1);
			// The corners are given in reverse order, yet the fill still covers x 10 to 30 and y 5
			// to 20.
			GL2D.BoxFilled(30, 20, 10, 5);
			GL2D.Box(60, 60, 40, 40);
			Pixels shown = Shown();
			Assert.Equal((255, 0, 0), shown[20, 12]);
			Assert.Equal((0, 0, 0), shown[35, 12]);
			Assert.Equal((0, 0, 0), shown[20, 2]);
			Assert.Equal((0, 0, 0), shown[50, 50]);        // an outline leaves its inside empty
			// The top edge at y 40 may rasterise onto row 39 or row 40, so the check accepts
			// either row but not both.
			Assert.True(shown[50, 39].r + shown[50, 40].r == 255);
		}

		[Fact]
		public void BlendModesMixAddOrCutOut()
		{
			SpriteGL[] tiles = GL2D.LoadTileSet(sheet, 16, 16, SpriteGL.FILTER_NEAREST);
			GL2D.SetColor(1, 0, 0, 1);
			GL2D.BoxFilled(0, 0, 128, 64);
			GL2D.BlendMode(GL2D.BLEND_MODE.GL2D_ALPHA);
			// Blue at alpha 0.5 over red gives about 127 red and 127 blue. The range allows for
			// rounding.
			GL2D.SetColor(0, 0, 1, 0.5f);
			GL2D.BoxFilled(0, 0, 16, 64);
			GL2D.BlendMode(GL2D.BLEND_MODE.GL2D_GLOW);
			// GLOW adds green scaled by alpha 0.5, about 127, on top of full red.
			GL2D.SetColor(0, 1, 0, 0.5f);
			GL2D.BoxFilled(16, 0, 32, 64);
			GL2D.BlendMode(GL2D.BLEND_MODE.GL2D_BLENDED);
			// BLENDED adds the green unscaled, which gives yellow (255,255,0).
			GL2D.BoxFilled(32, 0, 48, 64);
			GL2D.BlendMode(GL2D.BLEND_MODE.GL2D_TRANS);
			// With white colour the tiles are not tinted. The alpha test drops transparent tile 2,
			// so red shows through, and draws half-transparent tile 5 fully opaque white.
			GL2D.SetColor(1, 1, 1, 1);
			GL2D.Sprite(48, 0, SpriteGL.FLIP_NONE, tiles[2]);
			GL2D.Sprite(48, 16, SpriteGL.FLIP_NONE, tiles[5]);
			Pixels shown = Shown();
			Assert.InRange(shown[8, 8].r, 126, 129);
			Assert.InRange(shown[8, 8].b, 126, 129);
			Assert.InRange(shown[24, 8].g, 126, 129);
			Assert.Equal(255, shown[24, 8].r);
			Assert.Equal((255, 255, 0), shown[40, 8]);
			Assert.Equal((255, 0, 0), shown[56, 8]);
			Assert.Equal((255, 255, 255), shown[56, 24]);
		}
	}
}
