/*
 * Moves a block sideways at a fixed speed, starting to the right, and bounces it off walls and
 * other blocks. Each Update first checks the grid tile the leading edge has reached. A solid or
 * platform tile stops the block for a short wait, after which it reverses; otherwise it moves,
 * unless stop is set. It then compares its box with each block in level.movableTiles and reverses
 * when one ahead overlaps it. Velocity holds the last per-frame displacement.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace platformHero
{
    class MovableRightTile
    {
        /// <summary>
        /// This is the wait in seconds. One 60 Hz frame (about 0.0167 s) already exceeds it, so the
        /// turn comes on the next update.
        /// </summary>
        const float MaxWaitTime = 0.01f;
        /// <summary>
        /// Each update moves MoveSpeed times elapsed seconds, e.g. 120 × 1/60 = 2 pixels.
        /// </summary>
        const float MoveSpeed = 120.0f;

        Texture2D texture;
        Vector2 origin;
        public bool stop;


        Level level;
        public Level Level
        {
            get { return level; }
        }

        Vector2 position;
        public Vector2 Position
        {
            get { return position; }
        }
        public Vector2 velocity;
        public Vector2 Velocity
        {
            get { return velocity; }
        }

        private FaceDirection direction = FaceDirection.Right;
        private TileCollision collision;
        private Rectangle localBounds;
        public bool PlayerIsOn { get; set; }

        float waitTime;

        public Rectangle BoundingRectangle
        {
            get
            {
                // The first value is computed from X and used as the rectangle's X, the second
                // from Y. localBounds starts at (0, 0), so the box is the texture centered on
                // Position.
                int top = (int)Math.Round(Position.X - origin.X) + localBounds.X;
                int left = (int)Math.Round(Position.Y - origin.Y) + localBounds.Y;

                return new Rectangle(top, left, localBounds.Width, localBounds.Height);
            }
        }

        public FaceDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        public TileCollision Collision
        {
            get { return collision; }
            set { collision = value; }
        }

        public MovableRightTile(Level level, Vector2 position, TileCollision collision)
        {
            this.level = level;
            this.position = position;
            this.collision = collision;

            LoadContent();
        }

        public void LoadContent()
        {
            texture = Level.Content.Load<Texture2D>("scene/34");
            // Centering the origin makes Position the block's center, both when drawing and in the
            // box.
            origin = new Vector2(texture.Width / 2.0f, texture.Height / 2.0f);
            localBounds = new Rectangle(0, 0, texture.Width, texture.Height);
        }

        public void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Grid columns are 40 pixels and rows 30. For width 40 at X 100 moving right, (100 +
            // 20) / 40 = 3, minus 1 gives 2, so the check below reads column 3, which the leading
            // edge has just reached.
            int currentX = (int)Math.Floor((Position.X + (localBounds.Width / 2.0f) * (int)direction) / 40.0) - (int)direction;
            int currentY = (int)Math.Floor(Position.Y / 30.0);

            if (waitTime > 0)
            {
                // During the wait nothing moves and velocity keeps its earlier zero; the direction
                // flips only when the wait runs out.
                waitTime = (float)Math.Max(0.0f, waitTime - gameTime.ElapsedGameTime.TotalSeconds);
                if (waitTime <= 0.0f)
                {
                    direction = (FaceDirection)(-(int)direction);
                }
            }
            else if (Level.GetCollision(currentX + (int)direction, currentY) == TileCollision.Impassable
              || Level.GetCollision(currentX + (int)direction, currentY) == TileCollision.Platform)
            {
                // A solid or platform tile ahead halts the block and starts the wait instead of
                // moving it.
                velocity = new Vector2(0, 0);
                waitTime = MaxWaitTime;
            }
            else if (stop == false)
            {
                // Velocity is a per-frame displacement, not per second, and is added straight to
                // position.
                velocity = new Vector2((int)direction * MoveSpeed * elapsed, 0);
                position += velocity;
            }
            else // stop
            {
                // stop only freezes motion. The wall check above runs first, so a stopped block
                // touching a wall still waits and reverses.
                velocity = new Vector2(0, 0);
            }

            if (level.movableTiles.Count > 0)
            {
                foreach (MovableTile movable in level.movableTiles)
                {
                    // Skips any block with an identical box.
                    if (BoundingRectangle != movable.BoundingRectangle)
                    {
                        // Only a block ahead turns it, so it is not turned again while they overlap.
                        if (BoundingRectangle.Intersects(movable.BoundingRectangle) && Math.Sign(movable.BoundingRectangle.Center.X - BoundingRectangle.Center.X) == (int)direction)
                        {
                            direction = (FaceDirection)(-(int)direction);
                            // Position is not moved here; this velocity is what Velocity reports
                            // until the next Update. Later blocks in the loop are tested against
                            // the new direction.
                            velocity = new Vector2((int)direction * MoveSpeed * elapsed, 0);
                        }
                    }
                }
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Draws unscaled at Position, around the centered origin.
            spriteBatch.Draw(texture, Position, null, Color.White, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
        }
    }
}
