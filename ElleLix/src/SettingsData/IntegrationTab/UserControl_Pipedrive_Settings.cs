/*
 * Lets the user enter a Pipedrive API key, switch Pipedrive options on or off, and test the
 * connection, with the result shown in lbl_ConnectionStatus. When the enable checkbox changes,
 * enablePipedrive sets which inputs are usable and resets the status label, and then
 * enableDisableCRM_Click is raised. The Test button runs TestCRMConnection, which passes the
 * trimmed key to Pipedrive_Controller and reports the outcome through SetDataStatus. SetDataStatus
 * moves itself onto the UI thread and picks the label text from the controller's data-loading
 * state and the message it is given. Each method catches and logs its own exceptions, so errors
 * never reach the caller.
 */
using ElleLix.AdditionalClasses;
using ElleLix.CRMPopups.Pipedrive_CRM;
using LogApp;
using System;
using System.Windows.Forms;

namespace ElleLix.SettingsData.IntegrationTab
{
    public partial class UserControl_Pipedrive_Settings : UserControl
    {
        public UserControl_Pipedrive_Settings()
        {
            try
            {
                InitializeComponent();
                // Only the inputs' Enabled states follow the stored flag here; the enable
                // checkbox's Checked value is not set, so CheckedChanged does not fire during
                // construction.
                enablePipedrive(Pipedrive_Controller.isPipedrive_Enabled);
            }
            catch (Exception ee)
            {
                Log4Net.WriteLog(ee.ToString());
            }
        }

        /// <summary>
        /// Enables/Disables the Pipedrive inputs
        /// </summary>
        public void enablePipedrive(bool isPipedriveAvailable)
        {
            try
            {
                tb_ApiKey.Enabled = (isPipedriveAvailable);
                cBox_IsSyncPipedriveContacts.Enabled = (isPipedriveAvailable);
                cBox_IsLogCalls.Enabled = (isPipedriveAvailable);
                btn_Test.Enabled = (isPipedriveAvailable);
                // An empty message with OnLoad false resets the label to "...", unless contacts
                // are loading from the web, in which case "* Loading contacts from API." is shown
                // instead.
                SetDataStatus("", false);
            }
            catch (Exception ee)
            {
                Log4Net.WriteLog(ee.ToString());
            }
        }

        /// <summary>
        /// Event on enableCheckbox value changing
        /// </summary>
        private void cBox_IsEnablePipedrive_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The inputs are updated before enableDisableCRM_Click is raised on the next line,
                // so the event fires after the controls already match the checkbox.
                enablePipedrive(cBox_IsEnablePipedrive.Checked);

