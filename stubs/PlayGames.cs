// Stand-in for Google Play services and Play Games (old GoogleApiClient API), the sign-in
// service. Play services are available; connecting succeeds through the connected callback; the
// leaderboard and achievement screens are intents that the Android stand-in prints; score submits
// and unlocks print one line.
using System;
using Android.Content;

namespace Android.Gms.Common
{
    public class ConnectionResult
    {
        public const int Success = 0;
        public int ErrorCode { get; set; }
        /// <summary>
        /// Always false in this stub; the real result reports whether the error can be resolved.
        /// </summary>
        public bool HasResolution { get { return false; } }
    }

    public class GoogleApiAvailability
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();
        /// <summary>
        /// Always reports Success without checking the device, unlike the real call, which returns
        /// an error code when Play services are missing or out of date.
        /// </summary>
        public int IsGooglePlayServicesAvailable(Context context) { return ConnectionResult.Success; }
    }
}

namespace Android.Gms.Common.Apis
{
    using Android.Gms.Common;

    public class GoogleApiClient
    {
        public interface IConnectionCallbacks
        {
            void OnConnected(Android.OS.Bundle connectionHint);
            void OnConnectionSuspended(int cause);
        }

        public interface IOnConnectionFailedListener
        {
            void OnConnectionFailed(ConnectionResult result);
        }

        readonly IConnectionCallbacks callbacks;
        GoogleApiClient(IConnectionCallbacks callbacks) { this.callbacks = callbacks; }

        public bool IsConnected { get; private set; }
        public bool IsConnecting { get { return false; } }

        /// <summary>
        /// Connects and calls OnConnected before returning, whereas the real client connects in the
        /// background and calls back later.
        /// </summary>
        public void Connect()
        {
            Console.WriteLine("[playgames] connect");
            IsConnected = true;
            callbacks?.OnConnected(null);
        }

        public void Disconnect()
        {
            if (IsConnected) Console.WriteLine("[playgames] disconnect");
            IsConnected = false;
        }

        public class Builder
        {
            readonly IConnectionCallbacks callbacks;
            public Builder(Context context, IConnectionCallbacks callbacks, IOnConnectionFailedListener failed) { this.callbacks = callbacks; }
            public Builder AddApi(string api) { return this; }
            public Builder AddScope(string scope) { return this; }
            public GoogleApiClient Build() { return new GoogleApiClient(callbacks); }
        }
    }
}

namespace Android.Gms.Games
{
    using Android.Gms.Common.Apis;

    public interface ILeaderboards
    {
        void SubmitScore(GoogleApiClient client, string leaderboardId, long score);
        Intent GetAllLeaderboardsIntent(GoogleApiClient client);
        Intent GetLeaderboardIntent(GoogleApiClient client, string leaderboardId);
    }

    public interface IAchievements
    {
        void Unlock(GoogleApiClient client, string achievementId);
        Intent GetAchievementsIntent(GoogleApiClient client);
    }

    public static class GamesClass
    {
        public const string API = "Games.API";
        public const string ScopeGames = "https://www.googleapis.com/auth/games";
        public static ILeaderboards Leaderboards { get; } = new Service();
        public static IAchievements Achievements { get; } = new Service();

        class Service : ILeaderboards, IAchievements
        {
            public void SubmitScore(GoogleApiClient client, string id, long score) { Console.WriteLine("[playgames] submit score " + score + " to " + id); }
            public Intent GetAllLeaderboardsIntent(GoogleApiClient client) { return new Intent("com.google.android.gms.games.VIEW_LEADERBOARDS"); }
            public Intent GetLeaderboardIntent(GoogleApiClient client, string id) { return new Intent("com.google.android.gms.games.VIEW_LEADERBOARD_SCORES " + id); }
            public void Unlock(GoogleApiClient client, string id) { Console.WriteLine("[playgames] unlock achievement " + id); }
            public Intent GetAchievementsIntent(GoogleApiClient client) { return new Intent("com.google.android.gms.games.VIEW_ACHIEVEMENTS"); }
        }
    }
}
