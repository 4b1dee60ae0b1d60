using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace platformHero
{
    // holds both how to draw the tile and how the tile collides with the player  
    struct Tile
    {
        public Texture2D Texture;
        public TileCollision Collision;

        public Tile(Texture2D texture, TileCollision collision)
        {
            Texture = texture;
            Collision = collision;
        }

        // width and height of a single tile in pixels.
        public const int Width = 40;
        public const int Height = 30;

        /// <summary>
        /// The same size as a vector, for scaling tile indices to world positions.
        /// </summary>
        public static readonly Vector2 Size = new Vector2(Width, Height);
    }
}
