/*
 * Ties the window to the player, level map, font and sprite sets. load must run first. After that,
 * each frame update moves the player against the map, and render draws the map, the player and the
 * help text.
 */
using EZGL2D;
using OpenTK;
using Key = OpenTK.Input.Key;

namespace GL2DexampleJump.Game 
{
	internal class Engine 
	{
		
		private GameWindow gameWindow;
	
		private int frame = 0;
		
		private Player player = new Player();
		private LevelMap levelMap = new LevelMap();

		private FontGL fontProto = new FontGL();
		private GL2D.SpriteGL[] tileImages;
		private GL2D.SpriteGL[] sonicImages;
		
	
		public Engine(GameWindow gameWindow) 
		{
			this.gameWindow = gameWindow;
	
		}

		/// <summary>
		/// The sprite count is the atlas length divided by four values per sprite, 32 / 4 = 8. The
		/// 20 by 15 map of 32 px tiles fills the 640 by 480 screen.
		/// </summary>
		public void load() 
		{		
			GL2D.Screen2D(gameWindow.Width, gameWindow.Height);
			
			// load font
			fontProto.loadFont("data/EZGL2DexampleJump/protofont.png", 32, 32, GL2D.SpriteGL.FILTER_NEAREST);
			
			// load tile set
			tileImages = GL2D.LoadTileSet("data/EZGL2DexampleJump/tiles.png", Constants.TILE_SIZE, Constants.TILE_SIZE, GL2D.SpriteGL.FILTER_NEAREST);
			
			// load sprite sheet
			sonicImages = GL2D.LoadSpriteSet("data/EZGL2DexampleJump/sonic.png", AtlasCoords.sonicTextureCoords.Length / 4, AtlasCoords.sonicTextureCoords, 
					GL2D.SpriteGL.FILTER_NEAREST);
	
			// initialize map
			levelMap.init(20, 15, Constants.TILE_SIZE, tileImages);

		}

		public void resize() 
		{
			GL2D.Screen2D(gameWindow.Width, gameWindow.Height);		
		}
		
		public void update() 
		{
			frame++;
			// update player state and position
			player.update(levelMap, gameWindow);
			
			// update the game map
			levelMap.update(0);
		}
	
		public void render() 
		{
			GL2D.ClearScreen();
			GL2D.Begin2D();
			
			//render level map
			levelMap.renderMap();
			//render Sonic
			player.render(sonicImages);
			fontProto.print(32, 32, "[Arrow Keys]->Move");
			fontProto.print(32, 64, "[Space]->Jump");
			GL2D.End2D();
		}
	}
}
