using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using System;
using System.Linq;

namespace PRIROVEX.Peripherals
{
    /// <summary>
    /// Wraps one gamepad and keeps this frame's and last frame's state so that held and newly
    /// pressed input can both be read.
    /// </summary>
    public class PadInput
    {
        public int index;
        public PlayerIndex PadIndex;

        /// <summary>
        /// Triggers and stick axes count as pressed only when strictly above this value, so 0.5
        /// itself is released.
        /// </summary>
        private const float analogLimit = .5f;
        private GamePadState _currentGamePadState;
        private GamePadState _lastGamePadState;
        private bool _cursorIsValid;
        private bool _cursorIsVisible;
        private bool _cursorMoved;
        private Vector2 _cursor;
        private Vector2 oldCursor;

        public GamePadState CurrentGamePadState => _currentGamePadState;

        public GamePadState PreviousGamePadState => _lastGamePadState;

        public bool ShowCursor
        {
            get => _cursorIsVisible && _cursorIsValid;

            set => _cursorIsVisible = value;

        }
        public Vector2 Cursor => _cursor;

        public bool IsCursorMoved => _cursorMoved;

        public bool IsCursorValid => _cursorIsValid;

        /// <summary>
        /// Index is one-based: 1 maps to PlayerIndex.One, 2 to PlayerIndex.Two. A negative index
        /// makes IsConnected always report true.
        /// </summary>
        public PadInput(int Index)
        {
            _cursorIsVisible = false;
            _cursorMoved = false;
            _cursorIsValid = true;

            _cursor = Vector2.Zero;
            index = Index;
            // With Index 0 the cast yields PlayerIndex value -1.
            PadIndex = (PlayerIndex) (index - 1);
            _currentGamePadState = new GamePadState();
            _lastGamePadState = new GamePadState();
        }

        /// <summary>
        /// Call once per frame before any IsPressed or Triggered query; a second call in the same
        /// frame makes current equal previous and hides every new press.
        /// </summary>
        public void Update(GameTime gameTime, Microsoft.Xna.Framework.Graphics.Viewport _viewport)
        {
            // Previous state must be copied before the new read, or the edge checks compare a
            // state with itself.
            _lastGamePadState = _currentGamePadState;
            _currentGamePadState = GamePad.GetState(PadIndex);

            oldCursor = _cursor;

            // move cursor with gamepad
            if (_currentGamePadState.IsConnected)
            {
                if (_currentGamePadState.ThumbSticks.Left != Vector2.Zero)
                {
                    // Y is flipped because the stick's up is positive while screen Y grows
                    // downward. Speed is 300 pixels per second: full tilt over a 1/60 s frame
                    // moves 5 pixels.
                    _cursor += _currentGamePadState.ThumbSticks.Left * new Vector2(1, -1) * 300 * (float)gameTime.ElapsedGameTime.TotalSeconds;

                    Mouse.SetPosition((int)_cursor.X, (int)_cursor.Y);
                }
            }

            // Clamping runs even without a gamepad, so the cursor stays inside the viewport after
            // any change.
            _cursor.X = MathHelper.Clamp(_cursor.X, 0, _viewport.Width);
            _cursor.Y = MathHelper.Clamp(_cursor.Y, 0, _viewport.Height);

            // A cursor that starts at or returns to exactly (0,0) is never reported as moved on
            // the frame it leaves that point.
            _cursorMoved = (_cursorIsValid && (oldCursor != _cursor) && (oldCursor != Vector2.Zero));
        }

        #region Is Connected Methods

        /// <summary>
        /// Gets whether the mouse, or controller is connected. Always true for mouse support
        /// </summary>
        public bool IsConnected() => (index < 0)  ? (true) : CurrentGamePadState.IsConnected;

        #endregion

        #region Current Input methods

        /// <summary>
        /// 'Hold' state of Start button/Key
        /// </summary>
        /// <returns></returns>
        public bool IsPressed_Start() => CurrentGamePadState.Buttons.Start == ButtonState.Pressed;

        /// <summary>
        /// 'Hold' state of Back button/Key
        /// </summary>
        /// <returns></returns>
        public bool IsPressed_Back() => CurrentGamePadState.Buttons.Back == ButtonState.Pressed;

