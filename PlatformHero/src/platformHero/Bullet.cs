/*
 * Plain data holder for one projectile slot; a cannon keeps a pool of these and switches their
 * alive, position, velocity and timeAlive fields.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace platformHero
{
    class Bullet
    {
        public Texture2D sprite;

        public Vector2 position, center, velocity;

        public float rotation;

        public bool alive;

        public TimeSpan timeAlive;

        /// <summary>
        /// The hit box uses the truncated top-left position and the full texture size, so reading
        /// it needs sprite to be set.
        /// </summary>
        public Rectangle rectangle
        {
            get
            {
                int x = (int)position.X;
                int w = sprite.Width;
                int y = (int)position.Y;
                int h = sprite.Height;
                return new Rectangle(x, y, w, h);
            }
        }

        public Bullet(Texture2D loadedTexture)
        {
            rotation = 0.0f;
            position = Vector2.Zero;
            sprite = loadedTexture;
            // Half the texture size, computed once here.
            center = new Vector2(sprite.Width / 2f, sprite.Height / 2f);
            velocity = Vector2.Zero;
            alive = false;
            timeAlive = TimeSpan.Zero;
        }
    }
}
