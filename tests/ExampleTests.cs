using System;
using System.Linq;
using Xunit;

namespace EZGL2D.Tests
{
	/// <summary>
	/// One test a job: each example's window, run as its Main runs it, shows what it draws.
	/// The art is a white placeholder, so sprites show as white, or in the colour that tints them.
	/// </summary>
	public class ExampleTests
	{
		[Fact]
		public void CubeTunnelGlowsUnderSpinningSprites()
		{
			// The tunnel's rings are coloured by their brightness b as (b, 0.7b, 0.3b): orange glow.
			// The silver cube passing in front of the tunnel's core hides it at times, so the window
			// is read until it shows.
			Func<(int r, int g, int b), bool> orange = p => p.r > p.g && p.g > p.b && p.r - p.b > 50;
			Pixels shown = Pixels.RunExample("001_EasyGL2Dexample2Dwith3D", () => new EasyGL2Dexample2Dwith3D.GL2Dexample(),
				until: window => window.Count(orange) > 100);
			Assert.True(shown.Count(orange) > 100);
			Assert.True(shown.Count(p => p == (255, 255, 255)) >= 64 * 64);
		}

		[Fact]
		public void BasicShapesAndSpritesAreDrawn()
		{
			Pixels shown = Pixels.RunExample("002_EZGL2DexampleBasic", () => new EZGL2DexampleBasic.GL2Dexample());
			Assert.Equal((255, 178, 128), shown[65, 70]);    // orange box from (30,40) to (100,100)
			Assert.Equal((0, 0, 255), shown[617, 483]);      // blue triangle
			Assert.True(shown[400, 200].g > 150);            // smoothed vertical green line through the centre
			Assert.Equal((255, 255, 255), shown[85, 500]);   // the two plants
			Assert.Equal((255, 255, 255), shown[715, 100]);
			Assert.True(shown[10, 300].g > 80 && shown[10, 300].r == 0); // outer box, smoothed
		}

		[Fact]
		public void TextIsPrintedPlainCentredAndWaving()
		{
			Pixels shown = Pixels.RunExample("003_EZGL2DexampleFont", () => new EZGL2DexampleFont.GL2Dexample());
			// print(16, 16, ...) of 18 characters 16 pixels square covers x 16 to 304, y 16 to 32.
			Assert.Equal((255, 255, 255), shown[16, 16]);
			Assert.Equal((255, 255, 255), shown[303, 31]);
			Assert.Equal((0, 0, 0), shown[304, 16]);
			Assert.Equal((0, 0, 0), shown[16, 32]);
			// printCenter's 21 characters, 336 pixels, stand from x 152 to 488 on the 640 width.
			Assert.Equal((0, 0, 0), shown[151, 100]);
			Assert.Equal((255, 255, 255), shown[152, 100]);
			Assert.Equal((255, 255, 255), shown[487, 115]);
			Assert.Equal((0, 0, 0), shown[488, 100]);
			// printSine at y 200 with height 16: its first three characters do not stand level.
			int[] tops = Enumerable.Range(0, 3)
				.Select(i => Enumerable.Range(184, 48).First(y => shown[24 + 16 * i, y] == (255, 255, 255))).ToArray();
			Assert.True(tops.Distinct().Count() > 1);
		}

		[Fact]
		public void ParticlesFlyOverGreenBackground()
		{
			Pixels shown = Pixels.RunExample("004_EZGL2DexampleParticles", () => new EZGL2DexampleParticles.GL2Dexample());
			int green = shown.Count(p => p == (26, 204, 102));
			int black = shown.Count(p => p == (0, 0, 0));
			Assert.True(green > 800 * 600 / 2);
			// The emitters spray 16x16 bullets, tinted black.
			Assert.True(black > 16 * 16);
		}

		[Fact]
		public void SpritesAreFlippedTintedRotatedAndAnimated()
		{
			Pixels shown = Pixels.RunExample("005_EZGL2DexampleSprites", () => new EZGL2DexampleSprites.GL2Dexample());
			Assert.Equal((255, 255, 255), shown[20, 20]);     // plain plant
			Assert.Equal((255, 0, 0), shown[64, 404]);        // tinted plants
			Assert.Equal((0, 255, 0), shown[234, 404]);
			Assert.Equal((0, 0, 255), shown[404, 404]);
			Assert.Equal((0, 255, 255), shown[574, 404]);
			Assert.Equal((255, 255, 255), shown[100, 240]);   // magic sprites
			Assert.Equal((255, 255, 255), shown[540, 240]);
			Assert.Equal((255, 255, 255), shown[320, 380]);   // animated atlas frame
		}

		[Fact]
		public void GameShowsLevelPlayerAndHints()
		{
			Pixels shown = Pixels.RunExample("006_GL2DexampleJump", () => new GL2DexampleJump.GL2Dexample());
			Assert.Equal((255, 255, 255), shown[16, 16]);     // '+' tile
			Assert.Equal((255, 255, 255), shown[48, 464]);    // '#' tile
			Assert.Equal((0, 0, 0), shown[336, 432]);         // empty cell
			Assert.Equal((255, 255, 255), shown[320, 48]);    // "[Arrow Keys]->Move" from x 32 to 608
			Assert.Equal((255, 255, 255), shown[400, 80]);    // "[Space]->Jump" from x 32 to 448
			Assert.Equal((0, 0, 0), shown[460, 80]);
			// The player, 33x39, falls from (96,192) down a column that is empty to the floor.
			int player = 0;
			for (int x = 100; x < 120; x++)
				for (int y = 192; y < 448; y++)
					if (shown[x, y] == (255, 255, 255))
						player++;
			Assert.True(player >= 20 * 39);
		}
	}
}