        /// <summary>
        /// 'Hold' state of A Button
        /// </summary>
        /// <returns></returns>
        public bool IsPressed_A() => CurrentGamePadState.Buttons.A == ButtonState.Pressed;

        /// <summary>
        /// 'Hold' state of B Button
        /// </summary>
        /// <returns></returns>
        public bool IsPressed_B() => CurrentGamePadState.Buttons.B == ButtonState.Pressed;

        /// <summary>
        /// 'Hold' state of X Button
        /// </summary>
        /// <returns></returns>
        public bool IsPressed_X() => CurrentGamePadState.Buttons.X == ButtonState.Pressed;

        /// <summary>
        /// 'Hold' state of Y Button
        /// </summary>
        /// <returns></returns>
        public bool IsPressed_Y() => CurrentGamePadState.Buttons.Y == ButtonState.Pressed;

        /// <summary>
        /// 'Hold' state of LeftShoulder Button
        /// </summary>
        /// <returns></returns>
        public bool IsPressed_LeftShoulder() => CurrentGamePadState.Buttons.LeftShoulder == ButtonState.Pressed;

        /// <summary>
        /// 'Hold' state of RightShoulder Button
        /// </summary>
        /// <returns></returns>
        public bool IsPressed_RightShoulder() => CurrentGamePadState.Buttons.RightShoulder == ButtonState.Pressed;

        /// <summary>
        /// 'Hold' state of DPadUp
        /// </summary>
        /// <returns></returns>
        public bool IsPressed_DPadUp() => CurrentGamePadState.DPad.Up == ButtonState.Pressed;

        /// <summary>
        /// 'Hold' state of DPadDown
        /// </summary>
        /// <returns></returns>
        public bool IsPressed_DPadDown() => CurrentGamePadState.DPad.Down == ButtonState.Pressed;

        /// <summary>
        /// 'Hold' state of DPadLeft
        /// </summary>
        /// <returns></returns>
        public bool IsPressed_DPadLeft() => CurrentGamePadState.DPad.Left == ButtonState.Pressed;

        /// <summary>
        /// 'Hold' state of DPadRight
        /// </summary>
        /// <returns></returns>
        public bool IsPressed_DPadRight() => (CurrentGamePadState.DPad.Right == ButtonState.Pressed);

        /// <summary>
        /// 'Hold' state of LeftTrigger
        /// </summary>
        /// <returns></returns>
        public bool IsPressed_LeftTrigger() => (CurrentGamePadState.Triggers.Left > analogLimit);

        /// <summary>
        /// 'Hold' state of RightTrigger
        /// </summary>
        /// <returns></returns>
        public bool IsPressed_RightTrigger() => (CurrentGamePadState.Triggers.Right > analogLimit);

        /// <summary>
        /// 'Hold' state of Left Thumbstick [up direction]
        /// </summary>
        /// <returns></returns>
        public bool IsPressed_LeftStickUp() => (CurrentGamePadState.ThumbSticks.Left.Y > analogLimit);

        /// <summary>
        /// 'Hold' state of Left Thumbstick [down direction]
        /// </summary>
        /// <returns></returns>
        public bool IsPressed_LeftStickDown() => (-1f * CurrentGamePadState.ThumbSticks.Left.Y > analogLimit);

        /// <summary>
        /// 'Hold' state of Left Thumbstick [left direction]
        /// </summary>
        /// <returns></returns>
        public bool IsPressed_LeftStickLeft() => (-1f * CurrentGamePadState.ThumbSticks.Left.X > analogLimit);

        /// <summary>
        /// 'Hold' state of Left Thumbstick [right direction]
        /// </summary>
        /// <returns></returns>
        public bool IsPressed_LeftStickRight() => (CurrentGamePadState.ThumbSticks.Left.X > analogLimit);

