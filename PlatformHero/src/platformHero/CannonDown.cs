/*
 * A fixed turret that fires from a pool of ten bullets every 2 s and moves them straight down each
 * frame. A bullet kills the player on contact and stops on impassable tiles. Update must run
 * before Draw each frame: it ages the hit effect and the bullets, fires, picks the firing or idle
 * frame, and then moves the bullets. Draw paints the live bullets, the cannon and the hit effect.
 * hit, hitReset and hitPosition are shared between the collision code and Draw.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace platformHero
{
    class CannonDown
    {
        #region Fields

        private Level level;
        private Animation hitLanded;
        private Animation blank;
        public AnimationPlayer hit;
        /// <summary>
        /// Time left on the impact effect; a hit sets it to 0.5 s and Update counts it down to
        /// zero.
        /// </summary>
        public TimeSpan hitReset;
        public Vector2 hitPosition;

        /// <summary>
        /// Fixed pool of ten; each shot takes the first dead entry, so when all ten are alive that
        /// shot is skipped.
        /// </summary>
        private Bullet[] bullets;

        /// <summary>
        /// Seconds until the next shot; starting at 1.9 makes the first shot come after 1.9 s and
        /// later ones every 2 s.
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

        public CannonDown(Level level, Vector2 position)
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
            cannon = new Animation(level.Content.Load<Texture2D>("scene/12"), 0.1f, false, 1);
            cannonFire = new Animation(level.Content.Load<Texture2D>("scene/13"), 0.1f, false, 1);
            // Both animation players need an animation before Draw runs, so each starts on its
            // idle one here.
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
            int top = cannon.FrameHeight - height;
            localBounds = new Rectangle(left, top, width, height);

        }

        #endregion

        #region Update and Draw for cannons

        public void Update(GameTime gameTime)
        {

            hitReset -= gameTime.ElapsedGameTime;
            // Clamped so that Draw's zero check switches the effect back to blank once it has
            // expired.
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
                    // A bullet that hits nothing is recycled after 10 s; with a shot every 2 s,
                    // this limit alone allows about five bullets in flight at once.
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
                // The sound plays even when FireBullet found no free bullet.
                fireTime = 2f;
                AudioManager.PlaySound("turretSfx");
            }
            // Shows the firing frame for 0.05 s on each side of a shot: just before expiry and
            // just after the reset to 2.
            if (fireTime <= 0.05f || fireTime >= 1.95f)
            {
                sprite.PlayAnimation(cannonFire);
            }
            else
            {
                sprite.PlayAnimation(cannon);
            }
            // Runs after firing, so a new bullet already moves its first 10 px in the frame it is
            // fired.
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
                    // Centered horizontally on the cannon's x; vertically, the bullet's center
                    // sits half a frame height above the cannon's y.
                    b.position = new Vector2((position.X) - (b.sprite.Width / 2f),
                        position.Y - (cannon.FrameHeight / 2f) - (b.sprite.Height / 2f));
                    // Pixels per frame, not per second: UpdateBullets adds it once on each Update.
                    b.velocity = new Vector2(0f, 10f);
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
                    b.position += b.velocity;
                    Rectangle bulletBox = new Rectangle((int)b.position.X, (int)b.position.Y,
                        b.sprite.Width, b.sprite.Height);
                    if (bulletBox.Intersects(level.Player.BoundingRectangle) && level.Player.isAlive)
                    {
                        level.OnPlayerKilled(null);
                        // The effect is placed at the bullet's horizontal center and two bullet
                        // heights below its top.
                        hitPosition = new Vector2(b.position.X + b.sprite.Width / 2.0f, b.position.Y + b.sprite.Height * 2);
                        hit.PlayAnimation(hitLanded);
                        hitReset = TimeSpan.FromSeconds(0.5d);
                        b.alive = false;
                    }

                    // Setting alive to false above does not skip this test, so a bullet that hit
                    // the player is still checked against tiles in the same frame.
                    Rectangle tileBounds = new Rectangle(
                        bulletBox.Center.X - 2,
                        bulletBox.Center.Y - 2,
                        4, 4);

                    // Calculate the bounds of the rectangle in tile coordinates.
                    int left = (int)Math.Floor((float)tileBounds.Left / Tile.Width);
                    // Floor, and ceiling minus one, give an inclusive tile range; for example,
                    // with 40-pixel tiles a probe spanning x 98 to 102 gives left 2 and right 2.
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
                                // The 4x4 probe lies inside bulletBox, so this passes whenever an
                                // impassable tile lies under the bullet's center.
                                if (bulletBox.Intersects(tileBounds))
                                {
                                    hitPosition = new Vector2(b.position.X + b.sprite.Width / 2.0f, b.position.Y + b.sprite.Height * 2);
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
            // Checked after drawing, so the effect is drawn once more before it switches to blank.
            if (hitReset <= TimeSpan.Zero)
            {
                hit.PlayAnimation(blank);
            }
        }
        #endregion
    }
}
