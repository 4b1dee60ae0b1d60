// Stand-in for MonoGame Android's AndroidGameActivity and Game.Activity, and for the part of the
// Android system that starts the launcher activity and drives its lifecycle.
using System;
using System.Reflection;
using Microsoft.Xna.Framework.Input.Touch;

namespace Microsoft.Xna.Framework
{
    public class AndroidGameActivity : Android.App.Activity
    {
        internal static AndroidGameActivity Current;

        protected internal override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            Current = this;
            base.OnCreate(savedInstanceState);
        }

        /// <summary>Ends the task as Android does: the running game closes its window.</summary>
        public override void FinishAffinity()
        {
            base.FinishAffinity();
            var running = typeof(Game).GetProperty("Instance", BindingFlags.Static | BindingFlags.NonPublic)?.GetValue(null) as Game;
            running?.Exit();
        }
    }

    public static class AndroidGameExtensions
    {
        extension(Game)
        {
            /// <summary>The activity that hosts the game.</summary>
            public static AndroidGameActivity Activity => AndroidGameActivity.Current;
        }
    }
}

namespace Android.App
{
    /// <summary>What the Android system does for the launcher activity.</summary>
    public static class AndroidHost
    {
        /// <summary>The game's window is up: the mouse acts as a finger on it.</summary>
        internal static void ShowContent()
        {
            TouchPanel.EnableMouseTouchPoint = true;
            TouchPanel.EnableMouseGestures = true;
        }

        /// <summary>
        /// Creates, starts and resumes the activity; the game's window runs inside OnCreate, and
        /// once it has closed the activity is paused, stopped and destroyed.
        /// </summary>
        public static void Launch(Activity activity)
        {
            activity.OnCreate(null);
            activity.OnStart();
            activity.OnResume();
            activity.OnPause();
            activity.OnStop();
            activity.OnDestroy();
        }
    }
}
