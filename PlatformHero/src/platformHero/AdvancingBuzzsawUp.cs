/*
 * A saw that travels vertically: it uses other textures and a larger hit circle, and moves along Y
 * instead of X. The same 3 s spawnTimer and 1 s startTimer stage the spin-up before motion starts,
 * so Update must run every frame for the countdowns to progress. Draw renders the rotated saw and
 * an unrotated arm offset from it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TouchCollections = Microsoft.Xna.Framework.Input.Touch.TouchCollection;

namespace platformHero
{
    class AdvancingBuzzsawUp
    {
        const float MoveSpeed = 120.0f;

        Texture2D texture;

        Texture2D arm;

        Vector2 origin;

        #region Fields

        Level level;

        Vector2 position;
        public Vector2 velocity;

        /// <summary>
        /// The integer value of this field scales the Y step in Update, so its sign sets the
        /// vertical direction of travel.
        /// </summary>
        private FaceDirection direction = FaceDirection.Left;

        TileCollision collision;
        public float RotationAngle;
        public TimeSpan spawnTimer;
        public TimeSpan startTimer;
        public bool stop;

        #endregion

        #region Properties

        public Level Level
        {
            get { return level; }
        }

        public Vector2 Position
        {
            get { return position; }
        }

        public Vector2 Velocity
        {
            get { return velocity; }
        }

        public FaceDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }


        public TileCollision Collision
        {
            get { return collision; }
            set { collision = value; }
        }


        /// <summary>
        /// Gets a circle which bounds this buzzsaw in world space.
        /// </summary>
        public Circle BoundingCircle
        {
            get
            {
                // The radius is fixed, larger than the 25 used by the horizontal saws, and does
                // not depend on the texture size.
                return new Circle(Position, 36.36364f);
            }
        }
        #endregion
        #region Initialization
        public AdvancingBuzzsawUp(
            Level level, Vector2 position, TileCollision collision, string spriteSet)
        {
            this.level = level;
            this.position = position;
            this.collision = collision;
            spawnTimer = TimeSpan.FromSeconds(3.0);
            startTimer = TimeSpan.FromSeconds(1.0);
            stop = false;
            LoadContent(spriteSet);
        }

        public void LoadContent(string spriteSet)
        {
            spriteSet = "scene/";

            // Joining the number with an empty string gives the asset path scene/52.
            texture = level.Content.Load<Texture2D>(spriteSet + 52 +"");
            arm = level.Content.Load<Texture2D>("scene/2");
            origin = new Vector2(texture.Width / 2f, texture.Height / 2f);
        }
        #endregion
        #region Update and Draw for buzzsaw
        public void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            // Counts down from 3 s; while it is above 2 s, the saw neither spins nor moves.
            spawnTimer -= gameTime.ElapsedGameTime;

            if (spawnTimer <= TimeSpan.FromSeconds(2.0) && spawnTimer > TimeSpan.FromSeconds(1.0))
            {
                RotationAngle += elapsed;
                RotationAngle %= MathHelper.TwoPi;
            }

            if (spawnTimer <= TimeSpan.FromSeconds(1.0) && spawnTimer > TimeSpan.Zero)
            {
                RotationAngle += elapsed * 2.0f;
                RotationAngle %= MathHelper.TwoPi;
            }

            if (spawnTimer <= TimeSpan.Zero)
            {
                RotationAngle += elapsed * 4.0f;
                RotationAngle %= MathHelper.TwoPi;
                startTimer -= gameTime.ElapsedGameTime;
                spawnTimer = TimeSpan.Zero;
            }

            if (startTimer <= TimeSpan.Zero)
            {
                // The frame's milliseconds, for example 16.7 at 60 fps, are taken straight off the
                // angle in addition to the 4 rad/s.
                float rotate = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                RotationAngle -= rotate;
                RotationAngle %= MathHelper.TwoPi;
                if (!stop)
                {
                    // Only Y changes; at a 1/60 s frame the step is 2 px times the integer value
                    // of direction.
                    velocity = new Vector2(0, (int)direction * MoveSpeed * elapsed);
                    position += velocity;
                }
                else velocity = new Vector2(0.0f, 0.0f);
                startTimer = TimeSpan.Zero;
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(texture, Position, null, Color.White, RotationAngle, origin, 1.0f, SpriteEffects.None, 0.0f);
            // The unrotated arm is shifted left by half the saw width and down by half the width
            // minus 10, and it uses the saw's center as its origin.
            spriteBatch.Draw(arm, new Vector2(Position.X - (texture.Width / 2f), Position.Y + ((texture.Width / 2f) - 10f)), null, Color.White, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
        }
        #endregion
    }
}
