namespace PRIROVEX.Storage
{
    /// <summary>
    /// Saved state of a level; a level with nothing saved reads as NotDone (0).
    /// </summary>
    public enum LevelStatus
    {
        NotDone,
        Done
    }

    /// <summary>
    /// Saved state of a world; a world with nothing saved reads as Locked (0).
    /// </summary>
    public enum WorldStatus
    {
        Locked,
        Unlocked,
        Completed
    }
}
