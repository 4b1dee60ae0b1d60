using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;

namespace platformHero
{
    /// <summary>
    /// A shaking platform tile that drops away once the player stands on it.
    /// </summary>
    class FallingTileLarge
    {
        public Animation fall;
        public Animation notFall;
        public AnimationPlayer sprite;

        FaceDirection direction = FaceDirection.Right;

        Vector2 origin;
        float waitTime = 1.5f;

        float bounce;

        Vector2 basePosition;

        Level level;

        Vector2 velocity;
        public bool falling;

        TileCollision collision;

        Rectangle localBounds;
        #region Properties

        /// <summary>
        /// Gets the level this tile is in.
        /// </summary>
        public Level Level
        {
            get { return level; }
        }

        /// <summary>
        /// Gets the position of the tile's collision rectangle in world space. This is
        /// calculated from the current tile position, and the tile's oscillation.
        /// </summary>
        public Vector2 Position
        {
            get
            {
                // The bob only shifts the tile vertically; basePosition holds the resting point
                // that falling moves.
                return basePosition + new Vector2(0.0f, bounce);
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

        public bool PlayerIsOn { get; set; }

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
                (int)Math.Round(Position.Y - fall.FrameHeight) + localBounds.Y,
                    localBounds.Width,
                    localBounds.Height);
            }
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

        #endregion

        #region Initialization


        /// <summary>
        /// Starts bobbing in place with the not-falling animation; the spriteSet argument is
        /// overwritten in LoadContent.
        /// </summary>
        public FallingTileLarge(Level level, Vector2 position, TileCollision collision, string spriteSet)
        {
            this.level = level;
            this.basePosition = position;
            this.collision = collision;
            this.falling = false;

            LoadContent(spriteSet);
        }

        /// <summary>
        /// Loads the tile animations.
        /// </summary>
        public void LoadContent(string spriteSet)
        {
            // Content is always loaded from this folder, whatever the caller passes in.
            spriteSet = "scene/";
            notFall = new Animation(Level.Content.Load<Texture2D>(spriteSet + "58"), 0.05f, true, 2);
            fall = new Animation(Level.Content.Load<Texture2D>(spriteSet + "57"), 0.1f, false, 1);

            // Calculate bounds within texture size.            
            origin = new Vector2(fall.FrameWidth / 2.0f ,  fall.FrameHeight / 2.0f	);

            sprite.PlayAnimation(notFall);

            // The box covers one whole frame of the fall animation, so it must be loaded before
            // this line.
            localBounds = new Rectangle(0, 0, fall.FrameWidth, fall.FrameHeight);
        }

        #endregion
        float MoveSpeed;
        #region Update

        /// <summary>
        /// Bobs in place until the player stands on it, then drops slowly and speeds up after a delay.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // Calculate tile position based on the timer.
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (!this.PlayerIsOn)
            {
                // The bob swings ±0.25 of a frame height, e.g. ±10 px for a 40 px frame. The
                // X-based phase makes neighbouring tiles bob out of step. It freezes at its last
                // value once the player stands on it.
                bounce = ((float)Math.Sin(gameTime.TotalGameTime.TotalSeconds * 3.0 + Position.X * -0.75) * 0.25f) * fall.FrameHeight;
            }

            // Nothing shown here clears falling, so one touch commits the tile to dropping even
            // after the player leaves.
            if(PlayerIsOn)
            {
                falling = true;
                sprite.PlayAnimation(fall);
            }

            // Returning here keeps the delay timer untouched until the first touch.
            if (!falling)
                return;

            // For the first 1.5 s it sinks at 50 px/s, about 75 px in total, then drops at 500
            // px/s.
            if (waitTime > 0)
            {
                MoveSpeed = 50f;
                waitTime = (float)Math.Max(0.0f, waitTime - gameTime.ElapsedGameTime.TotalSeconds);
            }

            if (waitTime <= 0)
            {
                MoveSpeed = 500f;
            }

            // The integer value of direction sets the sign of the vertical motion; the speed is
            // scaled by frame time so the fall rate does not depend on frame rate.
            velocity = new Vector2(0,
                       (int)direction * MoveSpeed * elapsed);
                basePosition += velocity;
        }

        #endregion
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
        }
    }
}
