/*
 * Runs a vertical laser on the same cycle as the horizontal one. onTimer counts down from three
 * seconds, and the beam is off above 1.5 seconds and on at or below it. The count restarts once it
 * reaches zero. Only the textures and the shape of the hit strip differ, turning the horizontal
 * band into a vertical column.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace platformHero
{
    class LaserVertical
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
                // The strip starts 15 pixels in from the frame's left edge. It is 10 pixels wide
                // and as tall as the frame.
                int left = (int)Math.Round(Position.X - sprite.Origin.X) + localBounds.X + 15;
                int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;

                return new Rectangle(left, top, 10, localBounds.Height);
            }
        }

        public LaserVertical(Level level, Vector2 position)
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

            // The scale is 1 and the offsets are 0, so localBounds covers the whole frame.
            localBounds = new Rectangle(left, top, width, height);
        }

        public void Update(GameTime gameTime)
        {

            onTimer = onTimer - gameTime.ElapsedGameTime;
            // The sound plays on each update whose remaining time falls between 1.4 and 1.5
            // seconds.
            if (onTimer >= TimeSpan.FromSeconds(1.4) && onTimer <= TimeSpan.FromSeconds(1.5))
            {
                AudioManager.PlaySound("laser");
            }
            // The beam is on from 1.5 seconds down to zero, after 1.5 seconds off.
            if (onTimer <= TimeSpan.FromSeconds(1.5))
            {
                isOn = true;
                sprite.PlayAnimation(laser);
            }
            else
            {
                isOn = false;
                sprite.PlayAnimation(laserOff);
            }


            // The update that reaches zero still reports on. Any overshoot is dropped when the
            // count resets to three seconds.
            if (onTimer <= TimeSpan.Zero)
                onTimer = TimeSpan.FromSeconds(3.0);
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
        }
    }
}
