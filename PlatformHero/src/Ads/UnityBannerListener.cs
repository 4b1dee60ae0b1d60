/*
 * Turns each Unity banner callback into a parameterless C# event. The placement id, and for a load
 * the banner View, are dropped, so subscribers cannot tell which placement fired or reach the
 * loaded view. A callback with no subscriber does nothing.
 */
using Android.Views;
using Com.Unity3d.Services.Banners;

namespace Ads
{
    public class UnityBannerListener : Java.Lang.Throwable, IUnityBannerListener
    {
        #region EventHandlers
        public delegate void UnityBannerClickEvent();
        public event UnityBannerClickEvent UnityBannerClicked;

        public delegate void UnityBannerErrorEvent();
        public event UnityBannerErrorEvent UnityBannerError;

        public delegate void UnityBannerHideEvent();
        public event UnityBannerHideEvent UnityBannerHidden;

        public delegate void UnityBannerLoadedEvent();
        public event UnityBannerLoadedEvent UnityBannerLoaded;

        public delegate void UnityBannerShowEvent();
        public event UnityBannerShowEvent UnityBannerShown;

        public delegate void UnityBannerUnLoadedEvent();
        public event UnityBannerUnLoadedEvent UnityBannerUnloaded;
        #endregion

        public void OnUnityBannerClick(string p0)
        {
            UnityBannerClicked?.Invoke();
        }

        public void OnUnityBannerError(string p0)
        {
            UnityBannerError?.Invoke();
        }

        public void OnUnityBannerHide(string p0)
        {
            UnityBannerHidden?.Invoke();
        }

        /// <summary>
        /// The loaded banner View in p1 is not passed on to subscribers.
        /// </summary>
        public void OnUnityBannerLoaded(string p0, View p1)
        {
            UnityBannerLoaded?.Invoke();
        }

        public void OnUnityBannerShow(string p0)
        {
            UnityBannerShown?.Invoke();
        }

        public void OnUnityBannerUnloaded(string p0)
        {
            UnityBannerUnloaded?.Invoke();
        }


    }
}