        /// <summary>
        /// 'Hold' state of button from list [ Start, Back, A, B, X, Y, LeftShoulder, RightShoulder,
        /// LeftTrigger, RightTrigger, Up[dpad,stick], Down[dpad, stick], Left[dpad,stick] and Right[dpad,stick] ]
        /// </summary>
        /// <param name="gamePadKey"></param>
        /// <returns></returns>
        public bool IsButtonPressed(GamePadButtons gamePadKey)
        {
            // Up, Down, Left and Right combine the D-pad with the left stick, so either one
            // counts. Unlisted buttons return false.
            switch (gamePadKey)
            {
                case GamePadButtons.Start:
                    return IsPressed_Start();
                case GamePadButtons.Back:
                    return IsPressed_Back();
                case GamePadButtons.A:
                    return IsPressed_A();
                case GamePadButtons.B:
                    return IsPressed_B();
                case GamePadButtons.X:
                    return IsPressed_X();
                case GamePadButtons.Y:
                    return IsPressed_Y();
                case GamePadButtons.LeftShoulder:
                    return IsPressed_LeftShoulder();
                case GamePadButtons.RightShoulder:
                    return IsPressed_RightShoulder();

                case GamePadButtons.LeftTrigger:
                    return IsPressed_LeftTrigger();
                case GamePadButtons.RightTrigger:
                    return IsPressed_RightTrigger();

                case GamePadButtons.Up:
                    return IsPressed_DPadUp() || IsPressed_LeftStickUp();
                case GamePadButtons.Down:
                    return IsPressed_DPadDown() || IsPressed_LeftStickDown();
                case GamePadButtons.Left:
                    return IsPressed_DPadLeft() || IsPressed_LeftStickLeft();
                case GamePadButtons.Right:
                    return IsPressed_DPadRight() || IsPressed_LeftStickRight();

                default:
                    return false;
            }
        }

        /// <summary>
        /// Same mapping for the framework Buttons enum. The DPad values also accept the left stick,
        /// and other values such as the stick buttons return false.
        /// </summary>
        public bool IsButtonPressed(Buttons gamePadKey)
        {
            switch (gamePadKey)
            {
                case Buttons.Start:
                    return IsPressed_Start();
                case Buttons.Back:
                    return IsPressed_Back();
                case Buttons.A:
                    return IsPressed_A();
                case Buttons.B:
                    return IsPressed_B();
                case Buttons.X:
                    return IsPressed_X();
                case Buttons.Y:
                    return IsPressed_Y();
                case Buttons.LeftShoulder:
                    return IsPressed_LeftShoulder();
                case Buttons.RightShoulder:
                    return IsPressed_RightShoulder();

                case Buttons.LeftTrigger:
                    return IsPressed_LeftTrigger();
                case Buttons.RightTrigger:
                    return IsPressed_RightTrigger();

                case Buttons.DPadUp:
                    return IsPressed_DPadUp() || IsPressed_LeftStickUp();
                case Buttons.DPadDown:
                    return IsPressed_DPadDown() || IsPressed_LeftStickDown();
                case Buttons.DPadLeft:
                    return IsPressed_DPadLeft() || IsPressed_LeftStickLeft();
                case Buttons.DPadRight:
                    return IsPressed_DPadRight() || IsPressed_LeftStickRight();

                default:
                    return false;
            }
        }


        #endregion

        #region Input Triggereded Methods

        /// <summary>
        /// 'Press' state of Start button/Key [false on key hold]
        /// </summary>
        /// <returns></returns>
        public bool IsStartTriggered()
        {
            // True only on the first frame of a press: pressed now and released on the previous
            // Update.
            if (CurrentGamePadState.Buttons.Start == ButtonState.Pressed) return (PreviousGamePadState.Buttons.Start == ButtonState.Released);
            return false;
        }

        /// <summary>
        /// 'Press' state of Back button/Key [false on key hold]
        /// </summary>
        /// <returns></returns>
        public bool IsBackTriggered()
        {
            if (CurrentGamePadState.Buttons.Back == ButtonState.Pressed) return (PreviousGamePadState.Buttons.Back == ButtonState.Released);
            return false;
        }

        /// <summary>
        /// 'Press' state of A Button [false on key hold]
        /// </summary>
        /// <returns></returns>
        public bool IsATriggered()
        {
            if (CurrentGamePadState.Buttons.A == ButtonState.Pressed) return (PreviousGamePadState.Buttons.A == ButtonState.Released);
            return false;
        }

        /// <summary>
        /// 'Press' state of B Button [false on key hold]
        /// </summary>
        /// <returns></returns>
        public bool IsBTriggered()
        {
            if (CurrentGamePadState.Buttons.B == ButtonState.Pressed) return (PreviousGamePadState.Buttons.B == ButtonState.Released);
            return false;
        }

