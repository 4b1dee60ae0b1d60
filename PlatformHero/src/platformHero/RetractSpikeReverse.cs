/*
 * Runs a spike trap with the opposite phase to the down-starting trap: it begins lowered, and it
 * rises right after each timer reset. Update subtracts the frame's elapsed time from onTimer and
 * picks the animation, isOn and sound from the window the timer falls in. The first pass runs from
 * 7.5 seconds; once the timer reaches zero it is set back to 5. Draw shows the chosen animation
 * and BoundingRectangle places a frame-sized box from Position and the player's origin.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace platformHero
{
    class RetractSpikeReverse
    {
        Level level;
        public Level Level
        {
            get { return level; }
        }

        /// <summary>
        /// True during (3, 5] while the spike is up, false during [0.5, 2.5]; it starts false and
        /// keeps its last value in the other windows, so it reads false for the whole opening 7.5
        /// to 5 s stretch.
        /// </summary>
        public bool isOn;
        Vector2 position;
        public TimeSpan onTimer = TimeSpan.FromSeconds(7.5f);
        Rectangle localBounds;

        public Vector2 Position
        {
            get { return position; }
        }

        public Rectangle BoundingRectangle
        {
            get
            {
                // Top-left of the drawn frame (Position minus the player's origin, rounded) plus
                // the localBounds offset.
                int left = (int)Math.Round(Position.X - sprite.Origin.X) + localBounds.X;
                int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;

                return new Rectangle(left, top, localBounds.Width, localBounds.Height);
            }
        }

        Animation spikeUp;
        Animation spikeDownStatic;
        Animation spikeDown;
        Animation spikeShake;
        Animation spikeShakeUp;
        AnimationPlayer sprite;
        public RetractSpikeReverse(Level level, Vector2 position, string spriteSet)
        {
            this.level = level;
            this.position = position;
            isOn = false;

            LoadContent(spriteSet);
        }

        public void LoadContent(string spriteSet)
        {
            // The argument is overwritten with a fixed prefix, so the caller's spriteSet has no
            // effect.
            spriteSet = "scene/";
            spikeUp = new Animation(Level.Content.Load<Texture2D>(spriteSet + "69"), 0.08f / 4, false, 3);
            spikeDown = new Animation(Level.Content.Load<Texture2D>(spriteSet + "65"), 0.08f / 4, false, 3);
            spikeDownStatic = new Animation(Level.Content.Load<Texture2D>(spriteSet + "66"), 0.08f / 4, false, 1);
            spikeShake = new Animation(Level.Content.Load<Texture2D>(spriteSet + "67"), 0.04f / 4, true, 2);
            spikeShakeUp = new Animation(Level.Content.Load<Texture2D>(spriteSet + "68"), 0.04f / 4, true, 2);

            // Stays until the timer first enters a timed window at 5.5 s left.
            sprite.PlayAnimation(spikeDownStatic);

            // Frame-sized box with left and top both 0, so it covers the frame exactly, unlike the
            // 8 px offset of the down-starting trap.
            int width = spikeUp.FrameWidth;
            int left = (spikeUp.FrameWidth - width) / 2;
            int height = spikeUp.FrameHeight;
            int top = spikeUp.FrameHeight - height;
            localBounds = new Rectangle(left, top, width, height);
        }

        public void Update(GameTime gameTime)
        {

            onTimer -= gameTime.ElapsedGameTime;

            // The second window is 0.2 s wide (4.8 to 5 s), twice the first, so it is requested on
            // about twice as many frames.
            if ((onTimer > TimeSpan.FromSeconds(2.4f) && onTimer <= TimeSpan.FromSeconds(2.5f)) || (onTimer <= TimeSpan.FromSeconds(5) && onTimer > TimeSpan.FromSeconds(4.8f)))
            {
                AudioManager.PlaySound("spear0");
            }
            // (2.5, 3]: shaking while still up, just before lowering.
            if (onTimer > TimeSpan.FromSeconds(2.5f) && onTimer <= TimeSpan.FromSeconds(3))
            {
               sprite.PlayAnimation(spikeShakeUp);
            }
            // (5, 5.5] on the first pass only and [0, 0.5) on each cycle: shaking while down,
            // before rising.
            if ((onTimer > TimeSpan.FromSeconds(5) && onTimer <= TimeSpan.FromSeconds(5.5f)) || (onTimer >= TimeSpan.FromSeconds(0f) && onTimer < TimeSpan.FromSeconds(0.5f)))
            {
                sprite.PlayAnimation(spikeShake);
            }
            // (3, 5]: spike raised; entered on the frame after each reset to 5.
            if (onTimer > TimeSpan.FromSeconds(3) && onTimer <= TimeSpan.FromSeconds(5))
            {
                isOn = true;
                sprite.PlayAnimation(spikeUp);
            }
            // [0.5, 2.5]: spike lowered.
            if (onTimer <= TimeSpan.FromSeconds(2.5) && onTimer >= TimeSpan.FromSeconds(0.5f))
            {
                isOn = false;
                sprite.PlayAnimation(spikeDown);
            }
            // Any overshoot below zero is discarded; the next cycle always starts from exactly 5
            // s.
            if (onTimer <= TimeSpan.Zero)
            {
                onTimer = TimeSpan.FromSeconds(5);
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
        }
    }
}
