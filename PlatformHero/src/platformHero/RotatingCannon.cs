using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace platformHero
{
    /// <summary>
    /// Cannon hazard that turns toward the player a little each frame and fires from a fixed pool
    /// of ten bullets, showing a short hit animation where a bullet lands.
    /// </summary>
    class RotatingCannon
    {



        #region Aiming

        /// <summary>
        /// Turns to face
        /// </summary>
        /// <param name="position"></param>
        /// <param name="faceThis"></param>
        /// <param name="currentAngle"></param>
        /// <param name="turnSpeed"></param>
        /// <returns></returns>
        private static float TurnToFace(Vector2 position, Vector2 faceThis, float currentAngle, float turnSpeed)
        {
            // Aim point relative to the cannon; screen Y grows downward, so a positive angle turns
            // clockwise on screen.
            float x = faceThis.X - position.X;
            float y = faceThis.Y - position.Y;
            float desiredAngle = (float)Math.Atan2(
                y, x);
            // Wrapping the difference makes the cannon turn the short way round; a raw difference
            // of 3.5 rad wraps to about -2.78 rad.
            float difference = WrapAngle(desiredAngle - currentAngle);
            // Caps the turn per frame; at 0.025 rad per update, a half turn (pi) takes about 126
            // updates.
            difference = MathHelper.Clamp(difference, -turnSpeed, turnSpeed);
            // Wrapped again so the stored angle stays within -pi..pi and never grows without
            // bound.
            return WrapAngle(currentAngle + difference);
        }

        /// <summary>
        /// Defines the angle to wrape for the cannon
        /// </summary>
        /// <param name="radians"></param>
        /// <returns></returns>
        private static float WrapAngle(float radians)
        {
            // Loops rather than a single step, so an input several turns out of range still lands
            // in -pi..pi.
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

        #region Fields
        // rotation origin at the centre of the cannon
        Vector2 Origin;
        /// <summary>
        /// Radians per update, not per second, so the turn rate follows the frame rate.
        /// </summary>
        private const float cannonTurnSpeed = 0.025f;
        private Animation hitLanded;
        private Animation blank;

        public AnimationPlayer sprite;
        public TimeSpan hitReset;

        /// <summary>
        /// holds the textures for the cannon
        /// </summary>
        Texture2D cannonTexture;
        Texture2D cannonFiring;
        Bullet[] bullets;

        //state
        bool isFiring;
        /// <summary>
        /// Seconds until the next shot once the spawn delay has run out.
        /// </summary>
        float fireTime;
        /// <summary>
        /// Delay in seconds before the cannon first fires after it is created.
        /// </summary>
        float spawnTime;
        /// <summary>
        /// Starts at pi/2, which with Y down points the barrel straight down.
        /// </summary>
        float cameraAngle = MathHelper.PiOver2;

        // Tracks the cannons position
        Vector2 position;
        Rectangle localBounds;
        Level level;

        public Vector2 Position
        {
            get { return position; }
        }

        /// <summary>
        /// Gets bonding rectangle of the sprite
        /// </summary>
        public Rectangle BoundingRectangle
        {
            get
            {
                int left = (int)Math.Round(Position.X - Origin.X) + localBounds.X;
                int top = (int)Math.Round(Position.Y - Origin.Y) + localBounds.Y;

                return new Rectangle(left, top, localBounds.Width, localBounds.Height);
            }
        }
        public Level Level
        {
            get { return level; }
        }

        /// <summary>
        /// World point where the hit animation is drawn, set when a bullet strikes the player or a
        /// solid tile.
        /// </summary>
        private Vector2 hit;
        public Vector2 Hit
        {
            get { return hit; }
        }

        #endregion

        #region Initialisation
        /// <summary>
        /// creates the rotating cannon
        /// </summary>
        /// <param name="level"></param>
        /// <param name="position"></param>
        public RotatingCannon(Level level, Vector2 position)
        {
            this.level = level;
            this.position = position;

            // Short first gap so the first shot comes almost as soon as the spawn delay ends.
            fireTime = 0.05f;
            spawnTime = 3;
            isFiring = false;
            // Zero means no hit animation is pending; Draw swaps to the blank animation when this
            // is zero.
            hitReset = TimeSpan.FromSeconds(0);

            // Content loads here, so the Level and its Content manager must be ready before the
            // cannon is built.
            LoadContent();
        }


        public void LoadContent()
        {

            // Textures for the different states for the cannon
            cannonTexture = Level.Content.Load<Texture2D>("scene/39");
            cannonFiring = Level.Content.Load<Texture2D>("scene/40");
            hitLanded = new Animation(Level.Content.Load<Texture2D>("img/fire"), 0.1f, false, 6);
            blank = new Animation(Level.Content.Load<Texture2D>("img/player0"), 0.1f, false, 1);
            // Starts on the blank animation so no hit effect shows before the first hit.
            sprite.PlayAnimation(blank);

            //Hit box
            int width = (int)(cannonTexture.Width * 1.0);
            int left = (cannonTexture.Width - width) / 2;
            int height = (int)(cannonTexture.Height * 1.0);
            int top = cannonTexture.Height - height;

            localBounds = new Rectangle(left, top, width, height);




            // centre of the cannon texture
            Origin.X = cannonTexture.Width / 2f;
            Origin.Y = cannonTexture.Height / 2f;

            // Max bullets 
            bullets = new Bullet[10];

            for (int i = 0; i < 10; i++)
            {
                bullets[i] = new Bullet(Level.Content.Load<Texture2D>("scene/10"));
            };
        }
        #endregion

        #region Update 
        public void Update(GameTime gameTime)
        {

            // Counts the hit animation time down, clamped so it never goes below zero.
            hitReset -= gameTime.ElapsedGameTime;
            if (hitReset < TimeSpan.Zero)
                hitReset = TimeSpan.Zero;

            foreach (Bullet bullet in bullets)
            {
                if (bullet.alive)
                {
                    // A bullet that has flown ten seconds is retired, so one that leaves the level
                    // without hitting anything is freed for the pool.
                    bullet.timeAlive += gameTime.ElapsedGameTime;
                    if (bullet.timeAlive >= TimeSpan.FromSeconds(10))
                    {
                        bullet.alive = false;
                    }
                }
            }

            // Turns towards the player
            cameraAngle = TurnToFace(
                Position, new Vector2(level.Player.Position.X, level.Player.Position.Y-level.Player.BoundingRectangle.Height/2f),
                cameraAngle, cannonTurnSpeed);

            //state
            if (spawnTime > 0)
            {
                spawnTime = (float)Math.Max(0, spawnTime - gameTime.ElapsedGameTime.TotalSeconds);
            }
            else
            {
                spawnTime = 0;
                if (fireTime >= 0)
                {
                    fireTime = (float)Math.Max(0, fireTime - gameTime.ElapsedGameTime.TotalSeconds);
                }

                // Reload is one second, so about one shot per second once the spawn delay has
                // passed.
                if (fireTime <= 0)
                {
                    FireBullet();
                    fireTime = 1.0f;
                    AudioManager.PlaySound("turretSfx");
                }
                // Shows the firing texture from 0.05 s before a shot until 0.05 s after it.
                isFiring = fireTime <= 0.05 || fireTime >= 0.95;
            }

            UpdateBullets();
        }

        /// <summary>
        /// Fires the bullet from the cannon
        /// </summary>
        private void FireBullet()
        {
            foreach (Bullet bullet in bullets)
            {
                if (!bullet.alive)
                {
                    bullet.alive = true;
                    bullet.timeAlive = TimeSpan.Zero;
                    // Starts the bullet centred on the cannon's pivot.
                    bullet.position = new Vector2(Position.X - bullet.sprite.Width / 2f, Position.Y - bullet.sprite.Height / 2f);
                    // Speed is 10 pixels per update in the barrel's direction, not scaled by
                    // elapsed time.
                    bullet.velocity = new Vector2((float)Math.Cos(cameraAngle), (float)Math.Sin(cameraAngle)) * 10;
                    // Returns after one bullet so each call fires at most one.
                    return;
                }
            }
        }

        /// <summary>
        /// Defines how the bullet interact in the level
        /// </summary>
        private void UpdateBullets()
        {
            foreach (Bullet bullet in bullets)
            {
                if (bullet.alive)
                {
                    bullet.position += bullet.velocity;

                    //Bullet hit detection
                    Rectangle bulletBounds = new Rectangle((int)bullet.position.X, (int)bullet.position.Y, bullet.sprite.Width, bullet.sprite.Height);
                    // The player's isAlive is checked so a player already killed is not killed
                    // again by a later bullet.
                    if (bulletBounds.Intersects(level.Player.BoundingRectangle) && level.Player.isAlive)
                    {
                        level.OnPlayerKilled(null);
                        // The hit point sits two bullet heights below the bullet's top, not at its
                        // centre.
                        hit = new Vector2(bullet.position.X + bullet.sprite.Width / 2f, bullet.position.Y + bullet.sprite.Height * 2);
                        sprite.PlayAnimation(hitLanded);
                        hitReset = TimeSpan.FromSeconds(0.5);
                        bullet.alive = false;
                    }


                    // A 4x4 box at the bullet's centre is tested against tiles, so a bullet only
                    // stops when its middle enters a solid tile.
                    Rectangle collisionBounds = new Rectangle(
    bulletBounds.Center.X - 2,
    bulletBounds.Center.Y - 2,
    4,
    4);

                    // Tile indices covered by the 4x4 box; with 40x30 tiles, a box spanning x
                    // 78..82 covers tiles 1 and 2.
                    int leftTile = (int)Math.Floor((float)collisionBounds.Left / Tile.Width);
                    int rightTile = (int)Math.Ceiling(((float)collisionBounds.Right / Tile.Width)) - 1;
                    int topTile = (int)Math.Floor((float)collisionBounds.Top / Tile.Height);
                    int bottomTile = (int)Math.Ceiling(((float)collisionBounds.Bottom / Tile.Height)) - 1;



                    /// Loops through the Tiles Width and Height using the text coordinates to calculate the circles collsion bounds
                    // Solid/impassable tile hit.
                    /// if there are more than 0 collisions of tiles, the bullet is colliding a tile then the
                    /// the animation hit is played then when  hitRest the animation sets to blank and the collision animation stops.
                    /// the bullet is then killed
                    for (int y = topTile; y <= bottomTile; y++)
                    {
                        for (int x = leftTile; x <= rightTile; x++)
                        {

                            // The second test always holds, because collisionBounds lies inside
                            // bulletBounds; only the tile type decides.
                            if (Level.GetCollision(x, y) == TileCollision.Impassable && bulletBounds.Intersects(collisionBounds))
                            {
                                hit = new Vector2(bullet.position.X + bullet.sprite.Width / 2f, bullet.position.Y + bullet.sprite.Height * 2);
                                sprite.PlayAnimation(hitLanded);
                                hitReset = TimeSpan.FromSeconds(0.5);
                                bullet.alive = false;
                            }
                        }
                    }
                }
            }

        }
        #endregion

        #region Draw

        /// <summary>
        /// draws the bullets, the cannon and the hit animation
        /// </summary>
        /// <param name="gameTime"></param>
        /// <param name="spriteBatch"></param>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Bullets are drawn first, so the cannon body is drawn over them at the muzzle.
            foreach (Bullet bullet in bullets)
            {
                if (bullet.alive)
                {
                    spriteBatch.Draw(bullet.sprite, bullet.position, Color.White);
                }
            }

            if (isFiring)
            {
                spriteBatch.Draw(cannonFiring, Position,
                null, Color.White, cameraAngle,
                Origin, 1.0f, SpriteEffects.None, 0.0f);
            }

            if (!isFiring)
            {
                spriteBatch.Draw(cannonTexture, Position,
                    null, Color.White, cameraAngle,
                    Origin, 1.0f, SpriteEffects.None, 0.0f);
            }

            sprite.Draw(gameTime, spriteBatch, hit, SpriteEffects.None, Color.White);

            // Switches back to blank only after the hit frame has drawn and the 0.5 s timer has
            // run out.
            if (hitReset <= TimeSpan.Zero)
            {
                sprite.PlayAnimation(blank);
            }

        }
        #endregion
    }
}
