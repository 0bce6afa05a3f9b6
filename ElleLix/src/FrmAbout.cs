/*
 * About dialog that fills its labels with the product name and the running assembly's version
 * after InitializeComponent creates them.
 */
using System.Reflection;
using System.Windows.Forms;

namespace ElleLix
{
    public partial class FrmAbout : Form
    {
        public FrmAbout()
        {
            InitializeComponent();
            lbl_ProductName.Text = Application.ProductName;
            lbl_Version.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}
