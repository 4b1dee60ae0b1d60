/*
 * Moves a large saw blade around a pivot 30 px above its given position, like the clockwise large
 * saw but in the opposite direction. The orbit angle decreases, so the blade travels
 * counter-clockwise on screen. The blade spins the other way and is drawn mirrored. Each Update
 * recomputes bladePosition 200 px from the pivot; Draw and BoundingCircle (40 px) both read that
 * value, which stays the zero vector until the first Update.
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
    class RotatingBuzzsawLargeReverse
    {
        Level level;
        public Level Level
        {
            get { return level; }
        }

        Vector2 position;
        public Vector2 bladePosition;
        public float sawAngle;
        public float rotationAngle;

        public Vector2 Position
        {
            get { return position; }
        }

        public Circle BoundingCircle
        {
            get
            {
                return new Circle(bladePosition, 40.0f);
            }
        }

        Texture2D armImg;
        Texture2D sawImg;
        Vector2 origin;
        public RotatingBuzzsawLargeReverse(Level level, Vector2 pos, string spriteSet)
        {
            this.level = level;
            // Pivot is 30 px above the position passed in.
            pos = new Vector2(pos.X, pos.Y - 30.0f);
            this.position = pos;

            LoadContent(spriteSet);
        }

        public void LoadContent(string spriteSet)
        {
            // The argument is replaced by a fixed prefix, so the caller's spriteSet is ignored.
            spriteSet = "scene/";
            sawImg = Level.Content.Load<Texture2D>(spriteSet + "51");
            armImg = Level.Content.Load<Texture2D>(spriteSet + "42");
            // Texture centre, so sawAngle spins the blade in place.
            origin = new Vector2(sawImg.Width / 2f, sawImg.Height / 2f);
        }

        public void Update(GameTime gameTime)
        {
            // calculate rotation amounts
            float seconds = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            // 2π radians, one full turn.
            float fullCircle = 360f * MathHelper.Pi / 180f;

            // multiplied by speed
            rotationAngle -= seconds / 600f;
            rotationAngle %= fullCircle;

            // One radian per ms, increasing; wraps to [0, 2π).
            sawAngle += seconds;
            sawAngle %= fullCircle;

            // A falling angle moves the blade counter-clockwise on screen; at angle 0 it sits 200
            // px right of the pivot.
            bladePosition = new Vector2(position.X + (200f * (float)Math.Cos(rotationAngle)),
                                        position.Y + (200f * (float)Math.Sin(rotationAngle)));
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // draw blades and arm
            spriteBatch.Draw(sawImg, bladePosition, null, Color.White, sawAngle, origin, 1f, SpriteEffects.FlipHorizontally, 0);
            // Same rotationAngle as the orbit, about (8.5, 13.5), so the arm turns with the blade.
            spriteBatch.Draw(armImg, position, null, Color.White, rotationAngle, new Vector2(8.5f, 13.5f), 1f, SpriteEffects.None, 0);
        }
    }
}
