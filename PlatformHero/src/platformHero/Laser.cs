/*
 * Runs a horizontal laser on a three-second countdown. Update lowers onTimer each frame: above 1.5
 * seconds the beam is off, at or below it the beam is on, and the count restarts from three
 * seconds once it reaches zero. isOn and the played animation follow that split. BoundingRectangle
 * gives a thin strip of the frame for hit tests.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace platformHero
{
    class Laser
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
                // Subtracting the sprite origin turns the draw position into the frame's top-left
                // corner. localBounds then covers the whole frame.
                int left = (int)Math.Round(Position.X - sprite.Origin.X) + localBounds.X;
                int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y + 9;

                // Only a 10-pixel band starting 9 pixels below the frame top counts, at full frame
                // width.
                return new Rectangle(left, top, localBounds.Width, 10);
            }
        }

        public Laser(Level level, Vector2 position)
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

            // The scale is 1, so the box is the full frame: a 40-pixel frame gives width 40 and
            // left (40 - 40) / 2 = 0.
            int width = (int)(laser.FrameWidth * 1f);
            int left = (laser.FrameWidth - width) / 2;
            int height = (int)(laser.FrameHeight * 1f);
            int top = laser.FrameHeight - height;

            localBounds = new Rectangle(left, top, width, height);
        }

        public void Update(GameTime gameTime)
        {

            onTimer = onTimer - gameTime.ElapsedGameTime;
            // The sound plays on each update whose remaining time lands between 1.4 and 1.5
            // seconds.
            if (onTimer >= TimeSpan.FromSeconds(1.4) && onTimer <= TimeSpan.FromSeconds(1.5))
            {
                AudioManager.PlaySound("laser");
            }
            // This gives 1.5 s off, then 1.5 s on.
            if (onTimer <= TimeSpan.FromSeconds(1.5) )
            {
                isOn = true;
                sprite.PlayAnimation(laser);
            }
            else
            {
                isOn = false;
                sprite.PlayAnimation(laserOff);
            }

          
            // The reset comes after the on/off decision, so the update that reaches zero still
            // reports the beam on. Time past zero is dropped.
            if (onTimer <= TimeSpan.Zero)
                onTimer = TimeSpan.FromSeconds(3.0);
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        { 
            sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
        }
    }
}
