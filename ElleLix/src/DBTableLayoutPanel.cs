using System.Windows.Forms;

namespace ElleLix
{
    /// <summary>
    /// TableLayoutPanel that paints double-buffered, so it does not flicker while it is resized.
    /// </summary>
    public class DBTableLayoutPanel : TableLayoutPanel
    {
        public DBTableLayoutPanel()
        {
            this.DoubleBuffered = true;
        }
    }
}
