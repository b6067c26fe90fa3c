/*
 * Holds the layout of the atlas image as a flat table, four integers per sprite, which GL2Dexample
 * hands to LoadSpriteSet.
 */
namespace EZGL2DexampleSprites
{
    class Atlas
    {
        /// <summary>
        /// Fifteen groups of four, so Length / 4 gives 15; entries 1 to 8 are the animation frames
        /// and entry 12 is the line sprite.
        /// </summary>
        public static int[] atlasCoords = {
        1, 115, 4, 4,
        147, 1, 38, 38,
        1, 67, 38, 38,
        67, 1, 38, 38,
        67, 41, 38, 38,
        67, 81, 38, 38,
        107, 1, 38, 38,
        107, 41, 38, 38,
        107, 81, 38, 38,
        187, 1, 34, 33,
        1, 1, 64, 64,
        1, 107, 6, 6,
        223, 1, 32, 32,
        147, 75, 29, 29,
        147, 41, 32, 32 };
    }

}
