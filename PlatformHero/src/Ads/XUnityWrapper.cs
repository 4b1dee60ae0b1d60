/*
 * Wraps the Unity Ads SDK in static state that the SDK callbacks and game code share. Init
 * installs one listener whose callbacks keep an interstitial-ready flag and a rewarded-ad state,
 * and also registers a banner listener. Callers poll hasInterstitial or hasRewardInterstitial
 * before showAd or showRewardAd, then check VideoCompleted to see whether a rewarded ad played
 * through. Init must run first, since nothing can be shown until a ready callback has set the flag
 * or the state.
 */
using System;
using Android.App;
using Com.Unity3d.Ads;
using Com.Unity3d.Services.Banners;
using PRIROVEX.PlayGL;
using Environment = System.Environment;

namespace Ads
{
    public static class XUnityWrapper
    {
        /// <summary>
        /// Trim() is applied to this value when it is passed to Initialize, so surrounding
        /// whitespace never reaches the SDK.
        /// </summary>
        public static string Unity_gameID = "UNITY_GAME_ID";

        /// <summary>
        /// Set true only by a ready callback for the "video" zone; cleared when that zone finishes,
        /// on any SDK error, and at each CreateIAd call.
        /// </summary>
        public static bool isInterstitialReady = false;


        public static bool hasInterstitialError = false;

        /// <summary>
        /// Holds the enum's zero value until a callback arrives; in this file only SwitchState
        /// writes it.
        /// </summary>
        public static UnityRewardAdState AdState;

        // Native listeners
        private static UnityMonetizationListener Monetizationlistener;

        private static UnityBannerListener BannerListener;


        public static void Init()
        {
            CreateIAd();
            createBanner();
        }


        /// <summary>
        /// Clears both flags so earlier readiness is not reported, wires the callbacks into one
        /// listener, installs it on UnityAds and starts the SDK with GooglePlayHelper's activity;
        /// the last false goes to Initialize's test-mode parameter.
        /// </summary>
        public static void CreateIAd()
        {
            isInterstitialReady = false;
            hasInterstitialError = false;
            var listener = new UnityAdsListener();

            listener.UnityAdsError += delegate(UnityAds.UnityAdsError error, string message)
            {
                // An error names no placement (its second argument is a message), so it stands
                // for both the "video" interstitial and the "rewardedVideo" ad.
                isInterstitialReady = false;
                hasInterstitialError = true;
                SwitchState(UnityRewardAdState.HasError);
            };

            // Only "rewardedVideo" finishes change AdState: Error gives HasError, Skipped gives
            // SkippedPlayback, Completed gives VideoDone, so VideoCompleted then returns true; a
            // finished "video" clears the flag so it is not shown twice before the next ready
            // callback.
            listener.UnityAdsFinished += delegate(string zone, UnityAds.FinishState finishState)
            {
                if (finishState == Com.Unity3d.Ads.UnityAds.FinishState.Error && zone.Equals("rewardedVideo"))
                {
                    SwitchState(UnityRewardAdState.HasError);
                }

                if (finishState == Com.Unity3d.Ads.UnityAds.FinishState.Skipped && zone.Equals("rewardedVideo"))
                {
                    SwitchState(UnityRewardAdState.SkippedPlayback);
                }

                if (finishState == Com.Unity3d.Ads.UnityAds.FinishState.Completed && zone.Equals("rewardedVideo"))
                {
                    SwitchState(UnityRewardAdState.VideoDone);
                }

                if (zone.Equals("video"))
                {
                    isInterstitialReady = false;
                }
            };

            // Unlisted zones match no case and are ignored, as are the two default zones; three
            // zone ids give VideoReady, although showRewardAd shows only "rewardedVideo".
            listener.UnityAdsReady += delegate(string zoneId)
            {
                switch (zoneId)
                {
                    case "video":
                        isInterstitialReady = true;
                        hasInterstitialError = false;
                        break;
                    case "defaultZone":
                    case "defaultVideoAndPictureZone":
                        break;
                    case "rewardedVideo":
                    case "rewardedVideoZone":
                    case "incentivizedZone":
                        SwitchState(UnityRewardAdState.VideoReady);
                        break;
                }
            };

            listener.UnityAdsStart += delegate(string placementId)
            {

            };
            UnityAds.Listener = listener;
            UnityAds.Initialize(GooglePlayHelper.SharedActivity, Unity_gameID.Trim(), listener, false);
        }

        /// <summary>
        /// Only registers a listener with UnityBanners; no banner is loaded or shown here.
        /// </summary>
        private static void createBanner()
        {
            // Create the native listener
            BannerListener = new UnityBannerListener();
            // Assign it to the UnityBanner class for later use
            UnityBanners.BannerListener = BannerListener;
        }

        public static bool hasInterstitial()
        {
            return isInterstitialReady;
        }


        public static bool hasRewardInterstitial()
        {
            return (AdState == UnityRewardAdState.VideoReady);
        }


        // This gets called when the ad should be shown, it checks if the ad has loaded and then shows the ad if it has loaded
        public static void showAd()
        {
            if (hasInterstitial())
            {
                UnityAds.Show(GooglePlayHelper.SharedActivity, "video");
            }
        }


        /// <summary>
        /// Does nothing when no rewarded ad is ready; the outcome comes later through
        /// UnityAdsFinished, not from this call.
        /// </summary>
        public static void showRewardAd()
        {
            if (hasRewardInterstitial())
            {
                UnityAds.Show(GooglePlayHelper.SharedActivity, "rewardedVideo");
            }
        }


        public static void SwitchState(UnityRewardAdState state)
        {

            AdState = state;
        }



        /// <summary>
        /// Stays true after a completed rewarded ad until a later callback changes AdState, for
        /// example the next ready callback setting VideoReady.
        /// </summary>
        internal static bool VideoCompleted()
        {
            return (AdState == UnityRewardAdState.VideoDone);
        }
    }
}
