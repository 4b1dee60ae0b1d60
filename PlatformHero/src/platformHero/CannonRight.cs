/*
 * Runs a wall-mounted cannon that shoots pooled bullets to the right every two seconds, kills the
 * player on contact, and shows a short fire effect where a bullet lands. The constructor stores
 * the level and position, then calls LoadContent. LoadContent loads the textures, fills a pool of
 * ten bullets and sizes the bounds from the idle frame. Each Update counts down the hit-effect
 * timer, expires old bullets, counts down fireTime to fire and swap sprites, then moves bullets
 * and tests them against the player and impassable tiles. Draw renders live bullets, the cannon
 * and the effect, then resets the effect to blank once hitReset reaches zero.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace platformHero
{
    class CannonRight
    {
        Level level;
        Animation cannon;
        Animation cannonFire;
        AnimationPlayer sprite;
        /// <summary>
        /// Fixed pool of bullets reused by FireBullet; a bullet is in flight only while its alive
        /// flag is set.
        /// </summary>
        Bullet[] bullets;
        /// <summary>
        /// Seconds until the next shot; Update counts it down to zero and sets it back to 2 after
        /// each shot.
        /// </summary>
        float fireTime;
        Animation hitLanded;    
        Animation blank;
        /// <summary>
        /// Shows either the fire effect or the blank frame at hitPosition; hitReset decides when
        /// Draw switches it back to blank.
        /// </summary>
        public AnimationPlayer hit;
        /// <summary>
        /// Time left to show the fire effect: set to 0.5 s on each hit, then counted down and
        /// clamped at zero in Update.
        /// </summary>
        public TimeSpan hitReset;
        public Vector2 hitPosition;

        public Level Level
        {get {return level;}}

        Vector2 position;
        public Vector2 Position
        {
            get { return position; }
        }

        private Rectangle localBounds;
        public Rectangle BoundingRectangle
        {
            get
            {
                // Position minus the sprite origin gives the top-left corner, which is then
                // shifted by the local offset. LoadContent uses the whole frame, so the offset is
                // zero and the size is one frame.
                int left = (int)Math.Round(Position.X - sprite.Origin.X) + localBounds.X;
                int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;

                return new Rectangle(left, top, localBounds.Width, localBounds.Height);
            }
        }
        public CannonRight(Level level, Vector2 position)
        {
            this.level = level;
            this.position = position;

            // The first shot comes after 1.9 s and later shots every 2 s. Since 1.9 is below 1.95,
            // the idle sprite shows from the start.
            this.fireTime = 1.9f;

            this.hitReset = TimeSpan.FromSeconds(0);

            LoadContent();
        }

        public void LoadContent()
        {
            // Load animations.

                cannon= new Animation(Level.Content.Load<Texture2D>("scene/17"), 0.1f, false, 1);
                cannonFire = new Animation(Level.Content.Load<Texture2D>("scene/18"), 0.1f, false, 1);
                // The idle frame is played at once so sprite has an animation before the first
                // Draw.
                sprite.PlayAnimation(cannon);

                this.hitLanded = new Animation(Level.Content.Load<Texture2D>("img/fire"), 0.1f, false, 6);
                this.blank = new Animation(Level.Content.Load<Texture2D>("img/player0"), 0.1f, false, 1);

                // Starts the hit player on the blank frame so Draw has something to render before
                // any bullet lands.
                this.hit.PlayAnimation(this.blank);

                bullets = new Bullet[10]; // No. of bullets for each cannon

                for (int i = 0; i < 10; i++)
                {
                    bullets[i] = new Bullet(Level.Content.Load<Texture2D>("scene/10"));
                }

            // Calculate bounds within texture size.
            int width = (int)(cannon.FrameWidth * 1.0);
            // Width and height equal the frame size, so left and top both come out to 0 and the
            // bounds cover the whole frame.
            int left = (cannon.FrameWidth - width) / 2;
            int height = (int)(cannon.FrameHeight * 1.0);
            int top = cannon.FrameHeight - height;
            localBounds = new Rectangle(left, top, width, height);
        }

        public void Update(GameTime gameTime)
        {

            // Counts the hit-effect timer down by the frame time; the clamp below holds it at
            // zero, which is the value Draw checks for.
            this.hitReset -= gameTime.ElapsedGameTime;

            if (this.hitReset < TimeSpan.Zero)
            {
                this.hitReset = TimeSpan.Zero;
            }

            foreach (Bullet b in bullets)
            {
                if (b.alive)
                {
                    // A bullet that has flown for 10 s goes back to the pool even if it hit
                    // nothing.
                    b.timeAlive += gameTime.ElapsedGameTime;
                    if (b.timeAlive >= TimeSpan.FromSeconds(10))
                    {
                        b.alive = false;
                        b.timeAlive = TimeSpan.FromSeconds(0);
                    }
                }
            }

            // Math.Max keeps fireTime at zero or above, so a long frame cannot push it far
            // negative.
            this.fireTime = Math.Max(0, this.fireTime - (float)gameTime.ElapsedGameTime.TotalSeconds);

            // If it is ready to fire,
            // start a new bullet.
            if (this.fireTime <= 0)
            {
                // If all ten bullets are alive, FireBullet finds no free slot and nothing leaves
                // the barrel, but the timer still resets and the sound still plays.
                this.FireBullet();
                this.fireTime = 2;
                AudioManager.PlaySound("turretSfx");
            }
            
            // Playing fire animation
            if (this.fireTime <= 0.05 || this.fireTime >= 1.95)
            {
                // fireTime is 2 right after a shot, so the firing frame shows from 2 down to 1.95
                // and again from 0.05 down to 0, about 0.05 s on each side of a shot; at other
                // times the idle frame shows.
                sprite.PlayAnimation(cannonFire);
            }
            else
            {
                sprite.PlayAnimation(cannon);
            }

            // Move any active bullets.
            this.UpdateBullets();
        }

        private void FireBullet()
        {
            // Look for an inactive bullet, and fire it.
            foreach (Bullet b in this.bullets)
            {
                if (!b.alive)
                {
                    b.alive = true;
                    b.timeAlive = TimeSpan.Zero;
                    // The spawn point is half a cannon frame plus half a bullet to the left of and
                    // above the cannon position. For example, a 40-pixel frame and a 10-pixel
                    // bullet at X 200 give 200 - 20 - 5 = 175.
                    b.position.X = this.position.X - (cannon.FrameWidth / 2f) - (b.sprite.Width / 2f);
                    b.position.Y = this.position.Y - (cannon.FrameHeight / 2f) - (b.sprite.Height / 2f);
                    // UpdateBullets adds this once per Update call, so the bullet moves 10 pixels
                    // right per update regardless of frame time.
                    b.velocity = new Vector2(10f, 0f);
                    // Stops after the first free slot in array order, so each shot launches one
                    // bullet.
                    break;
                }
            }
        }

        private void UpdateBullets()
        {
                    foreach (Bullet b in bullets) 
                    {   // Move the bullet horizontally.
                        if (b.alive)
                        {
                            // Store the bullets locations.
                            b.position = b.position + b.velocity;

                            // Create the bullet Rectangle.
                            Rectangle bulletRectangle = new Rectangle((int)b.position.X, (int)b.position.Y, b.sprite.Width, b.sprite.Height);

                            // Small rectangle at the bullet's center for the tile checks.
                            Rectangle tileBoundsRectangle = new Rectangle(bulletRectangle.Center.X - (4 / 2), bulletRectangle.Center.Y - (4 / 2), 4, 4);
                            // Tiles are treated as 40 by 30 pixels, and the 4-pixel square at the
                            // bullet centre maps to a tile range. For example, left 78 and right
                            // 82 give leftTile floor(1.95) = 1 and rightTile ceil(2.05) - 1 = 2,
                            // so columns 1 and 2 are checked.
                            int leftTile = (int)Math.Floor(tileBoundsRectangle.Left / 40.0);
                            int rightTile = (int)Math.Ceiling(tileBoundsRectangle.Right / 40.0) - 1;
                            int topTile = (int)Math.Floor(tileBoundsRectangle.Top / 30.0);
                            int bottomTile = (int)Math.Ceiling(tileBoundsRectangle.Bottom / 30.0) - 1;

                                // If the bullet hits the player...
                                if (bulletRectangle.Intersects(level.Player.BoundingRectangle) && level.Player.isAlive == true)
                                {    //... kills him! 
                                    // This only runs while the player is alive, so a dead player
                                    // is not killed again by another bullet.
                                    level.OnPlayerKilled(null);
                                    // The effect is centred horizontally on the bullet and placed
                                    // half a fire-frame height below the bullet's top edge.
                                    this.hitPosition = new Vector2(b.position.X + b.sprite.Width / 2f, b.position.Y + hitLanded.FrameHeight / 2f);
                                    this.hit.PlayAnimation(this.hitLanded);
                                    this.hitReset = TimeSpan.FromSeconds(0.5);
                                    b.alive = false;
                                }
                            
                            // For each potentially colliding tile...
                            for (int y = topTile; y <= bottomTile; ++y)
                            {
                                // A tile stops the bullet only when the level reports it
                                // Impassable; the bullet then goes back to the pool and the fire
                                // effect starts at its spot.
                                for (int x = leftTile; x <= rightTile; ++x)
                                {
                                    //Checks for collision flag in the map
                                    if (this.Level.GetCollision(x, y) == TileCollision.Impassable)
                                            // If the bullet hits the wall...
                                            if (bulletRectangle.Intersects(tileBoundsRectangle))
                                            {
                                                this.hitPosition = new Vector2(b.position.X + b.sprite.Width / 2f, b.position.Y + hitLanded.FrameHeight / 2f);
                                                this.hit.PlayAnimation(this.hitLanded);
                                                this.hitReset = TimeSpan.FromSeconds(0.5);
                                                b.alive = false;
                                            }
                                }
                            }
                        }
                    }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            foreach (Bullet b in this.bullets)
            {
                if (b.alive)
                {
                    // Bullets are drawn at their top-left corner with no tint and before the
                    // cannon, so the cannon sprite covers any bullet that overlaps it.
                    spriteBatch.Draw(b.sprite, b.position, Color.White);
                }
            }

            //Cannon facing right
            sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);

            // The effect player is drawn every frame; while idle it shows the blank animation.
            this.hit.Draw(gameTime, spriteBatch, this.hitPosition, SpriteEffects.None, Color.White);

            if(this.hitReset <= TimeSpan.Zero)
            {
                // The switch to blank happens after drawing, so the fire effect's last frame is
                // drawn before it is hidden.
                this.hit.PlayAnimation(this.blank);
            }
        }
    }
}
