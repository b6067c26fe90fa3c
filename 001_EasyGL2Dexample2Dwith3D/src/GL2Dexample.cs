/*
 * Opens an 800x600 OpenTK window and draws a scene that moves with time. OnLoad starts the
 * stopwatch, loads the sprite and records a cube display list. Each frame, OnRenderFrame draws a
 * tumbling silver cube and a spiral of 512 shrinking cubes in 3D, then four spinning sprites in 2D
 * on top. OnResize passes the new size to GL2D.Screen2D. Pressing Escape deletes the display list
 * and then exits.
 */
using System;
using System.Drawing;
using System.Threading;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using OpenTK.Input;

using System.Diagnostics;
using EZGL2D;

namespace EasyGL2Dexample2Dwith3D
{
	//This is the modified version of OpenTK's Examples/OpenGL/2.0/VboTutorial.cs example
	public class GL2Dexample : GameWindow
	{
		private const int SCREEN_WIDTH = 800;
		private const int SCREEN_HEIGHT = 600;
		
		#region Variable Declarations
		
		private Stopwatch timer = new Stopwatch();
		/// <summary>
		/// Display list handle set by initCubeDisplayList, replayed by DrawCube and deleted on
		/// Escape.
		/// </summary>
		private int cubeDisplayList;
		
		private GL2D.SpriteGL magicSprite;
		
		private int frame;	//Just a counter
		
		#endregion
		
		public GL2Dexample()
			: base(SCREEN_WIDTH, SCREEN_HEIGHT) { }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			
			timer.Start();
			
			VSync = VSyncMode.On;
			Title = "EZGL2D is too easy to use it hurts!";
			
			magicSprite = GL2D.LoadSprite(@"data/EZGL2Dexample2Dwith3D/magic.png" , (int)TextureMagFilter.Linear);
			
			initCubeDisplayList();
		}
		
		protected override void OnResize(EventArgs e) {
			base.OnResize(e);
			GL2D.Screen2D(Width , Height);
		}
		
		protected override void OnUpdateFrame(FrameEventArgs e)
		{
			base.OnUpdateFrame(e);
			
			if (this.Keyboard[Key.Escape])
			{
				//Our beautiful cube :(
				GL.DeleteLists(cubeDisplayList,1);
				Exit();
			}
		}
		
		protected override void OnRenderFrame(FrameEventArgs e)
		{
			base.OnRenderFrame(e);
			frame++;
			
			// Converts to seconds, for example 2500 ms gives 2.5, which every motion below is
			// driven by.
			double time = timer.ElapsedMilliseconds * 0.001;
			
			GL2D.ClearScreen();
			
			// 3D scene here:
			GL.PolygonMode(OpenTK.Graphics.OpenGL.MaterialFace.FrontAndBack , PolygonMode.Fill);
			GL.Disable(EnableCap.Texture2D);
			GL.Enable(EnableCap.Blend);
			
			GL2D.BlendMode(GL2D.BLEND_MODE.GL2D_GLOW);
			
			GL.Color4(Color.Silver);
			// Push and Pop keep this cube's translate and rotations from carrying into the spiral.
			GL.PushMatrix();
			{
				// Each axis uses a different frequency, so x and y stay within -1 to 1 and z stays
				// within about -1.41 to 1.41.
				GL.Translate(Math.Sin(time*0.2), Math.Cos(time*0.7), Math.Cos(time)+Math.Sin(time));
				GL.Rotate(time*100,1,0,0);
				GL.Rotate(time*100,0,1,0);
				GL.Rotate(time*100,0,0,1);
				DrawCube();
			}
			GL.PopMatrix();
			
			double _speedFactor = time*.002208;
			// _speedFactor is 0 at time 0, so the spiral starts unrotated.
			double rotation = _speedFactor* 180.5 *(Math.Sin(time/1150) + 360*Math.Cos(time/2250) + 90*Math.Sin(time/1540)) ;
			// The product of three sines lies in -1 to 1, so deltaRotation ranges from -1.2111 to
			// 2.8137 degrees per cube.
			double deltaRotation = .8013 + 2.0124 * (Math.Sin(time/30) * Math.Sin(time/140) * Math.Cos(time/340));
			
			GL.PushMatrix();
			{
				// The Scale at the loop's end compounds, so cube j has size 10 times 0.989 to the
				// power j, about 0.035 for the last cube.
				GL.Scale(10,10,10);
				
				float brightness=0.0001f;
				for (int j=0;j<512;j++) {
					
					rotation+=deltaRotation;
					GL.Color4(brightness, brightness*.7, brightness*.3, brightness);
					
					GL.PushMatrix();
						GL.Rotate(rotation*1.0f,1,0,0);
						GL.Rotate(rotation*2.0f,0,1,0);
						GL.Rotate(rotation*3.0f,0,0,1);
						DrawCube();
					GL.PopMatrix();
					
					// The step grows with j cubed. At j=100 it adds about 0.00006 and at j=500
					// about 0.0079, so brightness reaches roughly 1 for the smallest, innermost
					// cubes.
					brightness+=0.0005232151f*(j*j*j*0.00000012f);
					GL.Scale(0.989, 0.989, 0.989);
				}
			}
			GL.PopMatrix();
			
			// 2D scene here:
			GL2D.Begin2D();
			// Resets the colour left at the spiral's last brightness before the sprites are drawn.
			GL.Color4(1f, 1f, 1f, 1f);
			GL2D.BlendMode(GL2D.BLEND_MODE.GL2D_ALPHA);
			
			// deltaX stays within -360 to 360 and deltaY within -240 to 240. The four sign
			// combinations below mirror the sprites about the window centre.
			float deltaX = ((float)Math.Cos(time*2)+(float)Math.Cos(time*4))*180;
			float deltaY = ((float)Math.Sin(time*3)+(float)Math.Cos(time*1))*120;
			float centerX = Width/2;
			float centerY = Height/2;
			
			GL2D.SpriteRotateScale((int)(centerX+deltaX) ,  (int)(centerY+deltaY),  (float)time*500 , 1.0f , 1.0f ,GL2D.SpriteGL.FLIP_NONE, magicSprite);
			GL2D.SpriteRotateScale((int)(centerX-deltaX) ,  (int)(centerY-deltaY),  (float)time*-500, 1.0f , 1.0f ,GL2D.SpriteGL.FLIP_NONE, magicSprite);
			GL2D.SpriteRotateScale((int)(centerX+deltaX) ,  (int)(centerY-deltaY),  (float)time*500 , 1.0f , 1.0f ,GL2D.SpriteGL.FLIP_NONE, magicSprite);
			
			GL2D.SpriteRotateScale((int)(centerX-deltaX) ,  (int)(centerY+deltaY),  (float)time*-500, 1.0f , 1.0f ,GL2D.SpriteGL.FLIP_NONE, magicSprite);
			
			GL2D.End2D();
			
			SwapBuffers();
			Thread.Sleep(1);
		}

