/*
 * Draws text as a row of fixed-size glyph sprites cut from one tile-set image. loadFont must run
 * before any print call, since it fills the glyph array and sets the step width. The centering and
 * sine-wave variants only work out a start x or a per-glyph vertical offset, then draw the same
 * way.
 */
using System;
using EZGL2D;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using Bitmap = System.Drawing.Bitmap;
using ImageLockMode = System.Drawing.Imaging.ImageLockMode;
using PixelFormat = System.Drawing.Imaging.PixelFormat;

namespace EZGL2D {
	public class FontGL
	{
		private GL2D.SpriteGL[] fontSet;
		private int charWidth = 16;
		private int charHeight = 16;

		public FontGL() 
		{
	        
	    }
		
		public void loadFont(string filename, int charWidth, int charHeight, int filtermode) {
			this.charWidth = charWidth;
			this.charHeight = charHeight;
			fontSet = GL2D.LoadTileSet(filename, charWidth, charHeight, filtermode);
		}
	
		public void print(int x, int y, string text) {		
			int length = text.Length;
			for (int i = 0; i < length; i++) {
				// The glyph index is the character code minus 32, so character 32 (space) maps to
				// glyph 0, and every character must land inside fontSet.
				int o = text[i] - 32;
				GL2D.Sprite(x, y, GL2D.SpriteGL.FLIP_NONE, fontSet[o]);
				x += charWidth;
			}
		}
		
		public void printCenter(int x, int y, string text, int screenWidth) {	
			int length = text.Length;
			// Centers using charWidth from the last loadFont: 18 characters at 32 px span 576,
			// giving (640 - 576) / 2 = 32.
			x = (screenWidth - (length * charWidth)) / 2;
			print(x, y, text);
		}
		
		public void printSine(int x, int y, string text, int height, int cycles, int startAngle) 
		{	
			int length = text.Length;
			if (length == 0) {
				return;
			}
			// The division comes before the multiply: 7 characters and 2 cycles give 360 / 7 = 51,
			// then 102 degrees per glyph.
			int increment = 360 / length * cycles;
			for (int i = 0; i < length; i++) 
			{
				int o = text[i] - 32;
				float ySine = (float) Math.Sin(startAngle * Math.PI / 180.0) * height;
				GL2D.Sprite(x, (int) ySine + y, GL2D.SpriteGL.FLIP_NONE, fontSet[o]);
				x += charWidth;
				startAngle += increment;
			}
		}
		
		public void printCenterSine(int x, int y, String text, int screenWidth, int height, int cycles, int startAngle) 
		{	int length = text.Length;
			x = (screenWidth - (length * charWidth)) / 2;
			printSine(x, y, text, height, cycles, startAngle);
		}	
	}//end FontGL
}//end namespace
