using System.Windows.Forms;

namespace ElleLix
{
    /// <summary>
    /// Asks whether an attended transfer or conference goes to a new call or to one of the calls
    /// already on the phone; the caller sets lbl_Option and reads the radio buttons after OK.
    /// </summary>
    public partial class frmAttendedCallTransferOption : Form
    {
        public frmAttendedCallTransferOption()
        {
            InitializeComponent();
        }
    }
}
