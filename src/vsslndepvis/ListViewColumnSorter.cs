using System.Collections;
using System.Windows.Forms;

namespace vsslndepvis
{
    /// <summary>
    /// Compares two list rows by the text of one column. With SortOrder.None rows compare by their
    /// index, so they keep the order in which they were added.
    /// </summary>
    class ListViewColumnSorter : IComparer
    {
        public int SortColumn { get; set; }
        public SortOrder Order { get; set; }

        private CaseInsensitiveComparer comparer = new CaseInsensitiveComparer();

        public int Compare(object x, object y)
        {
            if (Order == SortOrder.None)
                return ((ListViewItem) x).Index.CompareTo(((ListViewItem) y).Index);

            int result = comparer.Compare(GetText((ListViewItem) x), GetText((ListViewItem) y));
            return Order == SortOrder.Ascending ? result : -result;
        }

        /// <summary>
        /// A row shorter than the sort column sorts as empty text.
        /// </summary>
        private string GetText(ListViewItem item)
        {
            return SortColumn < item.SubItems.Count ? item.SubItems[SortColumn].Text : "";
        }
    }
}
