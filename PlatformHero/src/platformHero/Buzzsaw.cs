/*
 * A stationary spinning saw: Update turns it by the frame's elapsed milliseconds, and Draw renders
 * the texture rotated about its center. BoundingCircle gives a fixed 25-unit hit area at its
 * position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace platformHero
{
    class Buzzsaw
    {
        #region Fields

        Texture2D texture;

        Texture2D cap;

        Vector2 origin;

        Level level;

        Vector2 position;

        public float RotationAngle;

        #endregion

        #region Properties

        public Level Level
        {
            get { return level; }
        }

        public Vector2 Position
        {
            get { return position; }
        }

        /// <summary>
        /// Gets a circle which bounds this buzzsaw in world space.
        /// </summary>
        public Circle BoundingCircle
        {
            get
            {
                return new Circle(Position, 25f);
            }
        }

        #endregion

        #region Initialization

        public Buzzsaw(Level level, Vector2 position, string spriteSet)
        {
            this.level = level;
            this.position = position;

            LoadContent(spriteSet);
        }

        public void LoadContent(string spriteSet)
        {
            spriteSet = "scene/";

            texture = level.Content.Load<Texture2D>(spriteSet + "50");
            cap = level.Content.Load<Texture2D>("scene/43");
            // Center of the texture, used as the rotation pivot in Draw.
            origin = new Vector2(texture.Width / 2f, texture.Height / 2f);
        }

        #endregion

        #region Update and Draw for buzzsaw

        public void Update(GameTime gameTime)
        {
            // Milliseconds are subtracted from an angle in radians, so at 16.7 ms per frame the
            // angle falls by 16.7 and is then wrapped.
            float rotate = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            RotationAngle -= rotate;
            // The angle starts at 0 and only decreases, and C# % keeps the sign, so it stays in
            // (-2π, 0].
            RotationAngle %= MathHelper.TwoPi;
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(texture, Position, null, Color.White, RotationAngle, origin, 1.0f, SpriteEffects.None, 0.0f);
        }

        #endregion
    }
}
