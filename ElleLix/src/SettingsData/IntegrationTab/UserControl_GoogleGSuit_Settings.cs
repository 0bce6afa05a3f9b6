/*
 * Settings panel for the G-Suite integration. The constructor enables or disables the Client Id
 * and Client Secret boxes from GSuiteHandler.isGSuiteEnabled. After that the checkbox drives them,
 * and each change is then reported through enableDisableCRM_Click. Exceptions in every step are
 * logged and not rethrown.
 */
using System;
using System.Windows.Forms;
using ElleLix.CRMPopups.GSuite;
using LogApp;

namespace ElleLix.SettingsData.IntegrationTab
{
    public partial class UserControl_GoogleGSuit_Settings : UserControl
    {
        #region Event Handlers

        /// <summary>
        /// Starts as an empty delegate, so raising it when nothing has subscribed does not throw.
        /// </summary>
        public EventHandler enableDisableCRM_Click = delegate { };

        #endregion

        #region EnableDisable CRMControls by Their CheckBoxes

        public UserControl_GoogleGSuit_Settings()
        {
            try
            {
                InitializeComponent();
                enableOffice365(GSuiteHandler.isGSuiteEnabled);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        public void enableOffice365(Boolean isGSuiteAvailable)
        {
            try
            {
                tb_ClientId.Enabled = isGSuiteAvailable;
                tb_ClientSecret.Enabled = isGSuiteAvailable;
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        private void cb_IsEnableGSuite_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                enableOffice365((sender as CheckBox).Checked);
                // Raised only after both boxes are updated, so subscribers see the new Enabled
                // state.
                enableDisableCRM_Click(this, new EventArgs());
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }
       
        #endregion
    }
}
