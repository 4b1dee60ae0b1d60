/*
 * Implements the rewarded video listener as a Java object and relays five of its callbacks to C#
 * events, each raised only when it has a subscriber.
 */
using Android.Gms.Ads.Reward;

namespace PRIROVEX.GAndroid.Ads
{
    /// <summary>
    /// Turns the rewarded video callbacks into parameterless C# events; opened, left application
    /// and completed raise none.
    /// </summary>
    public class RewardAdsListener : Java.Lang.Object, IRewardedVideoAdListener
    {
        public delegate void RewardAdEvent();
        public event RewardAdEvent AdFailedToLoad;
        public event RewardAdEvent AdLoaded;
        public event RewardAdEvent AdOnPlayBackStarted;
        public event RewardAdEvent AdClosed;
        public event RewardAdEvent AdOnRewarded;

        /// <summary>
        /// The reward item is not passed on, so handlers learn only that a reward was earned.
        /// </summary>
        public void OnRewarded(IRewardItem reward)
        {
            AdOnRewarded?.Invoke();
        }

        public void OnRewardedVideoAdClosed()
        {
            AdClosed?.Invoke();
        }

        /// <summary>
        /// The error code is dropped here too, so a handler cannot tell one load failure from
        /// another.
        /// </summary>
        public void OnRewardedVideoAdFailedToLoad(int errorCode)
        {
            AdFailedToLoad?.Invoke();
        }

        public void OnRewardedVideoAdLeftApplication()
        {
        }

        public void OnRewardedVideoAdLoaded()
        {
            AdLoaded?.Invoke();
        }

        public void OnRewardedVideoAdOpened()
        {
        }

        public void OnRewardedVideoStarted()
        {
            AdOnPlayBackStarted?.Invoke();
        }

        public void OnRewardedVideoCompleted()
        {
        }
    }
}
