using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using PRIROVEX.Exts;

namespace platformHero
{
    /// <summary>
    /// A monster who is impeding the progress of our fearless adventurer.
    /// </summary>
    class FallSpikeLong
    {
        Vector2 origin;

        private float cameraAngle = MathHelper.PiOver2;
        private const float cameraTurnSpeed = 0.025f;

        private const float MoveSpeedDown = 400f;
        private const float MoveSpeedUp = 130f;

        FaceDirection direction = FaceDirection.Right;

        bool falling;
        public TimeSpan waitTime;


        Level level;

        Vector2 position;
        Vector2 velocity;
        TileCollision collision;

        Rectangle localBounds;

        #region Properties
        Texture2D texture;

        /// <summary>
        /// Gets the level this tile is in.
        /// </summary>
        public Level Level
        {
            get { return level; }
        }

        /// <summary>
        /// Gets the position of the tile in world space.
        /// </summary>
        public Vector2 Position
        {
            get
            {
                return position;
            }
        }

        /// <summary>
        /// Gets the current velocity of the tile. This change each frame based on the
        /// tile's movement speed.
        /// </summary>
        public Vector2 Velocity
        {
            get { return velocity; }
        }

        /// <summary>
        /// Gets or sets the direction the tile is facing.
        /// </summary>
        public FaceDirection Direction
        {
            get { return direction; }

            set { direction = value; }
        }

        /// <summary>
        /// Gets whether or not this tile currently blocks monster and player movement.
        /// </summary>
        public TileCollision Collision
        {
            get { return collision; }
            set { collision = value; }
        }

        /// <summary>
        /// Computes the bounding rectangle of this tile.
        /// </summary>
        public Rectangle BoundingRectangle
        {
            get
            {
                // calculate tile's box
                return new Rectangle(
                   (int)Math.Round(Position.X - origin.X) + localBounds.X,
                (int)Math.Round(Position.Y - origin.Y) + localBounds.Y,
                    localBounds.Width,
                    localBounds.Height + 5);
            }
        }

        /// <summary>
        /// Inset 8 px at the sides and 6 px at the top. The height is cut by 24 px, which leaves 18
        /// px off the bottom so the tip must overlap the player.
        /// </summary>
        public Rectangle KillRectangle
        {
            get
            {
                // calculate tile's box
                return new Rectangle(
                   (int)Math.Round(Position.X - origin.X) + localBounds.X + 8,
                (int)Math.Round(Position.Y - origin.Y) + localBounds.Y + 6,
                    localBounds.Width - 16,
                    localBounds.Height - 24);
            }
        }

        /// <summary>
        /// Unlike the small spike, the trigger is exactly the texture's width and reaches 300 px
        /// below the top.
        /// </summary>
        public Rectangle TriggerRectangle
        {
            get
            {
                // calculate tile's box
                return new Rectangle(
                   (int)Math.Round(Position.X - origin.X) + localBounds.X,
                (int)Math.Round(Position.Y - origin.Y) + localBounds.Y,
                    texture.Width,
                    300);
            }
        }


        #endregion

        #region Initialization


        public FallSpikeLong(Level level, Vector2 position, TileCollision collision)
        {
            this.level = level;
            this.position = position;
            this.collision = collision;
            this.falling = false;
            this.waitTime = TimeSpan.FromSeconds(0.3);
            LoadContent();
        }

        /// <summary>
        /// Loads the spike texture.
        /// </summary>
        public void LoadContent()
        {
            texture = Level.Content.Load<Texture2D>("scene/23");

            // Calculate bounds within texture size.            
            origin = new Vector2(texture.Width / 2.0f, texture.Height / 2.0f);

            int width = (int)(texture.Width * 1.00);
            int left = (texture.Width - width) / 2;
            int height = (int)(texture.Height * 1.00); ;
            int top = texture.Height - height;
            localBounds = new Rectangle(left, top, width, height);
        }

        #endregion

        #region Update

        /// <summary>
        /// Drops when the player passes below, waits on landing, then rises back up.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // Calculate tile position based on the timer.
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // The returned angle is kept between -Pi and Pi and turns at most 0.025 rad per frame.
            cameraAngle = TurnToFace(Position, new Vector2(level.Player.Position.X, level.Player.Position.Y - level.Player.jumpAnimation.FrameHeight / 2f), cameraAngle, cameraTurnSpeed);

            Rectangle bounds = BoundingRectangle;
            // These convert the box into an inclusive tile range on the 40×30 grid; Ceiling minus
            // 1 keeps an edge exactly on a tile line out of the next tile.
            int leftTile = (int)Math.Floor((float)bounds.Left / Tile.Width);
            int rightTile = (int)Math.Ceiling(((float)bounds.Right / Tile.Width)) - 1;
            int topTile = (int)Math.Floor((float)bounds.Top / Tile.Height);
            int bottomTile = (int)Math.Ceiling(((float)bounds.Bottom / Tile.Height)) - 1;

