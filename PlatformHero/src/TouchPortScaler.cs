using Microsoft.Xna.Framework;

/// <summary>
/// Scales touches in native coordinates to coordinates in a virtual viewport window
/// </summary>    
public static class TouchPortScaler
{
    /// <summary>
    /// The defaults and scale fields hold no invariant of their own; scaleW and scaleH must be set
    /// before any touch is scaled.
    /// </summary>
    private static int _screenHeight = 1080; //switch or other device
    private static int _screenWidth = 1920;
    public static float scaleW;
    public static float scaleH;
    private static Matrix _scaleMatrix;
    private static int _virtualHeight;
    private static int _virtualWidth;

    public static Rectangle VirtualViewport { get; set; }

    public static int TouchLimitX { get; set; }
    public static int TouchLimitY { get; set; }
    public static Vector2 MouseScreenOffset { get; set; }

    /// <summary>
    /// Scales a location. Used for touch events.
    /// </summary>
    /// <param name="p">Point in native coordinates</param>
    /// <returns>Point when scaled to virtual viewport</returns>
    public static Vector2 InputLocationScale(Vector2 p)
    {
        // The offset is rebuilt from TouchLimitX and TouchLimitY on every call, so changing those
        // properties takes effect on the next touch.
        MouseScreenOffset = new Vector2(TouchLimitX, TouchLimitY);

        Vector2 v = new Vector2(p.X, p.Y);
        v -= MouseScreenOffset;
        // The offset is removed first, then the scale is divided out: with scaleW 2.4 and no
        // offset, native X 960 becomes virtual X 400.
        v = Vector2.Transform(v, Matrix.Invert(RecreateScaleMatrix()));
        return new Vector2(v.X, v.Y);
    }

    /// <summary>
    /// Scales a point. Used for touch events.
    /// </summary>
    /// <param name="p">Point in native coordinates</param>
    /// <returns>Point when scaled to virtual viewport</returns>
    public static Point InputLocationScale(Point p)
    {
        MouseScreenOffset = new Vector2(TouchLimitX, TouchLimitY);

        Vector2 v = new Vector2(p.X, p.Y);
        v -= MouseScreenOffset;
        v = Vector2.Transform(v, Matrix.Invert(RecreateScaleMatrix()));
        // Casting truncates toward zero, so 399.9 becomes 399.
        return new Point((int)v.X, (int)v.Y);
    }

	/// <summary>
	/// This figures out the resizing of the screen, and is the basis of resizing.
	/// </summary>
    private static Matrix RecreateScaleMatrix()
	{
        // Both factors must be nonzero, because callers invert this matrix.
        return _scaleMatrix = Matrix.CreateScale(scaleW, scaleH, 1);
	}
}
