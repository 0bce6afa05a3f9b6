/*
 * Settings panel for the MS Dynamics 365 integration. Its five text boxes start enabled or
 * disabled from MicrosoftDynamics365_CRMClass.isMSDynamic365_Enabled and then follow the checkbox,
 * with each change reported through enableDisableCRM_Click. Typing a domain rebuilds the URL box
 * from the stored CRM URL, keeping that URL's scheme and its path from "/XRMServices" on.
 * Exceptions are logged and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ElleLix.CRMPopups;
using LogApp;

namespace ElleLix.SettingsData.IntegrationTab
{
    public partial class UserControl_MSDynamics365_Settings : UserControl
    {

        #region Event Handlers

        /// <summary>
        /// Empty delegate by default, so raising it when nothing has subscribed does not throw.
        /// </summary>
        public EventHandler enableDisableCRM_Click = delegate { };

        #endregion

        #region EnableDisable CRMControls by Their CheckBoxes

        public UserControl_MSDynamics365_Settings()
        {
            try
            {
                InitializeComponent();
                enableMSDynamic365(MicrosoftDynamics365_CRMClass.isMSDynamic365_Enabled);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        public void enableMSDynamic365(Boolean isMSDynamicAvailable)
        {
            try
            {
                tb_MSDynamicDomain.Enabled = isMSDynamicAvailable;
                tb_MSDynamicURL.Enabled = isMSDynamicAvailable;
                tb_MSDynamicUsername.Enabled = isMSDynamicAvailable;
                tb_MSDynamicPassword.Enabled = isMSDynamicAvailable;
                tb_AppID.Enabled = isMSDynamicAvailable;
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        private void cBox_IsEnableMSDynamic_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                enableMSDynamic365((sender as CheckBox).Checked);
                // Raised only after the boxes are toggled, so subscribers see the new state.
                enableDisableCRM_Click(this, new EventArgs());
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        #endregion

        #region Build MS Dynamic365 Url from the entered Domain

        private void tb_MSDynamicDomain_TextChanged(object sender, EventArgs e)
        {
            try
            {
                var textBox = sender as TextBox;
                string str = MicrosoftDynamics365_CRMClass.MSDynamic365_URL_CRM;
                string str2 = "https://";
                // The check trims and lower-cases the stored value first. Only a value starting
                // with "http:" keeps plain http; anything else, including an empty value, gets
                // https.
                if (str.Trim().ToLower().StartsWith("http:"))
                {
                    str2 = "http://";
                }

                var num = str.Length;
                if (str.Contains("/XRMServices"))
                {
                    num = str.IndexOf("/XRMServices");
                }

                // Without "/XRMServices" the whole stored value is removed, so only the domain
                // is used.
                str = str.Remove(0, num);
                str = str2 + textBox.Text.Trim() + str;
                tb_MSDynamicURL.Text = str;
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        #endregion
    }
}
