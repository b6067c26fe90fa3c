using System;
using System.IO;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using Xunit;

[assembly: Xunit.v3.Parallelization(Mode = Xunit.Sdk.ParallelMode.None)]

namespace EZGL2D.Tests
{
	/// <summary>
	/// What a window shows, read back with GL.ReadPixels and addressed as GL2D draws: (0,0) at the
	/// top-left, y growing downward.
	/// </summary>
	class Pixels
	{
		private readonly byte[] rgba;
		private readonly int width, height;

		public Pixels(int width, int height, ReadBufferMode buffer)
		{
			this.width = width;
			this.height = height;
			rgba = new byte[width * height * 4];
			GL.ReadBuffer(buffer);
			GL.ReadPixels(0, 0, width, height, PixelFormat.Rgba, PixelType.UnsignedByte, rgba);
		}

		public (int r, int g, int b) this[int x, int y]
		{
			get
			{
				int i = ((height - 1 - y) * width + x) * 4;
				return (rgba[i], rgba[i + 1], rgba[i + 2]);
			}
		}

		public int Count(Func<(int r, int g, int b), bool> match)
		{
			int count = 0;
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
					if (match(this[x, y]))
						count++;
			return count;
		}

		/// <summary>
		/// Runs an example's window as its Main does, from its own folder as the README starts it,
		/// and returns what the window showed after a few frames, or once it shows what until asks
		/// for, read for at most 50 frames.
		/// </summary>
		public static Pixels RunExample(string folder, Func<GameWindow> create, Func<Pixels, bool> until = null)
		{
			string root = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(root, "EZGL2D.slnx")))
				root = Path.GetDirectoryName(root);
			Directory.SetCurrentDirectory(Path.Combine(root, folder));
			using (GameWindow window = create())
			{
				Pixels shown = null;
				int frames = 0, updates = 0;
				// A frame's RenderFrame event comes after the frame before it was swapped; Mesa keeps
				// the swapped picture in the back buffer, where it is read. Frames are counted from
				// the first update on, as a fast renderer draws several before it.
				window.UpdateFrame += (sender, e) => updates++;
				window.RenderFrame += (sender, e) =>
				{
					if (updates > 0 && ++frames >= 4)
					{
						shown = new Pixels(window.Width, window.Height, ReadBufferMode.Back);
						if (until == null || until(shown) || frames == 50)
							window.Exit();
					}
				};
				window.Run(60.0);
				return shown;
			}
		}
	}
}
