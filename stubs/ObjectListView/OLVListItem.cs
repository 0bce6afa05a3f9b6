// Small replacement for ObjectListView, written for the calls ElleLix makes.
// OLVListItem: a list row that remembers the row object it shows.
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class OLVListItem : ListViewItem
    {
        internal OLVListItem(object rowObject, string[] cellTexts)
            : base(cellTexts)
        {
            RowObject = rowObject;
        }

        /// <summary>
        /// The object this row shows (a DataRowView for a DataListView).
        /// </summary>
        public object RowObject { get; private set; }
    }
}
