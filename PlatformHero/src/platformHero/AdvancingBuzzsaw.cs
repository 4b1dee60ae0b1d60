/*
 * A spinning saw that waits, speeds up its spin in timed stages, and then travels horizontally
 * while still spinning. The constructor sets both countdowns and loads the textures. Update
 * advances the countdowns, the angle and the position each frame, and Draw renders the rotated saw
 * and an unrotated arm. Other code reads BoundingCircle for hits and may set stop, Direction or
 * the public timers.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TouchCollections = Microsoft.Xna.Framework.Input.Touch.TouchCollection;

namespace platformHero
{
    class AdvancingBuzzsaw
    {
        /// <summary>
        /// Update scales this by the frame's seconds, so at 1/60 s per frame the saw moves 2 px.
        /// </summary>
        const float MoveSpeed = 120.0f;

        Texture2D texture;

        Texture2D arm;

        Vector2 origin;

        #region Fields

        Level level;

        Vector2 position;
        public Vector2 velocity;

        private FaceDirection direction = FaceDirection.Right;

        TileCollision collision;
        public float RotationAngle;
        /// <summary>
        /// Wind-up countdown that starts at 3 s; once it reaches zero it is held there and
        /// startTimer starts counting.
        /// </summary>
        public TimeSpan spawnTimer;
        public TimeSpan startTimer;
        /// <summary>
        /// When true, the moving phase keeps spinning the saw but zeroes velocity and leaves
        /// position unchanged.
        /// </summary>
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
                return new Circle(Position, 25f);
            }
        }
        #endregion
        #region Initialization
        public AdvancingBuzzsaw(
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

            texture = level.Content.Load<Texture2D>(spriteSet + "50");
            arm = level.Content.Load<Texture2D>("scene/1");
            origin = new Vector2(texture.Width / 2f, texture.Height / 2f);
        }
        #endregion
        #region Update and Draw for buzzsaw
        public void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            spawnTimer -= gameTime.ElapsedGameTime;

            // Spin stages by the spawnTimer left: no spin from 3 s to 2 s, 1 rad/s down to 1 s, 2
            // rad/s down to zero, then 4 rad/s.
            if (spawnTimer <= TimeSpan.FromSeconds(2.0) && spawnTimer > TimeSpan.FromSeconds(1.0))
            {
                RotationAngle += elapsed;
                // C# % keeps the dividend's sign, so the angle stays inside (-2π, 2π) rather than
                // [0, 2π).
                RotationAngle %= MathHelper.TwoPi;
            }

            if (spawnTimer <= TimeSpan.FromSeconds(1.0) && spawnTimer > TimeSpan.Zero)
            {
                RotationAngle += elapsed * 2.0f;
                RotationAngle %= MathHelper.TwoPi;
            }

            // Because the timer is clamped to zero, this branch runs on every later frame too, so
            // startTimer keeps being reduced and then re-clamped below.
            if (spawnTimer <= TimeSpan.Zero)
            {
                RotationAngle += elapsed * 4.0f;
                RotationAngle %= MathHelper.TwoPi;
                startTimer -= gameTime.ElapsedGameTime;
                spawnTimer = TimeSpan.Zero;
            }

            if (startTimer <= TimeSpan.Zero)
            {
                // The frame's milliseconds, about 16.7 at 60 fps, are subtracted directly from the
                // angle, on top of the 4 rad/s added above.
                float rotate = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                RotationAngle -= rotate;
                RotationAngle %= MathHelper.TwoPi;
                if (!stop)
                {
                    // Velocity holds this frame's displacement, signed and scaled by the integer
                    // value of direction.
                    velocity = new Vector2((int)direction * MoveSpeed * elapsed, 0.0f);
                    position += velocity;
                }
                else velocity = new Vector2(0.0f, 0.0f);
                startTimer = TimeSpan.Zero;
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(texture, Position, null, Color.White, RotationAngle, origin, 1.0f, SpriteEffects.None, 0.0f);
            // The arm is not rotated; it sits to the left by 1280 minus half the saw width minus
            // 8, and above by half the saw height plus 15.
            spriteBatch.Draw(arm, new Vector2(Position.X - (1280.0f - texture.Width / 2f - 8f), Position.Y - texture.Height / 2f - 15f), null, Color.White, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
        }
        #endregion
    }
}
