// Stand-in for Unity Ads (UnityAds, UnityBanners, UnityMonetization, UnityServices). There is no
// ad network here: initializing prints one line and reports the "video" placement ready; Show
// prints one line and reports the placement started, then finished (Completed), then ready again
// as the SDK caches the next ad.
using System;

namespace Com.Unity3d.Ads
{
    public interface IUnityAdsListener
    {
        void OnUnityAdsError(UnityAds.UnityAdsError error, string message);
        void OnUnityAdsFinish(string placementId, UnityAds.FinishState result);
        void OnUnityAdsReady(string placementId);
        void OnUnityAdsStart(string placementId);
    }

    public class UnityAds
    {
        public enum UnityAdsError { NotInitialized, InternalError, ShowError }
        public enum FinishState { Error, Skipped, Completed }

        public static IUnityAdsListener Listener { get; set; }

        public static void Initialize(Android.App.Activity activity, string gameId, IUnityAdsListener listener, bool testMode)
        {
            Console.WriteLine("[unityads] initialize " + gameId);
            Listener = listener;
            // Reports the video placement ready at once, whatever the game ID and test mode; the
            // real SDK reports readiness later, once ads are loaded.
            listener?.OnUnityAdsReady("video");
        }

        public static void Show(Android.App.Activity activity, string placementId)
        {
            // Calls start, a Completed finish and ready before returning, whatever the placement;
            // the real SDK shows an ad and reports these as it plays.
            Console.WriteLine("[unityads] show " + placementId);
            Listener?.OnUnityAdsStart(placementId);
            Listener?.OnUnityAdsFinish(placementId, FinishState.Completed);
            Listener?.OnUnityAdsReady(placementId);
        }
    }
}

namespace Com.Unity3d.Services
{
    public class UnityServices
    {
        public enum UnityServicesError { InitSanityCheckFail, InvalidArgument }
    }
}

namespace Com.Unity3d.Services.Banners
{
    public interface IUnityBannerListener
    {
        void OnUnityBannerClick(string placementId);
        void OnUnityBannerError(string message);
        void OnUnityBannerHide(string placementId);
        void OnUnityBannerLoaded(string placementId, Android.Views.View view);
        void OnUnityBannerShow(string placementId);
        void OnUnityBannerUnloaded(string placementId);
    }

    public static class UnityBanners
    {
        public static IUnityBannerListener BannerListener { get; set; }
    }
}

namespace Com.Unity3d.Services.Monetization.Placementcontent.Core
{
    public class PlacementContent { }
}

namespace Com.Unity3d.Services.Monetization.Placementcontent.Ads
{
    public interface IShowAdListener
    {
        void OnAdFinished(string placementId, Com.Unity3d.Ads.UnityAds.FinishState result);
        void OnAdStarted(string placementId);
    }
}

namespace Com.Unity3d.Services.Monetization
{
    using Com.Unity3d.Services.Monetization.Placementcontent.Core;

    public class UnityMonetization
    {
        public enum PlacementContentState { Ready, NotAvailable, Disabled, Waiting, NoFill }
    }

    public interface IUnityMonetizationListener
    {
        void OnUnityServicesError(UnityServices.UnityServicesError error, string message);
        void OnPlacementContentReady(string placementId, PlacementContent content);
        void OnPlacementContentStateChange(string placementId, PlacementContent content, UnityMonetization.PlacementContentState previousState, UnityMonetization.PlacementContentState newState);
    }
}
