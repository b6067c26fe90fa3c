/*
 * Opens a 640x480 OpenTK window that loads sprites in OnLoad, advances counters and reads arrow
 * keys in OnUpdateFrame, and draws in OnRenderFrame. The fields frame, angle, megaFrame,
 * chickFrame, px and py are written by the update pass and read by the render pass. Sprites exist
 * only after OnLoad, so rendering depends on OnLoad having run first. Each frame's drawing sits
 * between Begin2D and End2D, followed by SwapBuffers.
 */
using System;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using EZGL2D;
using System.Threading;

namespace EZGL2DexampleSprites
{
    public class GL2Dexample : GameWindow
    {
        private const int SCREEN_WIDTH = 640;
        private const int SCREEN_HEIGHT = 480;

		private GL2D.SpriteGL plantSprite, magicSprite;
		private GL2D.SpriteGL[] atlasSprites, femaleSprites;
		/// <summary>
		/// px and py are the arrow-key sprite's position; speed is pixels moved per update for each
		/// held key.
		/// </summary>
		private float px = 320.0f, py = 80, speed = 5, angle;
		private int frame, megaFrame, chickFrame;

        public GL2Dexample() : base(SCREEN_WIDTH, SCREEN_HEIGHT)
		{
		}
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			VSync = VSyncMode.On;
			Title = "EZ Sprites!";
			
			// Called again in OnResize so the 2D projection keeps matching the window size.
			GL2D.Screen2D(Width, Height);

            plantSprite = GL2D.LoadSprite("data/EZGL2DexampleSprites/plant.png", (int)TextureMinFilter.Linear);
			magicSprite = GL2D.LoadSprite("data/EZGL2DexampleSprites/magic.png", (int)TextureMinFilter.Linear);
			// Atlas.atlasCoords.Length / 4 gives 60 / 4 = 15 sprites.
			atlasSprites = GL2D.LoadSpriteSet("data/EZGL2DexampleSprites/atlas.png",
				Atlas.atlasCoords.Length / 4, Atlas.atlasCoords, (int)TextureMinFilter.Linear);
			// Nearest filtering keeps the 32x32 tiles sharp when they are drawn at scale 2.
			femaleSprites = GL2D.LoadTileSet("data/EZGL2DexampleSprites/female.png", 32, 32, (int)TextureMinFilter.Nearest);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			
			GL2D.Screen2D(Width, Height);
		}

		protected override void OnUpdateFrame(FrameEventArgs e)
		{
			base.OnUpdateFrame(e);

			frame++;
			angle += 5.0f;

			// True on every eighth update, so at 60 updates per second the animations step 7.5
			// times a second.
			if ((frame & 7) == 0)
			{
				// megaFrame cycles 0 to 7 and chickFrame cycles 0 to 2.
				megaFrame++;
				if (megaFrame > 7)
				{
					megaFrame = 0;
				}

				chickFrame++;
				if (chickFrame > 2)
				{
					chickFrame = 0;
				}
			}

			if (Keyboard[OpenTK.Input.Key.Up])
			{
				py -= speed;
			}
			if (Keyboard[OpenTK.Input.Key.Down])
			{
				py += speed;
			}
			if (Keyboard[OpenTK.Input.Key.Left])
			{
				px -= speed;
			}
			if (Keyboard[OpenTK.Input.Key.Right])
			{
				px += speed;
			}
			if (Keyboard[OpenTK.Input.Key.Escape])
				Exit();
		}

