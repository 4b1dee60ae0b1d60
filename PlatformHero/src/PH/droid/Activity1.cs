/*
 * Launcher activity that builds the screen and starts the game. OnCreate stores the instance,
 * starts Google Play services, builds a banner and layers it over the game's view in a
 * FrameLayout, hides the system bars, starts the ad networks and finally runs the game. The
 * lifecycle overrides forward to the helper and the banner: OnStart reconnects the helper, OnStop
 * and OnDestroy stop it, and OnResume and OnPause resume and pause the banner.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using platformHero;
using PRIROVEX;
using Android.Views;
using Android.Widget;
using PRIROVEX.PlayGL;
using Android.Gms.Ads;
using Android.Runtime;
using Ads;

namespace PH.droid
{
    [Activity(Label = "Stick\nPlatform"
, MainLauncher = true
, Icon = "@drawable/icon"
, Theme = "@style/Theme.Splash"
, AlwaysRetainTaskState = true
, LaunchMode = LaunchMode.SingleInstance
, ScreenOrientation = ScreenOrientation.Landscape
, ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize)
    ]
    public class Activity1 : AndroidGameActivity
    {
        GooglePlayHelper helper;


        //AD STUFF
        AdView adView;
        public FrameLayout frameLayout;
        /// <summary>
        /// Set first in OnCreate, so code reached from OnCreate can get this activity through
        /// SharedActivity; it holds the latest instance created.
        /// </summary>
        public static Activity1 mInstance;

        public static Activity1 SharedActivity
        {
            get { return Activity1.mInstance; }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            mInstance = this;
            InitializeServices();
            MobileAds.Initialize(this);
            // The smart banner takes the screen width; CustomBannerBuild is applied before the
            // banner is placed in the layout.
            adView = Ads.AdWrapper.ConstructStandardBanner(this.ApplicationContext, AdSize.SmartBanner);
            Ads.AdWrapper.CustomBannerBuild(adView);
            // A horizontal row with top gravity keeps the banner at the top edge.
            LinearLayout bannerALignment = new LinearLayout(this);
            bannerALignment.Orientation = Orientation.Horizontal;
            bannerALignment.SetGravity(GravityFlags.Top);
            bannerALignment.AddView(adView);

            var metrics = Resources.DisplayMetrics;
            var game = new platformHero.GameStateManagementGame(metrics.WidthPixels, metrics.HeightPixels);
            frameLayout = new FrameLayout(this);
            // The game exposes its Android View as a service; it is added first so the banner row,
            // added after it, draws on top of the game.
            frameLayout.AddView((View) game.Services.GetService(typeof(View)));
            frameLayout.AddView(bannerALignment);
            this.SetContentView(frameLayout);
            // Must come after frameLayout is created, because SetImmersiveMode reads its
            // SystemUiVisibility.
            SetImmersiveMode();

            // The ad networks start before game.Run, which on the desktop runs the game until its
            // window closes.
            XChartBoostWrapper.init(this);
            XUnityWrapper.Init(); // XUnity Initialized Here
            xApplovinWrapper.init();
            Ads.AdWrapper.CreateInterstitialAd(this.ApplicationContext);

            game.Run();
        }

        public void InitializeServices()
        {
            helper = new GooglePlayHelper(this);
            helper.Initialize();

            // The object is not kept; it is built only for what its constructor does with this
            // activity.
            var services = new VendorServices(this);
        }

        /// <summary>
        /// ORs six flags into the frame layout's current visibility, so bits already set stay set;
        /// OnResume calls this again to hide the bars after the app returns.
        /// </summary>
        void SetImmersiveMode()
        {
            int smartHideUIOptions = (int)frameLayout.SystemUiVisibility;
            smartHideUIOptions |= (int)(SystemUiFlags.Fullscreen);
            smartHideUIOptions |= (int)(SystemUiFlags.Immersive);
            smartHideUIOptions |= (int)(SystemUiFlags.HideNavigation);
            smartHideUIOptions |= (int)(SystemUiFlags.LayoutHideNavigation);
            smartHideUIOptions |= (int)(SystemUiFlags.LayoutFullscreen);
            smartHideUIOptions |= (int)(SystemUiFlags.LowProfile);

            frameLayout.SystemUiVisibility = (StatusBarVisibility)smartHideUIOptions;
        }
        /// <summary>
        /// Reconnects the helper each time the activity becomes visible, pairing with Stop in
        /// OnStop.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            if (helper != null)
            {
                this.helper.Reconnect();
            }
        }
        protected override void OnStop()
        {
            base.OnStop();
            if (helper != null)
            {
                this.helper.Stop();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            SetImmersiveMode();
            if (adView != null)
            {
                adView.Resume();
            }

        }


        /// <summary>
        /// The banner is paused before base.OnPause, the reverse of OnResume, which resumes it
        /// after base.OnResume.
        /// </summary>
        protected override void OnPause()
        {
            if (adView != null)
            {
                adView.Pause();
            }

            base.OnPause();
        }



        /// <summary>
        /// The banner is destroyed before base.OnDestroy and the helper is stopped after it; Stop
        /// may already have run in OnStop.
        /// </summary>
        protected override void OnDestroy()
        {


            if (adView != null)
            {
                adView.Destroy();
            }
            base.OnDestroy();
            if (helper != null)
            {
                helper.Stop();
            }
        }
    }
}
