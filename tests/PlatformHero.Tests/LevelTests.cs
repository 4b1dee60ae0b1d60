/*
 * Checks level loading and what clearing or failing a level does, on the shared game. Gameplay
 * tests put a GameplayScreen alone on the screen stack, run two frames to load it, then teleport
 * the player onto each gem with CollectAllGems and run frames until the level index, the saved
 * data or the top screen changes.
 */
using System;
using System.Linq;
using platformHero;

namespace PlatformHero.Tests
{
    [Collection("game")]
    public class LevelTests
    {
        readonly GameFixture fixture;
        public LevelTests(GameFixture fixture) { this.fixture = fixture; }

        [Fact]
        public void EveryOneOfTheEightyLevelsLoadsWithAPlayerAndGems()
        {
            // Indexes 0 to 79 are each loaded and disposed in turn.
            for (int i = 0; i < 80; i++)
            {
                using var level = new Level(fixture.Game.Services, i);
                Assert.NotNull(level.Player);
                Assert.NotEmpty(level.gems);
                Assert.Equal(20, level.Width);
                Assert.Equal(16, level.Height);
            }
        }

        /// <summary>Puts the player on each gem in turn, running frames until it is taken.</summary>
        internal static void CollectAllGems(GameFixture fixture, Func<Level> level)
        {
            // Waits for the spawn timer to run out first; the level comes through a function so
            // each check reads the screen's current level.
            fixture.FramesUntil(() => level().Player.spawnTimer <= TimeSpan.Zero);
            while (level().gems.Count > 0)
            {
                var gem = level().gems[0];
                int before = level().gems.Count;
                // Placed 20 pixels right of the gem's position and half a tile down; each gem gets
                // at most 30 frames to be taken, else FramesUntil fails.
                level().Player.Position = gem.Position + new Vector2(20, Tile.Height / 2);
                level().Player.velocity = Vector2.Zero;
                fixture.FramesUntil(() => level().gems.Count < before, 30);
            }
        }

        [Fact]
        public void TakingTheLastGemClearsTheLevelAndTheNextOneLoads()
        {
            GameFixture.ResetSave();
            var play = new GameplayScreen(-1);
            fixture.Show(play);
            fixture.Frames(2);
            // The screen built with -1 plays index 0; here and below, the first level played is
            // one past the argument.
            Assert.Equal(0, play.levelIndex);

            CollectAllGems(fixture, () => play.level);
            fixture.FramesUntil(() => play.levelIndex == 1, 300);
            Assert.True(DataStore.IsLevelUnlocked(1));
            // Below 24 hours, the default for a level with no saved time, so a time was written.
            Assert.True(DataStore.GetlvlDt(0) < TimeSpan.FromHours(24));
        }

        [Fact]
        public void ALevelsBestTimeIsReplacedOnlyByAFasterRun()
        {
            GameFixture.ResetSave();
            // 1 ms is faster than any real run can be, so the cleared level must keep it.
            DataStore.SavelvlTime(2, TimeSpan.FromMilliseconds(1));
            var play = new GameplayScreen(1);
            fixture.Show(play);
            fixture.Frames(2);
            CollectAllGems(fixture, () => play.level);
            fixture.FramesUntil(() => play.levelIndex == 3, 300);
            Assert.Equal(TimeSpan.FromMilliseconds(1), DataStore.GetlvlDt(2));
        }

        [Fact]
        public void ClearingTheTenthLevelOfAStageShowsTheStageResults()
        {
            GameFixture.ResetSave();
            var play = new GameplayScreen(8);
            fixture.Show(play);
            fixture.Frames(2);
            Assert.Equal(9, play.levelIndex);

            CollectAllGems(fixture, () => play.level);
            fixture.FramesUntil(() => fixture.Top<StageDone>() != null, 300);
            Assert.False(DataStore.IsStageLocked(1));
        }

        [Fact]
        public void FallingOutOfTheLevelKillsAndTheSameLevelRestarts()
        {
            var play = new GameplayScreen(4);
            fixture.Show(play);
            fixture.Frames(2);
            var first = play.level;
            first.Player.Position = new Vector2(400, first.Height * Tile.Height + 100);
            fixture.FramesUntil(() => !first.Player.IsAlive, 30);
            fixture.FramesUntil(() => play.level != first, 300);
            Assert.Equal(5, play.levelIndex);
            Assert.True(play.level.Player.IsAlive);
        }
    }
}
