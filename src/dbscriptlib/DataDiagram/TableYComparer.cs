using System.Collections.Generic;

namespace dbscriptlib.DataDiagram
{
    /// <summary>
    /// Orders tables by Y, lowest first.
    /// </summary>
    class TableYComparer : IComparer<Table>
    {
        public int Compare(Table x, Table y)
        {
            return x.Y.CompareTo(y.Y);
        }
    }
}
