/*
 * Passes Unity Ads listener callbacks on to C# events. Error and Finish are forwarded whenever
 * their own event has a subscriber. Ready and Start are forwarded only while UnityAdsError also
 * has a subscriber; otherwise they are dropped.
 */
using Com.Unity3d.Ads;

namespace Ads
{
    public class UnityAdsListener : Java.Lang.Throwable, IUnityAdsListener
    {
        public delegate void UnityAdsErrorEvent(Com.Unity3d.Ads.UnityAds.UnityAdsError p0, string p1);

        public delegate void UnityAdsFinishedEvent(string p0, Com.Unity3d.Ads.UnityAds.FinishState p1);

        public delegate void UnityAdsReadyEvent(string p0);

        public delegate void UnityAdsStartEvent(string p0);

        public event UnityAdsErrorEvent UnityAdsError;

        public event UnityAdsFinishedEvent UnityAdsFinished;

        public event UnityAdsReadyEvent UnityAdsReady;

        public event UnityAdsStartEvent UnityAdsStart;

        public void OnUnityAdsError(Com.Unity3d.Ads.UnityAds.UnityAdsError p0, string p1)
        {
            UnityAdsError?.Invoke(p0, p1);
        }

        public void OnUnityAdsFinish(string p0, Com.Unity3d.Ads.UnityAds.FinishState p1)
        {
            UnityAdsFinished?.Invoke(p0, p1);
        }

        public void OnUnityAdsReady(string p0)
        {
            if (UnityAdsError == null) return;

            UnityAdsReady?.Invoke(p0);
        }

        public void OnUnityAdsStart(string p0)
        {
            if (UnityAdsError == null) return;

            UnityAdsStart?.Invoke(p0);
        }
    }
}
