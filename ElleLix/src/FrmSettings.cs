/*
 * Settings window that shows the running phone and integration values and writes edited
 * integration values back. Each time the window becomes visible, LoadPhoneSettings and
 * LoadIntegrationSettings copy static values held by frmMain and the CRM controller classes into
 * the controls. The integration combo box then decides which settings panel is shown. The save
 * methods go the other way: they copy one panel's controls into the same static fields, trimming
 * text, and persist each value with ConfigSettings.SaveSetting under a key spelled like the field.
 * Nearly every method catches and logs its own exceptions, so a failure leaves the window usable
 * with whatever was set before it.
 */
using System;
using System.Windows.Forms;
using ElleLix.CRMPopups;
using ElleLix.CRMPopups.Freshdesk_CRM;
using ElleLix.CRMPopups.GSuite;
using ElleLix.CRMPopups.Hubspot_CRM;
using ElleLix.CRMPopups.Office365_GraphAPI;
using ElleLix.CRMPopups.Pipedrive_CRM;
using ElleLix.CRMPopups.WorkbooksCRM;
using ElleLix.SettingsData;
using LogApp;

namespace ElleLix
{
    /// <summary>
    /// Settings window with the general, phone and integrations pages. frmMain fills the general
    /// page and wires its buttons; the phone and integrations pages are filled from the running
    /// values each time the window is shown.
    /// </summary>
    public partial class FrmSettings : Form
    {
        public FrmSettings()
        {
            try
            {
                // If InitializeComponent throws, the error is only logged and the form is left
                // partly built, with the next two steps skipped.
                InitializeComponent();
                cB_Database_CRM.Items.AddRange(IntegrationCRMs.allCRMs);
                // This needs allCRMs to hold at least one entry: on an empty list, selecting index
                // 0 throws ArgumentOutOfRangeException, which is caught and logged, and the box is
                // left with no selection.
                cB_Database_CRM.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// The window is reused after it is closed, so a close of the non-modal window only hides it.
        /// </summary>
        private void FrmSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // A window opened with ShowDialog closes normally so its DialogResult can end the
                // dialog. Only a user close (title-bar X, Alt+F4) of a window opened with Show is
                // turned into a hide. Other close reasons, such as application exit or Windows
                // shutdown, pass through so the process can end.
                if (!this.Modal && e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    // Hiding raises VisibleChanged with Visible false, which loads nothing, so
                    // edits stay in the controls until the window is shown again.
                    this.Hide();
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        private void FrmSettings_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                // Reloading on every show discards unsaved edits from the last time the window was
                // open, and shows values that may have changed while it was hidden.
                if (this.Visible)
                {
                    LoadPhoneSettings();
                    LoadIntegrationSettings();
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        #region General

        /// <summary>
        /// Sets the search-contact box and enables the pop-up choices with it.
        /// </summary>
        public void Enable_SearchContactControls(bool isSearchContact)
        {
            try
            {
                // Setting Checked from code is how the box gets its state here; the three choice
                // controls follow it, so with false the user cannot pick a CRM or pop-up style
                // until the box is checked again.
                cb_SearchContact.Checked = isSearchContact;
                comBox_SearchContact.Enabled = isSearchContact;
                rb_ShowContact.Enabled = isSearchContact;
                rb_ShowMiniPop.Enabled = isSearchContact;
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// Lists the CRMs a contact can be searched in and selects selectedCRM, or the first one when
        /// it is not listed.
        /// </summary>
        public void Fill_comBox_SearchContact(string selectedCRM)
        {
            try
            {
                // Clearing first keeps repeated calls from adding the six names again each time.
                comBox_SearchContact.Items.Clear();
                comBox_SearchContact.Items.AddRange(new object[] {
                    SearchContactCRMs.Outlook,
                    SearchContactCRMs.HubSpot,
                    SearchContactCRMs.MSDynamics365,
                    SearchContactCRMs.Workbooks,
                    SearchContactCRMs.Freshdesk,
                    SearchContactCRMs.Pipedrive });

                // IndexOf matches with the items' Equals, so the name must match exactly; for
                // example, a null or unknown name gives -1, and the first entry, Outlook, is
                // selected.
                int index = comBox_SearchContact.Items.IndexOf(selectedCRM);
                comBox_SearchContact.SelectedIndex = (index > -1) ? index : 0;
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        #endregion General

        #region Phone

        public void enablePhoneFields(bool isPhoneEnabled)
        {
            try
            {
                // cb_PhoneEnable itself is left enabled, so the user can always turn the phone
                // fields back on.
                cB_PhoneType.Enabled = isPhoneEnabled;
                cb_UseXMLPhoneIP.Enabled = isPhoneEnabled;
                tb_PhoneAddress.Enabled = isPhoneEnabled;
                tb_PhonePort.Enabled = isPhoneEnabled;
                tb_PhoneUserName.Enabled = isPhoneEnabled;
                tb_PhonePassword.Enabled = isPhoneEnabled;
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        private void cb_PhoneEnable_CheckedChanged(object sender, EventArgs e)
        {
            // No try/catch is needed here because enablePhoneFields logs its own errors.
            enablePhoneFields(cb_PhoneEnable.Checked);
        }

        private void LoadPhoneSettings()
        {
            try
            {
                // If the box already holds this value, no CheckedChanged is raised, so the
                // explicit enablePhoneFields call below is what keeps the field states matching
                // the flag in every case.
                cb_PhoneEnable.Checked = frmMain.PhoneEnable;
                cb_UseXMLPhoneIP.Checked = frmMain.UseXMLPhoneIP;
                tb_PhoneAddress.Text = frmMain.PhoneAddress;
                tb_PhonePort.Text = frmMain.PhonePort;
                tb_PhoneUserName.Text = frmMain.PhoneUsername;
                // The password goes back into the box exactly as frmMain holds it.
                tb_PhonePassword.Text = frmMain.PhonePassword;
                // The phone type is matched by its ToString text; when no item matches, IndexOf
                // gives -1 and the combo box is left with no selection rather than a wrong type.
                cB_PhoneType.SelectedIndex = cB_PhoneType.Items.IndexOf(frmMain.PhoneSelected.ToString());
                enablePhoneFields(frmMain.PhoneEnable);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        #endregion Phone

        #region Integrations

        /// <summary>
        /// Shows the settings of the chosen integration; the G-Suite sync boxes go with G-Suite.
        /// </summary>
        private void cB_Database_CRM_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // With no selection, SelectedItem is null and calling ToString on it would throw.
                // The empty string keeps every comparison below false instead.
                string crm = (cB_Database_CRM.SelectedIndex > -1) ? cB_Database_CRM.SelectedItem.ToString() : string.Empty;

                // Each panel is visible only while crm equals its own constant, so changing the
                // selection hides the panel shown before. A name in allCRMs that none of these
                // lines tests leaves every panel hidden.
                userControl_MSOffice365_Settings_v21.Visible = (crm == IntegrationCRMs.MSOffice365);
                userControl_GoogleGSuit_Settings1.Visible = (crm == IntegrationCRMs.GSuite);
                // The two G-Suite boxes sit outside the G-Suite panel, so their visibility has to
                // follow the same test separately.
                cb_IsGSuiteContact.Visible = (crm == IntegrationCRMs.GSuite);
                cB_IsSyncGSuiteCalendars.Visible = (crm == IntegrationCRMs.GSuite);
                userControl_MSDynamics365_Settings1.Visible = (crm == IntegrationCRMs.MSDynamics365);
                userControl_HubSpot_Settings1.Visible = (crm == IntegrationCRMs.HubSpot);
                userControl_Workbooks_Settings1.Visible = (crm == IntegrationCRMs.Workbooks);
                userControl_Freshdesk_Settings1.Visible = (crm == IntegrationCRMs.Freshdesk);
                userControl_Pipedrive_Settings1.Visible = (crm == IntegrationCRMs.Pipedrive);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        private void LoadIntegrationSettings()
        {
            try
            {
                // An unknown or empty saved integration name falls back to the first entry, the
                // same rule as Fill_comBox_SearchContact.
                int index = cB_Database_CRM.Items.IndexOf(frmMain.SelectedCRM_Integration);
                cB_Database_CRM.SelectedIndex = (index > -1) ? index : 0;

                // The controls are filled from the static fields, not from the config file. Values
                // saved by the save methods during this session therefore show up, because those
                // methods update the fields as well as the file.
                userControl_MSOffice365_Settings_v21.tb_ClientId.Text = Office365Controller.Office365_ClientID;
                userControl_MSOffice365_Settings_v21.cb_EnableMSTeamsPresence.Checked = Office365Controller.isMSTeamsPresenceEnabled;
                userControl_MSOffice365_Settings_v21.cb_IsOffice365.Checked = Office365Controller.isOffice365Enabled;

                userControl_GoogleGSuit_Settings1.tb_ClientId.Text = GSuiteHandler.GSuiteClientID;
                userControl_GoogleGSuit_Settings1.tb_ClientSecret.Text = GSuiteHandler.GSuiteClientSecret;
                userControl_GoogleGSuit_Settings1.cb_IsEnableGSuite.Checked = GSuiteHandler.isGSuiteEnabled;
                cb_IsGSuiteContact.Checked = GSuiteHandler.isGSuiteContactsAllowed;
                cB_IsSyncGSuiteCalendars.Checked = GSuiteHandler.isGSuiteCalendarEnabled;

                // The domain is set first: its TextChanged rebuilds the URL, which is then set as
                // saved.
                userControl_MSDynamics365_Settings1.tb_MSDynamicDomain.Text = MicrosoftDynamics365_CRMClass.MSDynamic365_Domain_CRM;
                userControl_MSDynamics365_Settings1.tb_MSDynamicURL.Text = MicrosoftDynamics365_CRMClass.MSDynamic365_URL_CRM;
                userControl_MSDynamics365_Settings1.tb_MSDynamicUsername.Text = MicrosoftDynamics365_CRMClass.MSDynamic365_User_CRM;
                userControl_MSDynamics365_Settings1.tb_MSDynamicPassword.Text = MicrosoftDynamics365_CRMClass.MSDynamic365_Password_CRM;
                userControl_MSDynamics365_Settings1.tb_AppID.Text = MicrosoftDynamics365_CRMClass.MSDynamic365_AppID_CRM;
                userControl_MSDynamics365_Settings1.cBox_IsEnableMSDynamic.Checked = MicrosoftDynamics365_CRMClass.isMSDynamic365_Enabled;

                userControl_HubSpot_Settings1.tb_ApiKey.Text = HubSpotController.HubSpot_APIKEY;
                userControl_HubSpot_Settings1.cBox_IsSyncHubSpotContacts.Checked = HubSpotController.isHubSpot_ContactsAllowed;
                userControl_HubSpot_Settings1.cBox_IsLogCalls.Checked = HubSpotController.HubSpot_IsLogCalls;
                userControl_HubSpot_Settings1.cBox_IsEnableHubSpot.Checked = HubSpotController.isHubSpot_Enabled;

                userControl_Workbooks_Settings1.tb_ApiKey.Text = WorkbookData_GetAndLoad.Workbooks_APIKey;
                userControl_Workbooks_Settings1.cBox_IsEnableWorkbooks.Checked = WorkbookData_GetAndLoad.isWorkbooks_Enabled;

                userControl_Freshdesk_Settings1.tb_FreshdeskDomainURL.Text = FreshdeskController.Freshdesk_Domain;
                userControl_Freshdesk_Settings1.tb_ApiKey.Text = FreshdeskController.Freshdesk_APIKey;
                userControl_Freshdesk_Settings1.cBox_IsSyncFreshdeskContacts.Checked = FreshdeskController.isFreshdesk_ContactsAllowed;
                userControl_Freshdesk_Settings1.cBox_IsLogCalls.Checked = FreshdeskController.Freshdesk_IsLogCalls;
                userControl_Freshdesk_Settings1.cBox_IsEnableFreshdesk.Checked = FreshdeskController.isFreshdesk_Enabled;

                userControl_Pipedrive_Settings1.tb_ApiKey.Text = Pipedrive_Controller.Pipedrive_APIKey;
                userControl_Pipedrive_Settings1.cBox_IsSyncPipedriveContacts.Checked = Pipedrive_Controller.isPipedrive_ContactsAllowed;
                userControl_Pipedrive_Settings1.cBox_IsLogCalls.Checked = Pipedrive_Controller.Pipedrive_IsLogCalls;
                userControl_Pipedrive_Settings1.cBox_IsEnablePipedrive.Checked = Pipedrive_Controller.isPipedrive_Enabled;
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        public void saveOffice365Settings()
        {
            try
            {
                // Each flag is assigned and then saved at once. If SaveSetting throws partway
                // through, the values before it are updated both in memory and on disk, and the
                // later ones in neither. Booleans are stored as bool.ToString text, "True" or
                // "False".
                Office365Controller.isOffice365Enabled = userControl_MSOffice365_Settings_v21.cb_IsOffice365.Checked;
                ConfigSettings.SaveSetting("isOffice365Enabled", Office365Controller.isOffice365Enabled.ToString());

                Office365Controller.isMSTeamsPresenceEnabled = userControl_MSOffice365_Settings_v21.cb_EnableMSTeamsPresence.Checked;
                ConfigSettings.SaveSetting("isMSTeamsPresenceEnabled", Office365Controller.isMSTeamsPresenceEnabled.ToString());

                // Trimming applies to the stored value only: "  abc " is kept and saved as "abc",
                // while the text box keeps the spaces until the window is next shown and reloaded.
                Office365Controller.Office365_ClientID = userControl_MSOffice365_Settings_v21.tb_ClientId.Text.Trim();
                ConfigSettings.SaveSetting("Office365_ClientID", Office365Controller.Office365_ClientID);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// The password is kept plain in memory and saved Base64 encoded, as the loader decodes it.
        /// </summary>
        public void saveMSDynamic365Settings()
        {
            try
            {
                // The enable flag is saved immediately. The text fields below are first all
                // assigned in memory and only then written, so a failure while saving leaves
                // memory fully updated but the config file partly written.
                MicrosoftDynamics365_CRMClass.isMSDynamic365_Enabled = userControl_MSDynamics365_Settings1.cBox_IsEnableMSDynamic.Checked;
                ConfigSettings.SaveSetting("isMSDynamic365_Enabled", MicrosoftDynamics365_CRMClass.isMSDynamic365_Enabled.ToString());

                MicrosoftDynamics365_CRMClass.MSDynamic365_Domain_CRM = userControl_MSDynamics365_Settings1.tb_MSDynamicDomain.Text.Trim();
                MicrosoftDynamics365_CRMClass.MSDynamic365_URL_CRM = userControl_MSDynamics365_Settings1.tb_MSDynamicURL.Text.Trim();
                MicrosoftDynamics365_CRMClass.MSDynamic365_User_CRM = userControl_MSDynamics365_Settings1.tb_MSDynamicUsername.Text.Trim();
                MicrosoftDynamics365_CRMClass.MSDynamic365_Password_CRM = userControl_MSDynamics365_Settings1.tb_MSDynamicPassword.Text.Trim();
                MicrosoftDynamics365_CRMClass.MSDynamic365_AppID_CRM = userControl_MSDynamics365_Settings1.tb_AppID.Text.Trim();

                ConfigSettings.SaveSetting("MSDynamic365_Domain_CRM", MicrosoftDynamics365_CRMClass.MSDynamic365_Domain_CRM);
                ConfigSettings.SaveSetting("MSDynamic365_URL_CRM", MicrosoftDynamics365_CRMClass.MSDynamic365_URL_CRM);
                ConfigSettings.SaveSetting("MSDynamic365_User_CRM", MicrosoftDynamics365_CRMClass.MSDynamic365_User_CRM);
                // Only the stored copy is encoded; MSDynamic365_Password_CRM itself keeps the
                // trimmed plain text read from the box.
                ConfigSettings.SaveSetting("MSDynamic365_Password_CRM", frmLogin.Base64Encode(MicrosoftDynamics365_CRMClass.MSDynamic365_Password_CRM));
                ConfigSettings.SaveSetting("MSDynamic365_AppID_CRM", MicrosoftDynamics365_CRMClass.MSDynamic365_AppID_CRM);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        public void saveWorkbooksSettings()
        {
            try
            {
                // Same pattern as Office365: each value goes into the static field first and is
                // then saved under a key of the same name, so the next LoadIntegrationSettings
                // shows it.
                WorkbookData_GetAndLoad.isWorkbooks_Enabled = userControl_Workbooks_Settings1.cBox_IsEnableWorkbooks.Checked;
                ConfigSettings.SaveSetting("isWorkbooks_Enabled", WorkbookData_GetAndLoad.isWorkbooks_Enabled.ToString());

                WorkbookData_GetAndLoad.Workbooks_APIKey = userControl_Workbooks_Settings1.tb_ApiKey.Text.Trim();
                ConfigSettings.SaveSetting("Workbooks_APIKey", WorkbookData_GetAndLoad.Workbooks_APIKey);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        public void saveFreshdeskSettings()
        {
            try
            {
                // The three flags are saved before the domain and key. A failure on a later
                // SaveSetting leaves the flags changed and the texts unchanged.
                FreshdeskController.isFreshdesk_Enabled = userControl_Freshdesk_Settings1.cBox_IsEnableFreshdesk.Checked;
                ConfigSettings.SaveSetting("isFreshdesk_Enabled", FreshdeskController.isFreshdesk_Enabled.ToString());

                FreshdeskController.isFreshdesk_ContactsAllowed = userControl_Freshdesk_Settings1.cBox_IsSyncFreshdeskContacts.Checked;
                ConfigSettings.SaveSetting("isFreshdesk_ContactsAllowed", FreshdeskController.isFreshdesk_ContactsAllowed.ToString());

                FreshdeskController.Freshdesk_IsLogCalls = userControl_Freshdesk_Settings1.cBox_IsLogCalls.Checked;
                ConfigSettings.SaveSetting("Freshdesk_IsLogCalls", FreshdeskController.Freshdesk_IsLogCalls.ToString());

                // The domain is trimmed but not checked or reshaped; whatever the user typed, with
                // or without a scheme, is what the controller receives.
                FreshdeskController.Freshdesk_Domain = userControl_Freshdesk_Settings1.tb_FreshdeskDomainURL.Text.Trim();
                ConfigSettings.SaveSetting("Freshdesk_Domain", FreshdeskController.Freshdesk_Domain);

                FreshdeskController.Freshdesk_APIKey = userControl_Freshdesk_Settings1.tb_ApiKey.Text.Trim();
                ConfigSettings.SaveSetting("Freshdesk_APIKey", FreshdeskController.Freshdesk_APIKey);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        public void saveHubspotSettings()
        {
            try
            {
                // Same order and behaviour as saveFreshdeskSettings, without a domain: flags
                // first, then the trimmed API key.
                HubSpotController.isHubSpot_Enabled = userControl_HubSpot_Settings1.cBox_IsEnableHubSpot.Checked;
                ConfigSettings.SaveSetting("isHubSpot_Enabled", HubSpotController.isHubSpot_Enabled.ToString());

                HubSpotController.isHubSpot_ContactsAllowed = userControl_HubSpot_Settings1.cBox_IsSyncHubSpotContacts.Checked;
                ConfigSettings.SaveSetting("isHubSpot_ContactsAllowed", HubSpotController.isHubSpot_ContactsAllowed.ToString());

                HubSpotController.HubSpot_IsLogCalls = userControl_HubSpot_Settings1.cBox_IsLogCalls.Checked;
                ConfigSettings.SaveSetting("HubSpot_IsLogCalls", HubSpotController.HubSpot_IsLogCalls.ToString());

                HubSpotController.HubSpot_APIKEY = userControl_HubSpot_Settings1.tb_ApiKey.Text.Trim();
                ConfigSettings.SaveSetting("HubSpot_APIKEY", HubSpotController.HubSpot_APIKEY);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        public void savePipedriveSettings()
        {
            try
            {
                // Same order and behaviour as saveHubspotSettings; the key names again match the
                // Pipedrive_Controller field names that LoadIntegrationSettings reads.
                Pipedrive_Controller.isPipedrive_Enabled = userControl_Pipedrive_Settings1.cBox_IsEnablePipedrive.Checked;
                ConfigSettings.SaveSetting("isPipedrive_Enabled", Pipedrive_Controller.isPipedrive_Enabled.ToString());

                Pipedrive_Controller.isPipedrive_ContactsAllowed = userControl_Pipedrive_Settings1.cBox_IsSyncPipedriveContacts.Checked;
                ConfigSettings.SaveSetting("isPipedrive_ContactsAllowed", Pipedrive_Controller.isPipedrive_ContactsAllowed.ToString());

                Pipedrive_Controller.Pipedrive_IsLogCalls = userControl_Pipedrive_Settings1.cBox_IsLogCalls.Checked;
                ConfigSettings.SaveSetting("Pipedrive_IsLogCalls", Pipedrive_Controller.Pipedrive_IsLogCalls.ToString());

                Pipedrive_Controller.Pipedrive_APIKey = userControl_Pipedrive_Settings1.tb_ApiKey.Text.Trim();
                // An API key that is blank after trimming is stored as an empty string, not
                // skipped.
                ConfigSettings.SaveSetting("Pipedrive_APIKey", Pipedrive_Controller.Pipedrive_APIKey);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        #endregion Integrations
    }
}
