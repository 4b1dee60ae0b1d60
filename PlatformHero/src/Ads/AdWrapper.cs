/*
 * Shows interstitial ads from several ad networks, choosing among them by coin flips, and keeps
 * one shared AdMob interstitial and one rewarded video loading in the background.
 * DisplayInterstitialAdvert is the entry point. Half of its calls return without showing anything,
 * and the rest go either to the AdMob path or to a chain of other networks, each of which falls
 * back to AdMob when it has nothing ready. Load state lives in static flags: the listener lambdas
 * set them and the display methods read them. Finishing a rewarded video stores an ad-pause time
 * one hour ahead, which isAdPaused compares with the clock. AmzAds keeps its own Amazon
 * interstitial, which reloads itself after each dismissal.
 */
using System;
using Android.Content;
using Android.Gms.Ads;
using PH.Views;
using Android.Gms.Ads.Reward;
using Android.OS;
using PH.droid;
using PH;
using PRIROVEX.PlayGL;

namespace Ads
{
    public static class AdWrapper
    {
     
        static Context mcontext;

        /// <summary>
        /// Reads and writes rewardAdLoaded, the same flag the rewarded listener sets on load and
        /// clears when playback starts.
        /// </summary>
        internal static bool RewardedAdvertLoaded
        {
            get { return rewardAdLoaded; }
            set { rewardAdLoaded = value; }
        }

        /// <summary>
        /// Set only by ShowRewardAd(int), to the level passed in, before the video is shown.
        /// </summary>
        public static int UnlockIndex { get; private set; }

        public static IRewardedVideoAd rewardVid;
        /// <summary>
        /// RequestInterstitialAd trims this id before use; CreateInterstitialAd uses it as it
        /// stands.
        /// </summary>
        public static string iAD = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

        public static bool InterStitalAdvertLoaded
        {
            set { interStitalAdvertLoaded = value; }
            get
            {
                return interStitalAdvertLoaded;
            }
        }

        static bool interStitalAdvertLoaded = false;
        static bool ninterStitalAdvertLoaded = false;
        private static TimeSpan pauseSpan = new TimeSpan(0);
        private static bool rewardedAdvertLoaded = false;

        public static string bannerAdID = "YOUR_ADMOB_BANNER_UNIT_ID";
        public static string App_ID = "YOUR_ADMOB_APP_ID";
        public static string Rw_ID = "YOUR_ADMOB_REWARDED_UNIT_ID";

        public static InterstitialAd InterstitialAd;
        public static AdView ad;

        static bool hasAdError;
        static bool rewardAdError;
        static bool rewardVidbegan;
        static bool RewardVidCompleted;
      
        static bool rewardAdLoaded;
        static bool rewardClosed;

        /// <summary>
        /// died counts DieCnt calls. When it reaches errorLimit, that call asks for an interstitial
        /// and the count goes back to zero.
        /// </summary>
        static int died = 0;
        static int errorLimit = 4;

        /// <summary>
        /// Builds an interstitial on the shared activity but neither loads it nor gives it a
        /// listener. The caller attaches a listener and calls CustomBuild, as IAdActivity does.
        /// </summary>
        public static InterstitialAd RequestInterstitialAd(Context con)
        {
            var ad = new InterstitialAd(GooglePlayHelper.SharedActivity);
            ad.AdUnitId = iAD.Trim();
            return ad;
        }

