/*
 * A spike hazard that counts a timer down each frame, then picks a shake, raised or lowered
 * animation and sets isOn from the window the timer falls in, wrapping the timer to 5 s once it
 * reaches zero. The constructor runs LoadContent, which starts the sprite on the static frame and
 * builds the hit box in local coordinates. BoundingRectangle places that box in the world from
 * Position and the sprite origin, and Draw renders whatever animation Update last chose.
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
    /// <summary>
    /// Uses the same textures as RetractSpikeDown but the timing of RetractSpikeReverse, and starts
    /// in a lowered static frame.
    /// </summary>
    class RetractSpikeReverseDown
    {
        Level level;
        public Level Level
        {
            get { return level; }
        }

        public bool isOn;
        Vector2 position;
        /// <summary>
        /// From 7.5 s the first 5 s mark arrives after 2.5 s; until then no check sets isOn, so it
        /// stays false from the constructor.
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
                // For example, position (100, 200) with origin (16, 32) gives left 84 + 0 and top
                // 168 + 8 = 176.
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
        public RetractSpikeReverseDown(Level level, Vector2 position, string spriteSet)
        {
            this.level = level;
            this.position = position;
            isOn = false;

            LoadContent(spriteSet);
        }

        public void LoadContent(string spriteSet)
        {
            // The argument is overwritten, so every instance loads from the same folder whatever
            // the caller passed.
            spriteSet = "scene/";
            spikeUp = new Animation(Level.Content.Load<Texture2D>(spriteSet+"63"), 0.08f/4, false, 3);
            spikeDown = new Animation(Level.Content.Load<Texture2D>(spriteSet+"59"), 0.08f/4, false, 3);
            spikeDownStatic = new Animation(Level.Content.Load<Texture2D>(spriteSet+"60"), 0.08f/4, false, 1);
            spikeShake = new Animation(Level.Content.Load<Texture2D>(spriteSet+"61"), 0.04f/4, true, 2);
            spikeShakeUp = new Animation(Level.Content.Load<Texture2D>(spriteSet+"62"), 0.04f/4, true, 2);

            sprite.PlayAnimation(spikeDownStatic);

            int width = spikeUp.FrameWidth;
            // Always 0, since width is the frame width.
            int left = (spikeUp.FrameWidth - width) / 2;
            int height = spikeUp.FrameHeight;
            // Same 8-pixel downward offset as RetractSpikeDown.
            int top = spikeUp.FrameHeight - height + 8;
            localBounds = new Rectangle(left, top, width, height);
        }

        public void Update(GameTime gameTime)
        {

            onTimer -= gameTime.ElapsedGameTime;

            // The two sound windows sit just after the lowering at 2.5 s and the raising at 5 s.
            if ((onTimer > TimeSpan.FromSeconds(2.4f) && onTimer <= TimeSpan.FromSeconds(2.5f)) || (onTimer <= TimeSpan.FromSeconds(5) && onTimer > TimeSpan.FromSeconds(4.8f)))
            {
                AudioManager.PlaySound("spear0");
            }
            // isOn stays true through this shake, carried over from the raised phase.
            if (onTimer > TimeSpan.FromSeconds(2.5f) && onTimer <= TimeSpan.FromSeconds(3))
            {
               sprite.PlayAnimation(spikeShakeUp);
            }
            // The second window plays in the last 0.5 s of each cycle, right before the wrap leads
            // into the raised phase.
            if ((onTimer > TimeSpan.FromSeconds(5) && onTimer <= TimeSpan.FromSeconds(5.5f)) || (onTimer >= TimeSpan.FromSeconds(0f) && onTimer < TimeSpan.FromSeconds(0.5f)))
            {
                sprite.PlayAnimation(spikeShake);
            }
            // Raised with isOn true from 5 s down to 3 s of each cycle; false from 2.5 s down to
            // 0.5 s.
            if (onTimer > TimeSpan.FromSeconds(3) && onTimer <= TimeSpan.FromSeconds(5))
            {
                isOn = true;
                sprite.PlayAnimation(spikeUp);
            }
            if (onTimer <= TimeSpan.FromSeconds(2.5) && onTimer >= TimeSpan.FromSeconds(0.5f))
            {
                isOn = false;
                sprite.PlayAnimation(spikeDown);
            }
            if (onTimer <= TimeSpan.Zero)
            {
                // Any overshoot is dropped: a timer at -0.01 s becomes exactly 5 s, and at 60 fps
                // the next frame reads about 4.983 s, inside the raised window.
                onTimer = TimeSpan.FromSeconds(5);
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
        }
    }
}
