/*
 * Runs a cannon that shoots pooled bullets straight up every two seconds, kills the player on
 * contact and shows a brief fire effect at the point of impact. The constructor keeps the level
 * and position, then LoadContent loads the sprites, builds a ten-bullet pool and derives bounds
 * from the idle frame. Update ticks the hit-effect timer, retires bullets after ten seconds,
 * counts fireTime down to shoot and to choose the cannon frame, and then moves bullets and checks
 * the player and impassable tiles. Draw shows live bullets, the cannon and the effect, and blanks
 * the effect once hitReset has run out.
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
    class CannonUp
    {
        Level level;
        Animation hitLanded;
        Animation blank;
        /// <summary>
        /// Plays the fire effect or the blank frame at hitPosition; Draw returns it to blank when
        /// hitReset reaches zero.
        /// </summary>
        public AnimationPlayer hit;
        /// <summary>
        /// Seconds the fire effect stays visible: 0.5 after a hit, reduced each Update and never
        /// left below zero.
        /// </summary>
        public TimeSpan hitReset;
        public Vector2 hitPosition;
        /// <summary>
        /// Ten reusable bullets; FireBullet takes the first one whose alive flag is clear.
        /// </summary>
        Bullet[] bullets;
        /// <summary>
        /// Countdown to the next shot in seconds; it is reset to 2 after every shot.
        /// </summary>
        float fireTime;
        Animation cannon;
        Animation cannonFire;
        AnimationPlayer sprite;

        public Level Level
        { get { return level; } }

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
                // The top-left corner is the position minus the sprite origin plus the local
                // offset, which is zero here because the bounds span the whole idle frame.
                int left = (int)Math.Round(Position.X - sprite.Origin.X) + localBounds.X;
                int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;

                return new Rectangle(left, top, localBounds.Width, localBounds.Height);
            }
        }

        public CannonUp(Level level, Vector2 position)
        {
            this.level = level;
            this.position = position;

            // The first shot comes 1.9 s after creation and later shots every 2 s; 1.9 lies in the
            // idle band, so the cannon starts on its idle frame.
            this.fireTime = 1.9f;

            this.hitReset = TimeSpan.FromSeconds(0);

            LoadContent();
        }
        public void LoadContent()
        {
                cannon = new Animation(Level.Content.Load<Texture2D>("scene/19"), 0.1f, false, 1);
                cannonFire = new Animation(Level.Content.Load<Texture2D>("scene/20"), 0.1f, false, 1);
                // The idle frame is set up front so the sprite can be drawn before the first
                // Update.
                sprite.PlayAnimation(cannon);

                this.hitLanded = new Animation(Level.Content.Load<Texture2D>("img/fire"), 0.1f, false, 6);
                this.blank = new Animation(Level.Content.Load<Texture2D>("img/player0"), 0.1f, false, 1);

                // The blank frame is loaded into the hit player so Draw can render it before any
                // impact.
                this.hit.PlayAnimation(this.blank);

                bullets = new Bullet[10]; // No. of bullets for each cannon

                for (int i = 0; i < 10; i++)
                {
                    bullets[i] = new Bullet(Level.Content.Load<Texture2D>("scene/10"));
                }

            // Calculate bounds within texture size.
            int width = (int)(cannon.FrameWidth * 1.0);
            // Both scale factors are 1.0, so left and top are 0 and the bounds equal one full
            // frame.
            int left = (cannon.FrameWidth - width) / 2;
            int height = (int)(cannon.FrameHeight * 1.0);
            int top = cannon.FrameHeight - height;
            localBounds = new Rectangle(left, top, width, height);
        }

        public void Update(GameTime gameTime)
        {
            // Ticks the effect timer down; the clamp that follows pins it at zero for the check in
            // Draw.
            this.hitReset -= gameTime.ElapsedGameTime;

            if (this.hitReset < TimeSpan.Zero)
            {
                this.hitReset = TimeSpan.Zero;
            }

            foreach (Bullet b in bullets)
            {
                if (b.alive)
                {
                    // Any bullet in flight for 10 s is freed for reuse, hit or not.
                    b.timeAlive += gameTime.ElapsedGameTime;
                    if (b.timeAlive >= TimeSpan.FromSeconds(10))
                    {
                        b.alive = false;
                        b.timeAlive = TimeSpan.FromSeconds(0);
                    }
                }
            }

            // Clamped at zero so a slow frame cannot drive the countdown below it.
            this.fireTime = Math.Max(0, this.fireTime - (float)gameTime.ElapsedGameTime.TotalSeconds);

            // If it is ready to fire,
            // start a new bullet.
            if (this.fireTime <= 0)
            {
                // With every bullet alive, FireBullet launches nothing, yet the countdown resets
                // and the sound plays anyway.
                this.FireBullet();
                this.fireTime = 2;
                AudioManager.PlaySound("turretSfx");
            }

            // Playing fire animation
            if (this.fireTime <= 0.05 || this.fireTime >= 1.95)
            {
                // Just after a shot fireTime is 2, so the firing frame shows while it stays above
                // 1.95 and again once it falls to 0.05 or less, framing each shot by about 0.05 s.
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
                    // The bullet is centred on the cannon's X and placed half a cannon frame plus
                    // half a bullet above it. For example, position (200, 300) with a 40-pixel
                    // frame height and a 10-by-10 bullet gives (195, 275).
                    b.position = new Vector2(position.X - b.sprite.Width / 2f, position.Y - this.cannon.FrameHeight / 2f - b.sprite.Height / 2f);
                    // The velocity has positive Y, but UpdateBullets subtracts it, so the bullet
                    // climbs 10 pixels per update.
                    b.velocity = new Vector2(0f, 10);
                    // Only the first free bullet is used for a shot.
                    break;
                }
            }
        }

        private void UpdateBullets()
        {            // Move any active bullets.
                foreach (Bullet b in bullets)
                {
                        // Move the bullet upwards.
                        if (b.alive)
                        {
                                // Store the bullets locations.
                                b.position = b.position - b.velocity;

                                // Create the bullet Rectangle.
                                Rectangle bulletRectangle = new Rectangle((int)b.position.X, (int)b.position.Y, b.sprite.Width, b.sprite.Height);

                                // Small rectangle at the bullet's center for the tile checks.
                                Rectangle tileBoundsRectangle = new Rectangle(bulletRectangle.Center.X - (4 / 2), bulletRectangle.Center.Y - (4 / 2), 4, 4);
                                // The 4-pixel square at the bullet centre is converted to 40-by-30
                                // tile indices. For example, a top of 58 and a bottom of 62 give
                                // topTile floor(1.93) = 1 and bottomTile ceil(2.07) - 1 = 2, so
                                // rows 1 and 2 are tested.
                                int leftTile = (int)Math.Floor(tileBoundsRectangle.Left / 40.0);
                                int rightTile = (int)Math.Ceiling(tileBoundsRectangle.Right / 40.0) - 1;
                                int topTile = (int)Math.Floor(tileBoundsRectangle.Top / 30.0);
                                int bottomTile = (int)Math.Ceiling(tileBoundsRectangle.Bottom / 30.0) - 1;

                                // If the bullet hits the player...
                                if (bulletRectangle.Intersects(level.Player.BoundingRectangle) && level.Player.isAlive == true)
                                {    //... kills him! 
                                    // Reached only while the player is alive, so a bullet cannot
                                    // kill the player twice.
                                    level.OnPlayerKilled(null);
                                    // X is the bullet centre and Y is two bullet heights below the
                                    // bullet's top; for example, a 10-pixel bullet at Y 100 puts
                                    // the effect at Y 120.
                                    this.hitPosition = new Vector2(b.position.X + b.sprite.Width / 2f, b.position.Y + b.sprite.Height * 2 ); // Y not added half of fire sprite due to jutting bullet
                                    this.hit.PlayAnimation(this.hitLanded);
                                    this.hitReset = TimeSpan.FromSeconds(0.5);
                                    b.alive = false;
                                }

                            // For each potentially colliding tile...
                            for (int y = topTile; y <= bottomTile; ++y)
                            {
                                // Only tiles the level reports as Impassable stop a bullet; the
                                // bullet then returns to the pool and the effect plays there.
                                for (int x = leftTile; x <= rightTile; ++x)
                                {
                                    //Checks for collision flag in the map
                                    if (this.Level.GetCollision(x, y) == TileCollision.Impassable)
                                            // If the bullet hits the wall...
                                            if (bulletRectangle.Intersects(tileBoundsRectangle))
                                            {
                                                this.hitPosition = new Vector2(b.position.X + b.sprite.Width / 2f, b.position.Y + b.sprite.Height * 2 ); // Y not added half of fire sprite due to jutting bullet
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
                    // Live bullets are drawn first, so the cannon sprite is drawn over them where
                    // they overlap.
                    spriteBatch.Draw(b.sprite, b.position, Color.White);
                }
            }

            //Cannon facing up
            sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);

            // Drawn every frame; when nothing has been hit it renders the blank animation.
            this.hit.Draw(gameTime, spriteBatch, this.hitPosition, SpriteEffects.None, Color.White);

            if (this.hitReset <= TimeSpan.Zero)
            {
                // Hiding happens after the draw call, so the effect's final frame is still shown
                // once.
                this.hit.PlayAnimation(this.blank);
            }
        }
    }
}
