/*
 * A turret whose pooled bullets travel left: it fires every 2 s from ten reusable bullets and
 * moves live ones 10 px per frame. A bullet kills the player on contact and stops on impassable
 * tiles. Update ages the hit effect and the bullets, fires when fireTime runs out, chooses the
 * firing or idle frame, and then moves the bullets. Draw paints the bullets, the cannon and the
 * impact effect, and returns the effect to blank after 0.5 s. Collision code writes the hit fields
 * and Draw reads them.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TouchCollections = Microsoft.Xna.Framework.Input.Touch.TouchCollection;

namespace platformHero
{
    class CannonLeft
    {
        private Animation hitLanded;
        private Animation blank;
        public AnimationPlayer hit;
        /// <summary>
        /// Counts down from 0.5 s after an impact; Draw swaps the effect back to blank when it
        /// reaches zero.
        /// </summary>
        public TimeSpan hitReset;
        public Vector2 hitPosition;

        #region Fields

        private Level level;

        /// <summary>
        /// Ten reusable slots; FireBullet claims the first one with alive false and does nothing if
        /// none is free.
        /// </summary>
        private Bullet[] bullets;

        /// <summary>
        /// The first shot comes after 1.9 s, and the timer is reset to 2 s after each shot.
        /// </summary>
        float fireTime;

        Vector2 position;

        Rectangle localBounds;

        Animation cannon;
        Animation cannonFire;

        AnimationPlayer sprite;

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


        /// <summary>
        /// Gets a rectangle which bounds this cannon in world space.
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

        #endregion

        #region Initialization

        public CannonLeft(Level level, Vector2 position)
        {
            this.level = level;
            this.position = position;
            fireTime = 1.9f;
            hitReset = TimeSpan.FromSeconds(0.0);

            LoadContent();
        }

        public void LoadContent()
        {
            // Load animations
            cannon = new Animation(level.Content.Load<Texture2D>("scene/14"), 0.1f, false, 1);
            cannonFire = new Animation(level.Content.Load<Texture2D>("scene/15"), 0.1f, false, 1);
            // Setting the idle animations here gives both animation players something to draw
            // before the first Update.
            sprite.PlayAnimation(cannon);

            hitLanded = new Animation(level.Content.Load<Texture2D>("img/fire"), 0.1f, false, 6);
            blank = new Animation(level.Content.Load<Texture2D>("img/player0"), 0.1f, false, 1);
            hit.PlayAnimation(blank);

            bullets = new Bullet[10];
            for (int i = 0; i < 10; i++)
            {
                bullets[i] = new Bullet(level.Content.Load<Texture2D>("scene/10"));
            }

            //Adjust this boundary. 1 is a normal ground that takes up a full play space to adjust for the sprite position being origin.
            //Adjust how wide and how tall you'd like the bounding box to be, in size of your image.
            int width = (int)(cannon.FrameWidth * 1.0);
            //Bounding box starts from the left.
            int left = (cannon.FrameWidth - width) / 2;
            //Bounding box starts from the top.
            int height = (int)(cannon.FrameHeight * 1.0);
            // Factors of 1.0 make the box the full frame, with zero offsets.
            int top = cannon.FrameHeight - height;
            localBounds = new Rectangle(left, top, width, height);
        }

        #endregion

        #region Update and Draw for cannons

        public void Update(GameTime gameTime)
        {
            hitReset -= gameTime.ElapsedGameTime;
            if (hitReset < TimeSpan.Zero)
            {
                hitReset = TimeSpan.Zero;
            }

            // do bullet stuff:
            foreach (Bullet b in bullets)
            {
                if (b.alive)
                {
                    b.timeAlive += gameTime.ElapsedGameTime;
                    // Ten-second lifetime for bullets that hit nothing; timeAlive is reset so the
                    // slot can be reused.
                    if (b.timeAlive >= TimeSpan.FromSeconds(10))
                    {
                        b.alive = false;
                        b.timeAlive = TimeSpan.FromSeconds(0);
                    }
                }
            }
            if (fireTime > 0.0f)
                fireTime = Math.Max(0.0f, fireTime - ((float)gameTime.ElapsedGameTime.TotalSeconds));
            if (fireTime <= 0.0f)
            {
                FireBullet();
                fireTime = 2f;
                // Played on every expiry, whether or not a free bullet was found.
                AudioManager.PlaySound("turretSfx");
            }
            // Shows the firing frame for the last 0.05 s before a shot and the first 0.05 s after
            // it.
            if (fireTime <= 0.05f || fireTime >= 1.95f)
            {
                sprite.PlayAnimation(cannonFire);
            }
            else
            {
                sprite.PlayAnimation(cannon);
            }
            UpdateBullets();
        }

        private void FireBullet()
        {
            foreach (Bullet b in bullets)
            {
                if (!b.alive)
                {
                    b.alive = true;
                    b.timeAlive = TimeSpan.Zero;
                    // The bullet spawns with its center at the cannon's x plus half a frame width,
                    // and half a frame height above the cannon's y.
                    b.position = new Vector2((position.X + (cannon.FrameWidth / 2f)) - (b.sprite.Width / 2f),
                        position.Y - (cannon.FrameHeight / 2f) - (b.sprite.Height / 2f));
                    // Stored as positive x, but UpdateBullets subtracts it, so the bullet moves 10
                    // px left per frame.
                    b.velocity = new Vector2(10.0f, 0f);
                    return;
                }
            }
        }

        private void UpdateBullets()
        {
            foreach (Bullet b in bullets)
            {
                if (b.alive)
                {
                    // This subtraction is what sends the bullets left; flipping the sign would
                    // reverse every shot.
                    b.position -= b.velocity;
                    Rectangle bulletBox = new Rectangle((int)b.position.X, (int)b.position.Y,
                        b.sprite.Width, b.sprite.Height);
                    if (bulletBox.Intersects(level.Player.BoundingRectangle) && level.Player.isAlive)
                    {
                        // Player contact is tested before tiles; setting alive to false here does
                        // not stop the tile test for this bullet in the same frame.
                        level.OnPlayerKilled(null);
                        // The effect is centered on the bullet's x and placed half an effect frame
                        // below the bullet's top.
                        hitPosition = new Vector2(b.position.X + b.sprite.Width / 2.0f, b.position.Y + hitLanded.FrameHeight / 2.0f);
                        hit.PlayAnimation(hitLanded);
                        hitReset = TimeSpan.FromSeconds(0.5d);
                        b.alive = false;
                    }

                    // Only a 4x4 probe at the bullet's center is tested against tiles, not the
                    // whole bullet box.
                    Rectangle tileBounds = new Rectangle(
                        bulletBox.Center.X - 2,
                        bulletBox.Center.Y - 2,
                        4, 4);

                    // Calculate the bounds of the rectangle in tile coordinates.
                    int left = (int)Math.Floor((float)tileBounds.Left / Tile.Width);
                    // The inclusive tile range comes from the floor of the left edge and the
                    // ceiling of the right edge minus one; a 4 px probe covers one tile, or two
                    // when it straddles a tile boundary.
                    int right = (int)Math.Ceiling((float)tileBounds.Right / Tile.Width) - 1;
                    int top = (int)Math.Floor((float)tileBounds.Top / Tile.Height);
                    int bottom = (int)Math.Ceiling((float)tileBounds.Bottom / Tile.Height) - 1;

                    // For each tile within the bounds, check for collision.
                    for (int y = top; y <= bottom; ++y)
                    {
                        for (int x = left; x <= right; ++x)
                        {
                            TileCollision collision = level.GetCollision(x, y);

                            // If this tile is collidable,
                            if (collision == TileCollision.Impassable)
                            {
                                // True for any bullet texture, because the probe sits inside the
                                // bullet box; so any impassable tile under the probe ends the
                                // bullet.
                                if (bulletBox.Intersects(tileBounds))
                                {
                                    hitPosition = new Vector2(b.position.X + b.sprite.Width / 2.0f, b.position.Y + hitLanded.FrameHeight / 2.0f);
                                    hit.PlayAnimation(hitLanded);
                                    hitReset = TimeSpan.FromSeconds(0.5d);
                                    b.alive = false;
                                }
                            }
                        }
                    }
                }
            }

        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            //Draw bullets
            foreach (Bullet b in bullets)
            {
                if (b.alive)
                    spriteBatch.Draw(b.sprite, b.position, Color.White);
            }
            sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
            hit.Draw(gameTime, spriteBatch, hitPosition, SpriteEffects.None, Color.White);
            // Tested after the draw, so the effect's last state is drawn once more before it
            // switches to blank.
            if (hitReset <= TimeSpan.Zero)
            {
                hit.PlayAnimation(blank);
            }
        }
        #endregion
    }
}
