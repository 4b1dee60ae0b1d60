/*
 * Relays each AdMob listener callback to a matching C# event, so game code can subscribe with
 * plain handlers. An event with no subscribers is skipped.
 */
using Android.Gms.Ads;

namespace PH.Views
{
    /// <summary>
    /// Turns the AdMob listener callbacks into parameterless C# events.
    /// </summary>
    public class AdMobListenter : AdListener
    {
        public delegate void AdEvent();
        public event AdEvent AdLoaded;
        public event AdEvent AdOpened;
        public event AdEvent AdClosed;
        public event AdEvent AdFailedToLoad;
        public event AdEvent AdLeftApplication;

        public override void OnAdLoaded()
        {
            AdLoaded?.Invoke();
        }

        public override void OnAdOpened()
        {
            AdOpened?.Invoke();
        }

        public override void OnAdClosed()
        {
            AdClosed?.Invoke();
        }

        /// <summary>
        /// Subscribers learn only that a load failed, because the error code is not passed on.
        /// </summary>
        public override void OnAdFailedToLoad(int errorCode)
        {
            AdFailedToLoad?.Invoke();
        }

        public override void OnAdLeftApplication()
        {
            AdLeftApplication?.Invoke();
        }
    }
}
