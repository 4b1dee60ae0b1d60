/*
 * Runs a vertical laser with the halves swapped from LaserVertical: the beam is on while onTimer
 * is at or above 1.5 seconds and off below it. It counts down from three seconds and restarts at
 * zero. If it is started together with a LaserVertical and updated with the same elapsed times,
 * the two alternate, and both are on only at exactly 1.5 seconds.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace platformHero
{
    class LaserVerticalReverse
    {
        Level level;

        Vector2 position;
        Rectangle localBounds;
        Animation laser;
        Animation laserOff;
        AnimationPlayer sprite;

        public bool isOn;
        public TimeSpan onTimer;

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
                // The 10-pixel-wide column begins 15 pixels right of the frame's left edge and
                // spans the frame height.
                int left = (int)Math.Round(Position.X - sprite.Origin.X) + localBounds.X + 15;
                int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;

                return new Rectangle(left, top, 10, localBounds.Height);
            }
        }

        public LaserVerticalReverse(Level level, Vector2 position)
        {
            this.level = level;
            this.position = position;
            isOn = false;
            onTimer = TimeSpan.FromSeconds(3.0);

            LoadContent();
        }

        public void LoadContent()
        {
            laser = new Animation(Level.Content.Load<Texture2D>("scene/32"), 0.05f, true, 2);
            laserOff = new Animation(Level.Content.Load<Texture2D>("scene/33"), 0.1f, false, 1);
            sprite.PlayAnimation(laserOff);

            int width = (int)(laser.FrameWidth * 1f);
            int left = (laser.FrameWidth - width) / 2;
            int height = (int)(laser.FrameHeight * 1f);
            int top = laser.FrameHeight - height;

            localBounds = new Rectangle(left, top, width, height);
        }

        public void Update(GameTime gameTime)
        {

            onTimer = onTimer - gameTime.ElapsedGameTime;
            // This window is where this beam turns off, so "laser2" plays on each update landing
            // in it.
            if (onTimer >= TimeSpan.FromSeconds(1.4) && onTimer <= TimeSpan.FromSeconds(1.5))
            {
                AudioManager.PlaySound("laser2");
            }
            // About three seconds remain right after construction, so this beam is on from the
            // first update.
            if (onTimer >= TimeSpan.FromSeconds(1.5))
            {
                isOn = true;
                sprite.PlayAnimation(laser);
            }
            else
            {
                isOn = false;
                sprite.PlayAnimation(laserOff);
            }


            // The update reaching zero reports off. The following update restarts at three seconds
            // and is on.
            if (onTimer <= TimeSpan.Zero)
                onTimer = TimeSpan.FromSeconds(3.0);
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
        }
    }
}
