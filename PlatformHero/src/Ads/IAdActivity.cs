/*
 * Activity whose only job is to load one AdMob interstitial, show it as soon as it loads, and
 * finish when the ad closes or fails to load. It runs in portrait as a single task and handles
 * keyboard, orientation and screen-size changes itself, so those changes do not recreate it and
 * start a second load.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Ads;
using Android.Gms.Ads;
using PH.Views;

namespace Ads
{
    [Activity(Label = "My Activity",
             Theme = "@style/Theme.NoTitleBar",
             Icon = "@drawable/icon",
             ScreenOrientation = ScreenOrientation.Portrait,
             LaunchMode = Android.Content.PM.LaunchMode.SingleTask,
              ConfigurationChanges = Android.Content.PM.ConfigChanges.Keyboard | Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class IAdActivity : Android.App.Activity
    {
        InterstitialAd FinalAd;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            FinalAd = AdWrapper.RequestInterstitialAd(this);
            AdMobListenter adListener = new AdMobListenter();
            adListener.AdLoaded += () =>
            {
                // Show runs only when the SDK also reports the ad as loaded.
                if (FinalAd.IsLoaded)
                FinalAd.Show();

            };

            adListener.AdOpened += () =>
            {
            };

            adListener.AdClosed += () =>
            {
                Finish();
            };

            adListener.AdFailedToLoad += () =>
            {
                Finish();
            };

            adListener.AdLeftApplication += () =>
            {
            };
            FinalAd.AdListener = adListener;
            FinalAd.CustomBuild();
        }
    }
}
