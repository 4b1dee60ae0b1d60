/*
 * Moves a larger saw blade in a circle around a pivot, 200 px out. The pivot is set 30 px above
 * the given position. Each Update advances the orbit angle at half the small saw's rate and spins
 * the blade by the elapsed milliseconds, wrapping both to one turn, then recomputes bladePosition.
 * Draw renders the blade and the arm from these values, and BoundingCircle gives a 40 px circle at
 * the blade. Before the first Update, bladePosition is the zero vector.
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
    class RotatingBuzzsawLarge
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
                // 40 px radius around the moving blade, larger than the small saw's 25.
                return new Circle(bladePosition, 40.0f);
            }
        }

        Texture2D armImg;
        Texture2D sawImg;
        Vector2 origin;
        public RotatingBuzzsawLarge(Level level, Vector2 pos, string spriteSet)
        {
            this.level = level;
            // Pivot moved 30 px up from the level's given position.
            pos = new Vector2(pos.X, pos.Y - 30.0f);
            this.position = pos;

            LoadContent(spriteSet);
        }

        public void LoadContent(string spriteSet)
        {
            spriteSet = "scene/";
            // Same fixed prefix regardless of spriteSet; these are different textures from the
            // small saw's.
            sawImg = Level.Content.Load<Texture2D>(spriteSet + "51");
            armImg = Level.Content.Load<Texture2D>(spriteSet + "42");
            // Texture centre, so rotation by sawAngle spins the blade in place.
            origin = new Vector2(sawImg.Width / 2f, sawImg.Height / 2f);
        }

        public void Update(GameTime gameTime)
        {
            // calculate rotation amounts
            float seconds = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            // 2π radians, one full turn.
            float fullCircle = 360f * MathHelper.Pi / 180f;

            // multiplied by speed
            rotationAngle += seconds / 600f;
            rotationAngle %= fullCircle;

            // One radian per ms, decreasing; after the wrap the value stays in (-2π, 0].
            sawAngle -= seconds;
            sawAngle %= fullCircle;

            // Positive angles move the blade clockwise on screen, since Y grows downward; at angle
            // 0 it is 200 px right of the pivot.
            bladePosition = new Vector2(position.X + (200f * (float)Math.Cos(rotationAngle)),
                                        position.Y + (200f * (float)Math.Sin(rotationAngle)));
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // draw blades and arm
            spriteBatch.Draw(sawImg, bladePosition, null, Color.White, sawAngle, origin, 1f, SpriteEffects.None, 0);
            // The arm turns with rotationAngle about (8.5, 13.5) in its texture, keeping it in
            // step with the blade's orbit.
            spriteBatch.Draw(armImg, position, null, Color.White, rotationAngle, new Vector2(8.5f, 13.5f), 1f, SpriteEffects.None, 0);
        }
    }
}
