/*
 * Opens an 800 by 600 borderless window that advances a particle system on each update tick and
 * draws it on each render pass. OnLoad passes the window size to Screen2D and loads the sprite
 * that the render pass hands to the particles. OnResize repeats the Screen2D call with the new
 * size, and Escape exits.
 */
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using OpenTK.Input;
using EZGL2D;
using static EZGL2D.GL2D;
using System.Threading;

namespace EZGL2DexampleParticles
{
  public class GL2Dexample : GameWindow
  {
    private const int SCREEN_WIDTH = 800;
    private const int SCREEN_HEIGHT = 600;
    private SpriteGL bulletSprite;

    /// <summary>
    /// At most 2047 particles live at once; the system keeps one more slot, 2048 in all, for
    /// swapping.
    /// </summary>
    ParticleSystem particles = new ParticleSystem(2048-1);
    
    public GL2Dexample(): base( SCREEN_WIDTH, SCREEN_HEIGHT )
    {
    }
    
	protected override void OnLoad(System.EventArgs e)
	{
		base.OnLoad(e);
		VSync = VSyncMode.On;
		Title = "EZGL2D is too easy to use it hurts!";
		WindowBorder = WindowBorder.Hidden;
		GL2D.Screen2D( Width, Height);
		
		bulletSprite = GL2D.LoadSprite("data/EZGL2DexampleParticles/bullet.png",(int)TextureMinFilter.Linear );
	}

	protected override void OnResize(System.EventArgs e)
	{
		base.OnResize(e);
		GL2D.Screen2D( Width, Height);
	}
	
	protected override void OnUpdateFrame(FrameEventArgs e)
	{
		base.OnUpdateFrame(e);
		
		// Passes the current Width and Height rather than the constants, so resizing the window
		// changes the bounds given to the particles.
		particles.update( Width, Height );
		
		if( Keyboard[Key.Escape] ) Exit();
	}
	
	protected override void OnRenderFrame(FrameEventArgs e)
	{
		base.OnRenderFrame(e);
		
        GL2D.ClearScreen();
        GL2D.Begin2D();
		
		GL.Color4( 0.1f, 0.8f, 0.4f, 1.0f );
        GL2D.BoxFilled( 0, 0, SCREEN_WIDTH, SCREEN_HEIGHT );
		// Black is set as the current color just before the particles are drawn.
		GL.Color4( 0.0f, 0.0f, 0.0f, 1.0f );
        
        particles.draw( bulletSprite);
		
		GL2D.End2D();
		SwapBuffers();
		
        Thread.Sleep(1);		
	}
	[System.STAThread]
	public static void Main()
	{
		using(GL2Dexample example = new GL2Dexample())
		{
			//Load the OpenTK.GameWindow with 60ups
			example.Run(60.0);
		}
	}
  }
}
