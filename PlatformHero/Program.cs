namespace PH
{
    /// <summary>
    /// The start: hands the launcher activity to the Android stand-in, which runs it as Android
    /// would (OnCreate; OnStart and OnResume on the game's first frame; OnPause, OnStop, OnDestroy
    /// once the window closes).
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Android.App.AndroidHost.Launch(new PH.droid.Activity1());
        }
    }
}
