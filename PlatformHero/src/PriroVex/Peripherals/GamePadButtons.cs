namespace PRIROVEX.Peripherals
{
    /// <summary>
    /// The pad buttons PadInput reads; Up, Down, Left and Right take the D-pad and the left stick.
    /// </summary>
    public enum GamePadButtons
    {
        Start,
        Back,
        A,
        B,
        X,
        Y,
        LeftShoulder,
        RightShoulder,
        LeftTrigger,
        RightTrigger,
        Up,
        Down,
        Left,
        Right
    }
}
