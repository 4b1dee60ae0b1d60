using System.Collections.Generic;

namespace PRIROVEX.Editor
{
    /// <summary>
    /// A grid of tile characters, one string per row, all rows the same length.
    /// </summary>
    public class GridData
    {
        public List<string> RowsData = new List<string>();
    }
}
