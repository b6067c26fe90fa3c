using GL2DexampleJump.Game;
using Xunit;
using CollisionType = GL2DexampleJump.Game.Collision.CollisionType;

namespace EZGL2D.Tests
{
	/// <summary>
	/// The platform game's rules: its level map, and the player's collisions on it.
	/// </summary>
	public class GameRulesTests
	{
		private readonly LevelMap levelMap = new LevelMap();
		private readonly Player player = new Player();   // 28 wide, 38 high

		public GameRulesTests()
		{
			levelMap.init(20, 15, 32, null);
		}

		private CollisionType Move(float x, float y, float dx, float dy)
		{
			player.setX(x);
			player.setY(y);
			player.setDx(dx);
			player.setDy(dy);
			return Collision.collideOnMap(player, levelMap);
		}

		[Fact]
		public void MapHoldsOneForHashTwoForPlusAndZeroForBlanks()
		{
			int[,] map = levelMap.getMap();
			Assert.Equal(2, map[0, 0]);
			Assert.Equal(1, map[1, 14]);
			Assert.Equal(1, map[4, 8]);
			Assert.Equal(0, map[3, 8]);
			Assert.Equal(0, map[1, 1]);
		}

		[Fact]
		public void PlayerLandsOnFloorsAndStopsAtWallsAndCeilings()
		{
			// The floor row 14 starts at y 448: the player lands with its feet a pixel above it.
			Assert.Equal(CollisionType.COLLIDE_FLOOR, Move(96, 405, 0, 5));
			Assert.Equal(409, player.getY());
			Assert.Equal(1, player.getDy());

			// In the air, running right into the border at x 608, and left into the one ending at 32.
			Assert.Equal(CollisionType.COLLIDE_WALL, Move(578, 200, 2.5f, 0));
			Assert.Equal(579, player.getX());
			Assert.Equal(CollisionType.COLLIDE_WALL, Move(34, 200, -2.5f, 0));
			Assert.Equal(33, player.getX());

			// Rising into the top border, whose row ends at y 32.
			Assert.Equal(CollisionType.COLLIDE_CEILING, Move(96, 40, 0, -9));
			Assert.Equal(33, player.getY());
			Assert.Equal(0, player.getDy());
		}

		[Fact]
		public void FreePlayerMovesAndGravityPullsIt()
		{
			Assert.Equal(CollisionType.COLLIDE_NONE, Move(96, 200, 2.5f, -2));
			Assert.Equal(98.5f, player.getX());
			Assert.Equal(198, player.getY());
			Assert.Equal(-2 + Constants.GRAVITY, player.getDy(), 5);
			Assert.Equal(CollisionType.COLLIDE_NONE, Move(96, 200, -2.5f, 2));
			Assert.Equal(93.5f, player.getX());
			Assert.Equal(202, player.getY());
			Assert.Equal(2 + Constants.GRAVITY, player.getDy(), 5);
		}
	}
}