        /// <summary>
        /// Replaces the shared InterstitialAd and starts loading it; it counts as loaded only once
        /// the new one has loaded. Load success clears hasAdError. Failure sets hasAdError so
        /// DisplayGoogleAD knows to rebuild.
        /// </summary>
        public static void CreateInterstitialAd(Context con)
        {
            // Cleared before the instance is replaced, so DisplayGoogleAD cannot call Show on the
            // new ad before its AdLoaded callback runs.
            interStitalAdvertLoaded = false;
            InterstitialAd = new InterstitialAd(GooglePlayHelper.SharedActivity);
            InterstitialAd.AdUnitId = iAD;
            AdMobListenter adListener = new AdMobListenter();
            adListener.AdLoaded += () =>
            {
                hasAdError = false;
                interStitalAdvertLoaded = true;
            };

            adListener.AdOpened += () =>
            {
            };

            // On close, the spent ad is disposed and a fresh one is built and loaded, so every
            // closed ad starts exactly one new load for the next show.
            adListener.AdClosed += () =>
            {
               InterstitialAd.Dispose();
                CreateInterstitialAd(GooglePlayHelper.SharedActivity.ApplicationContext);
            };

            adListener.AdFailedToLoad += () =>
            {
                hasAdError = true;
                InterStitalAdvertLoaded = false;
            };

            adListener.AdLeftApplication += () =>
            {
            };

            InterstitialAd.AdListener = adListener;
            // Loads the ad using the request from GetAdRequest, which carries the Chartboost and
            // AppLovin mediation extras.
            InterstitialAd.CustomBuild();
        }
        /// <summary>
        /// Traced through the draws: the first Next(2) lets through only 1 of its 2 results, and
        /// showOthers splits those calls again. About a quarter of calls go straight to AdMob, a
        /// quarter to the second tier, and half show nothing.
        /// </summary>
        public static void DisplayInterstitialAdvert()
        {
        

            // Every draw comes from the one shared Random, so the draws in one call are independent.
            if (Random.Shared.Next(2) != 1)
                return;

            showOthers();
        }

        private static void showOthers()
        {
            // Next(2) returns 0 or 1, so a result of 1 takes the AdMob path and a result of 0
            // takes the second tier.
            if (Random.Shared.Next(2) > 0)
            {
                DisplayGoogleAD();
            }
            else
                Display2ndTierAds();
        }

        /// <summary>
        /// When the Unity wrapper reports an error, this call only starts a reload and shows
        /// nothing. When that network has an ad ready it shows it. Otherwise control drops to the
        /// third tier.
        /// </summary>
        private static void Display2ndTierAds()
        {
            if (XUnityWrapper.hasInterstitialError)
            {
                XUnityWrapper.CreateIAd();
                return;
            }
            
            if (XUnityWrapper.hasInterstitial())
            {
                XUnityWrapper.showAd();
              return;
            }

            DisplayThirdTierAds();
        }

        private static void DisplayThirdTierAds()
        {
            var rnd = Random.Shared;
            // Next(2) only yields 0 or 1, so the default branch never runs. Case 0 tries AppLovin
            // and case 1 tries Chartboost; each ends in DisplayGoogleAD when its network has
            // nothing ready.
            switch (rnd.Next(2))
            {
                default:
                    return;

                case 0:
                    // An AppLovin error starts a new load and ends this call without showing an
                    // ad.
                    if (xApplovinWrapper.hasError)
                    {
                        xApplovinWrapper.GetInterstialAds();
                        return;
                    }
                    if (xApplovinWrapper.hasInterstitialAd)
                    {
                        xApplovinWrapper.DisplayInterstitialAd();
                        return;
                    }

                    DisplayGoogleAD();

                    break;
                case 1:
                    if (XChartBoostWrapper.isReady())
                    {
                        XChartBoostWrapper.DisplayInterstitial();
                        return;
                    }
                    DisplayGoogleAD();
                    break;
            }
           
        }

        /// <summary>
        /// If the AdMob ad has not loaded, ADsNoFallBack is tried first. The AdMob interstitial is
        /// rebuilt only when its last load failed, so a load that is still pending is left alone.
        /// </summary>
        static void DisplayGoogleAD()
        {
            if (InterStitalAdvertLoaded)
                InterstitialAd.Show();
            else
            {
                ADsNoFallBack();
                
                if (hasAdError)
                {
                    CreateInterstitialAd(Activity1.SharedActivity.ApplicationContext);
                }
            }
        }

        /// <summary>
        /// Shows an AppLovin interstitial only when one has loaded; otherwise it does nothing.
        /// </summary>
        public static void ADsNoFallBack()
        {
            if (xApplovinWrapper.hasInterstitialAd)
            {
                xApplovinWrapper.DisplayInterstitialAd();
                return;
            }
        }

        /// <summary>
        /// Returns a banner that is not loaded yet; CustomBannerBuild starts its load.
        /// </summary>
        public static AdView ConstructStandardBanner(Context con, AdSize adsize)
        {
            var ad = new AdView(GooglePlayHelper.SharedActivity);
            ad.AdSize = adsize;
            ad.AdUnitId = bannerAdID;

            return ad;
        }

