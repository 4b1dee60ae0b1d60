/*
 * Drives a tile whose sprite cycles between shown and hidden on a four-second loop, starting
 * shown. The constructor records the level, position and collision type, and LoadContent loads the
 * three frames and sets the bounds to one full frame. Update subtracts the frame time from
 * appearTime, picks a frame by band and wraps to 4 s at zero. Collision is not touched by Update.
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
    ///A tile which changes state, appearing and dissapearing every "cycle".
    ///</summary>
    class DissapearTile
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
        /// Seconds remaining in the current loop; it selects which frame Update plays.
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

        public DissapearTile(Level level, Vector2 position, TileCollision collision)
        {
            this.level = level;
            this.position = position;
            // Starting at 3.9 puts the tile in the shown band, which covers 3.95 down to 2.05,
            // matching the frame set in LoadContent.
            this.appearTime = TimeSpan.FromSeconds(3.9); // To next apper status change
            this.collision = collision;
            LoadContent();
        }

        public void LoadContent()
        {
            appear = new Animation(Level.Content.Load<Texture2D>("scene/3"), 0.01f, false, 1);
            disappear = new Animation(Level.Content.Load<Texture2D>("scene/5"), 0.01f, false, 1);
            appearHalf = new Animation(Level.Content.Load<Texture2D>("scene/4"), 0.01f, false, 1);

            // Start with the appear animation
            sprite.PlayAnimation(appear);

            // Calculate bounds within texture size.
            int width = (int)(appear.FrameWidth * 1.0);
            // A scale factor of 1.0 leaves left and top at 0, so the bounds are the full frame.
            int left = (appear.FrameWidth - width) / 2;
            int height = (int)(appear.FrameHeight * 1.0);
            int top = appear.FrameHeight - height;
            localBounds = new Rectangle(left, top, width, height);
        }

        public void Update(GameTime gameTime)
        {
            // Scaled by elapsed game time, so one loop takes 4 s at any frame rate.
            appearTime -= gameTime.ElapsedGameTime; // Adjust appearTime when updating

            // Appear and Disappear animation change cycle - 0.1 seconds (2.05 -> 2 / 1.95 -> 2)
            if (appearTime >= TimeSpan.FromSeconds(2.05) && appearTime <= TimeSpan.FromSeconds(3.95))
            {
               // From 3.95 down to 2.05 s the shown frame is played.
               this.sprite.PlayAnimation(appear);
            }
            
            if (appearTime > TimeSpan.FromSeconds(1.95) && appearTime < TimeSpan.FromSeconds(2.05))
            {
                // For 0.1 s around the 2-second mark the half frame bridges the shown and hidden
                // frames.
                this.sprite.PlayAnimation(appearHalf);
            }

            if (appearTime < TimeSpan.FromSeconds(0.05) || appearTime > TimeSpan.FromSeconds(3.95))
            {
                // Below 0.05 or above 3.95 s the half frame shows, which covers the moment the
                // loop wraps.
                this.sprite.PlayAnimation(appearHalf);
            }

            if (appearTime <= TimeSpan.FromSeconds(1.95) && appearTime >= TimeSpan.FromSeconds(0.05))
            {
                // From 1.95 down to 0.05 s the hidden frame is played.
                this.sprite.PlayAnimation(disappear);
            }

            if (appearTime <= TimeSpan.Zero)
            {
                // The reset comes after the frame choice, so the following Update starts in the
                // half-frame band above 3.95.
                this.appearTime = TimeSpan.FromSeconds(4);
            }
        }
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
        }
    }
}
