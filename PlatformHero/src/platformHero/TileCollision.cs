namespace platformHero
{
    /// <summary>
    /// How a tile reacts to the player. Platform can be jumped up through and stood on; Reaction
    /// is passed through by the player but turns moving hazards; Dissappear and DissapearReverse
    /// are solid only while their tile is shown.
    /// </summary>
    enum TileCollision
    {
        Passable,
        Impassable,
        Platform,
        Reaction,
        Dissappear,
        DissapearReverse
    }
}
