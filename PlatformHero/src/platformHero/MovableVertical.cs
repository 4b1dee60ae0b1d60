/*
 * Moves a block up or down at a fixed speed, with moveUp choosing the first direction, and
 * reverses it at walls and at horizontal blocks. Each Update finds the grid row at its leading
 * edge. An impassable tile in that row beside its column halts it for a short wait, after which it
 * reverses; otherwise it moves. It then tests each block in level.movableTiles and reverses when
 * one ahead overlaps it. It has no stop flag, and platform tiles do not halt it.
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
    class MovableVertical
    {
        /// <summary>
        /// At 60 Hz one frame already outlasts this wait, so the block turns on the next update.
        /// </summary>
        const float MaxWaitTime = 0.01f;
        /// <summary>
        /// Each update moves MoveSpeed × elapsed pixels vertically, e.g. 2 pixels at 60 Hz.
        /// </summary>
        const float MoveSpeed = 120.0f;

        Animation texture;
        AnimationPlayer sprite;
        Vector2 origin;
        
        public bool moveUp;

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
        Vector2 velocity;
        public Vector2 Velocity
        {
            get { return velocity; }
        }

        FaceDirection direction;
        TileCollision collision;
     
        Rectangle localBounds;
        public bool PlayerIsOn { get; set; }

        float waitTime;
      

        public Rectangle BoundingRectangle
        {
            get
            {
                int left = (int)Math.Round(Position.X - origin.X) + localBounds.X;
                // The box is centered on Position.X. Its top is Position.Y minus the frame height
                // and its height is that same value, so its bottom edge sits at Position.Y.
                int top = (int)Math.Round(Position.Y - texture.FrameHeight) + localBounds.Y;

                return new Rectangle(left, top, localBounds.Width, localBounds.Height);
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
        public MovableVertical(Level level, Vector2 position, TileCollision collision, bool moveUp)
        {
            this.level = level;
            this.position = position;
            this.collision = collision;
            this.moveUp = moveUp;

            // moveUp only picks the starting direction; Update never reads it.
            if (moveUp == true)
                direction = FaceDirection.Top;
            else
                direction = FaceDirection.Down;

            LoadContent();
        }

        public void LoadContent()
        {
            //// Load animations.
             texture = new Animation(Level.Content.Load<Texture2D>("scene/34"), 0.1f, false, 1);
             // Only origin.X is used by the box; its vertical placement uses the frame height
             // directly.
             origin = new Vector2(texture.FrameWidth / 2.0f, texture.FrameHeight / 2.0f);
             sprite.PlayAnimation(texture);
             localBounds = new Rectangle(0, 0, texture.FrameWidth, texture.FrameHeight);
        }

        public void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            int currentX = (int)Math.Floor(Position.X / 40.0);
            // Rows are 30 pixels. For height 30 at Y 100 with direction +1, (100 + 15) / 30 floors
            // to 3, minus 1 gives 2, and the check reads row 3. With -1, (100 - 15) / 30 floors to
            // 2, plus 1 gives 3, and the check reads row 2.
            int currentY = (int)Math.Floor((Position.Y + (localBounds.Height / 2.0f) * (int)direction) / 30.0) - (int)direction;

            if (waitTime > 0)
            {
                // The block stays still during the wait and flips direction when the wait reaches
                // zero.
                waitTime = (float)Math.Max(0.0f, waitTime - gameTime.ElapsedGameTime.TotalSeconds);
                if (waitTime <= 0.0f)
                {
                    direction = (FaceDirection)(-(int)direction);
                }
            }
            else if (Level.GetCollision(currentX - (int)direction, currentY + (int)direction) == TileCollision.Impassable
            || level.GetCollision(currentX + (int)direction, currentY + (int)direction) == TileCollision.Impassable)
            {
                // The check reads columns currentX - direction and currentX + direction, on
                // opposite sides of the column holding Position.X, but not that column itself.
                velocity = new Vector2(0, 0);
                waitTime = MaxWaitTime;
            }
            else
            {
                // Velocity is a per-frame step added directly to position.
                velocity = new Vector2(0, (int)direction * MoveSpeed * elapsed);
                position += velocity;
            }

            // Only horizontal blocks are checked; other vertical blocks are never compared. It turns
            // only from a block that lies ahead, so it backs away once and is not turned again
            // while the overlap lasts.
            foreach (MovableTile movable in level.movableTiles)
            {
                if (BoundingRectangle != movable.BoundingRectangle)
                {
                    if (BoundingRectangle.Intersects(movable.BoundingRectangle) && Math.Sign(movable.BoundingRectangle.Center.Y - BoundingRectangle.Center.Y) == (int)direction)
                    {
                        direction = (FaceDirection)(-(int)direction);
                        // Position is not moved by this; it only sets what Velocity reports until
                        // the next Update. Later blocks in the loop test against the new
                        // direction.
                        velocity = new Vector2(0, (int)direction * MoveSpeed * elapsed);
                    }
                }
            }

           
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The animation player draws the single-frame texture at Position.
            sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
        }
    }
}
