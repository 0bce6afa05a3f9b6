// Small replacement for ObjectListView, written for the calls ElleLix makes.
// DataListView: an ObjectListView whose rows are the DataRowViews of a DataTable's DefaultView,
// following the view's filter and changes.
using System;
using System.ComponentModel;
using System.Data;

namespace BrightIdeasSoftware
{
    public class DataListView : ObjectListView
    {
        private object dataSource;
        private DataView view;
        // Set while a rebuild asked for from another thread waits to run.
        private bool rebuildPending;

        /// <summary>
        /// A DataTable, or null for no rows. Rows show its DefaultView, so its RowFilter applies.
        /// </summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (view != null)
                    view.ListChanged -= View_ListChanged;
                dataSource = value;
                DataTable table = value as DataTable;
                view = table == null ? null : table.DefaultView;
                if (view != null)
                    view.ListChanged += View_ListChanged;
                SetRowSource(view);
            }
        }

        internal override object RowKey(object rowObject)
        {
            DataRowView rowView = rowObject as DataRowView;
            return rowView == null ? rowObject : rowView.Row;
        }

        private void View_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (sender != view)
                return;
            // Changes made on another thread are shown on the list's own thread.
            if (InvokeRequired)
            {
                if (rebuildPending)
                    return;
                rebuildPending = true;
                BeginInvoke((Action)(() =>
                {
                    rebuildPending = false;
                    BuildItems();
                }));
                return;
            }
            if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && e.NewIndex < view.Count
                && RefreshRow(view[e.NewIndex]))
                return;
            BuildItems();
        }
    }
}
