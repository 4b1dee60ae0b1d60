namespace neonDesktopTest.Peripherals.OnScreen
{
    public enum DirState
    {
        None,
        Left,
        Right
    }

    /// <summary>
    /// What the on-screen pad holds down this frame: a direction and the jump button.
    /// </summary>
    public struct PressedState
    {
        public DirState direction;
        public bool Jump;
    }
}
