/*
 * Opens a 640x480 window, loads a font sheet cut into 16x16 tiles, and each frame prints four
 * lines of text in 2D with alpha blending. Two of the lines take angle, which each update raises
 * by 4, so their waving moves along from frame to frame.
 */
using System;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using EZGL2D;

namespace EZGL2DexampleFont
{
	/// <summary>
	/// Draws text from a font tile sheet with FontGL: plain, centred, and waving on a sine.
	/// </summary>
	public class GL2Dexample : GameWindow
	{
		private const int SCREEN_WIDTH = 640;
		private const int SCREEN_HEIGHT = 480;
		private FontGL font = new FontGL();
		private int angle;

		public GL2Dexample() : base(SCREEN_WIDTH, SCREEN_HEIGHT) {}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			VSync = VSyncMode.On;
			Title = "EZ Fonts!";

			// The path is relative to the working directory, so the example has to be started from
			// its own folder.
			font.loadFont("data/EZGL2DexampleFont/font.png", 16, 16, (int)TextureMinFilter.Nearest);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Begin2D builds its pixel projection from the size stored here, so text stays in
			// window pixels after every resize.
			GL2D.Screen2D(Width, Height);
		}

		protected override void OnUpdateFrame(FrameEventArgs e)
		{
			base.OnUpdateFrame(e);

			// Moves the waves along.
			angle += 4;

			if (Keyboard[OpenTK.Input.Key.Escape])
				Exit();
		}

		protected override void OnRenderFrame(FrameEventArgs e)
		{
			base.OnRenderFrame(e);

			GL2D.ClearScreen();
			GL2D.Begin2D();

			GL2D.BlendMode(GL2D.BLEND_MODE.GL2D_ALPHA);
			font.print(16, 16, "Hello from FontGL!");
			font.printCenter(0, 100, "Centred on the screen", Width);
			font.printSine(16, 200, "Waving text", 16, 1, angle);
			font.printCenterSine(0, 300, "Centred and waving twice", Width, 16, 2, angle);

			GL2D.End2D();

			SwapBuffers();

			System.Threading.Thread.Sleep(1);
		}

		[STAThread]
		public static void Main()
		{
			using (GL2Dexample example = new GL2Dexample())
			{
				example.Run(60.0);
			}
		}
	}
}
