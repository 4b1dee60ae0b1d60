// Stand-in for the AppLovin SDK and Amazon Mobile Ads. There is no ad network here: each request
// prints one line and is filled at once through its listener; Show prints one line and reports the
// ad displayed, then hidden (dismissed).
using System;
using Android.Content;

namespace Com.Applovin.Sdk
{
    public interface IAppLovinAd { }

    public interface IAppLovinAdLoadListener
    {
        void AdReceived(IAppLovinAd ad);
        void FailedToReceiveAd(int errorCode);
    }

    public interface IAppLovinAdDisplayListener
    {
        void AdDisplayed(IAppLovinAd ad);
        void AdHidden(IAppLovinAd ad);
    }

    public class AppLovinAdSize
    {
        public static readonly AppLovinAdSize Interstitial = new AppLovinAdSize();
    }

    public interface IAppLovinAdService
    {
        void LoadNextAd(AppLovinAdSize size, IAppLovinAdLoadListener listener);
    }

    public class AppLovinSdk
    {
        static readonly AppLovinSdk instance = new AppLovinSdk();
        public static void InitializeSdk(Context context) { Console.WriteLine("[applovin] initialize"); }
        public static AppLovinSdk GetInstance(Context context) { return instance; }
        public IAppLovinAdService AdService { get; } = new AdServiceImpl();

        class AdServiceImpl : IAppLovinAdService, IAppLovinAd
        {
            /// <summary>
            /// The size is ignored, and the ad handed to the listener is this service object
            /// itself.
            /// </summary>
            public void LoadNextAd(AppLovinAdSize size, IAppLovinAdLoadListener listener)
            {
                Console.WriteLine("[applovin] interstitial request");
                listener?.AdReceived(this);
            }
        }
    }
}

namespace Com.Applovin.Adview
{
    using Com.Applovin.Sdk;

    public interface IAppLovinInterstitialAdDialog
    {
        void SetAdDisplayListener(IAppLovinAdDisplayListener listener);
        void Show();
    }

    public static class AppLovinInterstitialAd
    {
        public static IAppLovinInterstitialAdDialog Create(AppLovinSdk sdk, Context context) { return new Dialog(); }

        class Dialog : IAppLovinInterstitialAdDialog, IAppLovinAd
        {
            IAppLovinAdDisplayListener listener;
            public void SetAdDisplayListener(IAppLovinAdDisplayListener l) { listener = l; }
            public void Show()
            {
                Console.WriteLine("[applovin] interstitial show");
                listener?.AdDisplayed(this);
                listener?.AdHidden(this);
            }
        }
    }
}

namespace Com.Amazon.Device.Ads
{
    public interface IAd { }
    public class AdError { }
    public class AdProperties { }

    public interface IAdListener
    {
        void OnAdCollapsed(IAd ad);
        void OnAdDismissed(IAd ad);
        void OnAdExpanded(IAd ad);
        void OnAdFailedToLoad(IAd ad, AdError error);
        void OnAdLoaded(IAd ad, AdProperties properties);
    }

    public static class AdRegistration
    {
        /// <summary>
        /// Does nothing with the key, which the Amazon SDK registers for later ad requests.
        /// </summary>
        public static void SetAppKey(string appKey) { }
    }

    public class AdTargetingOptions
    {
        /// <summary>
        /// The flag is ignored; the same options object is returned.
        /// </summary>
        public AdTargetingOptions EnableGeoLocation(bool enable) { return this; }
    }

    public class InterstitialAd : IAd
    {
        IAdListener listener;
        public InterstitialAd(Context context) { }
        public void SetListener(IAdListener l) { listener = l; }
        public void LoadAd(AdTargetingOptions options)
        {
            Console.WriteLine("[amazon] interstitial request");
            listener?.OnAdLoaded(this, new AdProperties());
        }
        public void ShowAd()
        {
            Console.WriteLine("[amazon] interstitial show");
            listener?.OnAdExpanded(this);
            listener?.OnAdDismissed(this);
        }
    }
}
