/*
 * Checks how the player meets platforms, walls, ceilings, disappearing tiles, bounce blocks,
 * cannon bullets, moving blocks and spikes, and how the on-screen pad reads fingers. Build writes
 * a 20x16 text grid into a stream and hands it, with an empty background, to Level's stream
 * constructor. Run feeds fixed 1/60 s frames with chosen keys held, tracking the highest head and
 * the last feet position. Spawn idles 130 frames before keys are pressed.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using neonDesktopTest.Peripherals.OnScreen;
using platformHero;

namespace PlatformHero.Tests
{
    /// <summary>The tile rules the player rests on, in small levels read by Level's stream constructor.</summary>
    [Collection("game")]
    public class CollisionTests
    {
        readonly GameFixture fixture;
        public CollisionTests(GameFixture fixture) { this.fixture = fixture; }

        /// <summary>
        /// Each update sees 1/60 s elapsed, so 60 frames are one second of game time; the total
        /// time stays zero.
        /// </summary>
        static readonly GameTime Frame = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1 / 60.0));

        /// <summary>A 20x16 level: floor on row 14, the player on (5,13), a gem far right, and the given cells.</summary>
        Level Build(params (int x, int y, char c)[] cells)
        {
            // Rows 0 to 15: row 14 is all 'E', row 15 all ':', the rest '.'; the asserts below put
            // row 14's top at feet Y 420 and row 15's top at 450, 30 pixels a row.
            var rows = Enumerable.Range(0, 16).Select(y => new StringBuilder(y == 14 ? new string('E', 20) : y == 15 ? new string(':', 20) : new string('.', 20))).ToArray();
            rows[13][5] = '1';
            rows[2][19] = 'G';
            foreach (var (x, y, c) in cells) rows[y][x] = c;
            var fg = new MemoryStream(Encoding.ASCII.GetBytes(string.Join("\n", rows.Select(r => r.ToString()))));
            var bg = new MemoryStream(Encoding.ASCII.GetBytes(string.Join("\n", Enumerable.Repeat(new string('.', 20), 16))));
            var level = new Level(fixture.Game.Services, fg, bg, 0);
            // Blocks take their hit box from the animation that their first draw starts.
            level.Draw(Frame, fixture.Screens.SpriteBatch);
            return level;
        }

        /// <summary>Runs frames with the keys held; returns the highest head and the last feet position.</summary>
        static (int top, Vector2 feet) Run(Level level, int frames, params Keys[] keys)
        {
            int top = int.MaxValue;
            for (int i = 0; i < frames; i++)
            {
                level.Update(Frame, new GamePadState(), new KeyboardState(keys), TimeSpan.Zero, new TouchCollection(), DisplayOrientation.Default);
                top = Math.Min(top, level.Player.BoundingRectangle.Top);
            }
            return (top, level.Player.Position);
        }

        static void Spawn(Level level) => Run(level, 130);

        [Fact]
        public void APlatformIsJumpedThroughFromBelowAndStoodOnWhileAWallOrCeilingStops()
        {
            using (var level = Build(Enumerable.Range(0, 20).Select(x => (x, 11, '-')).ToArray()))
            {
                Spawn(level);
                var (top, feet) = Run(level, 20, Keys.Space);
                // Row 11's top is at 330, so a head above 330 means the jump rose through the '-'
                // platform.
                Assert.True(top < 330);
                (_, feet) = Run(level, 60);
                // Feet at 330 is row 11's top: the player came down onto the platform instead of
                // falling through it to 420.
                Assert.Equal(330, feet.Y);
                Assert.True(level.Player.isOnGround);
            }
            using (var level = Build(Enumerable.Range(0, 20).Select(x => (x, 11, ':')).Append((8, 13, ':')).ToArray()))
            {
                Spawn(level);
                var (top, _) = Run(level, 40, Keys.Space);
                // A head never above 360, the bottom of the ':' row 11, shows the ceiling stopped
                // the jump.
                Assert.True(top >= 360);
                var (_, feet) = Run(level, 60, Keys.Right);
                Assert.True(feet.X <= 8 * Tile.Width);
                Assert.Equal(420, feet.Y);
            }
        }

        [Fact]
        public void DisappearingTilesHoldThePlayerOnlyInTheirPhase()
        {
            using (var level = Build((5, 14, 'd')))
            {
                // After 30 frames the 'd' tile under the player still holds it at 420; 150 frames
                // later the player has dropped to 450, the top of row 15.
                Assert.Equal(420, Run(level, 30).feet.Y);
                Assert.Equal(450, Run(level, 150).feet.Y);
            }
            using (var level = Build((5, 14, 'f')))
                Assert.Equal(450, Run(level, 30).feet.Y);
        }

        [Fact]
        public void ABounceBlockLaunchesThePlayerHigherThanAJump()
        {
            using var level = Build((7, 13, 'u'));
            Spawn(level);
            var (top, _) = Run(level, 60, Keys.Right);
            // The head must climb above Y 218 (378 − 160) while the player walks right onto the
            // 'u' block at column 7.
            Assert.True(top < 378 - 160);
        }

        [Fact]
        public void ACannonBulletLivesTenSecondsFromItsOwnShot()
        {
            // A wall at column 10 keeps the rotating cannon's aimed shots off the player.
            using var level = Build(Enumerable.Range(0, 14).Select(y => (10, y, ':')).Append((0, 8, 'a')).Append((15, 3, '6')).ToArray());
            // GetValue hands back the cannons' own arrays, so the element writes below change the
            // bullets that the cannons update.
            var field = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            var rotating = (Bullet[])typeof(RotatingCannon).GetField("bullets", field).GetValue(level.rotatingCannons[0]);
            var right = (Bullet[])typeof(CannonRight).GetField("bullets", field).GetValue(level.cannonRights[0]);

            // One bullet already far above the level, flying up; one pooled bullet with time from
            // an earlier flight.
            rotating[9].alive = true;
            rotating[9].position = new Vector2(700, -300);
            rotating[9].velocity = new Vector2(0, -10);
            right[0].timeAlive = TimeSpan.FromSeconds(9.8);

            int frames = 0;
            while (!right[0].alive && frames++ < 300) Run(level, 1);
            Run(level, 24);
            // 24 more frames add 0.4 s: had the earlier 9.8 s carried over, 10.2 s would have
            // passed, so a live bullet shows the count restarted at the shot.
            Assert.True(right[0].alive);
            Run(level, 11 * 60);
            Assert.True(level.Player.IsAlive);
            // 660 frames are 11 s, past the ten-second life, so bullet 9 must have died though it
            // was far outside the level.
            Assert.False(rotating[9].alive);
        }

        [Fact]
        public void ARisingBlockStruckFromTheSideKeepsRising()
        {
            // The horizontal block starts beside the rising one and runs left through its column.
            using var level = Build((10, 8, 'V'), (11, 8, 'M'));
            var rising = level.movableVerticalTiles[0];
            float start = rising.Position.Y;
            Run(level, 40);
            // Smaller Y is higher, so the block must have risen more than 40 pixels in 40 frames
            // despite the side hit.
            Assert.True(rising.Position.Y < start - 40);
        }

        /// <summary>Puts a finger event on the touch panel, as the device does.</summary>
        static void Touch(int id, TouchLocationState state, int x, int y) =>
            typeof(TouchPanel).GetMethod("AddEvent", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic, null,
                new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2), typeof(bool) }, null)
                .Invoke(null, new object[] { id, state, new Vector2(x, y), false });

        [Fact]
        public void TheOnScreenPadRunsAndJumpsWithTwoFingersAndForgetsALiftedOne()
        {
            // Every finger is lifted before the checks, so a failure leaves no touch behind.
            (bool, DirState) Pad() { LRJumpPad.Update(); return (LRJumpPad.PadState.Jump, LRJumpPad.PadState.direction); }
            // Finger 1 at (575,350) drives jump and finger 2 at (70,430) drives left, as the
            // bothHeld assert shows.
            Touch(1, TouchLocationState.Pressed, 575, 350);
            Touch(2, TouchLocationState.Pressed, 70, 430);
            var bothHeld = Pad();
            Touch(1, TouchLocationState.Released, 575, 350);
            Touch(2, TouchLocationState.Released, 70, 430);
            var bothLifted = Pad();
            Touch(3, TouchLocationState.Pressed, 575, 350);
            var tapped = Pad();
            Touch(3, TouchLocationState.Released, 575, 350);
            var lifted = Pad();
            // A second update after the release must still read nothing, so a lifted finger leaves
            // no stale jump.
            var after = Pad();

            Assert.Equal((true, DirState.Left), bothHeld);
            Assert.Equal((false, DirState.None), bothLifted);
            Assert.Equal((true, DirState.None), tapped);
            Assert.Equal((false, DirState.None), lifted);
            Assert.Equal((false, DirState.None), after);
        }

        [Fact]
        public void ASpikeKillsOnTouch()
        {
            using var level = Build((7, 13, 'S'));
            Spawn(level);
            Run(level, 60, Keys.Right);
            Assert.False(level.Player.IsAlive);
        }
    }
}
