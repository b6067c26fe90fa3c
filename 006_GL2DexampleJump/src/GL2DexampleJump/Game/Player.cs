/*
 * Turns the arrow and space keys into a velocity and a movement state on each update, lets
 * Collision move the player against the map, then picks the sprite frame and flip. A jump is
 * allowed only after a floor contact made while Space is released, so holding Space does not jump
 * again on landing.
 */
using EZGL2D;
using OpenTK;
using Key = OpenTK.Input.Key;

namespace GL2DexampleJump.Game 
{

	public class Player : Entity 
	{
		private enum DIRECTION {
			RIGHT, LEFT
		}
		private enum STATE {
			STANDING, RUNNING, JUMPING
		}
		
		private float JUMP_HEIGHT = 9;
		private bool canJump;
		private DIRECTION direction;
		private STATE state;
		private int flipmode = GL2D.SpriteGL.FLIP_NONE;
		private int ticks;
	
	
		public Player() 
		{
			width = 28;
			height = 38;
			x = 96;
			y = 192;
			speed = 2.5f;
			// Because dy is not negative, the first update probes the floor rather than the
			// ceiling.
			dy = 1;
			canJump = false;
		}
		
		public void update(LevelMap levelMap, GameWindow gameWindow) 
		{
			dx = 0;
			// A jump lasts until the player lands.
			if (state != STATE.JUMPING) {
				state = STATE.STANDING;
			}
		
			if (gameWindow.Keyboard[Key.Right]) {
				dx = speed;
				if (state != STATE.JUMPING) { 
					state = STATE.RUNNING;
				}
				direction = DIRECTION.RIGHT;
			}
		
			// Left is checked after Right, so holding both keys moves left.
			if (gameWindow.Keyboard[Key.Left]) {
				dx = -speed;
				if (state != STATE.JUMPING) { 
					state = STATE.RUNNING;
				}
				direction = DIRECTION.LEFT;
			}
		
			if (gameWindow.Keyboard[Key.Space] && canJump) {
				dy = -JUMP_HEIGHT;
				canJump = false;
				state = STATE.JUMPING;
			}
			
			Collision.CollisionType ct = Collision.collideOnMap(this, levelMap);
			if (ct == Collision.CollisionType.COLLIDE_FLOOR) {
				if (state == STATE.JUMPING) {
					state = STATE.STANDING;
				}
				if (!gameWindow.Keyboard[Key.Space]) {
					canJump = true;		
				}
			}else {
				canJump = false;
			}
			
			tileX = (int)(x / Constants.TILE_SIZE);
			tileY = (int)(y / Constants.TILE_SIZE);
		
			flipmode = GL2D.SpriteGL.FLIP_NONE;
			if (direction == DIRECTION.LEFT) {
				flipmode = GL2D.SpriteGL.FLIP_H;		
			}
 
			ticks++;
			// frame advances every fourth update and wraps within 0..3. Running (baseFrame 0) uses
			// atlas entries 0-3 and standing uses 4-7, while jumping keeps the last base.
			if ((ticks & 0x03) == 0) {
				frame = (frame + 1) & 3;
			}
			switch (state) 
			{
				case STATE.RUNNING :
					baseFrame = 0;
					break;
				case STATE.STANDING :
					baseFrame = 4;
					break;
				case STATE.JUMPING :
					break;
			}
		
		}
	
		public void render(GL2D.SpriteGL[] imageAtlas) 
		{
			GL2D.Sprite((int)x, (int)y, flipmode, imageAtlas[baseFrame + frame]);	
		}
		
	}//end class Player
}
