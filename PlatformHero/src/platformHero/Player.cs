/*
 * Drives the playable character of a tile-based platformer. Update reads keyboard, gamepad and
 * touch input into movement and jump flags. ApplyPhysics turns those flags into velocity and a
 * whole-pixel position. HandleCollisions then pushes the character out of the Level's moving,
 * falling and disappearing blocks and its tile grid, setting isOnGround as it goes. Update picks
 * the animation from spawn time, ground contact and speed, then clears the per-frame input. The
 * fields isOnGround, jumpTime, airTime and previousBottom carry state from one frame to the next,
 * so these steps must run in this order every frame.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using PRIROVEX;
using PRIROVEX.Exts;
using Microsoft.Xna.Framework.Media;



namespace platformHero
{
    class Player
    {
        #region private variables
        Animation idleAnimation;
        Animation runAnimation;
        public Animation jumpAnimation;
        Animation celebrateAnimation;
        Animation dieAnimation;
        Animation spawn;
        Animation blank;
        /// <summary>
        /// Kept between frames, so the sprite keeps facing its last direction when horizontal
        /// velocity is zero (see Draw).
        /// </summary>
        SpriteEffects flip = SpriteEffects.None;
        public AnimationPlayer sprite;
        Level level;
        public bool isAlive;
        bool isSpawning;
        bool hasCompleted;

        Vector2 position;
        /// <summary>
        /// Bottom edge of the bounding box at the end of the previous collision pass. A tile counts
        /// as landed on only if this was at or above the tile's top, so hitting a tile from below
        /// or from the side does not ground the character.
        /// </summary>
        float previousBottom;
        public Vector2 velocity;
        float AccelerometerScale;
        public bool isOnGround;
        /// <summary>
        /// Horizontal input for this frame: -1 left, 1 right, 0 none. GetInput sets it,
        /// ApplyPhysics multiplies it into the acceleration, and Update resets it to zero after
        /// physics.
        /// </summary>
        public float movement;
        /// <summary>
        /// Input can only set this flag. It is cleared only at the end of Update once jumpTime is
        /// zero, so a jump that has started stays active until ApplyPhysics zeroes jumpTime.
        /// </summary>
        public bool isJumping;
        public bool wasJumping;
        /// <summary>
        /// Seconds spent in the current jump's lift phase. Zero means no jump is running, and
        /// several collision checks use that to tell standing from rising.
        /// </summary>
        public float jumpTime;
        public bool isRunning;

        /// <summary>
        /// Counts down from two seconds after Reset. While it is positive, input is ignored and the
        /// spawn animation plays.
        /// </summary>
        public TimeSpan spawnTimer;
        /// <summary>
        /// Time spent off the ground since last touching it. DoJump lets a jump start during the
        /// first 0.06 s of a fall.
        /// </summary>
        public TimeSpan airTime;
        #endregion

        #region Properties
        public bool IsOnGround
        { get { return isOnGround; } }
        public Level Level
        { get { return level; } }
        public bool IsAlive
        { get { return isAlive; } }
        public Vector2 Position
        { get { return position; } set { position = value; } }
        public Vector2 Velocity
        { get { return velocity; } set { velocity = value; } }
        #endregion

        #region Constants

        /// <summary>
        /// Units are pixels and seconds, because ApplyPhysics adds velocity times elapsed seconds
        /// to Position. Positive Y points down, so gravity is positive and the jump launch velocity
        /// is negative.
        /// </summary>
        public const float MoveAcceleration = 28000.0f;
        /// <summary>
        /// Horizontal speed caps: ApplyPhysics uses MaxMoveSpeed when isRunning is false and
        /// MaxRunSpeed otherwise.
        /// </summary>
        public const float MaxMoveSpeed = 275.0f;
        public const float MaxRunSpeed = 400.0f;
        public const float GroundDragFactor = 0.5f;
        public const float AirDragFactor = 0.5f;
        /// <summary>
        /// A jump's lift lasts at most this many seconds of jumpTime; after that DoJump leaves
        /// vertical velocity to gravity.
        /// </summary>
        public const float MaxJumpTime = 0.38f;
        public const float JumpLaunchVelocity = -3500.0f;
        public const float GravityAcceleration = 4500.0f;
        public const float MaxFallSpeed = 750.0f;
        /// <summary>
        /// Exponent of DoJump's lift curve; the worked example there shows its effect.
        /// </summary>
        public const float JumpControlPower = 0.14f;
        public const float MaxJumpSpeed = 3000f;
        #endregion

        Rectangle localBounds;
        /// <summary>
        /// Collision box in world pixels: the sprite's top-left corner (position minus the
        /// animation origin) shifted by localBounds.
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

        SoundEffect runsfx;
        SoundEffectInstance runloopSfx;

        bool isUsingKeyboard;
        /// <summary>
        /// Touch area in the top-left corner, 70 by 70 after scaling, that never starts a jump.
        /// </summary>
        Rectangle pauseRect = new Rectangle(0, 0, 70, 70);
        /// <summary>
        /// Content must be loaded before Reset, because Reset starts the blank animation that
        /// LoadContent creates.
        /// </summary>
        public Player(Level level, Vector2 position)
        {
            this.level = level;

            LoadContent();
            Reset(position);
        }
        public void LoadContent()
        {
            // Creates a looping instance of the run sound, which StartRunSfx and StopRunSFx
            // control.
            runsfx = Level.Content.Load<SoundEffect>("snd/runSfx");
            runloopSfx = runsfx.CreateInstance();
            runloopSfx.IsLooped = true;

            blank = new Animation(Level.Content.Load<Texture2D>("img/player0"), 0.1f, false, 1);
            idleAnimation = new Animation(Level.Content.Load<Texture2D>("img/player1"), 0.1f, true, 1);
            spawn = new Animation(Level.Content.Load<Texture2D>("img/player2"), 0.1f, false, 9);
            celebrateAnimation = new Animation(Level.Content.Load<Texture2D>("img/player3"), 0.1f, false, 9);
            runAnimation = new Animation(Level.Content.Load<Texture2D>("img/player4"), 0.05f, true, 6);
            jumpAnimation = new Animation(Level.Content.Load<Texture2D>("img/player5"), 0.1f, false, 6);
            dieAnimation = new Animation(Level.Content.Load<Texture2D>("img/player6"), 0.1f, false, 7);

            // The collision box is 40% of the jump frame's width, centred, and 89% of its height,
            // anchored to the frame's bottom. With a 64 by 64 frame: width 25, left (64-25)/2 =
            // 19, height 56, top 8.
            int width = (int)(jumpAnimation.FrameWidth * 0.40);
            int left = (jumpAnimation.FrameWidth - width) / 2;
            int height = (int)(jumpAnimation.FrameHeight * 0.89);
            int top = jumpAnimation.FrameHeight - height;
            localBounds = new Rectangle(left, top, width, height);
        }
        /// <summary>
        /// Puts the character back at the given point, stationary and alive, and restarts the
        /// two-second spawn sequence. jumpTime and isJumping are not changed here.
        /// </summary>
        public void Reset(Vector2 position)
        {
            Position = position;
            Velocity = Vector2.Zero;
            isAlive = true;
            isRunning = true;
            sprite.PlayAnimation(blank);
            spawnTimer = TimeSpan.FromSeconds(2);
            airTime = TimeSpan.Zero;
            hasCompleted = false;
        }
        /// <summary>
        /// The on-screen pad is polled first so that GetInput sees this frame's pad state. Physics
        /// then uses the input, and the input is cleared only at the end.
        /// </summary>
        public void Update(
            GameTime gameTime,
            GamePadState padstate,
            KeyboardState keyboardState,
            TouchCollection touchState,
            DisplayOrientation orientation)
        {
            neonDesktopTest.Peripherals.OnScreen.LRJumpPad.Update();

            GetInput(padstate, keyboardState, touchState,orientation);

            ApplyPhysics(gameTime);

            // Plays on every frame while at least 1.9 s of the spawn timer remain, which is
            // roughly the first tenth of a second after Reset. The timer is decreased only after
            // this check.
            if (spawnTimer >= TimeSpan.FromSeconds(1.9)) { AudioManager.PlaySound("appear"); }

            if (spawnTimer > TimeSpan.Zero)
            {
                isSpawning = true;
                spawnTimer -= gameTime.ElapsedGameTime;
                sprite.PlayAnimation(spawn);
            }
            else
            {
                isSpawning = false;

                // airTime grows only after spawning has ended, and any frame that ends on the
                // ground resets it.
                if (!isOnGround) airTime += gameTime.ElapsedGameTime;
                if (isOnGround) airTime = TimeSpan.Zero;

                if (IsAlive && IsOnGround)
                {
                    if ((Math.Abs(Velocity.X) - 0.02f) > 0 && isRunning == true)
                    {
                        sprite.PlayAnimation(runAnimation);
                    }
                    else if ((Math.Abs(Velocity.X) - 0.02f) > 0)
                    {
                        sprite.PlayAnimation(runAnimation);
                    }
                    else
                    {
                        sprite.PlayAnimation(idleAnimation);
                    }
                }

                // The jump animation is used here only once the character falls at 200 px/s or
                // faster, so a short drop off a ledge keeps the previous animation.
                if (!isOnGround && Velocity.Y >= 200)
                {
                    sprite.PlayAnimation(jumpAnimation);
                }
            }

            movement = 0.0f;
            isRunning = true;

            if (jumpTime == 0) isJumping = false;
        }
        public void GetInput(
            GamePadState padstate,
            KeyboardState keyboardState,
            TouchCollection touchState,
            DisplayOrientation orientation)
        {
            // No input is read during spawning, so movement stays zero and no jump can start.
            if (spawnTimer > TimeSpan.Zero) return;

            //Left Arrow button, A on keyboard, on-screen pad Left, or gamepad DPad Left
            if (keyboardState.IsKeyDown(Keys.Left) ||
                 keyboardState.IsKeyDown(Keys.A) ||
                 neonDesktopTest.Peripherals.OnScreen.LRJumpPad.PadState.direction == neonDesktopTest.Peripherals.OnScreen.DirState.Left ||
                 padstate.IsButtonDown(Buttons.DPadLeft))
            {
                // Left is tested first, so when left and right are both held the character moves
                // left.
                movement = -1.0f; // Left
            }
            else if (keyboardState.IsKeyDown(Keys.Right) ||
                   keyboardState.IsKeyDown(Keys.D) ||
                   neonDesktopTest.Peripherals.OnScreen.LRJumpPad.PadState.direction == neonDesktopTest.Peripherals.OnScreen.DirState.Right ||
                   padstate.IsButtonDown(Buttons.DPadRight))
            {
                movement = 1.0f; // Right
            }

            //Space Bar, Up or W on keyboard, DPad Up or A on GamePad
            if (keyboardState.IsKeyDown(Keys.Space) ||
                    keyboardState.IsKeyDown(Keys.Up) ||
                    keyboardState.IsKeyDown(Keys.W) ||
                    padstate.IsButtonDown(Buttons.DPadUp) ||
                     padstate.IsButtonDown(Buttons.A))
            {
                if (!isJumping) isJumping = true;
                if (!isUsingKeyboard) isUsingKeyboard = true;

            }

            // Any touch outside pauseRect starts a jump if the on-screen pad reports its jump
            // state. Touch positions are scaled with TouchPortScaler before the pause-area test.
            // The check reads the pad's shared state, not the touch's own position, so the touch
            // only serves to rule out the pause area.
            foreach (TouchLocation touchLocationRaw in touchState)
            {
                Vector2 touchLocation = TouchPortScaler.InputLocationScale(new Vector2((int)touchLocationRaw.Position.X, (int)touchLocationRaw.Position.Y));

                if (!isJumping && neonDesktopTest.Peripherals.OnScreen.LRJumpPad.PadState.Jump && !pauseRect.Contains(touchLocation))
                {
                    isJumping = true;
                }
            }
        }

        #region UpdatePhysics
        /// <summary>
        /// At 60 frames per second, elapsed is about 1/60 s. Holding right from rest adds 28000/60
        /// ≈ 466.7, which drag halves to 233.3. The next frame gives (233.3+466.7)/2 = 350, then
        /// 408.3, which is clamped to 400. Without input, speed halves every frame.
        /// </summary>
        public void ApplyPhysics(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            Vector2 previousPosition = Position;

            velocity.X += movement * MoveAcceleration * elapsed;
            // Gravity adds 4500*elapsed, about 75 px/s per frame at 60 fps. The result is clamped
            // so falls never exceed 750 px/s and rises never exceed 3000 px/s.
            velocity.Y = MathHelper.Clamp(velocity.Y + GravityAcceleration * elapsed, -MaxJumpSpeed, MaxFallSpeed);

            // DoJump runs after gravity and may replace the vertical velocity outright during the
            // lift phase.
            velocity.Y = DoJump(velocity.Y, gameTime);

            if (IsOnGround == true) velocity.X *= GroundDragFactor;
            else velocity.X *= AirDragFactor;

            if (isRunning == false) velocity.X = MathHelper.Clamp(velocity.X, -MaxMoveSpeed, MaxMoveSpeed);
            else if (isRunning == true) velocity.X = MathHelper.Clamp(velocity.X, -MaxRunSpeed, MaxRunSpeed);

            Position += velocity * elapsed;

            // Rounding to whole pixels every frame means slow speeds can round to no movement. For
            // example, 20 px/s at 60 fps moves a third of a pixel, which rounds away.
            Position = new Vector2((float)Math.Round(Position.X), (float)Math.Round(Position.Y));

            // Collision handling may move Position back, which is why the checks below compare
            // against the position from before this frame.
            HandleCollisions();

            // A horizontal move that was blocked or too small to register zeroes horizontal
            // velocity, so speed does not build up against a wall.
            if (Position.X == previousPosition.X) velocity.X = 0;

            // A frame whose vertical position ends where it started cancels vertical speed and
            // ends the jump. Standing on a tile after the collision pass pushes the character back
            // up is one such case. Ending the jump here lets Update clear isJumping.
            if (Position.Y == previousPosition.Y)
            {
                velocity.Y = 0;
                jumpTime = 0;
            }
        }
        #endregion
        #region DoJump
        /// <summary>
        /// A jump can start in three ways: freshly pressed on the ground, already running with
        /// jumpTime above zero, or late during the first 0.06 s of a fall (airTime comes from
        /// earlier frames). Starting or continuing adds the frame's seconds to jumpTime. The jump
        /// sound plays only on the first such frame.
        /// </summary>
        public float DoJump(float velocityY, GameTime gameTime)
        {
            if (isJumping)
            {
                if (
                    !wasJumping && IsOnGround ||
                    jumpTime > 0.0f ||
                    airTime > TimeSpan.Zero && airTime <= TimeSpan.FromSeconds(0.06) && !isOnGround && velocity.Y > 0
                    )
                {
                    if (jumpTime == 0)
                    {
                        AudioManager.PlaySound("PlayerJump");
                    }

                    jumpTime += (float)gameTime.ElapsedGameTime.TotalSeconds;

                    sprite.PlayAnimation(jumpAnimation);

                }

                // Lift curve: velocity = -3500 * (1 - (jumpTime/0.38)^0.14). After one 1/60 s
                // frame the ratio is 0.044; raised to 0.14 it gives 0.646, so velocity is about
                // -1239. At 0.38 s the ratio is 1 and lift reaches zero, after which gravity takes
                // over.
                if (0.0f < jumpTime && jumpTime <= MaxJumpTime)
                {
                    velocityY = JumpLaunchVelocity * (1.0f - (float)Math.Pow(jumpTime / MaxJumpTime, JumpControlPower));
                }
            }
            else
            {
                // Without jump input, jumpTime resets, so a later press must meet the start
                // conditions again.
                jumpTime = 0;
            }

            // Input stays held while the button is down, and wasJumping mirrors it. Holding the
            // button through a landing therefore fails the "not wasJumping" start test, and a new
            // jump needs a release first.
            wasJumping = isJumping;

            return velocityY;
        }
        #endregion

        #region HandleCollisions
        /// <summary>
        /// Resets isOnGround, then resolves the character against each list of special blocks in
        /// the Level and finally against the static tile grid. The bounds are passed through every
        /// step, so each push is seen by the next test.
        /// </summary>
        private void HandleCollisions()
        {
            Rectangle bounds = BoundingRectangle;

            // Tile range covered by the bounds. Right and Bottom are exclusive, hence Ceiling
            // minus one. With 40-pixel tiles, bounds from x 100 to 125 give columns 2 to 3, while
            // bounds ending exactly at 120 give columns 2 to 2. The range is taken before the
            // special blocks below can move the character.
            int leftTile = (int)Math.Floor((double)bounds.Left / Tile.Width);
            int rightTile = (int)Math.Ceiling(((double)bounds.Right / Tile.Width)) - 1;

            int rowTop = (int)Math.Floor((double)bounds.Top / Tile.Height);
            int rowBottom = (int)Math.Ceiling(((double)bounds.Bottom / Tile.Height)) - 1;

            isOnGround = false;

            #region movable handling
            // For horizontally moving blocks, PlayerIsOn is set when the character's bottom sits
            // exactly one pixel inside the block's top and its box is within one character width
            // of the block's sides. This is skipped once an earlier HandleCollision call this
            // frame has set isOnGround.
            foreach (MovableTile item in level.movableTiles)
            {
                item.PlayerIsOn = false;

                if (!isOnGround && ((BoundingRectangle.Bottom == item.BoundingRectangle.Top + 1)) &&
                    (BoundingRectangle.Left >= item.BoundingRectangle.Left - BoundingRectangle.Width) &&
                    (BoundingRectangle.Right <= item.BoundingRectangle.Right + BoundingRectangle.Width))
                {
                    item.PlayerIsOn = true;
                }

                bounds = HandleCollision(bounds, item.Collision, item.BoundingRectangle);
            }

            foreach (MovableRightTile item in level.movableRightTiles)
            {
                item.PlayerIsOn = false;

                if (!isOnGround && ((BoundingRectangle.Bottom == item.BoundingRectangle.Top + 1)) &&
                    (BoundingRectangle.Left >= item.BoundingRectangle.Left - BoundingRectangle.Width) &&
                    (BoundingRectangle.Right <= item.BoundingRectangle.Right + BoundingRectangle.Width))
                {
                    item.PlayerIsOn = true;
                }

                bounds = HandleCollision(bounds, item.Collision, item.BoundingRectangle);
            }

            // Vertical and falling blocks ground the character directly when all of these hold:
            // its bottom is 0 to 15 pixels below the block's top, it is within one width of the
            // block's sides, no jump is running, and it is not rising.
            foreach (MovableVertical item in level.movableVerticalTiles)
            {
                item.PlayerIsOn = false;

                if (
                    (BoundingRectangle.Bottom >= item.BoundingRectangle.Top) &&
                    (BoundingRectangle.Left >= item.BoundingRectangle.Left - BoundingRectangle.Width) &&
                    (BoundingRectangle.Right <= item.BoundingRectangle.Right + BoundingRectangle.Width) &&
                    (BoundingRectangle.Bottom <= item.BoundingRectangle.Top + 15) &&
                    jumpTime == 0 && Velocity.Y >= 0)
                {
                    isOnGround = true;
                    item.PlayerIsOn = true;
                }

                bounds = HandleCollision(bounds, item.Collision, item.BoundingRectangle);
            }

            foreach (FallingTile item in level.fallingTiles)
            {
                item.PlayerIsOn = false;

                if (
                    (BoundingRectangle.Bottom >= item.BoundingRectangle.Top) &&
                    (BoundingRectangle.Left >= item.BoundingRectangle.Left - BoundingRectangle.Width) &&
                    (BoundingRectangle.Right <= item.BoundingRectangle.Right + BoundingRectangle.Width) &&
                    (BoundingRectangle.Bottom <= item.BoundingRectangle.Top + 15) &&
                    (jumpTime == 0) && Velocity.Y >= 0)
                {
                    isOnGround = true;
                    item.PlayerIsOn = true;
                }

                bounds = HandleCollision(bounds, item.Collision, item.BoundingRectangle);
            }
            foreach (FallingTileLarge item in level.fallingTilesLarge)
            {
                item.PlayerIsOn = false;

                if ((BoundingRectangle.Bottom >= item.BoundingRectangle.Top) &&
                    (BoundingRectangle.Left >= item.BoundingRectangle.Left - BoundingRectangle.Width) &&
                    (BoundingRectangle.Right <= item.BoundingRectangle.Right + BoundingRectangle.Width) &&
                    (BoundingRectangle.Bottom <= item.BoundingRectangle.Top + 15) &&
                    (jumpTime == 0) &&
                    (Velocity.Y >= 0))
                {
                    isOnGround = true;
                    item.PlayerIsOn = true;
                }

                bounds = HandleCollision(bounds, item.Collision, item.BoundingRectangle);
            }

            // Conveyor blocks only get their PlayerIsOn flag updated here; this method does not
            // collide with them. End pieces widen the window by a full width on their outer side
            // instead of half.
            foreach (TravelatorLeft item in level.travelatorLeftTiles)
            {
                item.PlayerIsOn = false;
                if (
                    (BoundingRectangle.Bottom == item.BoundingRectangle.Top + 1) &&
                    (BoundingRectangle.Left >= item.BoundingRectangle.Left - (BoundingRectangle.Width / 2)) &&
                    (BoundingRectangle.Right <= item.BoundingRectangle.Right + (BoundingRectangle.Width / 2)))
                {
                    item.PlayerIsOn = true;
                }
            }
            foreach (TravelatorLeft item in level.travelatorLeftEndLeftTiles)
            {
                item.PlayerIsOn = false;
                if (
                    (BoundingRectangle.Bottom == item.BoundingRectangle.Top + 1) &&
                    (BoundingRectangle.Left >= item.BoundingRectangle.Left - (BoundingRectangle.Width)) &&
                    (BoundingRectangle.Right <= item.BoundingRectangle.Right + (BoundingRectangle.Width / 2)))
                {
                    item.PlayerIsOn = true;
                }
            }

            foreach (TravelatorRight item in level.travelatorRightTiles)
            {
                item.PlayerIsOn = false;
                if (
                    (BoundingRectangle.Bottom == item.BoundingRectangle.Top + 1) &&
                    (BoundingRectangle.Left >= item.BoundingRectangle.Left - (BoundingRectangle.Width / 2)) &&
                    (BoundingRectangle.Right <= item.BoundingRectangle.Right + (BoundingRectangle.Width / 2)))
                {
                    item.PlayerIsOn = true;
                }
            }
            foreach (TravelatorRight item in level.travelatorRightEndRightTiles)
            {
                item.PlayerIsOn = false;
                if (
                    (BoundingRectangle.Bottom == item.BoundingRectangle.Top + 1) &&
                    (BoundingRectangle.Left >= item.BoundingRectangle.Left - (BoundingRectangle.Width / 2)) &&
                    (BoundingRectangle.Right <= item.BoundingRectangle.Right + (BoundingRectangle.Width)))
                {
                    item.PlayerIsOn = true;
                }
            }

            // Disappearing blocks go through HandleCollision, which uses their timers to decide
            // whether they ground the character.
            foreach (DissapearTile item in level.dissapearTiles)
            {
                bounds = HandleCollision(bounds, item.Collision, item.BoundingRectangle);
            }

            foreach (DissapearReverseTile item in level.dissapearReverseTiles)
            {
                bounds = HandleCollision(bounds, item.Collision, item.BoundingRectangle);
            }
            #endregion

            for (int y = rowTop; y <= rowBottom; y++)
            {
                for (int x = leftTile; x <= rightTile; x++)
                {
                    TileCollision collision = this.Level.GetCollision(x, y);

                    //Ignore Passable & Reaction Collision
                    if (collision == TileCollision.Passable ||
                        collision == TileCollision.Reaction)
                        continue;

                    Rectangle tileBounds = this.Level.GetBounds(x, y);

                    Vector2 depth = bounds.GetIntersectionDepth(tileBounds);

                    if (depth != Vector2.Zero)
                    {
                        float absDepthX = Math.Abs(depth.X);
                        float absDepthY = Math.Abs(depth.Y);

                        // Vertical resolution is chosen when the vertical overlap is no deeper
                        // than the horizontal one. During a jump it must be at least 4 px
                        // shallower, so rising past a tile corner resolves sideways. Platform
                        // tiles always resolve vertically, and so does an Impassable tile
                        // approached from above at more than 75 px/s. Example: depth (-10, -2)
                        // gives 2 <= 10, so vertical. Depth (5, 3) while jumping needs 3 <= 1, so
                        // it resolves sideways if Impassable.
                        if (
                            (absDepthY <= absDepthX && jumpTime == 0)
                            ||
                            (absDepthY <= absDepthX - 4 && jumpTime > 0)

                            || collision == TileCollision.Platform ||
                            ((velocity.Y > (25 * 3)) && (previousBottom <= tileBounds.Top) && (collision == TileCollision.Impassable))
                            )
                        {

                            switch (collision)
                            {
                                case TileCollision.Dissappear:
                                    isOnGround = false;
                                    break;
                                case TileCollision.DissapearReverse:
                                    isOnGround = false;
                                    break;
                                default:
                                    // Landing is recognised only if last frame's bottom was at or
                                    // above the tile's top. A Platform hit from below therefore
                                    // does not ground the character and, not being Impassable, is
                                    // passed through.
                                    if (previousBottom <= tileBounds.Top) isOnGround = true;
                                    break;
                            }

                            if (collision == TileCollision.Impassable || IsOnGround)
                            {
                                //Resolve the collision along the Y Axis.
                                Position = new Vector2(Position.X, Position.Y + depth.Y);

                                //Perform further collisions with the new bounds.
                                bounds = BoundingRectangle;
                            }
                        }
                        else if (collision == TileCollision.Impassable)
                        {
                            //Resolve the collision along the X Axis.
                            Position = new Vector2(Position.X + depth.X, Position.Y);
                            //Perform further collisions with the new bounds.
                            bounds = BoundingRectangle;
                        }
                    }
                }
            }

            // Saved for the next frame's landing tests.
            previousBottom = bounds.Bottom;
        }
        /// <summary>
        /// Resolves one block against the given bounds and returns the updated bounds for the next
        /// test. It chooses between a vertical and a horizontal push like the grid loop does. The
        /// difference is that any fall faster than 500 px/s with no horizontal speed counts as
        /// vertical, in place of the grid loop's 75 px/s rule.
        /// </summary>
        private Rectangle HandleCollision(Rectangle bounds, TileCollision collision, Rectangle tileBounds)
        {
            Vector2 depth = bounds.GetIntersectionDepth(tileBounds);

            if (depth != Vector2.Zero)
            {
                float absDepthX = Math.Abs(depth.X);
                float absDepthY = Math.Abs(depth.Y);


                if ((absDepthY <= absDepthX) || collision == TileCollision.Platform || ((velocity.Y > (25 * 20)) && (Velocity.X == 0)))
                {

                    switch (collision)
                    {
                        case TileCollision.Dissappear:
                            // Ground contact here depends on every entry in the level's list, not
                            // only the block passed in. Each entry in turn sets or clears
                            // isOnGround, so the last entry matching either condition decides. An
                            // entry counts as solid once its appearTime reaches 1.95 s and the
                            // character came from above.
                            foreach (DissapearTile item in level.dissapearTiles)
                            {
                                if (item.appearTime < TimeSpan.FromSeconds(1.95))
                                {
                                    isOnGround = false;
                                }
                                else if (item.appearTime >= TimeSpan.FromSeconds(1.95) && previousBottom <= tileBounds.Top)
                                {
                                    isOnGround = true;
                                }
                            }
                            break;

                        case TileCollision.DissapearReverse:
                            // The reverse kind flips the rule: an entry counts as solid only while
                            // its appearTime is below 2.05 s.
                            foreach (DissapearReverseTile item in level.dissapearReverseTiles)
                            {
                                if (item.appearTime >= TimeSpan.FromSeconds(2.05))
                                {
                                    isOnGround = false;
                                }
                                else if (item.appearTime <= TimeSpan.FromSeconds(2.05) && previousBottom <= tileBounds.Top)
                                {
                                    isOnGround = true;
                                }
                            }
                            break;

                        default:
                            if (previousBottom <= tileBounds.Top)
                                isOnGround = true;
                            break;
                    }

                    if (collision == TileCollision.Impassable || IsOnGround)
                    {
                        //Resolve the collision along the Y Axis.
                        Position = new Vector2(Position.X, Position.Y + depth.Y);

                        //Perform further collisions with the new bounds.
                        bounds = BoundingRectangle;
                    }
                }
                else if (collision == TileCollision.Impassable)
                {
                    //Resolve the collision along the X Axis.
                    Position = new Vector2(Position.X + depth.X, Position.Y);

                    //Perform further collisions with the new bounds.
                    bounds = BoundingRectangle;
                }
            }
            return bounds;
        }
        #endregion

        #region Player Death, Victory
        /// <summary>
        /// Once isAlive is false, Update no longer picks ground animations. The death animation
        /// keeps playing unless a fall switches it to the jump animation.
        /// </summary>
        public void OnKilled(Enemy killedBy)
        {
            isAlive = false;
            AudioManager.PlaySound("PlayerKilled");
            sprite.PlayAnimation(dieAnimation);
            Ads.AdWrapper.DieCnt();
        }
        void StopRunSFx()
        {
            // Only a playing sound is stopped and only a stopped one is started, so a paused
            // instance is left as it is.
            if (runloopSfx.State == SoundState.Playing) runloopSfx.Stop();
        }
        void StartRunSfx()
        {
            if (runloopSfx.State == SoundState.Stopped) runloopSfx.Play();
        }
        public void OnReachedExit()
        {
            // Reset clears hasCompleted again.
            hasCompleted = true;
            sprite.PlayAnimation(celebrateAnimation);
            AudioManager.PlaySound("goaway");
        }
        #endregion


        #region Draw
        /// <summary>
        /// The flip changes only when horizontal velocity is nonzero.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if (Velocity.X < 0) flip = SpriteEffects.FlipHorizontally;
            else if (Velocity.X > 0) flip = SpriteEffects.None;

            Color color = Color.White;

            sprite.Draw(gameTime, spriteBatch, Position, flip, color);
        }
        #endregion
    }
}
