/*
 * A bounce pad that shows one of two animations depending on the public bouncing flag. Its
 * collision box is narrower and shorter than its frame. Other code sets bouncing and calls
 * bounceSound, and Draw picks the matching animation every frame before drawing.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace platformHero
{
    class BounceBlock
    {
        #region Fields

        public Animation notBounce;
        public Animation bounce;
        public AnimationPlayer sprite;

        Level level;

        Vector2 position;

        Rectangle localBounds;

        #endregion

        /// <summary>
        /// Read only in Draw; nothing in this class sets it.
        /// </summary>
        public bool bouncing;

        #region Properties

        public Level Level
        {
            get { return level; }
        }

        public Vector2 Position
        {
            get { return position; }
        }


        public Rectangle BoundingRectangle
        {
            get
            {
                // Position minus the sprite origin gives the frame's top-left corner in the world,
                // and the local offsets are added to that.
                int left = (int)Math.Round(Position.X - sprite.Origin.X) + localBounds.X;
                int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;

                return new Rectangle(left, top, localBounds.Width, localBounds.Height);
            }
        }

        #endregion

        public BounceBlock(Level level, Vector2 position, string spriteSet)
        {
            this.level = level;
            this.position = position;

            LoadContent(spriteSet);
        }

        public void LoadContent(string spriteSet)
        {
            spriteSet = "scene/";
            notBounce = new Animation(level.Content.Load<Texture2D>(spriteSet + "49"), 0.1f, true, 1);
            bounce = new Animation(level.Content.Load<Texture2D>(spriteSet + "48"), 0.1f, false, 1);

            // The box is 80% of the frame width and centered, 75% of the height and
            // bottom-aligned; a 64x64 frame gives left 6, top 16, width 51 and height 48.
            int width = (int)(notBounce.FrameWidth * 0.80);
            int left = (notBounce.FrameWidth - width) / 2;
            int height = (int)(notBounce.FrameHeight * 0.75);
            int top = notBounce.FrameHeight - height;
            localBounds = new Rectangle(left, top, width, height);
        }

        public void bounceSound()
        {
            AudioManager.PlaySound("bounce");
        }
        
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // PlayAnimation runs every frame, so a change to bouncing shows on the next Draw.
            if (bouncing)
            {
                sprite.PlayAnimation(bounce);
            }
            else
            {
                sprite.PlayAnimation(notBounce);  
            }
            sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
        }
    }
}
