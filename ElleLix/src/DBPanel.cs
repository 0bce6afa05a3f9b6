using System.Windows.Forms;

namespace ElleLix
{
    /// <summary>
    /// Panel that paints double-buffered, so it does not flicker while frmMain redraws it.
    /// </summary>
    public class DBPanel : Panel
    {
        public DBPanel()
        {
            this.DoubleBuffered = true;
        }
    }
}
