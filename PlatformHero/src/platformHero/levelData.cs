using System.Collections.Generic;
using PRIROVEX.Editor;

namespace platformHero
{
    /// <summary>
    /// One level as stored in level.xml: Grids[0] is the background grid and Grids[1] the
    /// foreground (collision) grid.
    /// </summary>
    public class levelData
    {
        public List<GridData> Grids = new List<GridData>();
    }
}
