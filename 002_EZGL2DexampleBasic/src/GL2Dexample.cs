using System;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using OpenTK.Input;
using EZGL2D;

namespace EZGL2DexampleBasic
{
	public class GL2Dexample : GameWindow
	{
		private const int SCREEN_WIDTH = 800;
		private const int SCREEN_HEIGHT = 600;
		/// <summary>
		/// Loaded once in OnLoad and drawn twice per frame, so rendering relies on OnLoad having
		/// run first.
		/// </summary>
		private GL2D.SpriteGL plantSprite;
		
		public GL2Dexample():base(SCREEN_WIDTH, SCREEN_HEIGHT) {}

		protected override void OnLoad(EventArgs e)
		{
		    base.OnLoad(e);
		    VSync = VSyncMode.On;
		    Title = "EZGL2D is too easy to use it hurts!";

			plantSprite = GL2D.LoadSprite("data/EZGL2DexampleBasic/plant.png", (int)TextureMinFilter.Linear);
		}

		protected override void OnResize(EventArgs e)
		{
		    base.OnResize(e);
			// Passes the new client size on each resize, so the Width and Height based coordinates
			// below stay matched to the window.
			GL2D.Screen2D(Width, Height);
		}

		protected override void OnUpdateFrame(FrameEventArgs e)
		{
   		 	base.OnUpdateFrame(e);
		
			if (Keyboard[OpenTK.Input.Key.Escape])
   		    	Exit();
		}

		protected override void OnRenderFrame(FrameEventArgs e)
		{
		    base.OnRenderFrame(e);

			GL2D.ClearScreen();

			GL2D.EnableAntialias(true);
			GL2D.Begin2D();

			GL.Color4(0.0f, 0.7f, 0.5f, 1.0f);  // dark green
			for (int i = 0; i < 30; i++)
			{
				// Each pass insets by 10 more pixels: i = 0 passes (10, 10, Width-10, Height-10),
				// i = 29 passes (300, 300, Width-300, Height-300).
				GL2D.Box(10 + i * 10, 10 + i * 10, Width - 10 - i * 10, Height - 10 - i * 10);
			}

			GL.Color4(1.0f, 0.7f, 0.5f, 1.0f);  // LIGHT ORANGE
			GL2D.BoxFilled(100, 100, 30, 40);

			GL.Color4(0.0f, 0.0f, 1.0f, 1.0f);  // blue
			GL2D.TriangleFilled(600, 400, 750, 500, 500, 550);

			GL.Color4(0.0f, 1.0f, 0.0f, 1.0f);  // green
			// 36 passes, 0 to 350 degrees; each line crosses the window centre, 200 pixels each
			// way, so angles 180 apart draw the same line.
			for (int i=0; i<360; i+=10)
			{
				double angle = i * Math.PI * 2 / 360.0;
				// The cast truncates toward zero, so at 90 degrees the tiny cosine gives x = 0.
				int x = (int)(Math.Cos(angle) * 200);
				int y = (int)(Math.Sin(angle) * 200);
				int originX = Width / 2;
				int originY = Height / 2;
				GL2D.Line(originX + x, originY + y, originX - x, originY - y);
			}

			GL.Color4(1.0f, 1.0f, 1.0f, 1.0f);  // white
			GL2D.BlendMode(GL2D.BLEND_MODE.GL2D_ALPHA);
			// The same sprite is drawn mirrored on the left and unflipped on the right.
			GL2D.SpriteRotateScale(85, 500, 0, 1.0f, 1.0f, GL2D.SpriteGL.FLIP_H, plantSprite);
			GL2D.SpriteRotateScale(Width-85, 100, 0, 1.0f, 1.0f, GL2D.SpriteGL.FLIP_NONE, plantSprite);

			GL2D.End2D();

			SwapBuffers();

			System.Threading.Thread.Sleep(1);
		}

		[STAThread]
		public static void Main()
		{
			using (var game = new GL2Dexample())
			{
				// Requests 60 updates per second; disposing the window on exit releases its
				// resources.
				game.Run(60.0);
			}
		}
	}
}