        /// <summary>
        /// Extension method that loads the banner with the banner request and returns the same
        /// view, so calls can be chained.
        /// </summary>
        public static AdView CustomBannerBuild(this AdView ad)
        {
            var build = GetBannerAdRequest();
            ad.LoadAd(build.Build());
            
            
            return ad;
        }
        public static InterstitialAd CustomBuild(this InterstitialAd iad)
        {
           var adRequestBuilder = GetAdRequest();
            iad.LoadAd(adRequestBuilder.Build());

            return iad;
        }

        /// <summary>
        /// Used for interstitials and rewarded videos. It adds the Chartboost extras and the
        /// AppLovin interstitial extras; the Fb and Vungle steps return the builder unchanged.
        /// </summary>
        public static AdRequest.Builder GetAdRequest()
        {
            var adRequestBuilder = new AdRequest.Builder();
            adRequestBuilder = AddCbMediation(adRequestBuilder);
            adRequestBuilder = AddFbMediation(adRequestBuilder);
            adRequestBuilder = addVungleMediation(adRequestBuilder);
            adRequestBuilder = AddAppLovinIadMediation(adRequestBuilder);
            return adRequestBuilder;
        }
        /// <summary>
        /// Differs from GetAdRequest: it has no Chartboost step, and its AppLovin extras use the
        /// banner zone and the banner custom-event class.
        /// </summary>
        public static AdRequest.Builder GetBannerAdRequest()
        {
            var adRequestBuilder = new AdRequest.Builder();
            adRequestBuilder = AddFbMediation(adRequestBuilder);
            adRequestBuilder = addVungleMediation(adRequestBuilder);
            adRequestBuilder = AddAppLovinBannerMediation(adRequestBuilder);
            return adRequestBuilder;
        }

        public static AdRequest.Builder AddCbMediation(AdRequest.Builder builder)
        {
            var chartExtras = new Com.Google.Ads.Mediation.Chartboost.ChartboostAdapter.ChartboostExtrasBundleBuilder();
            // Tells the Chartboost adapter which framework type the app reports, through the
            // builder's SetFramework call.
            chartExtras.SetFramework(Com.Chartboost.Sdk.Chartboost.CBFramework.CBFrameworkOther, "1.2.3");

            var mediationBundle = chartExtras.Build();
            builder.AddNetworkExtrasBundle(Java.Lang.Class.FromType(typeof(Com.Google.Ads.Mediation.Chartboost.ChartboostAdapter)), mediationBundle);

            return builder;
        }

        public static AdRequest.Builder AddFbMediation(AdRequest.Builder builder)
        {
            return builder;
        }

        public static AdRequest.Builder addVungleMediation(AdRequest.Builder builder)
        {
            return builder;
        }

        public static AdRequest.Builder AddAppLovinIadMediation(AdRequest.Builder builder)
        {
            var AppExtra = new Bundle();
            // The zone_id value comes from xApplovinWrapper.Interstitial_ID and is keyed to the
            // AppLovin mediation adapter class.
            AppExtra.PutString("zone_id", xApplovinWrapper.Interstitial_ID);
            builder.AddCustomEventExtrasBundle(Java.Lang.Class.FromType(typeof(Com.Applovin.Mediation.Adapters.AppLovinMediationAdapter)), AppExtra);

            return builder;
        }

        public static AdRequest.Builder AddAppLovinBannerMediation(AdRequest.Builder builder)
        {
            var AppExtra = new Bundle();
            AppExtra.PutString("zone_id", xApplovinWrapper.Banner_ZoneID);
            builder.AddCustomEventExtrasBundle(Java.Lang.Class.FromType(typeof(Com.Applovin.Applovinnetworks.AppLovinCustomEventBanner)), AppExtra);

            return builder;
        }

        /// <summary>
        /// Adds four test device ids to the builder and returns that same builder.
        /// </summary>
        public static AdRequest.Builder SetEnableTest(AdRequest.Builder builder)
        {
                builder.AddTestDevice("TEST_DEVICE_ID_1");
                builder.AddTestDevice("TEST_DEVICE_ID_2");
                builder.AddTestDevice("TEST_DEVICE_ID_3");
                builder.AddTestDevice("TEST_DEVICE_ID_4");

                return builder;
        }

