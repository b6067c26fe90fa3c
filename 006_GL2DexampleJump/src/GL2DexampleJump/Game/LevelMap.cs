/*
 * Stores a grid of tile ids indexed [column, row], built from a fixed text layout where '#'
 * becomes 1, '+' becomes 2 and every other character stays 0. renderMap draws each nonzero cell
 * with atlas entry id - 1 at its pixel position. Collision reads the same array through getMap and
 * treats any nonzero cell as solid.
 */
using EZGL2D;

namespace GL2DexampleJump.Game 
{

	
	public class LevelMap 
	{
		private GL2D.SpriteGL[] tileAtlas;
	
		private int width;
		private int height;
		private int[,] map;
		private int tileSize = Constants.TILE_SIZE;
	
	
		public LevelMap()
		{
	
		}
	
		public void init(int width, int height, int tileSize, GL2D.SpriteGL[] tileAtlas) 
		{
			this.tileAtlas = tileAtlas;
			this.width = width;
			this.height = height;
			this.tileSize = tileSize;
			
			map = new int[width, height];
			for (int j = 0; j < height; j++) 
			{
				for (int i = 0; i < width; i++) 
				{	
					map[i,j] = 0;
				}
			}	
			
			// build level map
			string[] lines = new string[]
						{
							"++++++++++++++++++++" ,
							"+                  +" ,
							"+                  +" ,
							"+               ++++" ,
							"+       ##         +" ,
							"++++++         +   +" ,
							"+                  +" ,
							"+                  +" ,
							"+   ##### # #      +" ,
							"+                  +" ,
							"+              +++++" ,
							"+##                +" ,
							"+    ###  ++++     +" ,
							"+                  +" ,
							"+##################+"
						};
			
			// Rows come from the layout, so height must not exceed its 15 lines, and a line
			// shorter than width leaves its remaining cells at 0.
			for (int j = 0; j < height; j++)
			{
				for (int i = 0, len = lines[j].Length; i < len; i++) 
				{
					int c = lines[j][i];
					if (c > 0) {
						switch (c) 
						{
							case '#' :
								map[i,j] = 1;
								break;
							case '+' :
								map[i,j] = 2;
								break;
						}
					}
				}
			}
		}
	
		public void fill(int value) 
		{
			for (int j = 0; j < height; j++) {
				for (int i = 0; i < width; i++) {	
					map[i,j] = value;
				}
			}
		}
	
		public void update(float speed) 
		{
			updateMap(speed);
		}
	
		public void updateMap(float speed) 
		{	
	
		}
	
		public void renderMap() 
		{
			for (int j = 0; j < height; j++) {
				for (int i = 0; i < width; i++) {	
					int c = map[i,j];
					if (c > 0) {
						int x = i * tileSize;
			 			int y = j * tileSize;
						// Cell (3, 5) with 32 px tiles draws at (96, 160).
						GL2D.Sprite(x, y, GL2D.SpriteGL.FLIP_NONE, tileAtlas[c-1]);	
					}
				}
			}
		}
		//getters and setters
		public int getWidth() 
		{
			return width;
		}
		
		public int getHeight() 
		{			
			return height;
		}

		public int getTileSize() 
		{
			return tileSize;
		}

		/// <summary>
		/// Changing width or height alters the bounds that fill and renderMap loop over, not the
		/// size of the array built by init.
		/// </summary>
		public void setWidth(int width)
		{
			this.width = width;
		}
		
		public void setHeight(int height) {			
			this.height = height;
		}

		public void setTileSize(int tileSize) {			
			this.tileSize = tileSize;
		}
		
		/// <summary>
		/// Returns the array itself, so callers share the live cells.
		/// </summary>
		public int[,] getMap() {
			return map; 
		}
		
	}
}
