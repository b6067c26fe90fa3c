/*
 * Hosts the game in an OpenTK window: OnLoad creates and loads an Engine bound to this window, and
 * later resize, update and render events are passed to it. Each rendered frame is presented, and
 * Escape ends the game.
 */
using System;
using OpenTK;
using GL2DexampleJump.Game;
using System.Threading;

namespace GL2DexampleJump
{
	public class GL2Dexample : GameWindow
	{
		private Engine gameEngine;
		
		public GL2Dexample() : base(Constants.SCREEN_WIDTH, Constants.SCREEN_HEIGHT)
		{
		}
		
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.VSync = VSyncMode.On;
			this.Title = "Sonic style game?  No problem!";
			// The engine is created only here, so the later overrides rely on OnLoad having run
			// first.
			gameEngine = new Game.Engine(this);
			gameEngine.load();
		}
		//http://www.opentk.com/node/2265
		protected override void OnResize(EventArgs e)
		{
		   base.OnResize(e);
		   gameEngine.resize();
		}

		protected override void OnUpdateFrame(FrameEventArgs e)
		{
			base.OnUpdateFrame(e);
			gameEngine.update();

			if (Keyboard[OpenTK.Input.Key.Escape])
			{
				Exit();
			}
		}
		
		protected override void OnRenderFrame(FrameEventArgs e)
		{
			base.OnRenderFrame(e);
			gameEngine.render();
			
			// Present what the engine just drew.
			this.SwapBuffers();
			System.Threading.Thread.Sleep(1);
		}

		[STAThread]
		public static void Main()
		{
			using (GL2Dexample game = new GL2Dexample())
			{
				// Asks for 60 update ticks per second.
				game.Run(60.0);
			}
		}
	}
}
