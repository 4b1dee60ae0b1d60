/*
 * Moves a small saw blade around a fixed pivot counter-clockwise on screen, the mirror of the
 * clockwise small saw. Each Update lowers the orbit angle, raises the blade's spin angle, wraps
 * both to one turn, and places bladePosition 120 px from the pivot. Draw shows the mirrored blade
 * and the arm, and BoundingCircle gives a 25 px circle at the blade. Until Update runs once,
 * bladePosition is the zero vector.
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
    class RotatingBuzzsawReverse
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
                // Centred on the blade, not the pivot; 25 px radius.
                return new Circle(bladePosition, 25.0f);
            }
        }

        Texture2D armImg;
        Texture2D sawImg;
        Vector2 origin;
        public RotatingBuzzsawReverse(Level level, Vector2 position, string spriteSet)
        {
            this.level = level;
            this.position = position;

            LoadContent(spriteSet);
        }

        public void LoadContent(string spriteSet)
        {
            // Fixed prefix overrides spriteSet; all instances share the same textures.
            spriteSet = "scene/";
            sawImg = Level.Content.Load<Texture2D>(spriteSet + "50");
            armImg = Level.Content.Load<Texture2D>(spriteSet + "41");
            // Texture centre, so the blade spins in place at bladePosition.
            origin = new Vector2(sawImg.Width / 2f, sawImg.Height / 2f);
        }

        public void Update(GameTime gameTime)
        {
            // calculate rotation amounts
            float seconds = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            // 2π radians, one full turn.
            float fullCircle = 360f * MathHelper.Pi / 180f;

            // multiplied by speed
            rotationAngle -= seconds / 300f;
            rotationAngle %= fullCircle;

            // One radian per ms, increasing; wraps to [0, 2π).
            sawAngle += seconds * 1f;
            sawAngle %= fullCircle;

            // Cos and sin accept the negative angle; decreasing it moves the blade
            // counter-clockwise on screen, starting 120 px right of the pivot.
            bladePosition = new Vector2(position.X + (120f * (float)Math.Cos(rotationAngle)),
                                        position.Y + (120f * (float)Math.Sin(rotationAngle)));
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // draw blades and arm
            spriteBatch.Draw(sawImg, bladePosition, null, Color.White, sawAngle, origin, 1f, SpriteEffects.FlipHorizontally, 0);
            // The arm pivots about (8.5, 8.5) with the same rotationAngle, so it stays in step
            // with the blade.
            spriteBatch.Draw(armImg, position, null, Color.White, rotationAngle, new Vector2(8.5f, 8.5f), 1f, SpriteEffects.None, 0);
        }
    }
}
