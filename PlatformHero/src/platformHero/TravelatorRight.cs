using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace platformHero
{
    /// <summary>
    /// Conveyor tile that supplies a horizontal carry speed for the player; it does not move
    /// itself.
    /// </summary>
    class TravelatorRight
    {
        #region Field Reg
        // level is the setting / max screen
        private Level level;
        public Level Level
        {
            get { return level; }
        }

        private Vector2 position;
        public Vector2 Position
        {
            get { return position; }
        }
        /// <summary>
        /// Pixels per second; at 60 updates a second this is 3.75 pixels per update.
        /// </summary>
        const float MoveSpeed = 225.0f;

        Animation travelRight;
        AnimationPlayer sprite;
        Vector2 velocity;
        public Vector2 Velocity
        {
            get { return velocity; }
        }
        /// <summary>
        /// Set from outside; this class only stores it.
        /// </summary>
        public bool PlayerIsOn { get; set; }

        private Rectangle localBounds;

        /// <summary>
        /// Gets the bounding rectangle of the travelator right relative to the travelator right.
        /// </summary>
        public Rectangle BoundingRectangle
        {
            get
            {
                int left = (int)Math.Round(Position.X - sprite.Origin.X) + localBounds.X;
                int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;

                return new Rectangle(left, top, localBounds.Width, localBounds.Height);
            }
        }

        TileCollision collision;
        /// <summary>
        /// Gets the collision mode for the travelator right
        /// </summary>
        public TileCollision Collision
        {
            get { return collision; }
            set { collision = value; }
        }
        #endregion
        #region Initialistaion

        /// <summary>
        /// Constructor for the travelator right, sets all the values for the object to make it work
        /// </summary>
        /// <param name="level"></param>
        /// <param name="position"></param>
        /// <param name="collision"></param>
        /// <param name="spriteSet"></param>
        public TravelatorRight(Level level, Vector2 position, TileCollision collision, string spriteSet)
        {
            // The collision argument is not stored, so Collision keeps its default until it is
            // set.
            this.level = level;
            this.position = position;
            // Load Conent
            LoadContent(spriteSet);
        }


        /// <summary>
        /// Loads the sprite sheets for the travelator right and sets the bounding rectangle
        /// </summary>
        /// <param name="spriteSet"></param>
        public void LoadContent(string spriteSet)
        {

            // The spriteSet argument is overwritten, so the texture never changes.
            spriteSet = "scene/";

            // Load the texture
            travelRight = new Animation(Level.Content.Load<Texture2D>(spriteSet + "47"), 0.05f, true, 5);
            sprite.PlayAnimation(travelRight);


            // Hit box
            int width = (int)(travelRight.FrameWidth * 0.99);
            int left = (travelRight.FrameWidth - width) / 2;
            int height = travelRight.FrameHeight;
            int top = travelRight.FrameHeight - height;

            localBounds = new Rectangle(left, top, width, height);
        }

        /// <summary>
        /// Progresses through the animation, using the move speed and seconds to make it travel
        /// </summary>
        /// <param name="gameTime"></param>
        public void Update(GameTime gameTime)
        {
            // Velocity is rebuilt from frame time on every update and holds the distance for this
            // frame only.
            velocity = new Vector2(MoveSpeed * (float)gameTime.ElapsedGameTime.TotalSeconds, 0.0f);
        }


        /// <summary>
        /// draws travelator right
        /// </summary>
        /// <param name="gameTime"></param>
        /// <param name="spriteBatch"></param>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Replayed each draw; playing the same animation keeps the belt looping smoothly.
            sprite.PlayAnimation(travelRight);
            sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);

        }
        #endregion
    }
}
