using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;

namespace platformHero
{
    public enum ScreenState
    {
        TransitionOn,
        Active,
        TransitionOff,
        Hidden
    }

    /// <summary>
    /// A layer of the game (a menu, the play field, an overlay) that the ScreenManager updates,
    /// draws and hands input to. Screens transition on when added and off when exiting.
    /// </summary>
    public abstract class GameScreen
    {
        public TimeSpan TransitionOnTime { get; protected set; } = TimeSpan.Zero;
        public TimeSpan TransitionOffTime { get; protected set; } = TimeSpan.Zero;

        /// <summary>0 when fully on screen, 1 when fully transitioned off.</summary>
        public float TransitionPosition { get; protected set; } = 1;

        public float TransitionAlpha
        {
            get { return 1f - TransitionPosition; }
        }

        public ScreenState ScreenState { get; protected set; } = ScreenState.TransitionOn;

        /// <summary>Set while the screen transitions off before it is removed.</summary>
        public bool IsExiting { get; protected internal set; }

        public bool IsActive
        {
            get { return !otherScreenHasFocus && (ScreenState == ScreenState.TransitionOn || ScreenState == ScreenState.Active); }
        }

        bool otherScreenHasFocus;

        public bool IsSerializable { get; protected set; } = true;

        public ScreenManager ScreenManager { get; internal set; }

        /// <summary>The player whose input the screen reads; null means any player.</summary>
        public PlayerIndex? ControllingPlayer { get; internal set; }

        public GestureType EnabledGestures
        {
            get { return enabledGestures; }
            protected set
            {
                enabledGestures = value;
                // Gestures set while the screen is on top apply at once.
                if (ScreenManager != null && ScreenManager.TopScreen == this)
                    TouchPanel.EnabledGestures = value;
            }
        }

        GestureType enabledGestures = GestureType.None;

        /// <summary>Whether touch controls are shown, and whether a game pad is connected; set from the input.</summary>
        public bool ShowCtrl;
        public bool hasJoyP;

        public virtual void LoadContent() { }

        public virtual void UnloadContent() { }

        /// <summary>
        /// Runs the transition. A screen covered by another goes hidden; an exiting one is removed
        /// once it has transitioned off.
        /// </summary>
        public virtual void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            this.otherScreenHasFocus = otherScreenHasFocus;

            if (IsExiting)
            {
                ScreenState = ScreenState.TransitionOff;
                if (!UpdateTransition(gameTime, TransitionOffTime, 1))
                    ScreenManager.RemoveScreen(this);
            }
            else if (coveredByOtherScreen)
            {
                ScreenState = UpdateTransition(gameTime, TransitionOffTime, 1) ? ScreenState.TransitionOff : ScreenState.Hidden;
            }
            else
            {
                ScreenState = UpdateTransition(gameTime, TransitionOnTime, -1) ? ScreenState.TransitionOn : ScreenState.Active;
            }
        }

        bool UpdateTransition(GameTime gameTime, TimeSpan time, int direction)
        {
            float transitionDelta = time == TimeSpan.Zero ? 1 : (float)(gameTime.ElapsedGameTime.TotalMilliseconds / time.TotalMilliseconds);
            TransitionPosition += transitionDelta * direction;

            if ((direction < 0 && TransitionPosition <= 0) || (direction > 0 && TransitionPosition >= 1))
            {
                TransitionPosition = MathHelper.Clamp(TransitionPosition, 0, 1);
                return false;
            }
            return true;
        }

        public virtual void HandleInput(InputHelper input)
        {
            hasJoyP = input.HasControlPad;
            ShowCtrl = input.mTouch.supportsTouch;
        }

        public virtual void Draw(GameTime gameTime) { }

        /// <summary>
        /// Removes the screen at once when it has no off transition, else lets it transition off.
        /// </summary>
        public void ExitScreen()
        {
            if (TransitionOffTime == TimeSpan.Zero)
                ScreenManager.RemoveScreen(this);
            else
                IsExiting = true;
        }
    }
}
