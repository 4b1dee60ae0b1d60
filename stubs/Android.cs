// Stand-in for the Android device and OS (Mono.Android's Android.* namespaces), with only the
// members the game calls. The display reports 800x480, the layout every screen assumes; starting
// an activity prints the intent, since there is no other app here to open.
using System;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool AlwaysRetainTaskState { get; set; }
        public Android.Content.PM.LaunchMode LaunchMode { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Activity : Android.Content.Context
    {
        public bool IsFinishing { get; private set; }

        protected internal virtual void OnCreate(Android.OS.Bundle savedInstanceState) { }
        protected internal virtual void OnStart() { }
        protected internal virtual void OnResume() { }
        protected internal virtual void OnPause() { }
        protected internal virtual void OnStop() { }
        protected internal virtual void OnDestroy() { }

        /// <summary>
        /// The view is ignored. On Android it becomes the activity's content; here only the host is
        /// told the content is shown.
        /// </summary>
        public void SetContentView(Android.Views.View view) { AndroidHost.ShowContent(this); }

        public void Finish()
        {
            // Finish only sets the flag and prints. Android would go on to pause, stop and destroy
            // the activity.
            IsFinishing = true;
            Console.WriteLine("[android] finish " + GetType().Name);
        }

        /// <summary>Finishes this activity and every one below it in the task: the program ends.</summary>
        public virtual void FinishAffinity()
        {
            IsFinishing = true;
            Console.WriteLine("[android] finishAffinity " + GetType().Name);
        }

        public void StartActivityForResult(Android.Content.Intent intent, int requestCode)
        {
            Console.WriteLine("[android] startActivityForResult " + intent + " request=" + requestCode);
        }
    }
}

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        /// <summary>
        /// Gives the context itself. On Android this is the process's single Application context, a
        /// different object from an activity.
        /// </summary>
        public Context ApplicationContext { get { return this; } }
        public string PackageName { get { return GetType().Assembly.GetName().Name.ToLowerInvariant(); } }
        public Res.Resources Resources { get; } = new Res.Resources();

        public void StartActivity(Intent intent)
        {
            Console.WriteLine("[android] startActivity " + intent);
        }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public string Action { get; }
        public Android.Net.Uri Data { get; }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        /// <summary>Names what the intent opens, for a program with no screen of its own to open.</summary>
        public Intent(string action) { Action = action; }

        public override string ToString()
        {
            return Data == null ? Action : Action + " " + Data;
        }
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode { Standard, SingleTop, SingleTask, SingleInstance }
    public enum ScreenOrientation { Unspecified, Landscape, Portrait }
    [Flags] public enum ConfigChanges { Keyboard = 0x10, KeyboardHidden = 0x20, Orientation = 0x80, ScreenSize = 0x400 }
}

namespace Android.Content.Res
{
    public class Resources
    {
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics { WidthPixels = 800, HeightPixels = 480 };
    }
}

namespace Android.Util
{
    public class DisplayMetrics
    {
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        readonly System.Collections.Generic.Dictionary<string, string> values = new System.Collections.Generic.Dictionary<string, string>();
        public void PutString(string key, string value) { values[key] = value; }
        public string GetString(string key) { return values.TryGetValue(key, out var v) ? v : null; }
    }

    public static class Build
    {
        /// <summary>
        /// A fixed text, where Android reports the device maker.
        /// </summary>
        public static string Manufacturer { get { return "desktop"; } }
        public static string Model { get { return Environment.MachineName; } }
        public static string Product { get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; } }
        public static string Hardware { get { return System.Runtime.InteropServices.RuntimeInformation.OSArchitecture.ToString(); } }
        public static string Brand { get { return "desktop"; } }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string text;
        Uri(string text) { this.text = text; }
        public static Uri Parse(string uriString) { return new Uri(uriString); }
        public override string ToString() { return text; }
    }
}

namespace Android.Views
{
    [Flags]
    public enum SystemUiFlags
    {
        Visible = 0, LowProfile = 1, HideNavigation = 2, Fullscreen = 4,
        LayoutHideNavigation = 0x200, LayoutFullscreen = 0x400, Immersive = 0x800
    }

    public enum StatusBarVisibility { Visible = 0 }

    [Flags] public enum GravityFlags { Top = 0x30 }

    public class View : Java.Lang.Object
    {
        public StatusBarVisibility SystemUiVisibility { get; set; }
    }

    public class ViewGroup : View
    {
        /// <summary>Null is accepted: the desktop game registers no view of its own.</summary>
        public virtual void AddView(View child) { }
    }
}

namespace Android.Widget
{
    public enum Orientation { Horizontal, Vertical }

    public class LinearLayout : Android.Views.ViewGroup
    {
        public LinearLayout(Android.Content.Context context) { }
        public Orientation Orientation { get; set; }
        public void SetGravity(Android.Views.GravityFlags gravity) { }
    }

    public class FrameLayout : Android.Views.ViewGroup
    {
        public FrameLayout(Android.Content.Context context) { }
    }
}
