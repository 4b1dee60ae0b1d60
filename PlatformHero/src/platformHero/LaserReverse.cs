/*
 * Runs the same three-second countdown as Laser with the halves swapped: the beam is on while
 * onTimer is at or above 1.5 seconds and off below it. If both are created together and get the
 * same elapsed times, the two alternate. Both are on only at exactly 1.5 seconds. The hit strip
 * and textures match the horizontal laser.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace platformHero
{
    class LaserReverse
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
                int left = (int)Math.Round(Position.X - sprite.Origin.X) + localBounds.X;
                // The hit box is a 10-pixel-high strip, 9 pixels below the frame top, across the
                // frame width.
                int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y + 9;

                return new Rectangle(left, top, localBounds.Width, 10);
            }
        }

        public LaserReverse(Level level, Vector2 position)
        {
            this.level = level;
            this.position = position;
            isOn = false;
            onTimer = TimeSpan.FromSeconds(3.0);

            LoadContent();
        }

        public void LoadContent()
        {
            laser = new Animation(Level.Content.Load<Texture2D>("scene/30"), 0.05f, true, 2);
            laserOff = new Animation(Level.Content.Load<Texture2D>("scene/31"), 0.1f, false, 1);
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
            // This window is where this beam switches off, so "laser2" plays on each update
            // landing in it.
            if (onTimer >= TimeSpan.FromSeconds(1.4) && onTimer <= TimeSpan.FromSeconds(1.5))
            {
                AudioManager.PlaySound("laser2");
            }
            // The first update after construction sees almost three seconds left, so this beam
            // starts on at once.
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

            // This runs after the state check, so the update reaching zero reports off. The next
            // update counts from three seconds again and turns the beam on.
            if (onTimer <= TimeSpan.Zero)
                onTimer = TimeSpan.FromSeconds(3.0);
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
        }
    }
}
