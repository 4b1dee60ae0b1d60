using Microsoft.Xna.Framework.Input;

namespace PRIROVEX.Peripherals
{
    /// <summary>
    /// Keeps this frame's and last frame's keyboard state, so that held keys and new presses can
    /// both be read.
    /// </summary>
    public class KeyInput
    {
        public KeyboardState CurrentKeyState { get; internal set; }
        public KeyboardState PreviousKeyState { get; internal set; }

        public void Update()
        {
            PreviousKeyState = CurrentKeyState;
            CurrentKeyState = Keyboard.GetState();
        }

        /// <summary>True only on the first frame the key is down.</summary>
        public bool IsNewKeyPress(Keys key)
        {
            return CurrentKeyState.IsKeyDown(key) && PreviousKeyState.IsKeyUp(key);
        }
    }
}
