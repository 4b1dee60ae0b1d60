using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace platformHero
{
    ///<summary>
    ///A solid tile that starts moving when Player is on it to the same direction as set in the Level class.
    ///</summary>
    class FallingTile
    {
        Level level;
        public Level Level
        {
            get { return level; }
        }

        // Position in world space of this tile.
        Vector2 basePosition;
        /// <summary>
        /// Bounce offsets only Y, so Position.X always equals basePosition.X.
        /// </summary>
        public Vector2 Position
        {
            get { return basePosition + new Vector2(0, bounce);}
        }

        Vector2 velocity;
        public Vector2 Velocity
        {
            get { return velocity; }
        }

        public bool PlayerIsOn { get; set; } // Checks if Player is on top of tile

        FaceDirection direction = FaceDirection.Right; // To be changed in program
        public FaceDirection Direction
        { get { return direction; } set { direction = value; } }

        public bool falling; // To set whether or not tile falls
        /// <summary>
        /// Seconds of slow creep after the player first stands on the tile, before full speed.
        /// </summary>
        float waitTime = 0.5f; // Amount of tile time it waits before falling
        float MoveSpeed; // Falling speed

        private TileCollision collision;
        public TileCollision Collision
        {
            get { return collision; }
            set { collision = value; }
        }
        public Animation fall;
        public Animation notFall;
        public AnimationPlayer sprite;
        private Rectangle localBounds;

        private Vector2 origin;
        private float bounce;
        public Rectangle BoundingRectangle
        {
            get
            {
                // The box is centred horizontally on Position and its bottom edge sits at
                // Position.Y. For a 40x30 frame at (100, 200) it is (80, 170, 40, 30).
                int left = (int)Math.Round(Position.X - origin.X) + localBounds.X;
                int top = (int)Math.Round(Position.Y - fall.FrameHeight) + localBounds.Y;

                return new Rectangle(left, top, localBounds.Width, localBounds.Height);
            }
        }

        public FallingTile(Level level, Vector2 position, TileCollision collision, string spriteSet)
        {
            this.level = level;
            this.basePosition = position;
            this.collision = collision;
            this.falling = false;
            
            LoadContent(spriteSet);
        }

        public void LoadContent(string spriteSet)
        {
            spriteSet = "scene/";

            notFall = new Animation(Level.Content.Load<Texture2D>(spriteSet + "56"), 0.05f, true, 2); // Platform is idling
            fall = new Animation(Level.Content.Load<Texture2D>(spriteSet + "55"), 0.1f, false, 1); // One size animation

            // Calculate the origin for the animation.
            this.origin = new Vector2(fall.FrameWidth / 2f, fall.FrameHeight / 2f);

            this.sprite.PlayAnimation(notFall);

            // Calculate bounds within texture size.
            this.localBounds = new Rectangle(0, 0, fall.FrameWidth, fall.FrameHeight);
        }

        public void Update(GameTime gameTime)
        {            
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Calculate idle bounce.
            if (!PlayerIsOn)
            {
                // Amplitude is a quarter of the frame height, e.g. ±7.5 px for 30 px. The period
                // is 2π/3 ≈ 2.1 s, and the X term puts neighbouring tiles out of step. While the
                // player stands on the tile the last offset is kept.
                bounce = (float)Math.Sin(gameTime.TotalGameTime.TotalSeconds * 3 + Position.X * -0.75) * 0.25f * fall.FrameHeight; // Updates the shaking effect
            }

            // Set the sprite player is on to falling sprite
            if (PlayerIsOn)
            {
                // Latches. Nothing here clears falling, so the tile keeps moving after the player
                // leaves.
                falling = true;
                sprite.PlayAnimation(fall);
            }
            // Check to see if tile is falling
            if (falling)
            {
                // Check to see if tile is waiting
                if (waitTime > 0)
                {
                    MoveSpeed = 50f;
                    // Reduces wait time
                    waitTime = Math.Max(0.0f, waitTime - (float)gameTime.ElapsedGameTime.TotalSeconds);
                }

                // Check to see if tile has waited for designated time
                if (waitTime <= 0)
                {
                    MoveSpeed = 500f;
                }

                // velocity is the displacement for this frame, not a per-second rate. Its sign and
                // scale come from (int)direction.
                velocity = new Vector2(0, (int)direction * MoveSpeed * elapsed);
                basePosition += velocity;
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
        }
    }
}
