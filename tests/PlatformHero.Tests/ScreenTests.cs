/*
 * Drives the game's screens through the shared GameFixture to check menu navigation, level
 * locking, saved stage results and what gets drawn. Each test builds screens, places them with
 * fixture.Show, then either feeds key frames through Press or calls a menu entry's OnSelectEntry
 * directly, and reads the resulting stack from fixture.Screens. When a change passes through a
 * ScreenLoader, LoadedAfter waits for it before the stack is read. DataStore save data and
 * PageFlipControl.tracker are global, so most tests first call GameFixture.ResetSave and read the
 * tracker to see which world page is showing.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using platformHero;
using platformHero.Controls;

namespace PlatformHero.Tests
{
    /// <summary>
    /// Being in the "game" collection gives this class the one GameFixture and keeps it from
    /// running in parallel with the other classes there, which matters because save data and the
    /// page tracker are shared.
    /// </summary>
    [Collection("game")]
    public class ScreenTests
    {
        readonly GameFixture fixture;
        public ScreenTests(GameFixture fixture) { this.fixture = fixture; }

        /// <summary>Hands the screen one frame in which the key has just gone down.</summary>
        static void Press(GameScreen screen, Keys key)
        {
            // Only the current keyboard state is set, and the previous state is left as the helper
            // was built, so the key counts as newly pressed for this one call.
            var input = new InputHelper();
            input.KbInput.CurrentKeyState = new KeyboardState(key);
            screen.HandleInput(input);
        }

        /// <summary>Draws the screen into an 800x480 target and returns its pixels.</summary>
        Color[] Drawn(GameScreen screen)
        {
            var device = fixture.Game.GraphicsDevice;
            using var target = new RenderTarget2D(device, 800, 480);
            // The target is unbound again before GetData, because MonoGame cannot read a render
            // target while it is still set on the device; a pixel is then found at y * 800 + x.
            device.SetRenderTarget(target);
            screen.Draw(new GameTime());
            device.SetRenderTarget(null);
            var pixels = new Color[800 * 480];
            target.GetData(pixels);
            return pixels;
        }

        GameScreen[] LoadedAfter(Action action)
        {
            action();
            // Runs fixture frames until no screen named ScreenLoader remains, with 200 as the
            // bound passed to FramesUntil.
            fixture.FramesUntil(() => !fixture.Screens.GetScreens().Any(s => s.GetType().Name == "ScreenLoader"), 200);
            return fixture.Screens.GetScreens();
        }

        /// <summary>
        /// Three save states are checked. A fresh save gives gameplay with the get-ready and
        /// controls screens on top. Once first play is cleared, the controls screen is dropped.
        /// Once level 1 is unlocked, Enter keeps the stage select and pushes a level list.
        /// </summary>
        [Fact]
        public void StageSelectStartsTheTutorialTheLevelListOrTheFirstLevelBySavedState()
        {
            GameFixture.ResetSave();
            var select = new StageSelect(0);
            fixture.Show(new MainMenuScreen(), select);
            var screens = LoadedAfter(() => Press(select, Keys.Enter));
            Assert.Equal(new[] { typeof(GameplayScreen), typeof(GetReadyScreen), typeof(ControlsScreen) }, screens.Select(s => s.GetType()));

            DataStore.SetFirstPlay(false);
            // A new StageSelect is built because the earlier one left the stack when its level
            // loaded.
            select = new StageSelect(0);
            fixture.Show(select);
            screens = LoadedAfter(() => Press(select, Keys.Enter));
            Assert.Equal(new[] { typeof(GameplayScreen), typeof(GetReadyScreen) }, screens.Select(s => s.GetType()));

            DataStore.UnlockLevel(1);
            select = new StageSelect(0);
            fixture.Show(select);
            screens = LoadedAfter(() => Press(select, Keys.Enter));
            Assert.Equal(new[] { typeof(StageSelect), typeof(LevelSelect) }, screens.Select(s => s.GetType()));
        }

        [Fact]
        public void ALockedWorldAndALockedLevelCannotStart()
        {
            GameFixture.ResetSave();
            DataStore.SetFirstPlay(false);
            var select = new StageSelect(1);
            fixture.Show(select);
            // StageSelect(1) opens on page 1, the second world, which is still locked after a
            // reset, so Enter leaves it alone on the stack.
            Assert.Equal(1, PageFlipControl.tracker.CurrentPage);
            Press(select, Keys.Enter);
            fixture.Frames(3);
            Assert.Same(select, Assert.Single(fixture.Screens.GetScreens()));

            DataStore.UnlockLevel(10);
            // Entry 1 of LevelSelect(10, 9) stands for level 11. With only level 10 unlocked it
            // does nothing, and after UnlockLevel(11) it loads GameplayScreen with levelIndex 11.
            var list = new LevelSelect(10, 9);
            fixture.Show(list);
            list.menuEntries[1].OnSelectEntry(PlayerIndex.One);
            fixture.Frames(3);
            Assert.Same(list, Assert.Single(fixture.Screens.GetScreens()));
            DataStore.UnlockLevel(11);
            var screens = LoadedAfter(() => list.menuEntries[1].OnSelectEntry(PlayerIndex.One));
            Assert.Equal(11, Assert.IsType<GameplayScreen>(screens[0]).levelIndex);

            // Back on its get-ready screen returns to the world's page.
            screens = LoadedAfter(() => Press(Assert.IsType<GetReadyScreen>(screens[1]), Keys.Escape));
            Assert.IsType<StageSelect>(screens.Last());
            // Level 11 lies in world 1, since a level's world is its index divided by ten: 11 / 10
            // = 1.
            Assert.Equal(1, PageFlipControl.tracker.CurrentPage);
        }

        [Fact]
        public void PageFlipTurnsWithLeftAndRightWithinTheEightWorlds()
        {
            // Page 7 is the last of the eight worlds (0 to 7), so Right stays there. No reset is
            // needed because turning pages does not depend on unlocks.
            var select = new StageSelect(7);
            fixture.Show(select);
            Press(select, Keys.Right);
            Assert.Equal(7, PageFlipControl.tracker.CurrentPage);
            Press(select, Keys.Left);
            Assert.Equal(6, PageFlipControl.tracker.CurrentPage);
        }

        [Fact]
        public void QuitConfirmYesGoesToTheWorldsStageSelectAndNoGoesBack()
        {
            var play = new GameplayScreen(14);
            var pause = new PauseMenuScreen(15);
            var box = new ExitBoxScreen(15);
            fixture.Show(play, pause, box);
            // Entry 1 is "no". It removes only the box, so the pause menu is on top again.
            box.menuEntries[1].OnSelectEntry(PlayerIndex.One);
            Assert.Same(pause, fixture.Screens.GetScreens().Last());

            // The box is pushed again because "no" took it off the stack.
            fixture.Screens.AddScreen(box, PlayerIndex.One);
            var screens = LoadedAfter(() => box.menuEntries[0].OnSelectEntry(PlayerIndex.One));
            Assert.IsType<MainMenuScreen>(screens[0]);
            // Level 14 is in world 1 (14 / 10 = 1), so "yes" opens that world's page.
            Assert.Equal(1, Assert.IsType<StageSelect>(screens[1]).iCurrent);
        }

        [Fact]
        public void StageResultsKeepOnlyAFasterStageTime()
        {
            GameFixture.ResetSave();
            // Levels 0 to 9 make up world 0. At 10 s each, finishing level 9 sums them to a stage
            // time of 100 s, which is saved because there was no earlier time.
            for (int i = 0; i < 10; i++) DataStore.SavelvlTime(i, TimeSpan.FromSeconds(10));
            var done = new StageDone(9, TimeSpan.Zero);
            fixture.Show(done);
            Assert.Equal(TimeSpan.FromSeconds(100), DataStore.GetStageDt(0));
            Assert.True(DataStore.isStageCompleted(0));
            // The reveal skipped to its end: the new-best stamp stands right of the panel.
            done.finished = TimeSpan.Zero;
            var pixels = Drawn(done);
            // Pixel (500, 200) differs from the corner only when the new-best stamp is drawn
            // there.
            Assert.NotEqual(pixels[0], pixels[200 * 800 + 500]);

            // At 20 s each the sum is 200 s, slower than the saved 100 s, so the stage time stays
            // and no stamp is drawn.
            for (int i = 0; i < 10; i++) DataStore.SavelvlTime(i, TimeSpan.FromSeconds(20));
            done = new StageDone(9, TimeSpan.Zero);
            fixture.Show(done);
            Assert.Equal(TimeSpan.FromSeconds(100), DataStore.GetStageDt(0));
            done.finished = TimeSpan.Zero;
            pixels = Drawn(done);
            Assert.Equal(pixels[0], pixels[200 * 800 + 500]);
        }

        [Fact]
        public void TheMainMenuShowsTheBuyButtonOnceAdsAreBlocked()
        {
            GameFixture.ResetSave();
            DataStore.SetAdsBlocker();
            var menu = new MainMenuScreen();
            fixture.Show(menu);
            // The rate slot is centred on (400, 400).
            var blocked = Drawn(menu)[400 * 800 + 400];
            // The same menu object is drawn again after the reset, so the slot follows the save
            // state at draw time, not at construction.
            GameFixture.ResetSave();
            Assert.NotEqual(blocked, Drawn(menu)[400 * 800 + 400]);
        }

        [Fact]
        public void BackOnTheStageResultsFirstSkipsTheRevealThenReturnsToTheStageSelect()
        {
            var done = new StageDone(19, TimeSpan.Zero);
            fixture.Show(new GameplayScreen(18), done);
            Press(done, Keys.Escape);
            // The first Escape only skips the reveal, so the results screen is still on top two
            // frames later.
            fixture.Frames(2);
            Assert.Same(done, fixture.Top<StageDone>());
            var screens = LoadedAfter(() => Press(done, Keys.Escape));
            Assert.IsType<MainMenuScreen>(screens[0]);
            // Level 19 is in world 1 (19 / 10 = 1).
            Assert.Equal(1, Assert.IsType<StageSelect>(screens[1]).iCurrent);
        }

        [Fact]
        public void TheLastStagesResultsLeadToTheEndingAndTheFinalScreen()
        {
            var done = new StageDone(79, TimeSpan.Zero);
            fixture.Show(done);
            // The last entry is selected twice, and only the second selection is awaited. Level 79
            // closes the eighth world, so the loader ends on an EndingScreen, which later gives
            // way to a FinalScreen within the 1500 frames passed to FramesUntil.
            var next = done.menuEntries.Last();
            next.OnSelectEntry(PlayerIndex.One);
            var screens = LoadedAfter(() => next.OnSelectEntry(PlayerIndex.One));
            Assert.IsType<EndingScreen>(screens.Last());
            fixture.FramesUntil(() => fixture.Top<FinalScreen>() != null, 1500);
        }
    }
}