        /// <summary>
        /// 'Press' state of X Button [false on key hold]
        /// </summary>
        /// <returns></returns>
        public bool IsXTriggered()
        {
            if (CurrentGamePadState.Buttons.X == ButtonState.Pressed) return (PreviousGamePadState.Buttons.X == ButtonState.Released);
            return false;
        }

        /// <summary>
        /// 'Press' state of Y Button [false on key hold]
        /// </summary>
        /// <returns></returns>
        public bool IsYTriggered()
        {
            if (CurrentGamePadState.Buttons.Y == ButtonState.Pressed) return (PreviousGamePadState.Buttons.Y == ButtonState.Released);
            return false;
        }

        /// <summary>
        /// 'Press' state of LeftShoulder Button [false on key hold]
        /// </summary>
        /// <returns></returns>
        public bool IsLeftShoulderTriggered()
        {
            if (CurrentGamePadState.Buttons.LeftShoulder == ButtonState.Pressed) return (PreviousGamePadState.Buttons.LeftShoulder == ButtonState.Released);
            return false;
        }

        /// <summary>
        /// 'Press' state of RightShoulder Button [false on key hold]
        /// </summary>
        /// <returns></returns>
        public bool IsRightShoulderTriggered()
        {
            if (CurrentGamePadState.Buttons.RightShoulder == ButtonState.Pressed) return (PreviousGamePadState.Buttons.RightShoulder == ButtonState.Released);
            return false;
        }

        /// <summary>
        /// 'Press' state of DPadUp [false on key hold]
        /// </summary>
        /// <returns></returns>
        public bool IsDPadUpTriggered()
        {
            if (CurrentGamePadState.DPad.Up == ButtonState.Pressed) return (PreviousGamePadState.DPad.Up == ButtonState.Released);
            return false;
        }

        /// <summary>
        /// 'Press' state of DPadDown [false on key hold]
        /// </summary>
        /// <returns></returns>
        public bool IsDPadDownTriggered()
        {
            if (CurrentGamePadState.DPad.Down == ButtonState.Pressed) return (PreviousGamePadState.DPad.Down == ButtonState.Released);
            return false;
        }

        /// <summary>
        /// 'Press' state of DPadLeft [false on key hold]
        /// </summary>
        /// <returns></returns>
        public bool IsDPadLeftTriggered()
        {
            if (CurrentGamePadState.DPad.Left == ButtonState.Pressed) return (PreviousGamePadState.DPad.Left == ButtonState.Released);
            return false;
        }

        /// <summary>
        /// 'Press' state of DPadRight [false on key hold]
        /// </summary>
        /// <returns></returns>
        public bool IsDPadRightTriggered()
        {
            if (CurrentGamePadState.DPad.Right == ButtonState.Pressed) return (PreviousGamePadState.DPad.Right == ButtonState.Released);
            return false;
        }

        /// <summary>
        /// 'Press' state of LeftTrigger [false on key hold]
        /// </summary>
        /// <returns></returns>
        public bool IsLeftTriggerTriggered()
        {
            // The previous value must be strictly below the limit. If the trigger rested at
            // exactly 0.5 last frame, no trigger event fires.
            if (CurrentGamePadState.Triggers.Left > analogLimit) return (PreviousGamePadState.Triggers.Left < analogLimit);
            return false;
        }

        /// <summary>
        /// 'Press' state of RightTrigger [false on key hold]
        /// </summary>
        /// <returns></returns>
        public bool IsRightTriggerTriggered()
        {
            if (CurrentGamePadState.Triggers.Right > analogLimit) return (PreviousGamePadState.Triggers.Right < analogLimit);
            return false;
        }

        /// <summary>
        /// 'Press' state of Left Thumbstick [up direction]
        /// </summary>
        /// <returns></returns>
        public bool IsLeftStickUpTriggered()
        {
            if (CurrentGamePadState.ThumbSticks.Left.Y > analogLimit) return (PreviousGamePadState.ThumbSticks.Left.Y < analogLimit);
            return false;
        }

