/*
 * Runs a spike trap on a repeating timer. Update counts onTimer down by each frame's elapsed time.
 * The window the timer falls in then decides which of five animations plays, whether isOn is set,
 * and whether a sound is requested. The first pass starts at 7.5 seconds; each time the timer
 * reaches zero or below it is reset to 5, so later cycles last 5 seconds. Draw shows whatever
 * animation Update last chose, and BoundingRectangle builds a frame-sized box from Position, the
 * player's origin and localBounds.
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
    class RetractSpikeDown
    {
        Level level;
        public Level Level
        {
            get { return level; }
        }

        /// <summary>
        /// Set true while the spike is up ([0.5, 2.5] s left) and during the opening stretch above
        /// 5 s, and set false during (3, 5]; the other windows leave it unchanged.
        /// </summary>
        public bool isOn;
        Vector2 position;
        /// <summary>
        /// Counts down toward zero; starting at 7.5 rather than 5 gives the first pass 2.5 extra
        /// seconds before the 5-second loop begins.
        /// </summary>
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
                // The sprite's top-left corner (Position minus the player's origin, rounded to
                // whole pixels) plus the localBounds offset.
                int left = (int)Math.Round(Position.X - sprite.Origin.X) + localBounds.X;
                int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;

                return new Rectangle(left, top, localBounds.Width, localBounds.Height);
            }
        }

        Animation spikeUp;
        Animation spikeDown;
        Animation spikeUpStatic;
        Animation spikeShake;
        Animation spikeShakeUp;
        AnimationPlayer sprite;
        public RetractSpikeDown(Level level, Vector2 position, string spriteSet)
        {
            this.level = level;
            this.position = position;
            isOn = false;

            LoadContent(spriteSet);
        }

        public void LoadContent(string spriteSet)
        {
            // The incoming spriteSet is replaced with a fixed prefix, so every instance loads the
            // same textures whatever the caller passes.
            spriteSet = "scene/";
            spikeUp = new Animation(Level.Content.Load<Texture2D>(spriteSet+"63"), 0.08f/4, false, 3);
            spikeDown = new Animation(Level.Content.Load<Texture2D>(spriteSet+"59"), 0.08f/4, false, 3);
            spikeUpStatic = new Animation(Level.Content.Load<Texture2D>(spriteSet+"64"), 0.08f/4, false, 1);
            spikeShake = new Animation(Level.Content.Load<Texture2D>(spriteSet+"61"), 0.04f/4, true, 2);
            spikeShakeUp = new Animation(Level.Content.Load<Texture2D>(spriteSet+"62"), 0.04f/4, true, 2);

            // Stays on screen until the timer first enters a timed window at 5.5 s left.
            sprite.PlayAnimation(spikeUpStatic);

            // Width and height equal the frame size, so left works out to 0 and top to 8: the box
            // is the whole frame moved 8 px down.
            int width = spikeUp.FrameWidth;
            int left = (spikeUp.FrameWidth - width) / 2;
            int height = spikeUp.FrameHeight;
            int top = spikeUp.FrameHeight - height + 8;
            localBounds = new Rectangle(left, top, width, height);
        }

        public void Update(GameTime gameTime)
        {

            // Subtracted before any check, so one long frame can step over a short window
            // entirely.
            onTimer -= gameTime.ElapsedGameTime;

            // Both sound windows are 0.1 s wide and the call runs on every Update inside them, so
            // at about 16.7 ms per frame it is requested around six times per window.
            if ((onTimer > TimeSpan.FromSeconds(2.4f) && onTimer <= TimeSpan.FromSeconds(2.5f)) || (onTimer <= TimeSpan.FromSeconds(5) && onTimer > TimeSpan.FromSeconds(4.9f)))
            {
                AudioManager.PlaySound("spear0");
            }
            // (2.5, 3]: shaking while still down, just before rising.
            if (onTimer > TimeSpan.FromSeconds(2.5f) && onTimer <= TimeSpan.FromSeconds(3))
            {
               sprite.PlayAnimation(spikeShake);
            }
            // (5, 5.5] on the first pass only, and [0, 0.5) on every cycle: shaking while up,
            // before going down. A negative timer matches no window here and is reset below.
            if ((onTimer > TimeSpan.FromSeconds(5) && onTimer <= TimeSpan.FromSeconds(5.5f)) || (onTimer >= TimeSpan.FromSeconds(0f) && onTimer < TimeSpan.FromSeconds(0.5f)))
            {
                sprite.PlayAnimation(spikeShakeUp);
            }
            // [0.5, 2.5]: spike raised.
            if (onTimer <= TimeSpan.FromSeconds(2.5) && onTimer >= TimeSpan.FromSeconds(0.5f))
            {
                isOn = true;
                sprite.PlayAnimation(spikeUp);
            }
            // (3, 5]: spike lowered; the timer lands here on the frame after each reset to 5.
            if (onTimer > TimeSpan.FromSeconds(3) && onTimer <= TimeSpan.FromSeconds(5))
            {
                isOn = false;
                sprite.PlayAnimation(spikeDown);
            }
            // Resets to 5 rather than 7.5 and drops any overshoot, e.g. -0.01 s becomes 5.0 s.
            if (onTimer <= TimeSpan.Zero)
            {
                onTimer = TimeSpan.FromSeconds(5);
            }
            // Only reached on the opening 7.5 to 5 s stretch, since the reset never sets the timer
            // above 5.
            if (onTimer > TimeSpan.FromSeconds(5))
            {
                isOn = true;
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
        }
    }
}
