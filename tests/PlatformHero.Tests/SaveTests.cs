/*
 * Writes progress through DataStore and reads it back, and checks what each getter gives once
 * settings.dat is deleted: 24 hours for level and stage times, stages 0 to 7 locked, first play
 * true and NotDone for a level. These tests need no running game, so they sit outside the shared
 * collection.
 */
using System;

namespace PlatformHero.Tests
{
    public class SaveTests
    {
        [Fact]
        public void ProgressWrittenIsReadBackFromSettingsDat()
        {
            GameFixture.ResetSave();
            DataStore.UnlockStage(2);
            DataStore.UnlockLevel(21);
            DataStore.SavelvlTime(20, TimeSpan.FromSeconds(12.5));
            DataStore.SetFirstPlay(false);

            Assert.False(DataStore.IsStageLocked(2));
            Assert.True(DataStore.IsLevelUnlocked(21));
            Assert.Equal(TimeSpan.FromSeconds(12.5), DataStore.GetlvlDt(20));
            Assert.False(DataStore.IsFirstPlay());
        }

        [Fact]
        public void MissingKeysGiveTheirDefaults()
        {
            GameFixture.ResetSave();
            Assert.Equal(TimeSpan.FromHours(24), DataStore.GetlvlDt(5));
            Assert.Equal(TimeSpan.FromHours(24), DataStore.GetStageDt(0));
            for (int i = 0; i < 8; i++) Assert.True(DataStore.IsStageLocked(i));
            Assert.True(DataStore.IsFirstPlay());
            Assert.Equal(LevelStatus.NotDone, DataStore.GetStatusForLevel(3));
        }
    }
}
