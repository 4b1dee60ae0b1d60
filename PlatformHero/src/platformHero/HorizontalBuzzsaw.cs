using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;

namespace platformHero
{
    /// <summary>
    /// A monster who is impeding the progress of our fearless adventurer.
    /// </summary>
    class HorizontalBuzzsaw
    {
        // Constants for controling horizontal movement
        private const float MaxWaitTime = 0.01f;
        private const float MoveSpeed = 120f;

        FaceDirection direction = FaceDirection.Left;

        Texture2D texture;
        Vector2 origin;
        Level level;

        Vector2 position;
        Vector2 velocity;
        TileCollision collision;

        private float waitTime;

        public float RotationAngle = 0.0f;

        #region Properties

        /// <summary>
        /// Gets the level this tile is in.
        /// </summary>
        public Level Level
        {
            get { return level; }
        }

        /// <summary>
        /// Gets the position of the saw in world space.
        /// </summary>
        public Vector2 Position
        {
            get
            {
                return position;
            }
        }

        /// <summary>
        /// Gets the current velocity of the tile. This change each frame based on the
        /// tile's movement speed.
        /// </summary>
        public Vector2 Velocity
        {
            get { return velocity; }
        }

        /// <summary>
        /// Gets or sets the direction the tile is facing.
        /// </summary>
        public FaceDirection Direction
        {
            get { return direction; }

            set { direction = value; }
        }

    
        /// <summary>
        /// Gets whether or not this tile currently blocks monster and player movement.
        /// </summary>
        public TileCollision Collision
        {
            get { return collision; }
            set { collision = value; }
        }
        /// <summary>
        /// Circle method
        /// </summary>
        public Circle BoundingCircle
        {
            get
            {
                // The hit radius is a fixed 25 px around the centre, whatever the texture's size.
                var circle = new Circle(Position, 25f);

                return circle;
            }
        }

        #endregion

        #region Initialization
        /// <summary>
        /// Constructs a new Buzzsaw.
        /// </summary>
        public HorizontalBuzzsaw(Level level, Vector2 position, TileCollision collision, string spriteSet)
        {
            this.level = level;
            this.position = position;
            this.collision = collision;

            LoadContent(spriteSet);
        }

        /// <summary>
        /// Loads the saw texture.
        /// </summary>
        public void LoadContent(string spriteSet)
        {
            spriteSet = "scene/";
            texture = Level.Content.Load<Texture2D>(spriteSet + "50");
            origin = new Vector2(texture.Width / 2.0f, texture.Height / 2.0f);      
        }

        #endregion

        #region Update and Draw

        /// <summary>
        /// Paces back and forth along a platform, waiting at either end.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // Calculate tile position based on the timer.
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            RotationAngle -= (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            // The remainder keeps the angle within (-2Pi, 2Pi) so the float does not grow without
            // bound.
            RotationAngle %= MathHelper.TwoPi;


            // This is the tile under the saw's leading edge, stepped back one, so the check below
            // looks one tile ahead in the direction of travel.
            var changeDirectionTileX = (int)Math.Floor((Position.X + (texture.Width / 2.0f) * (int)direction) / Tile.Width) - (int)direction;
            var changeDirectionTileY = (int)Math.Floor(Position.Y / Tile.Height);

            // While the pause runs the saw does not move; direction flips only on the frame the
            // pause reaches zero.
            if (waitTime > 0)
            {
                // Wait for some amount of time.
                waitTime = (float)Math.Max(0.0f, waitTime - gameTime.ElapsedGameTime.TotalSeconds);
                if (waitTime <= 0.0f)
                {
                    // Then switch direction.
                    direction = (FaceDirection)(-(int)direction);
                }
            }
            else
            {
                // If a collision could occur on the horizontal axis of movement, stop and wait.
               if(Level.GetCollision(changeDirectionTileX + (int)direction, changeDirectionTileY) == TileCollision.Impassable || Level.GetCollision(changeDirectionTileX + (int)direction, changeDirectionTileY) == TileCollision.Platform)
                {
                    // Stop, and as the waiting starts, flip the horizontal direction.
                    velocity = new Vector2(0, 0);

                    // The pause is 0.01 s, so in practice it reverses on the next frame.
                    waitTime = MaxWaitTime;
                }
                else
                {
                    // If clear of collision, move along horizontal direction of travel.
                    velocity = new Vector2((int)direction * MoveSpeed * elapsed, 0);
                    position += velocity;
                }
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {           
            spriteBatch.Draw(texture, Position, null, Color.White, RotationAngle, origin, 1f, SpriteEffects.None, 0f);
        }
        #endregion
    }
}
