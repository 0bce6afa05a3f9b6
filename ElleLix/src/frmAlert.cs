using LogApp;
using System;
using System.Windows.Forms;

namespace ElleLix
{
    /// <summary>
    /// A small notice in the lower right corner of the screen that closes itself after the given
    /// number of seconds.
    /// </summary>
    public partial class frmAlert : Form
    {
        public frmAlert(string text, int interval)
        {
            InitializeComponent();
            lbl_Message.Text = text;
            // The timer only starts when the notice is shown, so an alert that is never shown
            // does nothing.
            timerClose.Interval = interval * 1000;
        }

        private void frmAlert_Load(object sender, EventArgs e)
        {
            try
            {
                Location = new System.Drawing.Point(Screen.PrimaryScreen.WorkingArea.Right - Width - 10, Screen.PrimaryScreen.WorkingArea.Bottom - Height - 10);
                timerClose.Start();
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            timerClose.Stop();
            Close();
        }
    }
}