                // call the enableDisable event of this CRM
                enableDisableCRM_Click.Invoke(this, new EventArgs());
            }
            catch (Exception ee) {
                Log4Net.WriteLog(ee.ToString());
            }
        } // event cBox_IsEnablePipedrive_CheckedChanged



        // online testing

        /// <summary>
        /// Test Button Single click
        /// </summary>
        private void btn_Test_Click(object sender, EventArgs e)
        {
            try
            {
                // A click is ignored while AlreadyTesting is set; TestCRMConnection sets the flag
                // and clears it in its finally block.
                if (AlreadyTesting == false)
                {
                    TestCRMConnection();
                }
            }
            catch (Exception ee)
            {
                Log4Net.WriteLog(ee.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        // run when Test is clicked
        private bool AlreadyTesting;
        private void TestCRMConnection()
        {
            try
            {
                AlreadyTesting = true;
                this.Cursor = Cursors.WaitCursor; // wait cursor while connect

                String apikey = this.tb_ApiKey.Text.Trim();

                // A key that is empty or only whitespace is just logged as a warning, and the
                // status label keeps its previous text.
                if (apikey != string.Empty)
                {
                    if (Pipedrive_Controller.PipedriveConnection_Testing(apikey))
                    {
                        SetDataStatus("Connection successful.", false);
                    }
                    else
                    {
                        SetDataStatus("Connection failed.", false);
                    }
                }
                else
                {
                    Log4Net.WriteLog("Empty Fields are not Valid to Test Pipedrive Connection.", LogType.WARNING);
                }
            }
            catch (Exception ee)
            {
                // Any exception during the test is reported to the user the same way as a failed
                // connection.
                SetDataStatus("Connection failed.", false);
                Log4Net.WriteLog(ee.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                AlreadyTesting = false;
            }
        }


        #region VISIBLE_MESAGES___

        /// <summary>
        /// Starts as an empty delegate so Invoke has a target even when nothing has subscribed.
        /// </summary>
        public EventHandler enableDisableCRM_Click = delegate { };

        /// <summary>
        /// Matches SetDataStatus's signature so the call can be sent to the UI thread with
        /// Control.Invoke.
        /// </summary>
        private delegate void dSetDataStatus(String _Msg, bool _OnLoad);

        /// <summary>
        /// Changes the label of testing results
        /// </summary>
        /// <param name="isClear">Sets the label empty if true</param>
        private void SetConnectionStatusText(bool isClear, String state_Text)
        {
            try
            {
                if (isClear)
                {
                    lbl_ConnectionStatus.Text = "...";
                }
                else
                {
                    Log4Net.WriteLog("Setting Pipedrive Text: [ " + state_Text + " ]", LogType.WARNING);
                    // Shown messages are prefixed, e.g. "Connection failed." appears as "*
                    // Connection failed.".
                    lbl_ConnectionStatus.Text = "* " + state_Text.ToString();
                }
            }
            catch (Exception ee) { Log4Net.WriteLog(ee.ToString()); }
        }

        public void SetDataStatus(String Msg, bool OnLoad)
        {
            try
            {
                // Invoke runs this same method again on the UI thread and blocks until it
                // finishes.
                if (this.InvokeRequired)
                {
                    this.Invoke(new dSetDataStatus(this.SetDataStatus), new object[] { Msg, OnLoad });
                }
                else
                {
                    // Defaults to a non-loading state when there is no controller instance, so the
                    // loading text is skipped.
                    DataLoadingState state = DataLoadingState.Load_FromWeb;

                    if (frmMain.pipedriveController != null)
                    { state = frmMain.pipedriveController.GetDataLoadingState(); }

                    // Loading takes priority; otherwise OnLoad true clears only a label that
                    // contains "Connection", while OnLoad false always clears it.
                    if (state == DataLoadingState.Loading_FromWeb)
                    { SetConnectionStatusText(false, "Loading contacts from API."); }

                    else if (OnLoad && (lbl_ConnectionStatus.Text.Contains("Connection")))
                    { SetConnectionStatusText(true, ""); }

                    else if (OnLoad == false)
                    { SetConnectionStatusText(true, ""); }


                    // A non-empty message is applied last and overwrites any text set above, e.g.
                    // during loading "Connection successful." replaces the loading text.
                    if (!(String.IsNullOrWhiteSpace(Msg)))
                        SetConnectionStatusText(false, Msg);
                }

            }
            catch (Exception ee) { Log4Net.WriteLog(ee.ToString()); }
        } // SetDataStatus


        public void SetConnectedStatus()
        {
            try
            {
                DataLoadingState dataState = Pipedrive_Controller.ContactsState;

                // The label changes only when Pipedrive is enabled, contacts have reached the GUI
                // and account data exists; otherwise it is left as it is.
                if (Pipedrive_Controller.isPipedrive_Enabled && dataState == DataLoadingState.Updated_ToGUI && Pipedrive_Controller.MeData != null)
                {
                    String mail = Pipedrive_Controller.MeData.email;
                    SetDataStatus("Connected to "+ mail, false);
                }
            }
            catch (Exception ee) { Log4Net.WriteLog(ee.ToString()); }
        }

        #endregion VISIBLE_MESAGES___
    }
}
