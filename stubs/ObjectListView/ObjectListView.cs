// Small replacement for ObjectListView, written for the calls ElleLix makes.
// ObjectListView: a WinForms ListView that shows row objects through its OLVColumns and draws rows and cells itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class ObjectListView : ListView, ISupportInitialize
    {
        public enum ColumnSelectBehaviour
        {
            Submenu
        }

        private IEnumerable rowSource;
        private OLVColumn sortColumn;
        private SortOrder sortOrder = SortOrder.None;
        private AbstractRenderer itemRenderer;
        // True while the row being painted was drawn whole by the ItemRenderer.
        private bool itemRendered;
        private ToolTip cellToolTip;
        private OLVListItem toolTipItem;
        private int toolTipColumn = -1;

        public ObjectListView()
        {
            OwnerDraw = true;
            DoubleBuffered = true;
        }

        /// <summary>
        /// Quality settings for renderers that draw rows.
        /// </summary>
        public static SmoothingMode SmoothingMode { get; set; } = SmoothingMode.AntiAlias;
        public static TextRenderingHint TextRenderingHint { get; set; } = TextRenderingHint.SystemDefault;

        /// <summary>
        /// Every column the list may show; RebuildColumns shows those with IsVisible set.
        /// </summary>
        public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();

        /// <summary>
        /// Asked to draw each row; rows it declines are drawn by the list.
        /// </summary>
        public AbstractRenderer ItemRenderer
        {
            get { return itemRenderer; }
            set
            {
                itemRenderer = value;
                Invalidate();
            }
        }

        public Color SelectedBackColor { get; set; }
        public Color SelectedForeColor { get; set; }

        public Color SelectedBackColorOrDefault
        {
            get { return SelectedBackColor.IsEmpty ? SystemColors.Highlight : SelectedBackColor; }
        }

        // Look and behaviour settings the designer sets; kept as given.
        public bool CellEditUseWholeCell { get; set; }
        public string EmptyListMsg { get; set; }
        public Font EmptyListMsgFont { get; set; }
        public string GroupWithItemCountFormat { get; set; }
        public string GroupWithItemCountSingularFormat { get; set; }
        public int RowHeight { get; set; }
        public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; }
        public bool ShowCommandMenuOnRightClick { get; set; }
        public bool ShowImagesOnSubItems { get; set; }
        public bool UseCellFormatEvents { get; set; }
        public bool UseFilterIndicator { get; set; }
        public bool UseFiltering { get; set; }
        public bool UseHotItem { get; set; }
        public bool UseTranslucentHotItem { get; set; }

        /// <summary>
        /// Raised on a left click (ClickCount 1) and a left double click (ClickCount 2).
        /// </summary>
        public event EventHandler<CellClickEventArgs> CellClick;

        /// <summary>
        /// Raised when the mouse comes over a cell; a tool tip shows when the handler gives it text.
        /// </summary>
        public event EventHandler<ToolTipShowingEventArgs> CellToolTipShowing;

        /// <summary>
        /// Shows the columns of AllColumns whose IsVisible is set, in that order, and rebuilds the rows.
        /// </summary>
        public void RebuildColumns()
        {
            BeginUpdate();
            try
            {
                Columns.Clear();
                foreach (OLVColumn column in AllColumns)
                {
                    if (column.IsVisible)
                        Columns.Add(column);
                }
                BuildItems();
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Orders the rows by the column's values, now and whenever they are rebuilt.
        /// </summary>
        public void Sort(OLVColumn column, SortOrder order)
        {
            sortColumn = column;
            sortOrder = order;
            BuildItems();
        }

        /// <summary>
        /// Sets the row objects; they are read again each time the rows are rebuilt.
        /// </summary>
        internal void SetRowSource(IEnumerable source)
        {
            rowSource = source;
            BuildItems();
        }

        /// <summary>
        /// What identifies a row object across rebuilds (kept selected).
        /// </summary>
        internal virtual object RowKey(object rowObject)
        {
            return rowObject;
        }

        /// <summary>
        /// Makes one row per row object, sorted, keeping the selected rows selected and the top row in place.
        /// </summary>
        internal void BuildItems()
        {
            List<object> rows = rowSource == null ? new List<object>() : rowSource.Cast<object>().ToList();
            if (sortColumn != null && sortOrder != SortOrder.None)
            {
                OLVColumn column = sortColumn;
                IComparer<object> comparer = Comparer<object>.Create((x, y) => Comparer.Default.Compare(x, y));
                rows = (sortOrder == SortOrder.Ascending
                    ? rows.OrderBy(r => column.GetValue(r), comparer)
                    : rows.OrderByDescending(r => column.GetValue(r), comparer)).ToList();
            }

            HashSet<object> selected = new HashSet<object>(SelectedItems.Cast<ListViewItem>().OfType<OLVListItem>().Select(i => RowKey(i.RowObject)));
            int top = (View == View.Details && TopItem != null) ? TopItem.Index : -1;

            BeginUpdate();
            try
            {
                Items.Clear();
                Items.AddRange(rows.Select(r => new OLVListItem(r, CellTexts(r))).ToArray());
                if (selected.Count > 0)
                {
                    foreach (OLVListItem item in Items)
                    {
                        if (selected.Contains(RowKey(item.RowObject)))
                            item.Selected = true;
                    }
                }
                if (top > 0 && Items.Count > 0)
                    TopItem = Items[Math.Min(top, Items.Count - 1)];
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Refreshes the texts of the row showing this row object; false when no row shows it.
        /// </summary>
        internal bool RefreshRow(object rowObject)
        {
            object key = RowKey(rowObject);
            foreach (OLVListItem item in Items)
            {
                if (!Equals(RowKey(item.RowObject), key))
                    continue;
                string[] texts = CellTexts(item.RowObject);
                if (texts.Length != item.SubItems.Count)
                    return false;
                for (int i = 0; i < texts.Length; i++)
                    item.SubItems[i].Text = texts[i];
                Invalidate(item.Bounds);
                return true;
            }
            return false;
        }

        private string[] CellTexts(object rowObject)
        {
            string[] texts = new string[Columns.Count];
            for (int i = 0; i < texts.Length; i++)
            {
                OLVColumn column = Columns[i] as OLVColumn;
                texts[i] = column == null ? "" : column.GetText(rowObject);
            }
            return texts;
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            OLVListItem item = e.Item as OLVListItem;
            itemRendered = itemRenderer != null && item != null && itemRenderer.RenderItem(e, e.Graphics, e.Bounds, item.RowObject);
            // In Details view the cells are drawn one by one in OnDrawSubItem.
            if (!itemRendered && View != View.Details)
                e.DrawDefault = true;
            base.OnDrawItem(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            if (!itemRendered)
            {
                OLVListItem item = e.Item as OLVListItem;
                OLVColumn column = e.Header as OLVColumn;
                if (item != null && column != null)
                    DrawCell(e.Graphics, CellBounds(e), column, item);
                else
                    e.DrawDefault = true;
            }
            base.OnDrawSubItem(e);
        }

        /// <summary>
        /// The first cell's bounds can come as the whole row's; they are cut to its column.
        /// </summary>
        private Rectangle CellBounds(DrawListViewSubItemEventArgs e)
        {
            Rectangle bounds = e.Bounds;
            if (e.ColumnIndex == 0 && bounds.Width > e.Header.Width)
            {
                foreach (ColumnHeader column in Columns)
                {
                    if (column.DisplayIndex < e.Header.DisplayIndex)
                        bounds.X += column.Width;
                }
                bounds.Width = e.Header.Width;
            }
            return bounds;
        }

        private void DrawCell(Graphics g, Rectangle bounds, OLVColumn column, OLVListItem item)
        {
            Color back = item.Selected ? SelectedBackColorOrDefault : item.BackColor;
            Color fore = item.Selected ? (SelectedForeColor.IsEmpty ? SystemColors.HighlightText : SelectedForeColor) : item.ForeColor;
            using (SolidBrush brush = new SolidBrush(back))
                g.FillRectangle(brush, bounds);

            Rectangle area = Rectangle.Inflate(bounds, -2, -1);
            string text = column.GetText(item.RowObject);
            if (column.Renderer is ImageRenderer)
            {
                DrawListImage(g, area, text, column.TextAlign);
                return;
            }

            Image image = column.ImageGetter == null ? null : column.ImageGetter(item.RowObject) as Image;
            if (image != null)
            {
                Rectangle imageBounds = DrawImage(g, area, image, text.Length == 0 ? column.TextAlign : HorizontalAlignment.Left);
                area.Width -= imageBounds.Right + 2 - area.X;
                area.X = imageBounds.Right + 2;
            }

            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
            if (column.TextAlign == HorizontalAlignment.Center)
                flags |= TextFormatFlags.HorizontalCenter;
            else if (column.TextAlign == HorizontalAlignment.Right)
                flags |= TextFormatFlags.Right;
            TextRenderer.DrawText(g, text, item.Font, area, fore, flags);
        }

        /// <summary>
        /// Draws the image list image with this key, if either image list has one.
        /// </summary>
        private void DrawListImage(Graphics g, Rectangle area, string key, HorizontalAlignment align)
        {
            foreach (ImageList list in new[] { SmallImageList, LargeImageList })
            {
                int index = (list == null || string.IsNullOrEmpty(key)) ? -1 : list.Images.IndexOfKey(key);
                if (index < 0)
                    continue;
                Rectangle r = FitImage(area, list.ImageSize, align);
                list.Draw(g, r.X, r.Y, r.Width, r.Height, index);
                return;
            }
        }

        private Rectangle DrawImage(Graphics g, Rectangle area, Image image, HorizontalAlignment align)
        {
            Rectangle r = FitImage(area, image.Size, align);
            g.DrawImage(image, r);
            return r;
        }

        /// <summary>
        /// Where an image of this size goes in the area: scaled down to fit, centred vertically, placed by align.
        /// </summary>
        private static Rectangle FitImage(Rectangle area, Size size, HorizontalAlignment align)
        {
            float scale = Math.Min(1f, Math.Min((float)area.Width / Math.Max(1, size.Width), (float)area.Height / Math.Max(1, size.Height)));
            int width = (int)(size.Width * scale);
            int height = (int)(size.Height * scale);
            int x = area.X;
            if (align == HorizontalAlignment.Center)
                x += (area.Width - width) / 2;
            else if (align == HorizontalAlignment.Right)
                x = area.Right - width;
            return new Rectangle(x, area.Y + (area.Height - height) / 2, width, height);
        }

        /// <summary>
        /// The row at the point and the index in Columns of the cell there (0 when the view has no cells).
        /// </summary>
        private OLVListItem CellAt(Point point, out int columnIndex)
        {
            ListViewHitTestInfo hit = HitTest(point);
            OLVListItem item = hit.Item as OLVListItem;
            columnIndex = -1;
            if (item != null)
                columnIndex = hit.SubItem == null ? 0 : item.SubItems.IndexOf(hit.SubItem);
            return item;
        }

        private void RaiseCellClick(MouseEventArgs e, int clickCount)
        {
            if (e.Button != MouseButtons.Left || CellClick == null)
                return;
            int columnIndex;
            OLVListItem item = CellAt(e.Location, out columnIndex);
            CellClick(this, new CellClickEventArgs(item, item == null ? -1 : item.Index, columnIndex, clickCount));
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            RaiseCellClick(e, 1);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            RaiseCellClick(e, 2);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int columnIndex;
            OLVListItem item = CellAt(e.Location, out columnIndex);
            if (item == toolTipItem && columnIndex == toolTipColumn)
                return;
            toolTipItem = item;
            toolTipColumn = columnIndex;
            HideCellToolTip();
            if (item == null || CellToolTipShowing == null)
                return;

            ToolTipShowingEventArgs args = new ToolTipShowingEventArgs(item, columnIndex);
            CellToolTipShowing(this, args);
            if (string.IsNullOrEmpty(args.Text))
                return;
            if (cellToolTip == null)
                cellToolTip = new ToolTip();
            cellToolTip.ToolTipTitle = args.Title ?? "";
            cellToolTip.ToolTipIcon = args.StandardIcon == ToolTipControl.StandardIcons.Info ? ToolTipIcon.Info : ToolTipIcon.None;
            cellToolTip.Show(args.Text, this, e.X, e.Y + 20);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            toolTipItem = null;
            toolTipColumn = -1;
            HideCellToolTip();
        }

        private void HideCellToolTip()
        {
            if (cellToolTip != null)
                cellToolTip.Hide(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && cellToolTip != null)
                cellToolTip.Dispose();
            base.Dispose(disposing);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
