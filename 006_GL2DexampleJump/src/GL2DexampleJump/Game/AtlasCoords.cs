namespace GL2DexampleJump.Game 
{	
	/// <summary>
	/// Pixel rectangles of the player frames in the sprite sheet, four ints each: x, y, width,
	/// height.
	/// </summary>
	public class AtlasCoords 
	{
		/* Sprite Texture Atlas */
        // Sonic //*  X  Y    W  H*/
		
        public static int[] sonicTextureCoords = new int[] {
			1, 1, 33, 39,
			1, 42, 33, 39,
			1, 83, 33, 39,
			36, 1, 33, 39,
			71, 1, 33, 39,
			36, 42, 33, 39,
			36, 83, 33, 39,
			71, 42, 33, 39
		};
	}
}
