// Small replacement for ObjectListView, written for the calls ElleLix makes.
// OLVColumn: a list column that takes its cell value from the row object's AspectName member.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>
    /// Gives the image drawn in a column's cell for a row object.
    /// </summary>
    public delegate object ImageGetterDelegate(object rowObject);

    public class OLVColumn : ColumnHeader
    {
        /// <summary>
        /// Name of the row object's member (for a DataRowView, the table column) shown in this column.
        /// </summary>
        public string AspectName { get; set; }

        /// <summary>
        /// When set, the image it returns is drawn in the cell before the text.
        /// </summary>
        public ImageGetterDelegate ImageGetter { get; set; }

        /// <summary>
        /// An ImageRenderer draws the image whose key is the cell value; any other renderer draws the text.
        /// </summary>
        public AbstractRenderer Renderer { get; set; }

        /// <summary>
        /// Whether RebuildColumns puts this column in the list.
        /// </summary>
        public bool IsVisible { get; set; } = true;

        // Look and behaviour settings the designer sets; kept as given.
        public Size ButtonPadding { get; set; }
        public StringAlignment CellVerticalAlignment { get; set; }
        public bool FillsFreeSpace { get; set; }
        public bool Groupable { get; set; }
        public bool IsEditable { get; set; }
        public bool IsTileViewColumn { get; set; }
        public bool Searchable { get; set; }
        public bool ShowTextInHeader { get; set; }
        public bool Sortable { get; set; }
        public bool UseFiltering { get; set; }
        public bool UseInitialLetterForGroup { get; set; }
        public bool WordWrap { get; set; }
        public Font HeaderFont { get; set; }
        public Color HeaderForeColor { get; set; }
        public HorizontalAlignment HeaderTextAlign { get; set; }

        /// <summary>
        /// The row object's value for AspectName; null when there is none or it is DBNull.
        /// </summary>
        internal object GetValue(object rowObject)
        {
            if (rowObject == null || string.IsNullOrEmpty(AspectName))
                return null;
            PropertyDescriptor property = TypeDescriptor.GetProperties(rowObject).Find(AspectName, true);
            object value = property == null ? null : property.GetValue(rowObject);
            return value is System.DBNull ? null : value;
        }

        internal string GetText(object rowObject)
        {
            return System.Convert.ToString(GetValue(rowObject));
        }
    }
}