        /// <summary>
        /// 'Press' state of Left Thumbstick [down direction]
        /// </summary>
        /// <returns></returns>
        public bool IsLeftStickDownTriggered()
        {
            // Negating turns a downward push into a positive value, so one limit applies to both
            // directions.
            if (-1f * CurrentGamePadState.ThumbSticks.Left.Y > analogLimit) return (-1f * PreviousGamePadState.ThumbSticks.Left.Y < analogLimit);
            return false;
        }

        /// <summary>
        /// 'Press' state of Left Thumbstick [left direction]
        /// </summary>
        /// <returns></returns>
        public bool IsLeftStickLeftTriggered()
        {
            if (-1f * CurrentGamePadState.ThumbSticks.Left.X > analogLimit) return (-1f * PreviousGamePadState.ThumbSticks.Left.X < analogLimit);
            return false;
        }

        /// <summary>
        /// 'Press' state of Left Thumbstick [right direction]
        /// </summary>
        /// <returns></returns>
        public bool IsLeftStickRightTriggered()
        {
            if (CurrentGamePadState.ThumbSticks.Left.X > analogLimit) return (PreviousGamePadState.ThumbSticks.Left.X < analogLimit);
            return false;
        }

        /// <summary>
        /// 'Press' state of button from list [ Start, Back, A, B, X, Y, LeftShoulder, RightShoulder,
        /// LeftTrigger, RightTrigger, Up[dpad,stick], Down[dpad, stick], Left[dpad,stick] and Right[dpad,stick] ]
        /// </summary>
        /// <param name="gamePadKey"></param>
        /// <returns></returns>
        public bool IsButtonTriggered(GamePadButtons gamePadKey)
        {
            // Edge-triggered version of IsButtonPressed. Directions fire when either the D-pad or
            // the stick crosses into pressed, so both in the same frame give one true result.
            switch (gamePadKey)
            {
                case GamePadButtons.Start:
                    return IsStartTriggered();
                case GamePadButtons.Back:
                    return IsBackTriggered();
                case GamePadButtons.A:
                    return IsATriggered();
                case GamePadButtons.B:
                    return IsBTriggered();
                case GamePadButtons.X:
                    return IsXTriggered();
                case GamePadButtons.Y:
                    return IsYTriggered();
                case GamePadButtons.LeftShoulder:
                    return IsLeftShoulderTriggered();
                case GamePadButtons.RightShoulder:
                    return IsRightShoulderTriggered();

                case GamePadButtons.LeftTrigger:
                    return IsLeftTriggerTriggered();
                case GamePadButtons.RightTrigger:
                    return IsRightTriggerTriggered();

                case GamePadButtons.Up:
                    return IsDPadUpTriggered() || IsLeftStickUpTriggered();
                case GamePadButtons.Down:
                    return IsDPadDownTriggered() || IsLeftStickDownTriggered();
                case GamePadButtons.Left:
                    return IsDPadLeftTriggered() || IsLeftStickLeftTriggered();
                case GamePadButtons.Right:
                    return IsDPadRightTriggered() || IsLeftStickRightTriggered();

                default:
                    return false;
            }
        }

        public bool IsButtonTriggered(Buttons gamePadKey)
        {
            switch (gamePadKey)
            {
                case Buttons.Start:
                    return IsStartTriggered();
                case Buttons.Back:
                    return IsBackTriggered();
                case Buttons.A:
                    return IsATriggered();
                case Buttons.B:
                    return IsBTriggered();
                case Buttons.X:
                    return IsXTriggered();
                case Buttons.Y:
                    return IsYTriggered();
                case Buttons.LeftShoulder:
                    return IsLeftShoulderTriggered();
                case Buttons.RightShoulder:
                    return IsRightShoulderTriggered();

                case Buttons.LeftTrigger:
                    return IsLeftTriggerTriggered();
                case Buttons.RightTrigger:
                    return IsRightTriggerTriggered();

                case Buttons.DPadUp:
                    return IsDPadUpTriggered() || IsLeftStickUpTriggered();
                case Buttons.DPadDown:
                    return IsDPadDownTriggered() || IsLeftStickDownTriggered();
                case Buttons.DPadLeft:
                    return IsDPadLeftTriggered() || IsLeftStickLeftTriggered();
                case Buttons.DPadRight:
                    return IsDPadRightTriggered() || IsLeftStickRightTriggered();

                default:
                    return false;
            }
        }
        #endregion
    }
}
