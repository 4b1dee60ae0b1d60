namespace PRIROVEX
{
    /// <summary>
    /// How FrameCounter shows the frame rate; Normal draws it.
    /// </summary>
    public enum FrameRateDrawMode
    {
        Normal,
        Hidden
    }
}
