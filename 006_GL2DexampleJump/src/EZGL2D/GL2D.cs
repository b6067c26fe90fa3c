using System;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using Bitmap = System.Drawing.Bitmap;
using BitmapData = System.Drawing.Imaging.BitmapData;
using ImageLockMode = System.Drawing.Imaging.ImageLockMode;
using Rectangle = System.Drawing.Rectangle;

namespace EZGL2D {
	/// <summary>
	/// Easy 2D drawing over OpenGL's fixed function pipeline: sprites loaded from image files,
	/// lines, boxes and triangles, in window pixels between Begin2D and End2D.
	/// </summary>
	public static class GL2D
	{
		/// <summary>
		/// One image or sub-image of a texture: its size in pixels and its texture coordinates.
		/// </summary>
		public class SpriteGL
		{
			// Bit flags: FLIP_H | FLIP_V flips both ways.
			public const int FLIP_NONE = 0;
			public const int FLIP_H = 1;
			public const int FLIP_V = 2;
			public const int FILTER_NEAREST = (int)TextureMinFilter.Nearest;

			public int textureID;
			public int width, height;
			public float u1, v1, u2, v2;

			public SpriteGL(int textureID, int textureWidth, int textureHeight, int x, int y, int width, int height)
			{
				this.textureID = textureID;
				this.width = width;
				this.height = height;
				u1 = x / (float)textureWidth;
				v1 = y / (float)textureHeight;
				u2 = (x + width) / (float)textureWidth;
				v2 = (y + height) / (float)textureHeight;
			}
		}

		public enum BLEND_MODE { GL2D_ALPHA, GL2D_GLOW, GL2D_BLENDED, GL2D_TRANS }

		private static int screenWidth, screenHeight;

		/// <summary>
		/// Sets the viewport and a perspective projection that looks at the origin, for drawing
		/// in 3D before Begin2D.
		/// </summary>
		public static void Screen2D(int width, int height)
		{
			screenWidth = width;
			screenHeight = height;
			GL.Viewport(0, 0, width, height);
			GL.MatrixMode(MatrixMode.Projection);
			Matrix4 perspective = Matrix4.CreatePerspectiveFieldOfView(MathHelper.PiOver4, width / (float)height, 0.1f, 100.0f);
			GL.LoadMatrix(ref perspective);
			GL.MatrixMode(MatrixMode.Modelview);
			GL.LoadIdentity();
			GL.Translate(0, 0, -5);
		}

		/// <summary>
		/// Until End2D, coordinates are window pixels with (0,0) at the top-left.
		/// </summary>
		public static void Begin2D()
		{
			GL.MatrixMode(MatrixMode.Projection);
			GL.PushMatrix();
			GL.LoadIdentity();
			GL.Ortho(0, screenWidth, screenHeight, 0, -1, 1);
			GL.MatrixMode(MatrixMode.Modelview);
			GL.PushMatrix();
			GL.LoadIdentity();
		}

		public static void End2D()
		{
			GL.MatrixMode(MatrixMode.Projection);
			GL.PopMatrix();
			GL.MatrixMode(MatrixMode.Modelview);
			GL.PopMatrix();
		}

		public static void ClearScreen()
		{
			GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
		}

		public static void SetColor(float r, float g, float b, float a)
		{
			GL.Color4(r, g, b, a);
		}

		/// <summary>
		/// ALPHA blends by alpha, GLOW and BLENDED add light, TRANS leaves transparent pixels out
		/// and draws the rest opaque.
		/// </summary>
		public static void BlendMode(BLEND_MODE mode)
		{
			GL.Enable(EnableCap.Blend);
			GL.Disable(EnableCap.AlphaTest);
			switch (mode)
			{
				case BLEND_MODE.GL2D_ALPHA:
					GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
					break;
				case BLEND_MODE.GL2D_GLOW:
					GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.One);
					break;
				case BLEND_MODE.GL2D_BLENDED:
					GL.BlendFunc(BlendingFactorSrc.One, BlendingFactorDest.One);
					break;
				case BLEND_MODE.GL2D_TRANS:
					GL.Disable(EnableCap.Blend);
					GL.Enable(EnableCap.AlphaTest);
					GL.AlphaFunc(AlphaFunction.Greater, 0);
					break;
			}
		}

		public static void EnableAntialias(bool on)
		{
			if (on)
				GL.Enable(EnableCap.LineSmooth);
			else
				GL.Disable(EnableCap.LineSmooth);
		}

		public static SpriteGL LoadSprite(string file, int filter)
		{
			int width, height;
			int texture = LoadTexture(file, filter, out width, out height);
			return new SpriteGL(texture, width, height, 0, 0, width, height);
		}

		/// <summary>
		/// Cuts the image into tiles of equal size, row by row from the top-left.
		/// </summary>
		public static SpriteGL[] LoadTileSet(string file, int tileWidth, int tileHeight, int filter)
		{
			int width, height;
			int texture = LoadTexture(file, filter, out width, out height);
			int columns = width / tileWidth;
			SpriteGL[] sprites = new SpriteGL[columns * (height / tileHeight)];
			for (int i = 0; i < sprites.Length; i++)
			{
				sprites[i] = new SpriteGL(texture, width, height, i % columns * tileWidth, i / columns * tileHeight, tileWidth, tileHeight);
			}
			return sprites;
		}

