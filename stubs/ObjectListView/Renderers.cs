// Small replacement for ObjectListView, written for the calls ElleLix makes.
// Renderers: the base class for owner-drawn rows, and the two column renderers the designer names.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>
    /// Base of the renderers. Given as an ObjectListView's ItemRenderer, RenderItem is asked to draw each row.
    /// </summary>
    public class AbstractRenderer : Component
    {
        /// <summary>
        /// Draws the whole row and returns true, or returns false to leave the row to the list's own drawing.
        /// </summary>
        public virtual bool RenderItem(DrawListViewItemEventArgs e, Graphics g, Rectangle itemBounds, object rowObject)
        {
            return false;
        }
    }

    /// <summary>
    /// Column renderer: the cell shows the image whose key (in the list's SmallImageList, else its LargeImageList)
    /// is the cell value, and no text.
    /// </summary>
    public class ImageRenderer : AbstractRenderer
    {
    }

    /// <summary>
    /// Column renderer that shows the cell text.
    /// </summary>
    public class HighlightTextRenderer : AbstractRenderer
    {
        public bool CanWrap { get; set; }
        public bool UseGdiTextRendering { get; set; }
    }
}