		private void DrawCube()
		{
			GL.CallList(cubeDisplayList);
		}
		
		private void initCubeDisplayList()
		{
			cubeDisplayList = GL.GenLists(1);
			// Compile records the quads without drawing them.
			GL.NewList(cubeDisplayList , ListMode.Compile);
			{
				// Six quads, one per face, with each axis running from -1 to 1.
				GL.Begin(PrimitiveType.Quads);
				GL.Vertex3(-1.0f, -1.0f, -1.0f);
				GL.Vertex3(-1.0f, 1.0f, -1.0f);
				GL.Vertex3(1.0f, 1.0f, -1.0f);
				GL.Vertex3(1.0f, -1.0f, -1.0f);

				GL.Vertex3(-1.0f, -1.0f, -1.0f);
				GL.Vertex3(1.0f, -1.0f, -1.0f);
				GL.Vertex3(1.0f, -1.0f, 1.0f);
				GL.Vertex3(-1.0f, -1.0f, 1.0f);

				GL.Vertex3(-1.0f, -1.0f, -1.0f);
				GL.Vertex3(-1.0f, -1.0f, 1.0f);
				GL.Vertex3(-1.0f, 1.0f, 1.0f);
				GL.Vertex3(-1.0f, 1.0f, -1.0f);

				GL.Vertex3(-1.0f, -1.0f, 1.0f);
				GL.Vertex3(1.0f, -1.0f, 1.0f);
				GL.Vertex3(1.0f, 1.0f, 1.0f);
				GL.Vertex3(-1.0f, 1.0f, 1.0f);

				GL.Vertex3(-1.0f, 1.0f, -1.0f);
				GL.Vertex3(-1.0f, 1.0f, 1.0f);
				GL.Vertex3(1.0f, 1.0f, 1.0f);
				GL.Vertex3(1.0f, 1.0f, -1.0f);

				GL.Vertex3(1.0f, -1.0f, -1.0f);
				GL.Vertex3(1.0f, 1.0f, -1.0f);
				GL.Vertex3(1.0f, 1.0f, 1.0f);
				GL.Vertex3(1.0f, -1.0f, 1.0f);
				GL.End();
				
			}
			GL.EndList();
		}

		[STAThread]
		public static void Main()
		{
			using (GL2Dexample example = new GL2Dexample())
			{
				// Run(60) requests 60 updates per second, and using disposes the window when Run
				// returns.
				example.Run(60);
			}
		}
	}
}
