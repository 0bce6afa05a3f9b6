/*
 * Runs the main form's settings-tab header switching and its tab-page show/hide. It also creates
 * the CRM controllers and starts their logins on a worker thread, wires the settings dialog's
 * events, and turns the selected service's feature rows into tray-icon and layout choices.
 * setFeature fills the isElleLixFeature and isDesktopAppFeature fields, which featureSetting then
 * reads, so setFeature has to run first. InitializeControllers has to run before
 * LoginCRMsInThread, because the login thread calls methods on the controller fields it creates.
 * The LoginThread field holds the one running login thread, and any earlier one is aborted before
 * a new one starts.
 */
using ElleLix.CRMPopups;
using ElleLix.CRMPopups.Freshdesk_CRM;
using ElleLix.CRMPopups.Hubspot_CRM;
using ElleLix.CRMPopups.Office365_GraphAPI;
using ElleLix.CRMPopups.Pipedrive_CRM;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace ElleLix
{
   public partial class frmMain : Form
    {
        #region SettingsTabDisplay
        /// <summary>
        /// Handles clicks on the settings tab headers. Each tab is shown by a pair of labels, such
        /// as lbl_tabPresenceHeader with label12 or lbl_tabVocieMailHeader with label20, and a
        /// click on either one selects that tab. A label's Tag holds its bool "selected" flag. If
        /// the sender is not a Label, the cast gives null, no branch matches and nothing changes.
        /// </summary>
        private void lbl_tabSettingHeader_Click(object sender, EventArgs e)
        {
            try
            {
                Label a = sender as Label;
                if (a == lbl_tabPresenceHeader || a == label12)
                {
                    // Convert.ToBoolean turns a null Tag into false, so a label that was never
                    // tagged counts as unselected. Clicking the tab that is already selected
                    // leaves everything as it is.
                    if (!Convert.ToBoolean(a.Tag))
                    {
                        // Clears the flag on all eleven header labels before setting it on the
                        // clicked pair, so only one pair is marked selected at a time.
                        lbl_tabVocieMailHeader.Tag = label20.Tag = label6.Tag = label11.Tag = label12.Tag = label13.Tag = label15.Tag = lbl_tabHistoryHeader.Tag = lbl_tabAboutHeader.Tag = lbl_tabPresenceHeader.Tag = lbl_tabDirectoryHeader.Tag = false;
                        // Resets every header to the lighter gray (227). The selected pair is then
                        // given the darker gray (208) just below, so the order of these two steps
                        // matters.
                        lbl_tabVocieMailHeader.BackColor = label20.BackColor = label6.BackColor = label11.BackColor = label12.BackColor = label13.BackColor = label15.BackColor = lbl_tabHistoryHeader.BackColor = lbl_tabAboutHeader.BackColor = lbl_tabDirectoryHeader.BackColor = lbl_tabPresenceHeader.BackColor = Color.FromArgb(227, 227, 227);
                        lbl_tabPresenceHeader.Tag = label12.Tag = true;
                        lbl_tabPresenceHeader.BackColor = label12.BackColor = a.BackColor = Color.FromArgb(208, 208, 208);
                        // BringToFront raises the tab's panel above its sibling controls in
                        // z-order, which is how the chosen tab's content is shown.
                        pn_Presence.BringToFront();
                        // currentTab always stores the header label of the pair, never the partner
                        // label, even when the partner was the one clicked.
                        currentTab = lbl_tabPresenceHeader;
                        // Collapses columns 0, 1, 6 and 7 to zero width and hides label11, label13
                        // and lbl_tabAboutHeader. This layout block is the same in all four
                        // branches, so any change to it has to be copied into each branch to keep
                        // the header row the same whichever tab is chosen.
                        dbTableLayoutPanel2.ColumnStyles[0].Width = 0;
                        dbTableLayoutPanel2.ColumnStyles[1].Width = 0;
                        dbTableLayoutPanel2.ColumnStyles[6].Width = 0;
                        dbTableLayoutPanel2.ColumnStyles[7].Width = 0;
                        label11.Margin = new Padding(0, 0, 0, 0);
                        label11.Visible = false;
                        label12.Visible = true;
                        lbl_tabPresenceHeader.Visible = true;
                        label15.Visible = true;
                        lbl_tabDirectoryHeader.Visible = true;
                        label13.Visible = false;
                        lbl_tabAboutHeader.Visible = false;
                        label12.Margin = new Padding(0, 0, 0, 0);
                        label6.Visible = true;
                        lbl_tabHistoryHeader.Visible = true;
                        lbl_tabVocieMailHeader.Visible = label20.Visible = true;
                        // Gives the visible header columns their widths. Each value is read in the
                        // unit of its column's SizeType, which is set outside this method.
                        dbTableLayoutPanel2.ColumnStyles[2].Width = 27f;
                        dbTableLayoutPanel2.ColumnStyles[3].Width = 74f;
                        dbTableLayoutPanel2.ColumnStyles[4].Width = 29;
                        dbTableLayoutPanel2.ColumnStyles[5].Width = 78f;
                        dbTableLayoutPanel2.ColumnStyles[8].Width = 27;
                        dbTableLayoutPanel2.ColumnStyles[9].Width = 80f;
                        dbTableLayoutPanel2.ColumnStyles[10].Width = 27;
                        dbTableLayoutPanel2.ColumnStyles[11].Width = 80f;
                    }
                }
                else if (a == lbl_tabDirectoryHeader || a == label15)
                {
                    // Same steps as the Presence branch, but it marks the Directory pair and
                    // brings pn_Directory forward.
                    if (!Convert.ToBoolean(a.Tag))
                    {
                        lbl_tabVocieMailHeader.Tag = label20.Tag = label6.Tag = label11.Tag = label12.Tag = label13.Tag = label15.Tag = lbl_tabHistoryHeader.Tag = lbl_tabAboutHeader.Tag = lbl_tabPresenceHeader.Tag = lbl_tabDirectoryHeader.Tag = false;
                        lbl_tabVocieMailHeader.BackColor = label20.BackColor = label6.BackColor = label11.BackColor = label12.BackColor = label13.BackColor = label15.BackColor = lbl_tabHistoryHeader.BackColor = lbl_tabAboutHeader.BackColor = lbl_tabDirectoryHeader.BackColor = lbl_tabPresenceHeader.BackColor = Color.FromArgb(227, 227, 227);
                        lbl_tabDirectoryHeader.Tag = label15.Tag = true;
                        lbl_tabDirectoryHeader.BackColor = label15.BackColor = a.BackColor = Color.FromArgb(208, 208, 208);
                        pn_Directory.BringToFront();
                        currentTab = lbl_tabDirectoryHeader;
                        dbTableLayoutPanel2.ColumnStyles[0].Width = 0;
                        dbTableLayoutPanel2.ColumnStyles[1].Width = 0;
                        dbTableLayoutPanel2.ColumnStyles[6].Width = 0;
                        dbTableLayoutPanel2.ColumnStyles[7].Width = 0;
                        label11.Margin = new Padding(0, 0, 0, 0);
                        label11.Visible = false;
                        label12.Visible = true;
                        lbl_tabPresenceHeader.Visible = true;
                        label15.Visible = true;
                        lbl_tabDirectoryHeader.Visible = true;
                        label13.Visible = false;
                        lbl_tabAboutHeader.Visible = false;
                        label12.Margin = new Padding(0, 0, 0, 0);
                        label6.Visible = true;
                        lbl_tabHistoryHeader.Visible = true;
                        lbl_tabVocieMailHeader.Visible = label20.Visible = true;
                        dbTableLayoutPanel2.ColumnStyles[2].Width = 27f;
                        dbTableLayoutPanel2.ColumnStyles[3].Width = 74f;
                        dbTableLayoutPanel2.ColumnStyles[4].Width = 29;
                        dbTableLayoutPanel2.ColumnStyles[5].Width = 78f;
                        dbTableLayoutPanel2.ColumnStyles[8].Width = 27;
                        dbTableLayoutPanel2.ColumnStyles[9].Width = 80f;
                        dbTableLayoutPanel2.ColumnStyles[10].Width = 27;
                        dbTableLayoutPanel2.ColumnStyles[11].Width = 80f;
                    }
                }
                else if (a == lbl_tabHistoryHeader || a == label6)
                {
                    // Same steps again, for the History pair and pn_History.
                    if (!Convert.ToBoolean(a.Tag))
                    {
                        lbl_tabVocieMailHeader.Tag = label20.Tag = label6.Tag = label11.Tag = label12.Tag = label13.Tag = label15.Tag = lbl_tabHistoryHeader.Tag = lbl_tabAboutHeader.Tag = lbl_tabPresenceHeader.Tag = lbl_tabDirectoryHeader.Tag = false;
                        lbl_tabVocieMailHeader.BackColor = label20.BackColor = label6.BackColor = label11.BackColor = label12.BackColor = label13.BackColor = label15.BackColor = lbl_tabHistoryHeader.BackColor = lbl_tabAboutHeader.BackColor = lbl_tabDirectoryHeader.BackColor = lbl_tabPresenceHeader.BackColor = Color.FromArgb(227, 227, 227);
                        lbl_tabHistoryHeader.Tag = label6.Tag = true;
                        lbl_tabHistoryHeader.BackColor = label6.BackColor = a.BackColor = Color.FromArgb(208, 208, 208);
                        pn_History.BringToFront();
                        currentTab = lbl_tabHistoryHeader;
                        dbTableLayoutPanel2.ColumnStyles[0].Width = 0;
                        dbTableLayoutPanel2.ColumnStyles[1].Width = 0;
                        dbTableLayoutPanel2.ColumnStyles[6].Width = 0;
                        dbTableLayoutPanel2.ColumnStyles[7].Width = 0;
                        label11.Margin = new Padding(0, 0, 0, 0);
                        label11.Visible = false;
                        label12.Visible = true;
                        lbl_tabPresenceHeader.Visible = true;
                        label15.Visible = true;
                        lbl_tabDirectoryHeader.Visible = true;
                        label13.Visible = false;
                        lbl_tabAboutHeader.Visible = false;
                        label12.Margin = new Padding(0, 0, 0, 0);
                        label6.Visible = true;
                        lbl_tabHistoryHeader.Visible = true;
                        lbl_tabVocieMailHeader.Visible = label20.Visible = true;
                        dbTableLayoutPanel2.ColumnStyles[2].Width = 27f;
                        dbTableLayoutPanel2.ColumnStyles[3].Width = 74f;
                        dbTableLayoutPanel2.ColumnStyles[4].Width = 29;
                        dbTableLayoutPanel2.ColumnStyles[5].Width = 78f;
                        dbTableLayoutPanel2.ColumnStyles[8].Width = 27;
                        dbTableLayoutPanel2.ColumnStyles[9].Width = 80f;
                        dbTableLayoutPanel2.ColumnStyles[10].Width = 27;
                        dbTableLayoutPanel2.ColumnStyles[11].Width = 80f;
                    }
                }
                else if (a == lbl_tabVocieMailHeader || a == label20)
                {
                    // The voicemail pair raises pn_Message rather than a panel named after
                    // voicemail. Apart from that, the steps match the other branches.
                    if (!Convert.ToBoolean(a.Tag))
                    {
                        lbl_tabVocieMailHeader.Tag = label20.Tag = label6.Tag = label11.Tag = label12.Tag = label13.Tag = label15.Tag = lbl_tabHistoryHeader.Tag = lbl_tabAboutHeader.Tag = lbl_tabPresenceHeader.Tag = lbl_tabDirectoryHeader.Tag = false;
                        lbl_tabVocieMailHeader.BackColor = label20.BackColor = label6.BackColor = label11.BackColor = label12.BackColor = label13.BackColor = label15.BackColor = lbl_tabHistoryHeader.BackColor = lbl_tabAboutHeader.BackColor = lbl_tabDirectoryHeader.BackColor = lbl_tabPresenceHeader.BackColor = Color.FromArgb(227, 227, 227);
                        lbl_tabVocieMailHeader.Tag = label20.Tag = true;
                        lbl_tabVocieMailHeader.BackColor = label20.BackColor = a.BackColor = Color.FromArgb(208, 208, 208);
                        pn_Message.BringToFront();
                        currentTab = lbl_tabVocieMailHeader;
                        dbTableLayoutPanel2.ColumnStyles[0].Width = 0;
                        dbTableLayoutPanel2.ColumnStyles[1].Width = 0;
                        dbTableLayoutPanel2.ColumnStyles[6].Width = 0;
                        dbTableLayoutPanel2.ColumnStyles[7].Width = 0;
                        label11.Margin = new Padding(0, 0, 0, 0);
                        label11.Visible = false;
                        label12.Visible = true;
                        lbl_tabPresenceHeader.Visible = true;
                        label15.Visible = true;
                        lbl_tabDirectoryHeader.Visible = true;
                        label13.Visible = false;
                        lbl_tabAboutHeader.Visible = false;
                        label12.Margin = new Padding(0, 0, 0, 0);
                        label6.Visible = true;
                        lbl_tabHistoryHeader.Visible = true;
                        lbl_tabVocieMailHeader.Visible = label20.Visible = true;
                        dbTableLayoutPanel2.ColumnStyles[2].Width = 27f;
                        dbTableLayoutPanel2.ColumnStyles[3].Width = 74f;
                        dbTableLayoutPanel2.ColumnStyles[4].Width = 29;
                        dbTableLayoutPanel2.ColumnStyles[5].Width = 78f;
                        dbTableLayoutPanel2.ColumnStyles[8].Width = 27;
                        dbTableLayoutPanel2.ColumnStyles[9].Width = 80f;
                        dbTableLayoutPanel2.ColumnStyles[10].Width = 27;
                        dbTableLayoutPanel2.ColumnStyles[11].Width = 80f;
                    }
                }                
            }
            catch (Exception ex)
            {
                // Logs the whole exception, stack trace included, where the other handlers in this
                // part log only ex.Message.
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        #endregion

        #region TabFucntionalties
        /// <summary>
        /// Removes the five tab pages from tabControl1 by setting their Parent to null, then hides
        /// the form. The page objects stay alive, so showPDRV can attach them again. Any exception
        /// is swallowed with nothing logged.
        /// </summary>
        public void hidePDRV()
        {
            try
            {
                tabPagePresence.Parent = null;
                tabPageDirectory.Parent = null;
                tabPageRecentCalls.Parent = null;
                tabPageVoiceMail.Parent = null;
                tabPageListCalls.Parent = null;
                this.Hide();

            } catch (Exception ge) { }


        }
        /// <summary>
        /// Attaches the five pages back to tabControl1 and shows the form. Setting Parent adds each
        /// page at the end of the control's collection, so the order of these assignments sets the
        /// tab order.
        /// </summary>
        public void showPDRV()
        {
            try
            {
                tabPagePresence.Parent = tabControl1;
                tabPageDirectory.Parent = tabControl1;
                tabPageRecentCalls.Parent = tabControl1;
                tabPageVoiceMail.Parent = tabControl1;
                tabPageListCalls.Parent = tabControl1;
                this.Show();
            } catch (Exception ge) { 
                
            }
        }
        #endregion




        /// <summary>
        /// Creates every CRM controller and gives each one this form. The constructors run in order
        /// inside a single try block, so if one throws, the controllers after it are not created
        /// and only the message is logged.
        /// </summary>
        private void InitializeControllers()
        {
            try
            {

                office365_Controller = new Office365Controller(this);
                Presence_GuiHandler = new MainGuiHandlerFor_TeamsPresence(this);

                Dynamics365_Controller = new MicrosoftDynamics365_CRMClass(this);

                freshdeskController = new FreshdeskController(this);

                hubspotController = new HubSpotController(this);


                pipedriveController = new Pipedrive_Controller(this);



            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.Message, LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Starts InitializeCRMs on a new thread so that CRM logins do not block the UI thread.
        /// </summary>
        private void LoginCRMsInThread()
        {
             
            // Aborts any earlier login thread before starting a new one. On the first call
            // LoginThread is null, and the exception from calling Abort on it is ignored by the
            // empty catch, so the new thread still starts.
            try {
                LoginThread.Abort();
                LoginThread = null;
            }
            catch (Exception ex) { }
            try {
                LoginThread = new Thread(InitializeCRMs);
                LoginThread.Start();
            } catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.Message, LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Runs on LoginThread. It logs in to each CRM whose enabled flag is set, in a fixed order:
        /// Office 365, Dynamics 365, Freshdesk, HubSpot, then Pipedrive. A single try covers all of
        /// them, so an exception in an earlier login skips every login after it.
        /// </summary>
        private void InitializeCRMs()
        {
            try
            {
                // Office 365 depends on the form's own isOffice365Contact field, not on a static
                // enabled flag. Office365Controller.isOffice365Enabled is passed into the login
                // call instead.
                if (isOffice365Contact)
                {
                        office365_Controller.LoginOffice365(Office365Controller.Office365_ClientID, false, Office365Controller.isOffice365Enabled, this);
                }

                if (MicrosoftDynamics365_CRMClass.isMSDynamic365_Enabled)
                {
                    Dynamics365_Controller.StartCRM();

                }

                if (FreshdeskController.isFreshdesk_Enabled)
                {
                    freshdeskController.StartCRM();
                }

                if (HubSpotController.isHubSpot_Enabled)
                {
                    hubspotController.StartCRM();
                }


                if (Pipedrive_Controller.isPipedrive_Enabled)
                {
                    pipedriveController.StartCRM();
                }
            }

            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.Message, LogApp.LogType.ERROR);
            }
        }
           
             
        /// <summary>
        /// Subscribes this form's handlers to controls on frmSettings. Because += adds a new
        /// subscription, calling this method twice makes each click run its handler twice. Both
        /// cancel buttons share pn_Cancelbtn_Click.
        /// </summary>
        public void setSettingDialogueClick()
        {
            try
            {
                frmSettings.lbl_addExclusioin.Click += lbl_addExclusioin_Click;
                frmSettings.lbl_deleteExclusion.Click += lbl_deleteExclusion_Click;
                frmSettings.lbl_AddPattern.Click += lbl_AddPattern_Click;
                frmSettings.lbl_DeletePattern.Click += lbl_DeletePattern_Click;

                frmSettings.cb_SearchContact.CheckedChanged += cb_SearchContact_CheckedChanged;
                frmSettings.btn_ClearCredentials.Click += pnl_cleardata_Click;
                frmSettings.btn_Cancel.Click += pn_Cancelbtn_Click;
                frmSettings.btn_Save.Click += pn_Savebtn_Click;
                frmSettings.btn_SaveOffice365.Click += saveOffice365Settings;
                frmSettings.btn_YealinkSave.Click += savePhoneSettings;
                frmSettings.btn_YealinkCancel.Click += pn_Cancelbtn_Click;
            }
            catch (Exception ex) { }
        }
        /// <summary>
        /// Sets the two feature flags for the service chosen at login, then picks which tray icons
        /// are visible. If ConfigSettings.tableFeautre exists it is used, with columns feature_Text
        /// and features_Id. Otherwise tablefeatures is used, with columns feature and Service_id.
        /// An exception is swallowed, so the flags keep their earlier values.
        /// </summary>
        public void setFeature()
        {
            try
            {
                if (ConfigSettings.tableFeautre != null)
                {
                    // The filter is built by plain concatenation, so frmLogin.selectedservice has
                    // to format as a valid DataTable filter literal. For example, a value of 7
                    // gives "feature_Text = 'Click-to-Dial' AND features_Id = 7". Select returns
                    // an empty array when no row matches, and that sets the flag to false.
                    DataRow[] resultsFeatureselectedservice = ConfigSettings.tableFeautre.Select("feature_Text = 'Click-to-Dial' AND features_Id = " + frmLogin.selectedservice);
                    if (resultsFeatureselectedservice != null && resultsFeatureselectedservice.Length != 0)
                    {
                        isElleLixFeature = true;
                    }
                    else
                    {
                        isElleLixFeature = false;
                    }

                    // A second lookup in the same table, for the DesktopApplication row.
                    DataRow[] resultsFeatureselectedservice1 = ConfigSettings.tableFeautre.Select("feature_Text = 'DesktopApplication' AND features_Id = " + frmLogin.selectedservice);
                    if (resultsFeatureselectedservice1 != null && resultsFeatureselectedservice1.Length != 0)
                    {
                        isDesktopAppFeature = true;
                    }
                    else
                    {
                        isDesktopAppFeature = false;
                    }
                } else
                {
                    // The fallback table uses other column names but gives the same two flags in
                    // the same way.
                    DataRow[] resultsFeatureselectedservice = ConfigSettings.tablefeatures.Select("feature = 'Click-to-Dial' AND Service_id = " + frmLogin.selectedservice);
                    if (resultsFeatureselectedservice != null && resultsFeatureselectedservice.Length != 0)
                    {
                        isElleLixFeature = true;
                    }
                    else
                    {
                        isElleLixFeature = false;
                    }

                    DataRow[] resultsFeatureselectedservice1 = ConfigSettings.tablefeatures.Select("feature = 'DesktopApplication' AND Service_id = " + frmLogin.selectedservice);
                    if (resultsFeatureselectedservice1 != null && resultsFeatureselectedservice1.Length != 0)
                    {
                        isDesktopAppFeature = true;
                    }
                    else
                    {
                        isDesktopAppFeature = false;
                    }
                }
                // The first if stands apart from the else-if chain that follows, but the four
                // conditions cover distinct combinations, so exactly one of them applies.
                // Click-to-Dial only shows DialNotifyIcon alone. Both features show both icons. No
                // features, or the desktop app alone, shows only notifyIcon1.
                if (isElleLixFeature == true && isDesktopAppFeature == false)
                {
                    DialNotifyIcon.Visible = true;
                    notifyIcon1.Visible = false;
                }
                if (isElleLixFeature == true && isDesktopAppFeature == true)
                {
                    DialNotifyIcon.Visible = true;
                    notifyIcon1.Visible = true;
                }
                else if (isElleLixFeature == false && isDesktopAppFeature == false)
                {
                    DialNotifyIcon.Visible = false;
                    notifyIcon1.Visible = true;
                }
                else if (isElleLixFeature == false && isDesktopAppFeature == true)
                {
                    DialNotifyIcon.Visible = false;
                    notifyIcon1.Visible = true;
                }

            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Applies the flags set by setFeature, so it has to be called after that method. It first
        /// hides the tab pages and the form, and only the desktop-app case shows them again.
        /// </summary>
        public void featureSetting()
        {
            try
            {
                hidePDRV();
               
                // With neither feature, a notice is raised and the settings dialog opens as a
                // modal window. ShowDialog blocks this thread until the user closes the dialog,
                // and the form stays hidden afterwards.
                if (isElleLixFeature == false && isDesktopAppFeature == false)
                {
                    // OnUserMsg runs on its own thread, so the dialog below opens without waiting
                    // for the message.
                    new Thread(() => {
                        OnUserMsg("Features not available. Change your profile.", 500);
                    }).Start();
                    
                        frmSettings.ShowDialog();
                   
                }
                else if (isElleLixFeature == true && isDesktopAppFeature == false)
                {
                    // Click-to-Dial alone gives a narrower screen-pop layout: column 0 of
                    // tlp_PresSP is collapsed and the left padding is 1. The main form stays
                    // hidden.
                    frmSettings.pn_screenPopMain.Padding = new Padding(1, 5, 0, 0);
                    frmSettings.tlp_PresSP.ColumnStyles[0].Width = 0;
                    frmSettings.dbtlp_ScreenPop.ColumnStyles[0].Width = 120F;
                }

                else if (isDesktopAppFeature == true)
                {

                    frmSettings.pn_screenPopMain.Padding = new Padding(12, 5, 0, 0);
                    frmSettings.tlp_PresSP.ColumnStyles[0].Width = 50;
                    frmSettings.dbtlp_ScreenPop.ColumnStyles[0].Width = 107F;
                    showPDRV();
                }
            }

            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.Message, LogApp.LogType.ERROR);
            }
        }





    }
}
