namespace platformHero
{
    /// <summary>
    /// Direction of travel, used as a sign: (int)direction * speed, and negated to turn around.
    /// </summary>
    enum FaceDirection
    {
        Left = -1,
        Right = 1,
        Top = -1,
        Down = 1
    }
}
