/*
 * Shows a small borderless loading form and places it over the middle of the parent form passed to
 * the constructor. Any error while building or placing it is logged, not thrown.
 */
namespace ElleLix.AdditionalClasses
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using LogApp;

    public partial class LoadingFrm : Form
    {
        public LoadingFrm(Form Pform)
        {
            try
            {
                this.InitializeComponent();
                this.LoadOnCenterOfForm(Pform);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.Message, LogApp.LogType.ErrorLevel.ERROR);
            }
        }

        public void LoadOnCenterOfForm(Form Pform)
        {
            try
            {
                // Centres on the parent's outer bounds: an 800x600 parent at (100, 50) and this
                // 60x60 form give (470, 320). Setting StartPosition to Manual makes the computed
                // Location take effect instead of the designer's CenterParent.
                this.Location = new Point(
                    Pform.Location.X + (Pform.Width / 2) - (this.Width / 2),
                    Pform.Location.Y + (Pform.Height / 2) - (this.Height / 2)
                    );
                this.StartPosition = FormStartPosition.Manual;
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.Message, LogApp.LogType.ErrorLevel.ERROR);
            }
        }
    }
}
