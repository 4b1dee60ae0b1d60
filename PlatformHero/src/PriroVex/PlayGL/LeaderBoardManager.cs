using System;
using Android.Gms.Games;

namespace PRIROVEX.PlayGL
{
    /// <summary>
    /// The game's leaderboards, one per stage; the score is the stage time in milliseconds.
    /// </summary>
    public enum LeaderBoards
    {
        Best_Time_stage1,
        Best_Time_stage2,
        Best_Time_stage3,
        Best_Time_stage4,
        Best_Time_stage5,
        Best_Time_stage6,
        Best_Time_stage7,
        Best_Time_stage8
    }

    public class LeaderBoardManager
    {
        /// <summary>
        /// Play Games leaderboard ids, in the order of LeaderBoards.
        /// </summary>
        static readonly string[] leaderBoardIds =
        {
            "YOUR_LEADERBOARD_ID_STAGE1", "YOUR_LEADERBOARD_ID_STAGE2", "YOUR_LEADERBOARD_ID_STAGE3", "YOUR_LEADERBOARD_ID_STAGE4",
            "YOUR_LEADERBOARD_ID_STAGE5", "YOUR_LEADERBOARD_ID_STAGE6", "YOUR_LEADERBOARD_ID_STAGE7", "YOUR_LEADERBOARD_ID_STAGE8"
        };

        static LeaderBoardManager sharedLeaderBoardManager;

        public static LeaderBoardManager SharedLeaderBoardManager
        {
            get { return sharedLeaderBoardManager ?? (sharedLeaderBoardManager = new LeaderBoardManager()); }
        }

        /// <summary>
        /// The id for a key named in LeaderBoards, or null for any other key.
        /// </summary>
        internal static string GetLeaderBoardId(string key)
        {
            int board = Array.IndexOf(Enum.GetNames(typeof(LeaderBoards)), key);
            return board < 0 ? null : leaderBoardIds[board];
        }

        /// <summary>
        /// Submits only while signed in, and only to a known leaderboard.
        /// </summary>
        public void SubmitLeaderBoardScoreByEnumValue(string key, long score)
        {
            var helper = GooglePlayHelper.SharedInstance;
            string id = GetLeaderBoardId(key);
            if (helper == null || helper.SignedOut || id == null)
                return;
            GamesClass.Leaderboards.SubmitScore(helper.Client, id, score);
        }
    }
}
