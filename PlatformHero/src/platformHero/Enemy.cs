/*
 * Moves a monster along its ledge at a fixed speed. Each frame it checks the tile column just past
 * its leading edge, and it stops for half a second and turns whenever that column holds a wall or
 * lacks a floor. Its hit box is worked out once from the animation frame size.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace platformHero
{
    /// <summary>
    /// A monster who patrols its ledge: it walks until a wall or a gap lies ahead, waits, then
    /// turns around. Touching it kills the player.
    /// </summary>
    class Enemy
    {
        private const float MaxWaitTime = 0.5f;
        private const float MoveSpeed = 120f;

        Level level;
        Vector2 position;
        /// <summary>
        /// This value is used as a sign for both movement and sprite flipping, and EnemyReverse
        /// sets it to Right in its constructor.
        /// </summary>
        protected FaceDirection direction = FaceDirection.Left;
        /// <summary>
        /// Seconds left to stand still before turning; it is zero while the enemy walks.
        /// </summary>
        private float waitTime;

        Animation runAnimation;
        AnimationPlayer sprite;
        Rectangle localBounds;

        public Level Level
        {
            get { return level; }
        }

        /// <summary>Position of the enemy's feet.</summary>
        public Vector2 Position
        {
            get { return position; }
        }

        public bool IsAlive
        {
            get { return true; }
        }

        public Rectangle BoundingRectangle
        {
            get
            {
                // Subtracting the sprite origin from the position and adding the local offsets
                // places the box in level coordinates, and rounding keeps it on whole pixels.
                int left = (int)Math.Round(Position.X - sprite.Origin.X) + localBounds.X;
                int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;
                return new Rectangle(left, top, localBounds.Width, localBounds.Height);
            }
        }

        public Enemy(Level level, Vector2 position, string spriteSet)
        {
            this.level = level;
            this.position = position;
            LoadContent(spriteSet);
        }

        public void LoadContent(string spriteSet)
        {
            runAnimation = new Animation(Level.Content.Load<Texture2D>("img/" + spriteSet), 0.1f, true, 4);
            sprite.PlayAnimation(runAnimation);

            // The hit box is a little narrower than the frame and stands on its bottom edge.
            int width = (int)(runAnimation.FrameWidth * 0.7);
            // For a 64x64 frame this gives width 44, left 10, height 57 and top 7, so the box's
            // bottom meets the frame's bottom.
            int left = (runAnimation.FrameWidth - width) / 2;
            int height = (int)(runAnimation.FrameHeight * 0.9);
            int top = runAnimation.FrameHeight - height;
            localBounds = new Rectangle(left, top, width, height);
        }

        public void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // The tile just ahead of the leading edge, on the enemy's row and on the floor row.
            float posX = Position.X + localBounds.Width / 2f * (int)direction;
            // Subtracting direction here and adding it back in the lookups means the column
            // checked is the one holding posX. For example, with 40-wide tiles, X at 100, width 44
            // and moving right: posX is 122, tileX is 2, and column 3 is checked.
            int tileX = (int)Math.Floor(posX / Tile.Width) - (int)direction;
            int tileY = (int)Math.Floor(Position.Y / Tile.Height);

            if (waitTime > 0)
            {
                waitTime = Math.Max(0.0f, waitTime - elapsed);
                // The turn happens on the frame the wait runs out, and no step is taken on that
                // frame.
                if (waitTime <= 0.0f)
                    direction = (FaceDirection)(-(int)direction);
            }
            else
            {
                TileCollision ahead = Level.GetCollision(tileX + (int)direction, tileY - 1);
                TileCollision floor = Level.GetCollision(tileX + (int)direction, tileY);
                if (ahead == TileCollision.Impassable || ahead == TileCollision.Platform ||
                    (floor != TileCollision.Impassable && floor != TileCollision.Platform))
                {
                    waitTime = MaxWaitTime;
                }
                else
                {
                    // At 120 units a second, a 1/60 s frame moves the enemy about 2 units.
                    position += new Vector2((int)direction * MoveSpeed * elapsed, 0);
                }
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            SpriteEffects flip = direction > 0 ? SpriteEffects.FlipHorizontally : SpriteEffects.None;
            sprite.Draw(gameTime, spriteBatch, Position, flip);
        }
    }
}