            // This is the tile at the leading edge in its current direction, stepped back one. The
            // checks below then look one tile further ahead.
            var spikeTileY = (int)Math.Floor((Position.Y + (texture.Height / 2.0f) * (int)direction) / Tile.Height) - (int)direction;
            var spikeTileX = (int)Math.Floor(Position.X / Tile.Width);

            // For each potentially colliding tile,
            for (int y = topTile; y <= bottomTile; ++y)
            {
                for (int x = leftTile; x <= rightTile; ++x)
                {
                    // If this tile is collidable,
                    TileCollision collision = Level.GetCollision(x, y);
                    if (collision != TileCollision.Passable)
                    {
                        // Determine collision depth (with direction) and magnitude.
                        Rectangle tileBounds = Level.GetBounds(x, y);
                        Vector2 depth = RectangleExtensions.GetIntersectionDepth(bounds, tileBounds);
                        if (depth != Vector2.Zero)
                        {

                            // Only the vertical depth is applied, so the spike is pushed up or
                            // down out of solid tiles and never sideways. The bounds are
                            // recomputed for the later tiles.
                            position = new Vector2(position.X, position.Y + depth.Y);
                            bounds = BoundingRectangle;
                        }
                    }
                }
            }

            // It can only trigger while resting at the top, facing Right and not already falling.
            if (level.Player.BoundingRectangle.Intersects(TriggerRectangle) && !falling && direction == FaceDirection.Right)
            {
                falling = true;
            }

            if (falling && direction == FaceDirection.Right)
            {

                velocity = new Vector2(0,
                            (int)direction * MoveSpeedDown * elapsed);
                position += velocity;

                // Landing on a solid or platform tile stops the motion and runs down the 0.3 s
                // pause before it rises.
                if (Level.GetCollision(spikeTileX, spikeTileY + (int)direction) == TileCollision.Impassable || Level.GetCollision(spikeTileX, spikeTileY + (int)direction) == TileCollision.Platform)
                {
                    this.waitTime -= gameTime.ElapsedGameTime;
                    velocity = new Vector2(0, 0);
                    // The sound plays only while the first 20 ms of the pause remain. A frame
                    // longer than that can skip it, and short frames can play it more than once.
                    if (this.waitTime >= System.TimeSpan.FromSeconds(0.28) && this.waitTime < System.TimeSpan.FromSeconds(0.30))
                    {
                        AudioManager.ThwompLargeSound();
                    }
                }

                // After the pause it turns round and the timer is reset to 0.3 s for the next
                // drop.
                if (waitTime <= TimeSpan.Zero)
                {
                    falling = false;
                    direction = (FaceDirection)(-(int)direction);
                    this.waitTime = TimeSpan.FromSeconds(0.3);
                }
            }

            // It rises at 130 px/s against 400 px/s falling. A Reaction tile also stops the climb.
            if (!falling && direction == FaceDirection.Left)
            {
                velocity = new Vector2(0,
                            (int)direction * MoveSpeedUp * elapsed);
                position += velocity;

                if (Level.GetCollision(spikeTileX, spikeTileY + (int)direction) == TileCollision.Impassable || Level.GetCollision(spikeTileX, spikeTileY + (int)direction) == TileCollision.Platform || Level.GetCollision(spikeTileX, spikeTileY + (int)direction) == TileCollision.Reaction)
                {
                    velocity = new Vector2(0, 0);
                    direction = (FaceDirection)(-(int)direction);
                }


            }
        }

        /// <summary>
        /// Turns currentAngle toward the target by at most turnSpeed and returns a result in [-Pi,
        /// Pi].
        /// </summary>
        static float TurnToFace(Vector2 position, Vector2 faceThis, float currentAngle, float turnSpeed)
        {
            // Consider the variables position, position, currentAngle, and turnSpeed
            // as if they were on an xy-plane, and use trigonometry to determine the
            // x and y distances between the two points.
            float x = faceThis.X - position.X;
            float y = faceThis.Y - position.Y;

            // Use the Atan2 function to get the angle from position to positionB.
            float desiredAngle = (float)Math.Atan2(y, x);

            // Determine the difference between the angle we're currently facing and the
            // angle we want to face, and ensure that the result is between -180 and 180
            // degrees.
            float difference = WrapAngle(desiredAngle - currentAngle);

            // Clamp the result between -turnSpeed and turnSpeed.
            difference = MathHelper.Clamp(difference, -turnSpeed, turnSpeed);

            // Add the difference to the current angle and return.
            return WrapAngle(currentAngle + difference);
        }

        /// <summary>
        /// Returns the angle expressed in radians between -Pi and Pi.
        /// </summary>
        private static float WrapAngle(float radians)
        {
            // The loops handle inputs more than one turn away. For example, 4 rad becomes 4 - 2Pi
            // ≈ -2.28.
            while (radians < -MathHelper.Pi)
            {
                radians += MathHelper.TwoPi;
            }
            while (radians > MathHelper.Pi)
            {
                radians -= MathHelper.TwoPi;
            }
            return radians;
        }
        #endregion
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(texture, Position, null, Color.White, 0f, origin, 1f, SpriteEffects.None, 0f);


        }
    }
}
