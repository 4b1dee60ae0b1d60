/*
 * Keeps one AppLovin interstitial ready for AdWrapper's fallback chain. init starts the SDK and
 * asks for a first ad. The load listener sets hasInterstitialAd and hasError to opposite values,
 * and AdWrapper reads both flags. Each DisplayInterstitialAd call builds a dialog with a new
 * display listener. That listener clears hasInterstitialAd once the ad is displayed and starts the
 * next load once it is hidden, so every shown ad leads to exactly one new load.
 */
using Com.Applovin.Adview;
using Com.Applovin.Sdk;
using PH.droid;

namespace Ads
{
    class xApplovinWrapper
    {
        public static string Banner_Zone = "bannerZone";
        public static string Banner_ZoneID = "YOUR_APPLOVIN_BANNER_ZONE_ID";
        /// <summary>
        /// AdWrapper sends this value as the zone_id in its AppLovin interstitial mediation extras.
        /// </summary>
        public static string Interstitial_ID = "InterstitialOptimized";
       public static string Iad_ZoneID = "YOUR_APPLOVIN_INTERSTITIAL_ZONE_ID";

        public static bool hasInterstitialAd = false;
        public static bool hasError = false;

        public static void init()
        {
            AppLovinSdk.InitializeSdk(Activity1.SharedActivity.ApplicationContext);
            GetInterstialAds();
        }

        public static void GetInterstialAds()
        {
            var listener = new ApplovinLoadInterstialListener();
            listener.ApplovinAdReceived += () =>
            {
                hasInterstitialAd = true;
                hasError = false;
            };

            listener.ApplovinAdFailedToReceive += () =>
            {
                hasInterstitialAd = false;
                hasError = true;
            };

          AppLovinSdk.GetInstance(Activity1.SharedActivity.ApplicationContext).AdService.LoadNextAd(AppLovinAdSize.Interstitial, listener);
        }

        public static void DisplayInterstitialAd()
        {
            var l = new ApplovinIadDisplaylListener();
            l.ApplovinAdDisplayed += () =>
            {
                hasInterstitialAd = false;
            };

            l.ApplovinAdClosed += () =>
            {
                GetInterstialAds();
            };

            // The dialog is created on the shared activity and shown at once; no loaded-ad check
            // is made here.
            var dialog = AppLovinInterstitialAd.Create(AppLovinSdk.GetInstance(Activity1.SharedActivity.ApplicationContext), Activity1.SharedActivity);
            dialog.SetAdDisplayListener(l);
            dialog.Show();
        }

        public static bool hasIAd() { return hasInterstitialAd;  }
    }

    class ApplovinLoadInterstialListener : Java.Lang.Throwable, Com.Applovin.Sdk.IAppLovinAdLoadListener
    {
        public delegate void ApplovinAdLoad();
        public event ApplovinAdLoad ApplovinAdReceived;

        public delegate void AppLovinAdFailed();
        public event AppLovinAdFailed ApplovinAdFailedToReceive;

        public void AdReceived(Com.Applovin.Sdk.IAppLovinAd p0)
        {
            ApplovinAdReceived?.Invoke();
        }

        /// <summary>
        /// The failure code p0 is dropped; subscribers learn only that the load failed.
        /// </summary>
        public void FailedToReceiveAd(int p0)
        {
            ApplovinAdFailedToReceive?.Invoke();
        }
    }

    class ApplovinIadDisplaylListener : Java.Lang.Throwable, Com.Applovin.Sdk.IAppLovinAdDisplayListener
    {
        public delegate void ApplovinAdDisplay();
        public event ApplovinAdDisplay ApplovinAdDisplayed;

        public delegate void AppLovinAdHidden();
        public event AppLovinAdHidden ApplovinAdClosed;
        public void AdDisplayed(Com.Applovin.Sdk.IAppLovinAd p0)
        {
            ApplovinAdDisplayed?.Invoke();
        }

        public void AdHidden (Com.Applovin.Sdk.IAppLovinAd p0)
        {
            ApplovinAdClosed?.Invoke();
        }
    }
}