        #region RewardAds
        /// <summary>
        /// Initializes MobileAds, then takes the shared rewarded video instance and registers a new
        /// listener on it. A load clears the error flag, and a playback start clears the loaded flag
        /// and the last video's closed and completed flags.
        /// </summary>
        public static void CreateRewardAds()
        {
            MobileAds.Initialize(GooglePlayHelper.SharedActivity, App_ID);
            rewardVid = MobileAds.GetRewardedVideoAdInstance(GooglePlayHelper.SharedActivity);
            var rewardAdlisterner = new PRIROVEX.GAndroid.Ads.RewardAdsListener();
            rewardAdlisterner.AdFailedToLoad += () =>
            {
                rewardAdError = true;
            };

            rewardAdlisterner.AdLoaded += () =>
            {
                rewardAdError = false;
                rewardAdLoaded = true;
            };

            rewardAdlisterner.AdOnPlayBackStarted += () =>
            {
                rewardVidbegan = true;
                rewardAdLoaded = rewardClosed = RewardVidCompleted = false;
            };

            rewardAdlisterner.AdClosed += () =>
            {
                rewardClosed = true;
            };

            // A reward grants the one-hour ad pause. CreateRewardAds then runs again, which
            // initializes MobileAds again, registers a new listener and loads the next video.
            rewardAdlisterner.AdOnRewarded += () =>
            {
                RewardVidCompleted = true;
                UnlockReward();
                CreateRewardAds();
            };

            rewardVid.RewardedVideoAdListener = rewardAdlisterner;
            BuildRewardAd(rewardVid);
        }

        /// <summary>
        /// Loads the shared rewarded video with Rw_ID and the interstitial-style request.
        /// AddFbMediation returns the builder as is.
        /// </summary>
        public static void BuildRewardAd(IRewardedVideoAd rewardedVideo)
        {
            var build = GetAdRequest();
            build = AddFbMediation(build);
            rewardedVideo.LoadAd(Rw_ID, build.Build());
        }

        /// <summary>
        /// Relies on the rewardAdLoaded flag, which a load sets and a playback start clears. The
        /// overload that takes a level asks the SDK's IsLoaded instead.
        /// </summary>
        public static void ShowRewardAd()
        {
            if (rewardAdLoaded)
                rewardVid.Show();
        }

        /// <summary>
        /// UnlockIndex is stored even when no video is loaded, in which case nothing is shown.
        /// rewardVid must already exist, which means CreateRewardAds must have run first.
        /// </summary>
        public static void ShowRewardAd(int lvl)
        {
            UnlockIndex = lvl;

            if (rewardVid.IsLoaded)
                rewardVid.Show();
        }

        /// <summary>
        /// Same load as BuildRewardAd, written as an extension that returns the instance.
        /// </summary>
        public static IRewardedVideoAd RewardAdBuild(this IRewardedVideoAd iad)
        {
            var adRequestBuilder = GetAdRequest();
            iad.LoadAd(Rw_ID, adRequestBuilder.Build());

            return iad;
        }

        public static bool hasRewardAdError()
        {
            return rewardAdError;
        }

