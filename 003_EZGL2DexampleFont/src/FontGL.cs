/*
 * Draws strings as rows of font tiles, one tile per character, stepping right by the stored
 * character width; loadFont must run first, and the centred and sine variants only work out
 * positions before drawing.
 */
using System;
using EZGL2D;

namespace EZGL2DexampleFont
{
    class FontGL
    {
        GL2D.SpriteGL[] fontSet;
        private int charWidth = 16;
        private int charHeight = 16;
        public FontGL()
        {
 
        }
        public void loadFont(string filename, int charWidth, int charHeight, int filtermode)
        {
            this.charWidth = charWidth;
            this.charHeight = charHeight;
            // Tiles are indexed in image order, which print and printSine read starting from the
            // space character.
            fontSet = GL2D.LoadTileSet(filename, charWidth, charHeight, filtermode);
        }

        public void print(int x, int y, string text)
        {
            int count = text.Length;
            for (int i = 0; i < count; i++)
            {
                // Subtracting 32 maps space to tile 0 and '!' to tile 1.
                int c = text[i] - 32;
                GL2D.Sprite(x, y, GL2D.SpriteGL.FLIP_NONE, fontSet[c]);
                x += charWidth;
            }
        }
        public void printCenter(int x,int y, string text, int screenWidth)
        {
            int textLength = text.Length;
            // The x passed in is replaced; for example, a 640-pixel screen with 10 characters 16
            // pixels wide gives (640 - 160) / 2 = 240.
            x = (screenWidth - (textLength * charWidth)) / 2;
            print(x, y, text);
        }

        public void printSine(int x, int y, string text, int height, int cycles, int startAngle)
        {
            int textLength = text.Length;
            if (textLength == 0)
                return;
            // Integer division runs before the multiply, so 10 characters and 2 cycles give 36 * 2
            // = 72 degrees per character.
            int increment = 360 / textLength * cycles;
           
            for (int i = 0; i < textLength; i++)
            {
                int c = text[i] - 32;
                // Converts degrees to radians, so the offset ranges from -height to +height around
                // y.
                float yoffset = (float)Math.Sin(startAngle * Math.PI / 180) * height;
                GL2D.Sprite(x, (int)yoffset + y, GL2D.SpriteGL.FLIP_NONE, fontSet[c]);
                x += charWidth;
                startAngle += increment; 
            }
        }
        public void printCenterSine(int x, int y, string text, int screenWidth, int height, int cycles, int startAngle)
        {
            int textLength = text.Length;
            x = (screenWidth - (textLength * charWidth)) / 2;
            printSine(x, y, text, height, cycles, startAngle);
        }
    }
}
