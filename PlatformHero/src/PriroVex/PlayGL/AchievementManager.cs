using System;
using Android.Gms.Games;

namespace PRIROVEX.PlayGL
{
    /// <summary>
    /// The game's achievements: one for the first clear of each stage.
    /// </summary>
    public enum Achievements
    {
        stage1,
        stage2,
        stage3,
        stage4,
        stage5,
        stage6,
        stage7,
        stage8
    }

    public class AchievementManager
    {
        /// <summary>
        /// Play Games achievement ids, in the order of Achievements.
        /// </summary>
        static readonly string[] achievementIds =
        {
            "YOUR_ACHIEVEMENT_ID_STAGE1", "YOUR_ACHIEVEMENT_ID_STAGE2", "YOUR_ACHIEVEMENT_ID_STAGE3", "YOUR_ACHIEVEMENT_ID_STAGE4",
            "YOUR_ACHIEVEMENT_ID_STAGE5", "YOUR_ACHIEVEMENT_ID_STAGE6", "YOUR_ACHIEVEMENT_ID_STAGE7", "YOUR_ACHIEVEMENT_ID_STAGE8"
        };

        static AchievementManager sharedAchievementManager;

        public static AchievementManager SharedAchievementManager
        {
            get { return sharedAchievementManager ?? (sharedAchievementManager = new AchievementManager()); }
        }

        /// <summary>
        /// Unlocks only while signed in, and only a known achievement.
        /// </summary>
        public void UnlockAchievementByEnumString(string key)
        {
            var helper = GooglePlayHelper.SharedInstance;
            int achievement = Array.IndexOf(Enum.GetNames(typeof(Achievements)), key);
            if (helper == null || helper.SignedOut || achievement < 0)
                return;
            GamesClass.Achievements.Unlock(helper.Client, achievementIds[achievement]);
        }
    }
}