        /// <summary>
        /// True only if the last video's playback started and it was closed before it completed.
        /// </summary>
        public static bool RewardSkipped()
        {
            if (rewardVidbegan)
            {
                if (rewardClosed && !RewardVidCompleted)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The reward is an ad pause: UnlockReward leads only to SetPauseAdsTime.
        /// </summary>
        public static void UnlockReward()
        {
            UnlockAdPause();
        }

        public static void UnlockAdPause()
        {
            SetPauseAdsTime();
        }
        #endregion

        /// <summary>
        /// True while the stored pause end is now or later. If it is stored at 12:30, a check at
        /// 12:00 gives +1800 seconds, so ads are paused; a check at 13:00 gives -1800, so they are
        /// not.
        /// </summary>
        public static bool isAdPaused()
        {
            return (PRIROVEX.Storage.DataStore.GetAdsPauseTime() - DateTime.Now).TotalSeconds < 0 ? false : true;
        }

        public static void SetPauseAdsTime()
        {
            // The pause ends one hour after the local time of the call.
            PRIROVEX.Storage.DataStore.SetAdPauseTime((DateTime.Now).AddHours(1));
        }

        /// <summary>
        /// For example, calls one to three only count. The fourth call asks for an interstitial,
        /// which may still show nothing because of the first coin flip, and then resets the count.
        /// </summary>
        public static void DieCnt()
        {
            died++;
            if (died >= errorLimit)
            {
                AdWrapper.DisplayInterstitialAdvert();
                died = 0;
            }
        }
    }

    /// <summary>
    /// Initialize keeps the context so that the dismiss handler can call Initialize again, which
    /// builds a new interstitial and listener and loads it. DisplayInterstitial calls ShowAd
    /// without checking has_Ads.
    /// </summary>
    public static class AmzAds
    {
        static Com.Amazon.Device.Ads.InterstitialAd interstitialAd;
        static string APP_KEY = "YOUR_AMAZON_APP_KEY";
        static bool has_interstitial;
        static Android.Content.Context AppContext;

        public static void Initialize(Context con)
        {
            AppContext = con;
            LoadInterstitialAdd(con);
        }
        static void LoadInterstitialAdd(Context con)
        {
            interstitialAd = new Com.Amazon.Device.Ads.InterstitialAd(con);
            var amzlist = new AmzListener();

            amzlist.AmzAdLoaded += () =>
            {
                has_interstitial = true;
            };

            amzlist.AmzAdExpanded += () =>
            {
            };

            amzlist.AmzAdCollasped += () =>
            {
            };

            amzlist.AmzAdDismissed += () =>
            {
                has_interstitial = false;
                Initialize(AppContext);
            };

            amzlist.AmzAdFailedToLoad += () =>
            {
                has_interstitial = false;
            };

            interstitialAd.SetListener(amzlist);
            // The app key is set again on every load, before LoadAd runs.
            Com.Amazon.Device.Ads.AdRegistration.SetAppKey(APP_KEY);

            var atargetOpt = new Com.Amazon.Device.Ads.AdTargetingOptions();
            atargetOpt.EnableGeoLocation(true);

            interstitialAd.LoadAd(atargetOpt);
        }

        public static bool has_Ads()
        {
            return has_interstitial;
        }
        public static void DisplayInterstitial()
        {
            interstitialAd.ShowAd();
        }
    }

    #region EventListeners
    /// <summary>
    /// Derives from Java.Lang.Throwable, a Java.Lang.Object subclass that provides the Java peer
    /// the binding needs to implement the listener interface. Every callback returns early while
    /// AmzAdLoaded has no subscriber, so no event fires until a loaded handler is attached.
    /// </summary>
    class AmzListener : Java.Lang.Throwable, Com.Amazon.Device.Ads.IAdListener
    {
        public delegate void AdLoadedEvent();
        public event AdLoadedEvent AmzAdLoaded;

        public delegate void AdFailedTodLoadEvent();
        public event AdFailedTodLoadEvent AmzAdFailedToLoad;

        public delegate void AdExpandedEvent();
        public event AdExpandedEvent AmzAdExpanded;

        public delegate void AdCollapsedEvent();
        public event AdCollapsedEvent AmzAdCollasped;

        public delegate void AdDismissedEvent();
        public event AdDismissedEvent AmzAdDismissed;

        public void OnAdCollapsed(Com.Amazon.Device.Ads.IAd p0)
        {
            if (AmzAdLoaded == null)
                return;
            AmzAdCollasped?.Invoke();
        }

        public void OnAdDismissed(Com.Amazon.Device.Ads.IAd p0)
        {
            if (AmzAdLoaded == null)
                return;
            AmzAdDismissed?.Invoke();
        }

        public void OnAdExpanded(Com.Amazon.Device.Ads.IAd p0)
        {
            if (AmzAdLoaded == null)
                return;
            AmzAdExpanded?.Invoke();
        }

        public void OnAdFailedToLoad(Com.Amazon.Device.Ads.IAd p0, Com.Amazon.Device.Ads.AdError p1)
        {
            if (AmzAdLoaded == null)
                return;
            AmzAdFailedToLoad?.Invoke();
        }

        public void OnAdLoaded(Com.Amazon.Device.Ads.IAd p0, Com.Amazon.Device.Ads.AdProperties p1)
        {
            if (AmzAdLoaded == null)
                return;
            // Called directly, because the check just above has already ruled out null.
            AmzAdLoaded();
        }
    }
    #endregion
}
