using LogApp;
using System;
using System.Windows.Forms;

namespace ElleLix
{
    /// <summary>
    /// The small dial window. frmMain places it, remembers where it was moved to and shows it
    /// only when ShowDialer is set.
    /// </summary>
    public partial class Dialer : Form
    {
        public Dialer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the selection of the window in front. frmMain dials what reaches the clipboard
        /// within a second of hotkeypressedtime, so that is set first.
        /// </summary>
        public static void PressCtrlC()
        {
            try
            {
                frmMain.hotkeypressedtime = DateTime.Now;
                SendKeys.SendWait("^c");
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }
    }
}
