// Stand-in for Google Mobile Ads (old 17.x API) with its rewarded video and the Chartboost and
// AppLovin mediation adapter types. There is no ad network here: each request prints one line and
// is filled at once through its listener; Show prints one line and reports opened, then closed.
using System;
using Android.Content;

namespace Android.Gms.Ads
{
    public static class MobileAds
    {
        public static void Initialize(Context context) { Console.WriteLine("[admob] initialize"); }
        public static void Initialize(Context context, string appId) { Console.WriteLine("[admob] initialize " + appId); }
        /// <summary>
        /// A new object is made on each call, while Google Mobile Ads hands out one shared rewarded
        /// video ad.
        /// </summary>
        public static Reward.IRewardedVideoAd GetRewardedVideoAdInstance(Context context) { return new Reward.RewardedVideoAd(); }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest : Java.Lang.Object
    {
        public class Builder
        {
            public Builder AddNetworkExtrasBundle(Java.Lang.Class adapter, Android.OS.Bundle extras) { return this; }
            public Builder AddCustomEventExtrasBundle(Java.Lang.Class adapter, Android.OS.Bundle extras) { return this; }
            /// <summary>
            /// All builder calls ignore their arguments, so the built request carries no extras and
            /// no test device.
            /// </summary>
            public Builder AddTestDevice(string deviceId) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public abstract class AdListener : Java.Lang.Object
    {
        public virtual void OnAdLoaded() { }
        public virtual void OnAdOpened() { }
        public virtual void OnAdClosed() { }
        public virtual void OnAdFailedToLoad(int errorCode) { }
        public virtual void OnAdLeftApplication() { }
    }

    public class InterstitialAd : Java.Lang.Object
    {
        public InterstitialAd(Context context) { }
        public string AdUnitId { get; set; }
        public AdListener AdListener { get; set; }
        public bool IsLoaded { get; private set; }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("[admob] interstitial request " + AdUnitId);
            IsLoaded = true;
            AdListener?.OnAdLoaded();
        }

        /// <summary>
        /// Shows whether or not an ad was loaded. The real SDK shows nothing when no ad is loaded.
        /// </summary>
        public void Show()
        {
            Console.WriteLine("[admob] interstitial show " + AdUnitId);
            IsLoaded = false;
            AdListener?.OnAdOpened();
            AdListener?.OnAdClosed();
        }
    }

    public class AdView : Android.Views.ViewGroup
    {
        public AdView(Context context) { }
        public AdSize AdSize { get; set; }
        public string AdUnitId { get; set; }
        /// <summary>
        /// Prints only: no ad is shown in the view and no listener is told.
        /// </summary>
        public void LoadAd(AdRequest request) { Console.WriteLine("[admob] banner request " + AdUnitId); }
        public void Resume() { Console.WriteLine("[admob] banner resume"); }
        public void Pause() { Console.WriteLine("[admob] banner pause"); }
        public void Destroy() { Console.WriteLine("[admob] banner destroy"); }
    }
}

namespace Android.Gms.Ads.Reward
{
    public interface IRewardItem { }

    public interface IRewardedVideoAdListener
    {
        void OnRewarded(IRewardItem reward);
        void OnRewardedVideoAdClosed();
        void OnRewardedVideoAdFailedToLoad(int errorCode);
        void OnRewardedVideoAdLeftApplication();
        void OnRewardedVideoAdLoaded();
        void OnRewardedVideoAdOpened();
        void OnRewardedVideoStarted();
        void OnRewardedVideoCompleted();
    }

    public interface IRewardedVideoAd
    {
        IRewardedVideoAdListener RewardedVideoAdListener { set; }
        bool IsLoaded { get; }
        void LoadAd(string adUnitId, Android.Gms.Ads.AdRequest request);
        void Show();
    }

    class RewardedVideoAd : IRewardedVideoAd, IRewardItem
    {
        IRewardedVideoAdListener listener;
        public IRewardedVideoAdListener RewardedVideoAdListener { set { listener = value; } }
        public bool IsLoaded { get; private set; }

        public void LoadAd(string adUnitId, Android.Gms.Ads.AdRequest request)
        {
            Console.WriteLine("[admob] rewarded request " + adUnitId);
            IsLoaded = true;
            listener?.OnRewardedVideoAdLoaded();
        }

        public void Show()
        {
            Console.WriteLine("[admob] rewarded show");
            IsLoaded = false;
            listener?.OnRewardedVideoAdOpened();
            listener?.OnRewardedVideoStarted();
            listener?.OnRewardedVideoCompleted();
            listener?.OnRewarded(this);
            listener?.OnRewardedVideoAdClosed();
        }
    }
}

namespace Com.Google.Ads.Mediation.Chartboost
{
    public class ChartboostAdapter
    {
        public class ChartboostExtrasBundleBuilder
        {
            readonly Android.OS.Bundle bundle = new Android.OS.Bundle();
            public ChartboostExtrasBundleBuilder SetFramework(Java.Lang.Object framework, string version)
            {
                bundle.PutString("framework_version", version);
                return this;
            }
            public Android.OS.Bundle Build() { return bundle; }
        }
    }
}

namespace Com.Applovin.Mediation.Adapters
{
    public class AppLovinMediationAdapter { }
}

namespace Com.Applovin.Applovinnetworks
{
    public class AppLovinCustomEventBanner { }
}
