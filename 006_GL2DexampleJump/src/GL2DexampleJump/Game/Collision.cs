/*
 * Moves an entity by its velocity against a tile grid, stopping it flush beside solid tiles (any
 * cell value above zero). Horizontal movement is resolved first, so the vertical probe uses the x
 * that has just been updated. The two probe methods leave the tile where they stopped in shared
 * static fields, and collideOnMap then reads those fields to snap the entity beside that tile.
 */
namespace GL2DexampleJump.Game 
{
	public class Collision 
	{
	    public enum CollisionType { COLLIDE_NONE, COLLIDE_FLOOR, COLLIDE_WALL, COLLIDE_CEILING }
	   
	    private static int tileX = 0;
		private static int tileY = 0;
	
	    public static bool collideWalls(float offset, Entity e, LevelMap levelMap) 
		{
	    	
			int x = (int) (e.getX() + offset);
	
			int y = (int) (e.getY());
	    	int height = (int) (e.getHeight());
	    	
	     	int yy = y - (y % Constants.TILE_SIZE);
	    	int yyh = y + height; 
	    	
	    	tileX = x / Constants.TILE_SIZE;
	    	tileY = yy / Constants.TILE_SIZE;
	    	
			int[,] map = levelMap.getMap();

		    // Walks down one column, one tile per step, from the row holding the top edge to the
		    // row holding y + height: y = 100 and height 38 check rows 3 and 4.
		    for (; yy <= yyh; yy += Constants.TILE_SIZE) 
		    {
		    	if (map[tileX, tileY] > 0) 
				{
		    		return true;
		    	}
		    	tileY++;
		    }
		    return false;
		}
	
		public static bool collideFloors(float offset, Entity e, LevelMap levelMap) 
		{	
	    	int x = (int) (e.getX());
			int y = (int) (e.getY() + offset);
	
	    	int width = (int) (e.getWidth());
	    	
	    	int xx = x - (x % Constants.TILE_SIZE);
	    	int xxw = x + width;
	    	
	    	tileX = xx / Constants.TILE_SIZE;
			tileY = y / Constants.TILE_SIZE;
	    	
	 		int[,] map = levelMap.getMap();
	    	
	    	for (; xx <= xxw; xx += Constants.TILE_SIZE) 
	    	{
	    		if (map[tileX, tileY] > 0) 
				{
	    			return true;
	    		}
	    		tileX++;
	    	}
	    	return false;
	    }
	
		public static CollisionType collideOnMap(Entity e, LevelMap levelMap) 
		{
	    	tileX = 0; tileY = 0;
	    	CollisionType ct = CollisionType.COLLIDE_NONE;
	    		
	    	if (e.getDx() > 0) 
	    	{
	    		if (collideWalls(e.getDx() + e.getWidth(), e, levelMap))
	    		{
	    			// Snaps to the left of the hit tile with a 1 px gap: tile 5 and width 28 give
	    			// x = 160 - 28 - 1 = 131.
	    			e.setX(tileX * Constants.TILE_SIZE - e.getWidth() - 1);
	    			ct = CollisionType.COLLIDE_WALL;
	    		}else { //no collision move e
	    			e.addX(e.getDx());
	    		}
	    	}else if (e.getDx() < 0) 
			{
	    		if (collideWalls(e.getDx(), e, levelMap))
				{
	    			e.setX((tileX + 1) * Constants.TILE_SIZE + 1);
	    			ct = CollisionType.COLLIDE_WALL;
	    		}else { //no collision move e
	    			e.addX(e.getDx());
	    		}
	    	}
	    	
			// A vertical hit replaces a wall result, so when both happen the vertical type is
			// returned.
			if (e.getDy() < 0) 
			{ 
	    		if (collideFloors(e.getDy(), e, levelMap))
				{
	    			e.setY((tileY + 1) * Constants.TILE_SIZE + 1);
	    			e.setDy(0);
	    			ct = CollisionType.COLLIDE_CEILING;
	    		}else { //no collision move e
	    			e.addY(e.getDy());
	    			e.addDy(Constants.GRAVITY);
	    		}
	    	}else if (collideFloors(e.getDy() + e.getHeight(), e, levelMap))
			{
	    		e.setY(tileY * Constants.TILE_SIZE - e.getHeight() - 1);
	    		// With dy = 1, the next floor probe lands one pixel below the feet, inside the
	    		// floor row, so a standing entity reports COLLIDE_FLOOR on every update.
	    		e.setDy(1);
	    		ct = CollisionType.COLLIDE_FLOOR;
	    	}else { //no collision move e
	    			e.addY(e.getDy());
	    			e.addDy(Constants.GRAVITY);
	    	}
	    	return ct;
	  
	    }
	}
}
