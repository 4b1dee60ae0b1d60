/*
 * Starts Chartboost with the trimmed app id and signature, caches one interstitial for the
 * "Default" location and turns on automatic caching. isReady and DisplayInterstitial both use that
 * same location.
 */
using System;
using Com.Chartboost.Sdk;
using Com.Chartboost.Sdk.Model;
using Com.Google.Ads.Mediation.Chartboost;
using PH.droid;
using PRIROVEX.PlayGL;

namespace Ads
{
    class XChartBoostWrapper
    {
        static string APP_ID = "YOUR_CHARTBOOST_APP_ID";
        static string Signature = "YOUR_CHARTBOOST_APP_SIGNATURE";
        public static void init(Android.App.Activity pContext)
        {
            Com.Chartboost.Sdk.Chartboost.StartWithAppId(GooglePlayHelper.SharedActivity, APP_ID.Trim(),Signature.Trim());
            CacheAd();
            Chartboost.AutoCacheAds = true;
        }

        public static void DisplayInterstitial()
        {
            Chartboost.ShowInterstitial("Default");
        }

        public static bool isReady()
        {
            return Chartboost.HasInterstitial("Default");
        }

        public static void CacheAd()
        {
            Chartboost.CacheInterstitial("Default");
        }
    }
}
