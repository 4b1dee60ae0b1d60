// Stand-in for MonoGame Android's AndroidGameActivity and Game.Activity, and for the part of the
// Android system that starts the launcher activity and drives its lifecycle.
using System;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace Microsoft.Xna.Framework
{
    public class AndroidGameActivity : Android.App.Activity
    {
        internal static AndroidGameActivity Current;

        /// <summary>The game that is running, which MonoGame keeps to itself.</summary>
        internal static Game RunningGame
        {
            get { return typeof(Game).GetProperty("Instance", BindingFlags.Static | BindingFlags.NonPublic)?.GetValue(null) as Game; }
        }

        protected internal override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            Current = this;
            base.OnCreate(savedInstanceState);
        }

        /// <summary>Ends the task as Android does: the running game closes its window.</summary>
        public override void FinishAffinity()
        {
            base.FinishAffinity();
            RunningGame?.Exit();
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
        /// <summary>
        /// The game's window is up: the mouse acts as a finger on it, and once the game runs its
        /// first frame the activity is started and resumed.
        /// </summary>
        internal static void ShowContent(Activity activity)
        {
            TouchPanel.EnableMouseTouchPoint = true;
            TouchPanel.EnableMouseGestures = true;
            var game = AndroidGameActivity.RunningGame;
            game?.Components.Add(new MouseFinger(game));
            game?.Components.Add(new Visible(game, activity));
        }

        /// <summary>Starts and resumes the activity on the game's first frame, then leaves.</summary>
        sealed class Visible : GameComponent
        {
            readonly Activity activity;

            public Visible(Game game, Activity activity) : base(game)
            {
                this.activity = activity;
            }

            public override void Update(GameTime gameTime)
            {
                Game.Components.Remove(this);
                activity.OnStart();
                activity.OnResume();
            }
        }

        /// <summary>
        /// DesktopGL hands no mouse press to the touch panel; this does, each frame before the
        /// game reads its input, as one finger on the window.
        /// </summary>
        sealed class MouseFinger : GameComponent
        {
            static readonly MethodInfo addEvent = typeof(TouchPanel).GetMethod("AddEvent", BindingFlags.Static | BindingFlags.NonPublic, null,
                new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2), typeof(bool) }, null);
            bool down;

            public MouseFinger(Game game) : base(game)
            {
                UpdateOrder = -1;
            }

            public override void Update(GameTime gameTime)
            {
                MouseState mouse = Mouse.GetState();
                bool pressed = mouse.LeftButton == ButtonState.Pressed;
                if (!pressed && !down)
                    return;
                var state = !pressed ? TouchLocationState.Released : down ? TouchLocationState.Moved : TouchLocationState.Pressed;
                down = pressed;
                addEvent?.Invoke(null, new object[] { 0, state, new Vector2(mouse.X, mouse.Y), true });
            }
        }

        /// <summary>
        /// Creates the activity; the game's window runs inside OnCreate (the activity is started and
        /// resumed on its first frame), and once it has closed the activity is paused, stopped and
        /// destroyed.
        /// </summary>
        public static void Launch(Activity activity)
        {
            activity.OnCreate(null);
            activity.OnPause();
            activity.OnStop();
            activity.OnDestroy();
        }
    }
}
