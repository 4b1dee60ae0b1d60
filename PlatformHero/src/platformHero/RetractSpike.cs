/*
 * Animates a spike trap on a repeating countdown. Update subtracts elapsed time from onTimer,
 * chooses the animation and the isOn flag from the range the timer falls in, and plays a sound as
 * the spike moves. The timer starts at 7.5 s and restarts at 5 s on reaching zero. The first pass
 * therefore includes a longer raised phase, and every later pass is a five-second cycle.
 * BoundingRectangle covers the whole frame, and isOn tells callers when the spike is raised.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using PRIROVEX;
using Microsoft.Xna.Framework.Media;

namespace platformHero
{
    class RetractSpike
    {
        #region Private Variables
        Level level;

        Vector2 position;

        Rectangle localBounds;
        Animation spikeUp;
        Animation spikeDown;
        Animation spikeUpStatic;
        Animation spikeShake;
        Animation spikeShakeUp;

        AnimationPlayer sprite;

        /// <summary>
        /// True while the spike is raised: above 5 s on the timer, and from 2.5 s down to 0.5 s. In
        /// the windows between, the value is left unchanged.
        /// </summary>
        public bool isOn;

        public TimeSpan onTimer;
        #endregion
        #region Properties
        public Level Level
        { get { return level; } }

        public Vector2 Position
        { get { return position; } }

        public Rectangle BoundingRectangle
        {
            get
            {
                int left = (int)Math.Round(Position.X - sprite.Origin.X) + localBounds.X;
                int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;
                return new Rectangle(left, top, localBounds.Width, localBounds.Height);
            }
        }
        #endregion


        public RetractSpike(Level level, Vector2 position, string spriteSet)
        {
            this.level = level;
            this.position = position;
            isOn = false;
            onTimer = TimeSpan.FromSeconds(7.5);

            LoadContent(spriteSet);
        }

        public void LoadContent(string spriteSet)
        {
            spriteSet = "scene/";
            spikeUp = new Animation(Level.Content.Load<Texture2D>(spriteSet + "69"), 0.02f, false, 3);
            spikeDown = new Animation(Level.Content.Load<Texture2D>(spriteSet + "65"), 0.02f, false, 3);
            spikeUpStatic = new Animation(Level.Content.Load<Texture2D>(spriteSet + "70"), 0.02f, false, 1);
            spikeShake = new Animation(Level.Content.Load<Texture2D>(spriteSet + "67"), 0.01f, true, 2);
            spikeShakeUp = new Animation(Level.Content.Load<Texture2D>(spriteSet + "68"), 0.01f, true, 2);

            sprite.PlayAnimation(spikeUpStatic);

            // The box is the full frame: left and top both work out to zero.
            int width = spikeUp.FrameWidth;
            int left = (spikeUp.FrameWidth - width) / 2;
            int height = spikeUp.FrameHeight;
            int top = spikeUp.FrameHeight - height;
            localBounds = new Rectangle(left, top, width, height);
        }
        public void Update(GameTime gameTime)
        {
            onTimer -= gameTime.ElapsedGameTime;

            // The sound plays on every frame inside two 0.1 s windows: one as the spike starts
            // going down at 5 s, and one as it goes up at 2.5 s.
            if (onTimer <= TimeSpan.FromSeconds(2.5) && onTimer > (TimeSpan.FromSeconds(2.4))
                ||
                onTimer <= TimeSpan.FromSeconds(5) && onTimer > TimeSpan.FromSeconds(4.9))
                AudioManager.PlaySound("spear0");

            if (onTimer <= TimeSpan.FromSeconds(3) && onTimer > TimeSpan.FromSeconds(2.5))
            {
                sprite.PlayAnimation(spikeShake);
            }

            // The shake-up animation shows from 5.5 s to 5 s, which only the first pass reaches
            // because later passes restart at 5 s. It also shows in the last half-second before
            // each restart.
            if (onTimer <= TimeSpan.FromSeconds(5.5) && onTimer > TimeSpan.FromSeconds(5.0) || onTimer >=
                TimeSpan.Zero && onTimer < TimeSpan.FromSeconds(0.5))
            {
                sprite.PlayAnimation(spikeShakeUp);
            }
            if (onTimer <= TimeSpan.FromSeconds(2.5) && onTimer >= TimeSpan.FromSeconds(0.5))
            {
                isOn = true;
                sprite.PlayAnimation(spikeUp);
            }

            if (onTimer <= TimeSpan.FromSeconds(5) && onTimer > TimeSpan.FromSeconds(3))
            {
                isOn = false;
                sprite.PlayAnimation(spikeDown);
            }

            // Restarting at exactly 5 s fails the next check, so isOn stays true until the
            // following frame enters the lowered range and clears it.
            if (onTimer <= TimeSpan.Zero) onTimer = TimeSpan.FromSeconds(5.0);
            if (onTimer > TimeSpan.FromSeconds(5.0)) isOn = true;
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
        }

    }

}
