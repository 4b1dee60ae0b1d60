/*
 * Collects Android device details and builds store links for rating the running app and promoting
 * other apps. The constructor stores the package name, copies Build fields into static strings,
 * then sets the platform flags. The static helpers depend on that order: isAmazonDevice reads the
 * copied strings, and OnClickedRate reads the package name and isAndroidDevice. Three small
 * dictionaries share the same display-name keys and map each name to a Play package ID, an Amazon
 * ID or an icon name; the lookup helpers return an empty string for unknown names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using PRIROVEX.PlayGL;

namespace PRIROVEX
{
    public class VendorServices
    {
        /// <summary>
        /// Starts as NOT_SET and becomes ANDROID only when GetOsInfo runs.
        /// </summary>
        DevicePlatform RUN_PLATFORM = DevicePlatform.NOT_SET;

        /// <summary>
        /// Filled from Android.OS.Build by GetDeviceInformation and hold string.Empty until then.
        /// </summary>
        public static string PHONE_MANUFACTURER = string.Empty;
        public static string PHONE_MODEL = string.Empty;
        public static string PHONE_PRODUCT = string.Empty;
        public static string PHONE_HARDWARE = string.Empty;
        public static string PHONE_BRAND = string.Empty;
        public static bool ShowPromoPlayAppStore;
        /// <summary>
        /// The store prefixes are joined with a package ID or Amazon ID by OnClickedRate,
        /// GetGoogleAppUri and GetAmazonUri.
        /// </summary>
        public static string playstoreAppPrefix = "market://details?id=";
        public static string PlayStoreDeveloperPg = "market://dev?id=valvoTec";
        public static string ThisPackageName;
        public static string playstore_axman_url = "app.ixtevia.axman";
        public static string playstore_klinker_url = "app.ixtevia.Klinkers";
        public static string playstore_pirouette_url = "app.ixtevia.pirouette";
        public static string playstore_jumpornot_url = "app.ixtevia.jumpornot";
        public static string playstore_shinobistrike_url = "app.ixtevia.shinobistrike";
        public static string playstore_trafficjam_url = "app.ixtevia.trafficjam";

        public static string CrossPromoSpriteImage = "";
        public static string CrossPromoUrl = "";

        public static bool IsGooglePlayDevice = false;

        public static string AmzStorePrefix = "amzn://apps/android?asin=";

        public static string IosStorePrefix = "itms-apps://itunes.apple.com/app/id";

        public static string WinStorePrefix = "https://www.microsoft.com/store/apps/";
        public static bool isAndroidDevice = false;
        public static bool isIOSDevice = false;
        public static bool isWinDeviceFamily = false;
        public bool isIphoneDevice;
        public bool hasPlaySdk;
        public static bool isViaWeb;
        public static bool isAdOpen;
        public static bool IsAdOpen;
        public static bool usesPlay;
        public static bool useAdmob;
        public static bool useUnityAds;
        bool isAmazonHW;
        public static bool AllowBadges = false;
        
        private static Dictionary<string, string> androidAppsInfo = new Dictionary<string, string>()
        {
            {"Doodle Lines", "com.ixtevia.doodlej"},
            {"Doodle Physics Ball", "app.ixtevia.doodlepball"}
        };

        private static Dictionary<string, string> AmzAppsInfo = new Dictionary<string, string>()
        {
            {"Doodle Lines", "B077P86JRT"},
            {"Doodle Physics Ball","B0737GGMFR"}
        };

        private static Dictionary<string, string> otherApps = new Dictionary<string, string>()
         {
             {"Doodle Lines","joinGame"},
             {"Doodle Physics Ball","dball" }
        };

        /// <summary>
        /// The package name is stored first because OnClickedRate builds its rate link from it.
        /// GetDeviceInformation runs before GetOsInfo so that isAmazonDevice sees real device
        /// strings.
        /// </summary>
        public VendorServices(Android.Content.Context con)
        {
            ThisPackageName = con.PackageName;
            GetDeviceInformation();
            GetOsInfo();
        }
        public static void OpenUrl(string input)
        {
            // The system picks the app that handles the link's scheme, such as a store app for a
            // market or amzn link.
            var uri = Android.Net.Uri.Parse(input);
            var intent = new Intent(Intent.ActionView, uri);
            GooglePlayHelper.SharedActivity.StartActivity(intent);
        }
        public static void GetDeviceInformation()
        {
            PHONE_MANUFACTURER = Android.OS.Build.Manufacturer;
            PHONE_MODEL = Android.OS.Build.Model;
            PHONE_PRODUCT = Android.OS.Build.Product;
            PHONE_HARDWARE = Android.OS.Build.Hardware;
            PHONE_BRAND = Android.OS.Build.Brand;
        }
        public static bool isAmazonDevice()
        {
            // Lowercasing makes the match ignore case, so a manufacturer of "Amazon" returns true,
            // as does a model of "AFTB".
            return PHONE_MANUFACTURER.ToLower().Equals("amazon") ||
                    PHONE_MODEL.ToLower().Equals("aftb") ||
                    PHONE_MODEL.ToLower().Equals("amazon");
        }

        private string GetModelInfo()
        {
            return PHONE_MODEL;
        }

        public void GetOsInfo()
        {
            RUN_PLATFORM = DevicePlatform.ANDROID;

            isAndroidDevice = true;
            usesPlay = true;
            useAdmob = true;
            useUnityAds = true;
            // Relies on GetDeviceInformation having already run; otherwise the fields are empty
            // and this is false.
            isAmazonHW = isAmazonDevice();
        }

        public static void OnClickedRate()
        {
            string rateUrl = string.Empty;
            if (isAndroidDevice)
            {
                // Builds the Play store details link for this app from the prefix and
                // ThisPackageName.
                rateUrl = playstoreAppPrefix + ThisPackageName;
            }
            else if (isAndroidDevice && isAmazonDevice())
            {
                rateUrl = AmzStorePrefix;
            }
            OpenUrl(rateUrl);
        }

        internal static string GetAppToPromo()
        {
            Random rnd = new Random();
            // Next's upper bound is exclusive, so the index stays within 0 to Count-1. The result
            // is a display name that can be passed to GetIconName, GetGoogleAppUri or
            // GetAmazonUri.
            return androidAppsInfo.ElementAt(rnd.Next(0, androidAppsInfo.Count)).Key;
        }

        internal static string GetIconName(string appName)
        {
            string iconName = string.Empty;
            if (otherApps.ContainsKey(appName))
            {
                // For example, "Doodle Lines" gives "joinGame".
                iconName = otherApps[appName];
            }
            return iconName;
        }

        internal static string GetGoogleAppUri(string appName)
        {
            string googleAppUri = string.Empty;
            if (androidAppsInfo.ContainsKey(appName))
            {
                // For example, "Doodle Lines" gives the Play prefix followed by
                // "com.ixtevia.doodlej".
                googleAppUri = playstoreAppPrefix + androidAppsInfo[appName];
            }
            return googleAppUri;
        }

        internal static string GetAmazonUri(string appName)
        {
            string amzAppUri = string.Empty;
            if (AmzAppsInfo.ContainsKey(appName))
            {
                // For example, "Doodle Physics Ball" gives the Amazon prefix followed by its
                // Amazon ID.
                amzAppUri = AmzStorePrefix + AmzAppsInfo[appName];
            }
            return amzAppUri;
        }
    }
}
