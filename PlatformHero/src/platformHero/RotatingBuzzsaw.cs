/*
 * Moves a spinning saw blade in a circle around a fixed pivot. Each Update advances rotationAngle
 * (the orbit) and sawAngle (the blade's own spin) by the elapsed milliseconds and wraps both to
 * one turn. It then places bladePosition 120 px from the pivot along rotationAngle. Draw shows the
 * blade at bladePosition and the arm rotated about the pivot, and BoundingCircle gives a 25 px
 * circle at the blade. Until Update first runs, bladePosition is the zero vector.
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
    class RotatingBuzzsaw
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

        /// <summary>
        /// Follows the blade, not the pivot, so only the blade itself counts for hits.
        /// </summary>
        public Circle BoundingCircle
        {
            get
            {
                return new Circle(bladePosition, 25.0f);
            }
        }

        Texture2D armImg;
        Texture2D sawImg;
        Vector2 origin;
        public RotatingBuzzsaw(Level level, Vector2 pos, string spriteSet)
        {
            this.level = level;
            this.position = pos;

            LoadContent(spriteSet);
        }

        public void LoadContent(string spriteSet)
        {
            // Fixed prefix replaces the argument; every instance loads the same two textures.
            spriteSet = "scene/";
            sawImg = Level.Content.Load<Texture2D>(spriteSet + "50");
            armImg = Level.Content.Load<Texture2D>(spriteSet + "41");
            // Centre of the saw texture, so the blade spins in place around bladePosition.
            origin = new Vector2(sawImg.Width / 2f, sawImg.Height / 2f);
        }

        public void Update(GameTime gameTime)
        {
            // calculate rotation amounts
            float seconds = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            // Equals 2π radians, one full turn, used to wrap both angles.
            float fullCircle = 360f * MathHelper.Pi / 180f;

            // multiplied by speed
            rotationAngle += seconds / 300f;
            // C# % keeps the dividend's sign, so this angle stays in [0, 2π); at 1/300 rad per ms,
            // one orbit takes 300 × 2π ≈ 1885 ms.
            rotationAngle %= fullCircle;

            // One radian per millisecond, decreasing; after % the value stays in (-2π, 0].
            sawAngle -= seconds * 1f;
            sawAngle %= fullCircle;

            // Screen Y grows downward, so a rising rotationAngle moves the blade clockwise; at
            // angle 0 the blade sits 120 px right of the pivot.
            bladePosition = new Vector2(position.X + (120f * (float)Math.Cos(rotationAngle)),
                                        position.Y + (120f * (float)Math.Sin(rotationAngle)));
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // draw blades and arm
            spriteBatch.Draw(sawImg, bladePosition, null, Color.White, sawAngle, origin, 1f, SpriteEffects.None, 0);
            // The arm uses the same rotationAngle, pivoting about (8.5, 8.5) in its texture, so it
            // turns in step with the blade.
            spriteBatch.Draw(armImg, position, null, Color.White, rotationAngle, new Vector2(8.5f, 8.5f), 1f, SpriteEffects.None, 0);
        }
    }
}
