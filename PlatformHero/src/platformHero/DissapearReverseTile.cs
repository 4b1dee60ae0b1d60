/*
 * Drives a tile whose sprite cycles between hidden and shown on a four-second loop, starting
 * hidden. The constructor stores the level, position and collision type, then LoadContent loads
 * three frames and sizes the bounds from the shown frame. Update counts appearTime down and picks
 * a frame by time band, wrapping back to 4 s at zero. Only the sprite changes; Update leaves
 * Collision as it was set.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace platformHero
{
    ///<summary>
    ///A tile which changes state, appearing and dissapearing every "cycle". This one starts in the disappeared state.
    ///</summary>
    class DissapearReverseTile
    {
        Level level;
        public Level Level
        { get { return level; } }
        Vector2 position;
        public Vector2 Position
        {
            get { return position; }
        }

        Animation appear;
        Animation disappear;
        Animation appearHalf;
        AnimationPlayer sprite;
        TileCollision collision;
        public TileCollision Collision
        {
            get { return collision; }
            set { collision = value; }
        }
        /// <summary>
        /// Seconds left in the current four-second loop; the frame bands in Update are read from
        /// this value.
        /// </summary>
        public TimeSpan appearTime;
        private Rectangle localBounds;
        public Rectangle BoundingRectangle
        {
            get
            {
                int left = (int)Math.Round(Position.X - sprite.Origin.X) + localBounds.X;
                int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;

                return new Rectangle(left, top, localBounds.Width, localBounds.Height);
            }
        }

        public DissapearReverseTile(Level level, Vector2 position, TileCollision collision)
        {
            this.level = level;
            this.position = position;
            // Starting at 3.9 puts the tile straight into the hidden band, which runs from 3.95
            // down to 2.05.
            this.appearTime = TimeSpan.FromSeconds(3.9); // To next apper status change
            this.collision = collision;
            LoadContent();
        }

        public void LoadContent()
        {
            appear = new Animation(Level.Content.Load<Texture2D>("scene/3"), 0.01f, false, 1);
            disappear = new Animation(Level.Content.Load<Texture2D>("scene/5"), 0.01f, false, 1);
            appearHalf = new Animation(Level.Content.Load<Texture2D>("scene/4"), 0.01f, false, 1);

            // Start with the disappear animation
            sprite.PlayAnimation(disappear);

            // Calculate bounds within texture size.
            int width = (int)(appear.FrameWidth * 1.0);
            // Both scale factors are 1.0, so left and top are 0 and the bounds equal one full
            // frame.
            int left = (appear.FrameWidth - width) / 2;
            int height = (int)(appear.FrameHeight * 1.0);
            int top = appear.FrameHeight - height;
            localBounds = new Rectangle(left, top, width, height);
        }

        public void Update(GameTime gameTime)
        {
            // Counts down by real frame time, so the loop length does not depend on frame rate.
            appearTime -= gameTime.ElapsedGameTime; // Adjust appearTime when updating

            // Appear and Disappear animation change cycle - 0.1 seconds (2.05 -> 2 / 1.95 -> 2)
            if (appearTime >= TimeSpan.FromSeconds(2.05) && appearTime <= TimeSpan.FromSeconds(3.95))
            {
                // From 3.95 down to 2.05 s the hidden frame shows.
                this.sprite.PlayAnimation(disappear);
            }

            if (appearTime > TimeSpan.FromSeconds(1.95) && appearTime < TimeSpan.FromSeconds(2.05))
            {
                // For 0.1 s around the 2-second mark the half frame marks the switch from hidden
                // to shown.
                this.sprite.PlayAnimation(appearHalf);
            }

            if (appearTime < TimeSpan.FromSeconds(0.05) || appearTime > TimeSpan.FromSeconds(3.95))
            {
                // Near the wrap, below 0.05 or above 3.95 s, the half frame shows again. After a
                // reset to 4 this lasts about 0.05 s before the hidden band starts.
                this.sprite.PlayAnimation(appearHalf);
            }

            if (appearTime <= TimeSpan.FromSeconds(1.95) && appearTime >= TimeSpan.FromSeconds(0.05))
            {
                // From 1.95 down to 0.05 s the shown frame is used.
                this.sprite.PlayAnimation(appear);
            }

            if (appearTime <= TimeSpan.Zero)
            {
                // The reset to 4 happens after the frame was chosen, so the next Update starts in
                // the half-frame band above 3.95.
                this.appearTime = TimeSpan.FromSeconds(4);
            }
        }
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
        }
    }
}
