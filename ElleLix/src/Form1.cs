using System.Windows.Forms;

namespace ElleLix
{
    /// <summary>
    /// Shown modally while the update package downloads; frmMain closes it when the download
    /// ends.
    /// </summary>
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }
    }
}
