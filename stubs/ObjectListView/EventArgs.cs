// Small replacement for ObjectListView, written for the calls ElleLix makes.
// Event arguments of CellClick and CellToolTipShowing, and the tool tip icons.
using System;

namespace BrightIdeasSoftware
{
    public class CellClickEventArgs : EventArgs
    {
        internal CellClickEventArgs(OLVListItem item, int rowIndex, int columnIndex, int clickCount)
        {
            Item = item;
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
            ClickCount = clickCount;
        }

        /// <summary>
        /// The clicked row, or null when the click was not on a row.
        /// </summary>
        public OLVListItem Item { get; private set; }

        /// <summary>
        /// Index of the clicked row in Items, or -1.
        /// </summary>
        public int RowIndex { get; private set; }

        /// <summary>
        /// Index of the clicked column in Columns, or -1.
        /// </summary>
        public int ColumnIndex { get; private set; }

        /// <summary>
        /// 1 for a click, 2 for a double click.
        /// </summary>
        public int ClickCount { get; private set; }
    }

    public class ToolTipShowingEventArgs : EventArgs
    {
        internal ToolTipShowingEventArgs(OLVListItem item, int columnIndex)
        {
            Item = item;
            ColumnIndex = columnIndex;
        }

        public OLVListItem Item { get; private set; }

        /// <summary>
        /// Index in Columns of the cell under the mouse.
        /// </summary>
        public int ColumnIndex { get; private set; }

        /// <summary>
        /// The tool tip's text; it starts empty and no tool tip shows while it stays empty.
        /// </summary>
        public string Text { get; set; }

        public string Title { get; set; }

        public ToolTipControl.StandardIcons StandardIcon { get; set; }
    }

    public class ToolTipControl
    {
        public enum StandardIcons
        {
            None,
            Info
        }
    }
}
