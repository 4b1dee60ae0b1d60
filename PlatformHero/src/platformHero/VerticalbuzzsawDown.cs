using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace platformHero
{
    /// <summary>
    /// Same as VerticalBuzzsaw, but it starts with direction Right, so its first move is the other
    /// way.
    /// </summary>
    class VerticalBuzzsawDown
    {
        #region Field Reg
        /// <summary>
        /// Pause in seconds at each end; at 0.01 s it usually lasts a single frame.
        /// </summary>
        const float MaxWaitTime = 0.01f;
        const float MoveSpeed = 120f;

        Texture2D texture;
        Vector2 origin;

        // The level the buzzsaw is in
        private Level level;
        public Level Level
        {
            get { return level; }
        }

        // Position of the buzzsaw in the world
        private Vector2 position;
        public Vector2 Position
        {
            get { return position; }
        }

        Vector2 velocity;
        public Vector2 Velocity
        {
            get { return velocity; }
        }

        // reverse velocity
        FaceDirection direction = FaceDirection.Right;
        public FaceDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        TileCollision collision;
        /// <summary>
        /// Gets the collision mode of the buzzsaw.
        /// </summary>
        public TileCollision Collision
        {
            get { return collision; }
            set { collision = value; }
        }

        float waitTime;
        public float RotationAngle;

        public Circle BoundingCircle
        {
            // Hit circle of radius 25 around the centre; it does not change with texture size.
            get { return new Circle(Position,25); }
        }

        #endregion
        #region Intialise
        /// <summary>
        /// Stores the data from the buzzsaw for use in the game
        /// </summary>
        /// <param name="level"></param>
        /// <param name="position"></param>
        /// <param name="collision"></param>
        ///  <param name="spriteSet"></param>
        public VerticalBuzzsawDown(Level level, Vector2 position, TileCollision collision, string spriteSet)
        {
            this.level = level;
            this.position = position;
            // Collision is stored, but Update decides stops from level tiles only.
            this.collision = collision;
            // Load Content
            LoadContent(spriteSet);

        }


        /// <summary>
        /// Loads the images for the vertical buzzsaw going down
        /// </summary>
        public void LoadContent(string spriteSet)
        {
            spriteSet = "scene/";

            // Loads the texture
            texture = Level.Content.Load<Texture2D>(spriteSet + "50");
            // Rotating about the centre spins the saw in place; Position is its centre.
            origin = new Vector2(texture.Width / 2f, texture.Height / 2f);


        }

        /// <summary>
        /// Moves the buzzsaw down or up; when a solid tile is reached it waits briefly and then reverses direction - starts going down
        /// </summary>
        /// <param name="gameTime"></param>
        public void Update(GameTime gameTime)
        {
            float seconds = (float)gameTime.ElapsedGameTime.TotalSeconds;
            // rotates the buzzsaw
            RotationAngle -= (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            // Keeps the angle within one turn so the float does not lose precision over long play.
            RotationAngle %= (MathHelper.TwoPi);


            // Leading edge row in the current direction, then one row back toward the saw.
            int topTile = (int)Math.Floor((Position.Y + ((texture.Height / 2f)* ((int)direction)) ) / Tile.Height) - (int)direction;
            int tileX = (int)Math.Floor(Position.X / Tile.Width);
            // If there is wait time, count it down
            if (waitTime > 0)
            {
                // Wait for some amount of time.
                waitTime = Math.Max(0.0f, waitTime - (float)gameTime.ElapsedGameTime.TotalSeconds);
                // The saw stays still until the pause ends; it reverses on the update the pause
                // reaches zero.
                if (waitTime > 0)
                {
                    // Still waiting
                    return;
                }

                // Reverse direction
                direction = (FaceDirection)(-(int)direction);
            }

            // if there is no wait time, check the tiles ahead of the buzzsaw  

            else if (Level.GetCollision(tileX - (int)direction, topTile + (int)direction) == TileCollision.Impassable ||
                level.GetCollision(tileX + (int)direction, topTile + (int)direction) == TileCollision.Impassable)
            {
                // Stop and start the wait time before reversing  
                velocity = new Vector2(0, 0);
                waitTime = MaxWaitTime;


            }

            // if there is no wait time and no tile collisions occur then move accordingly 
            else
            {
                // Move in the current direction slowly 
                velocity = new Vector2(0, (int)direction * MoveSpeed * (float)seconds);
                position += velocity;
            }
        }

        /// <summary>
        /// Draws the vertical buzzsaw
        /// </summary>
        /// <param name="gameTime"></param>
        /// <param name="spriteBatch"></param>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(texture, Position, null, Color.White, RotationAngle, origin, 1.0f, SpriteEffects.None, 0.0f);
        }
        #endregion
    }
}
