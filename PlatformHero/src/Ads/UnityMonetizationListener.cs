/*
 * One object serves both as the Unity monetization listener and as the show-ad listener, and it
 * passes each callback with all its arguments to a matching C# event. Placement readiness and
 * state changes come from the monetization interface; ad start and finish come from the show
 * interface. A callback with no subscriber does nothing, so the order in which handlers are
 * attached only decides which callbacks get through.
 */
using Com.Unity3d.Ads;
using Com.Unity3d.Services;
using Com.Unity3d.Services.Monetization;
using Com.Unity3d.Services.Monetization.Placementcontent.Core;
using Com.Unity3d.Services.Monetization.Placementcontent.Ads;

namespace Ads
{
    public class UnityMonetizationListener : Java.Lang.Throwable, IUnityMonetizationListener, IShowAdListener
    {
        public delegate void UnityServicesErrorEvent(Com.Unity3d.Services.UnityServices.UnityServicesError p0, string p1);
        public event UnityServicesErrorEvent UnityServiceError;

        public delegate void UnityContentChangeEvent(string p0, PlacementContent p1, Com.Unity3d.Services.Monetization.UnityMonetization.PlacementContentState p2, Com.Unity3d.Services.Monetization.UnityMonetization.PlacementContentState p3);
        public event UnityContentChangeEvent UnityContentChange;

        public delegate void UnityContentReadyEvent(string p0, PlacementContent p1);
        public event UnityContentReadyEvent UnityContentReady;

        public delegate void UnityContentFinishedEvent(string p0, Com.Unity3d.Ads.UnityAds.FinishState p1);
        public event UnityContentFinishedEvent UnityContentFinished;

        public delegate void UnityContentStartedEvent(string p0);
        public event UnityContentStartedEvent UnityContentStarted;

        public void OnUnityServicesError(Com.Unity3d.Services.UnityServices.UnityServicesError p0, string p1)
        {
            UnityServiceError?.Invoke(p0, p1);
        }

        //OnPlacementContentReady
        public void OnPlacementContentReady(string p0, PlacementContent p1)
        {
            UnityContentReady?.Invoke(p0, p1);
        }

        //OnPlacementContentStateChange
        public void OnPlacementContentStateChange(string p0, PlacementContent p1, Com.Unity3d.Services.Monetization.UnityMonetization.PlacementContentState p2, Com.Unity3d.Services.Monetization.UnityMonetization.PlacementContentState p3)
        {
            UnityContentChange?.Invoke(p0, p1, p2, p3);
        }

        //OnAdFinished
        public void OnAdFinished(string p0, Com.Unity3d.Ads.UnityAds.FinishState p1)
        {
            UnityContentFinished?.Invoke(p0, p1);
        }

        //OnAdStarted
        public void OnAdStarted(string p0)
        {
            if (UnityContentStarted == null)
                return;
            UnityContentStarted(p0);
        }
    }
}
