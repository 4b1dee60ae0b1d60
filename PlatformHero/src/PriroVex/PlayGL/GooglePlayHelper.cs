using Android.App;
using Android.Gms.Common;
using Android.Gms.Common.Apis;
using Android.Gms.Games;
using Android.OS;

namespace PRIROVEX.PlayGL
{
    /// <summary>
    /// The game's Play Games connection. The last helper built is shared; its activity hosts the
    /// sign-in and the achievement and leaderboard screens.
    /// </summary>
    public class GooglePlayHelper : Java.Lang.Object, GoogleApiClient.IConnectionCallbacks, GoogleApiClient.IOnConnectionFailedListener
    {
        const int RC_UNUSED = 5001;

        public static Activity SharedActivity { get; private set; }
        public static GooglePlayHelper SharedInstance { get; private set; }

        Activity activity;
        GoogleApiClient client;
        bool signedOut = true;
        bool userCancelled;

        public GooglePlayHelper(Activity activity)
        {
            this.activity = activity;
            SharedActivity = activity;
            SharedInstance = this;
        }

        /// <summary>
        /// True until a sign-in succeeds, and again after it fails or the connection is lost;
        /// the menus then sign in instead of opening a screen.
        /// </summary>
        public bool SignedOut
        {
            get { return signedOut; }
        }

        internal GoogleApiClient Client
        {
            get { return client; }
        }

        public void Initialize()
        {
            client = new GoogleApiClient.Builder(activity, this, this)
                .AddApi(GamesClass.API)
                .AddScope(GamesClass.ScopeGames)
                .Build();
        }

        /// <summary>
        /// Connects quietly, unless the user turned sign-in down or a connection is already open.
        /// </summary>
        public void Reconnect()
        {
            if (client == null || userCancelled || client.IsConnected || client.IsConnecting)
                return;
            client.Connect();
        }

        public void Stop()
        {
            if (client != null && client.IsConnected)
                client.Disconnect();
        }

        public void SignIn()
        {
            userCancelled = false;
            if (client != null && !client.IsConnected && !client.IsConnecting)
                client.Connect();
        }

        public void ShowAchievements()
        {
            if (!signedOut)
                activity.StartActivityForResult(GamesClass.Achievements.GetAchievementsIntent(client), RC_UNUSED);
        }

        public void ShowAllLeaderBoardsIntent()
        {
            if (!signedOut)
                activity.StartActivityForResult(GamesClass.Leaderboards.GetAllLeaderboardsIntent(client), RC_UNUSED);
        }

        /// <summary>
        /// Opens one leaderboard by the key the game uses for it ("Best_Time_stage1" ...).
        /// </summary>
        public void ShowLeaderBoard(string key)
        {
            string id = LeaderBoardManager.GetLeaderBoardId(key);
            if (!signedOut && id != null)
                activity.StartActivityForResult(GamesClass.Leaderboards.GetLeaderboardIntent(client, id), RC_UNUSED);
        }

        public static bool SupportPlayservice()
        {
            return GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(SharedActivity) == ConnectionResult.Success;
        }

        /// <summary>
        /// Sends the user to the store page of Google Play services.
        /// </summary>
        public static void ShowInstallAlert()
        {
            VendorServices.OpenUrl(VendorServices.playstoreAppPrefix + "com.google.android.gms");
        }

        public void OnConnected(Bundle connectionHint)
        {
            signedOut = false;
        }

        public void OnConnectionSuspended(int cause)
        {
            signedOut = true;
        }

        public void OnConnectionFailed(ConnectionResult result)
        {
            signedOut = true;
            if (result.HasResolution)
                return;
            userCancelled = true;
        }
    }
}
