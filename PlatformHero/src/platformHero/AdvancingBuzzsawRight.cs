/*
 * Mirrors the advancing saw, with the same staged wind-up and timed start, but the spin runs the
 * other way. The default direction is Left, and both sprites draw flipped horizontally with the
 * arm on the right. Update counts spawnTimer down and spins the saw; once startTimer also expires,
 * the saw moves along X unless stop is set. Draw uses the stored angle and position, and
 * BoundingCircle gives a fixed-radius hit area.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TouchCollections = Microsoft.Xna.Framework.Input.Touch.TouchCollection;

namespace platformHero
{
    class AdvancingBuzzsawRight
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
        /// Update multiplies MoveSpeed by the integer value of this field, so the starting value
        /// picks the first direction of travel.
        /// </summary>
        private FaceDirection direction = FaceDirection.Left;

        TileCollision collision;
        public float RotationAngle;
        public TimeSpan spawnTimer;
        public TimeSpan startTimer;
        /// <summary>
        /// Checked only after startTimer reaches zero; setting it halts travel and zeroes velocity
        /// but does not stop the spin.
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
        public AdvancingBuzzsawRight(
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
            // Center pivot for the saw; Draw also uses it as the arm's origin, not the arm's own
            // center.
            origin = new Vector2(texture.Width / 2f, texture.Height / 2f);
        }
        #endregion
        #region Update and Draw for buzzsaw
        public void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            spawnTimer -= gameTime.ElapsedGameTime;

            // Used only once the saw is moving, where these milliseconds are added directly to the
            // angle.
            float rotate = (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            // The negative steps make the wind-up spin the opposite way to the other advancing
            // saw: 1 rad/s below 2 s, 2 rad/s below 1 s, and 4 rad/s from zero on.
            if (spawnTimer <= TimeSpan.FromSeconds(2.0) && spawnTimer > TimeSpan.FromSeconds(1.0))
            {
                RotationAngle -= elapsed;
                RotationAngle %= MathHelper.TwoPi;
            }

            if (spawnTimer <= TimeSpan.FromSeconds(1.0) && spawnTimer > TimeSpan.Zero)
            {
                RotationAngle -= elapsed * 2.0f;
                RotationAngle %= MathHelper.TwoPi;
            }

            // spawnTimer is pinned to zero again every frame after it expires, so the 4 rad/s spin
            // and the startTimer countdown both keep running.
            if (spawnTimer <= TimeSpan.Zero)
            {
                RotationAngle -= elapsed * 4.0f;
                RotationAngle %= MathHelper.TwoPi;
                startTimer -= gameTime.ElapsedGameTime;
                spawnTimer = TimeSpan.Zero;
            }

            if (startTimer <= TimeSpan.Zero)
            {
                // At 60 fps this adds about 16.7 per frame before the wrap; the result keeps the
                // sign of the running angle.
                RotationAngle += rotate;
                RotationAngle %= MathHelper.TwoPi;
                if (!stop)
                {
                    velocity = new Vector2((int)direction * MoveSpeed * elapsed, 0.0f);
                    position += velocity;
                }
                else velocity = new Vector2(0.0f, 0.0f);
                startTimer = TimeSpan.Zero;
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(texture, Position, null, Color.White, RotationAngle, origin, 1.0f, SpriteEffects.FlipHorizontally, 0.0f);
            // The arm is unrotated and sits to the right by half the saw width minus 8, and above
            // by half the saw height plus 15.
            spriteBatch.Draw(arm, new Vector2(Position.X + (texture.Width / 2f - 8f), Position.Y - texture.Height / 2f - 15f), null, Color.White, 0.0f, origin, 1.0f, SpriteEffects.FlipHorizontally, 0.0f);
        }
        #endregion
    }
}