		/// <summary>
		/// Cuts count sprites out of the image, each from four ints of coords: x, y, width, height.
		/// </summary>
		public static SpriteGL[] LoadSpriteSet(string file, int count, int[] coords, int filter)
		{
			int width, height;
			int texture = LoadTexture(file, filter, out width, out height);
			SpriteGL[] sprites = new SpriteGL[count];
			for (int i = 0; i < count; i++)
			{
				sprites[i] = new SpriteGL(texture, width, height, coords[i * 4], coords[i * 4 + 1], coords[i * 4 + 2], coords[i * 4 + 3]);
			}
			return sprites;
		}

		private static int LoadTexture(string file, int filter, out int width, out int height)
		{
			using (Bitmap bitmap = new Bitmap(file))
			{
				width = bitmap.Width;
				height = bitmap.Height;
				BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly,
					System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				int texture = GL.GenTexture();
				GL.BindTexture(TextureTarget.Texture2D, texture);
				GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgba, width, height, 0,
					PixelFormat.Bgra, PixelType.UnsignedByte, data.Scan0);
				bitmap.UnlockBits(data);
				GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, filter);
				GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, filter);
				return texture;
			}
		}

		/// <summary>
		/// Draws the sprite at its own size with its top-left corner at x, y.
		/// </summary>
		public static void Sprite(int x, int y, int flip, SpriteGL sprite)
		{
			DrawQuad(x, y, x + sprite.width, y + sprite.height, flip, sprite);
		}

		/// <summary>
		/// Draws the sprite centred on x, y, rotated by angle degrees and scaled; a negative scale
		/// mirrors it.
		/// </summary>
		public static void SpriteRotateScale(int x, int y, float angle, float scaleX, float scaleY, int flip, SpriteGL sprite)
		{
			GL.PushMatrix();
			GL.Translate(x, y, 0);
			GL.Rotate(angle, 0, 0, 1);
			GL.Scale(scaleX, scaleY, 1);
			DrawQuad(-sprite.width / 2.0f, -sprite.height / 2.0f, sprite.width / 2.0f, sprite.height / 2.0f, flip, sprite);
			GL.PopMatrix();
		}

		/// <summary>
		/// Stretches the sprite along the segment from x1, y1 to x2, y2, width pixels thick.
		/// </summary>
		public static void SpriteOnLine(int x1, int y1, int x2, int y2, int width, SpriteGL sprite)
		{
			GL.PushMatrix();
			GL.Translate(x1, y1, 0);
			GL.Rotate(Math.Atan2(y2 - y1, x2 - x1) * 180.0 / Math.PI, 0, 0, 1);
			float length = (float)Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
			DrawQuad(0, -width / 2.0f, length, width / 2.0f, SpriteGL.FLIP_NONE, sprite);
			GL.PopMatrix();
		}

		private static void DrawQuad(float x1, float y1, float x2, float y2, int flip, SpriteGL sprite)
		{
			float u1 = sprite.u1, v1 = sprite.v1, u2 = sprite.u2, v2 = sprite.v2;
			if ((flip & SpriteGL.FLIP_H) != 0)
			{
				u1 = sprite.u2;
				u2 = sprite.u1;
			}
			if ((flip & SpriteGL.FLIP_V) != 0)
			{
				v1 = sprite.v2;
				v2 = sprite.v1;
			}
			GL.Enable(EnableCap.Texture2D);
			GL.BindTexture(TextureTarget.Texture2D, sprite.textureID);
			GL.Begin(PrimitiveType.Quads);
			GL.TexCoord2(u1, v1);
			GL.Vertex2(x1, y1);
			GL.TexCoord2(u2, v1);
			GL.Vertex2(x2, y1);
			GL.TexCoord2(u2, v2);
			GL.Vertex2(x2, y2);
			GL.TexCoord2(u1, v2);
			GL.Vertex2(x1, y2);
			GL.End();
		}

		public static void Line(int x1, int y1, int x2, int y2)
		{
			GL.Disable(EnableCap.Texture2D);
			GL.Begin(PrimitiveType.Lines);
			GL.Vertex2(x1, y1);
			GL.Vertex2(x2, y2);
			GL.End();
		}

		/// <summary>
		/// Box and BoxFilled take two opposite corners.
		/// </summary>
		public static void Box(int x1, int y1, int x2, int y2)
		{
			DrawBox(PrimitiveType.LineLoop, x1, y1, x2, y2);
		}

		public static void BoxFilled(int x1, int y1, int x2, int y2)
		{
			DrawBox(PrimitiveType.Quads, x1, y1, x2, y2);
		}

		private static void DrawBox(PrimitiveType type, int x1, int y1, int x2, int y2)
		{
			GL.Disable(EnableCap.Texture2D);
			GL.Begin(type);
			GL.Vertex2(x1, y1);
			GL.Vertex2(x2, y1);
			GL.Vertex2(x2, y2);
			GL.Vertex2(x1, y2);
			GL.End();
		}

		public static void TriangleFilled(int x1, int y1, int x2, int y2, int x3, int y3)
		{
			GL.Disable(EnableCap.Texture2D);
			GL.Begin(PrimitiveType.Triangles);
			GL.Vertex2(x1, y1);
			GL.Vertex2(x2, y2);
			GL.Vertex2(x3, y3);
			GL.End();
		}
	}
}
