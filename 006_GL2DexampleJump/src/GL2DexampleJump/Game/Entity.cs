/*
 * Holds the position, size, velocity, animation and tile-cell state of a sprite, exposed through
 * plain getters, setters and add methods. Collision reads and writes these members to move an
 * entity, and Player adds input and drawing.
 */
using EZGL2D;

namespace GL2DexampleJump.Game 
{
	/// <summary>
	/// Entity is the parent class of all game sprites.
	/// </summary>
	public class Entity 
	{
		/// <summary>
		/// x and y are the top-left corner in pixels; collision treats x + width as the right edge
		/// and y + height as the bottom.
		/// </summary>
		protected float x;
		protected float y;
		/// <summary>
		/// Velocity in pixels per update, applied by Collision.collideOnMap only when the path is
		/// clear.
		/// </summary>
		protected float dx;
		protected float dy;
		protected int frame;
		protected int baseFrame;
		protected int tileX;
		protected int tileY;
		protected float width = 32, height = 32;
		protected float speed = 2.5f;
		protected int numFrames = 1;

	
		public Entity() 
		{
		
		}
	
		/// <summary>
		/// These are not virtual, and Player's versions take parameters, so they are overloads
		/// rather than overrides.
		/// </summary>
		public void update() { /* empty */ }
	
		public void render() { /* empty */ }
	

		// getters
		public float getWidth() { 
	      return width;
	    }

	    public float getHeight() {
	      return height;
	    }
	
	    public float getX() {
	      return x;
	    }

	    public float getY() {
	      return y;
	    }

	    public float getSpeed() { 
	      return speed;
	    }

	    public int getBaseFrame() {
	      return baseFrame;
	    }

	    public int getNumFrames() { 
	      return numFrames;
	    }

	    public void setWidth(float width) {
	      this.width = width;
	    }

	    public void setHeight(float height) {
	      this.height = height;
	    }

	    public void setX(float x) {
	      this.x = x;
	    }

	    public void addX(float x) {
	      this.x += x;
	    }

	    public void setY(float y) {
	      this.y = y;
	    }

	    public void addY(float y) {
	      this.y += y;
	    }
	
	    public float getDx() {
	    	return dx;
	    }

	    public float getDy()
	    {
	    	return dy;
	    }

	    public void setDx(float dx) {
	    	this.dx = dx;
	    }

	    public void setDy(float dy)
	    {
	    	this.dy = dy;
	    }

	    /// <summary>
	    /// Gravity enters here: at 0.4 per update, a jump starting at dy = -9 stops rising after
	    /// about 23 free updates, since 9 / 0.4 = 22.5.
	    /// </summary>
	    public void addDy(float y) 
	    {
	    	dy += y;
	    }

	    public void setSpeed(float speed) 
	    { 
	      this.speed = speed;
	    }

	    public void setBaseFrame(int baseFrame) {
	      this.baseFrame = baseFrame;
	    }

	    public void setNumFrames(int numFrames) { 
	      this.numFrames = numFrames;
	    }

	    public int getTileX() {
	    	return tileX;
	    }
	
	    public int getTileY() {
	    	return tileY;
	    }

	    public void setTileX(int tileX) {
	    	this.tileX = tileX;
	    }

	    public void setTileY(int tileY) {
	    	this.tileY = tileY;
	    }	
	}	
}