		protected override void OnRenderFrame(FrameEventArgs e)
		{
			base.OnRenderFrame(e);
			
			GL2D.ClearScreen();

            GL2D.Begin2D();

			GL2D.SetColor(1, 1, 1, 1);
			GL2D.BlendMode(GL2D.BLEND_MODE.GL2D_ALPHA);
			GL2D.Sprite(0, 0, GL2D.SpriteGL.FLIP_NONE, plantSprite);
			GL2D.Sprite(170, 0, GL2D.SpriteGL.FLIP_H, plantSprite);
			GL2D.Sprite(340, 0, GL2D.SpriteGL.FLIP_V, plantSprite);
			GL2D.Sprite(510, 0, GL2D.SpriteGL.FLIP_H | GL2D.SpriteGL.FLIP_V, plantSprite);

			GL2D.BlendMode(GL2D.BLEND_MODE.GL2D_ALPHA);
			GL2D.SetColor(1, 0, 0, 1);
			GL2D.Sprite(0, 340, GL2D.SpriteGL.FLIP_NONE, plantSprite);
			GL2D.SetColor(0, 1, 0, 1);
			GL2D.Sprite(170, 340, GL2D.SpriteGL.FLIP_H, plantSprite);
			GL2D.SetColor(0, 0, 1, 1);
			GL2D.Sprite(340, 340, GL2D.SpriteGL.FLIP_V, plantSprite);
			GL2D.SetColor(0, 1, 1, 1);
			GL2D.Sprite(510, 340, GL2D.SpriteGL.FLIP_H | GL2D.SpriteGL.FLIP_V, plantSprite);
			GL2D.SetColor(1, 1, 1, 1);

			GL2D.BlendMode(GL2D.BLEND_MODE.GL2D_ALPHA);
			// Both scales swing between -2 and 2 at slightly different rates.
			float scaleX = (float)System.Math.Sin(frame / 20.0) * 2;
			float scaleY = (float)System.Math.Sin(frame / 25.0) * 2;
			GL2D.SpriteRotateScale(100, 240, angle, scaleX, scaleY, GL2D.SpriteGL.FLIP_NONE, magicSprite);
			// Negating angle and both scales makes the second sprite spin and scale opposite to
			// the first.
			GL2D.SpriteRotateScale(540, 240, -angle, -scaleX, -scaleY, GL2D.SpriteGL.FLIP_NONE, magicSprite);
			GL2D.BlendMode(GL2D.BLEND_MODE.GL2D_BLENDED);
			// w steps from frame to frame + 350, giving 36 segments around an ellipse.
			for (int w = frame; w < 360 + frame; w += 10)
			{
				double x1 = System.Math.Sin(frame / 30.0) * 220 * System.Math.Cos((w) * System.Math.PI / 180);
				double y1 = System.Math.Sin(frame / 80.0) * 120 * System.Math.Sin((w) * System.Math.PI / 180);
				double x2 = System.Math.Sin(frame / 130.0) * 170 * System.Math.Cos((w + 20) * System.Math.PI / 180);
				double y2 = System.Math.Sin(frame / 40.0) * 160 * System.Math.Sin((w + 20) * System.Math.PI / 180);
				// size runs from 0 to 4. The inner loop runs once per whole step below it, so size
				// 2.3 gives three passes and a width of 15 - 2 * 2 = 11. When size is 0, nothing
				// is drawn.
				double size = System.Math.Abs(4 * System.Math.Sin(frame / 20.0));
				GL2D.SetColor((float)System.Math.Abs(System.Math.Sin(frame / 10.0)),
							(float)System.Math.Abs(System.Math.Sin(frame / 30.0)),
							(float)System.Math.Abs(System.Math.Sin(frame / 40.0)), 1);
				
				for (int k = 0; k < size; k++)
				{
					GL2D.SpriteOnLine(320 + (int)x1, 240 + (int)y1, 320 + (int)x2,
							240 + (int)y2, 15 - ((int)size * 2), atlasSprites[12]);
				}
			}
			GL2D.BlendMode(GL2D.BLEND_MODE.GL2D_TRANS);
			GL2D.SetColor(1, 1, 1, 1);
			// megaFrame 0 to 7 selects atlas entries 1 to 8.
			GL2D.SpriteRotateScale(320, 400, 0, 2, 2, GL2D.SpriteGL.FLIP_NONE, atlasSprites[1 + megaFrame]);

			// Offsets 0, 4, 8 and 12, plus chickFrame 0 to 2, use the first three tiles of each
			// group of four.
			GL2D.SpriteRotateScale(100, 90, 0, 2, 2, GL2D.SpriteGL.FLIP_NONE, femaleSprites[0 + chickFrame]);
			GL2D.SpriteRotateScale(250, 90, 0, 2, 2, GL2D.SpriteGL.FLIP_NONE, femaleSprites[4 + chickFrame]);
			GL2D.SpriteRotateScale(400, 90, 0, 2, 2, GL2D.SpriteGL.FLIP_NONE, femaleSprites[8 + chickFrame]);
			GL2D.SpriteRotateScale(550, 90, 0, 2, 2, GL2D.SpriteGL.FLIP_NONE, femaleSprites[12 + chickFrame]);

			GL2D.BlendMode(GL2D.BLEND_MODE.GL2D_BLENDED);
			GL2D.SpriteRotateScale((int)px, (int)py, -angle, 1, 1, GL2D.SpriteGL.FLIP_NONE, plantSprite);

            GL2D.End2D();

            SwapBuffers();
            Thread.Sleep(1);
        }

		[STAThread]
		public static void Main()
		{
			using (GL2Dexample example = new GL2Dexample())
			{
				// Runs updates at 60 per second; disposing the window when Run returns.
				example.Run(60.0);
			}
		}
    }
}
