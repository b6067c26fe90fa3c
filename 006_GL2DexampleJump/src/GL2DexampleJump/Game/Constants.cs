/*
 * Screen size, tile edge length and per-update gravity shared across the game.
 */
namespace GL2DexampleJump.Game 
{
	public class Constants 
	{
		public const int SCREEN_WIDTH = 640;
		public const int SCREEN_HEIGHT = 480;
		public const int TILE_SIZE = 32;
		public const float GRAVITY = 0.4f; 
	
		public Constants() 
		{
		
		}
	}
}
