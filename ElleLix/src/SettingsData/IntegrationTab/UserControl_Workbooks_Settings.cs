/*
 * Lets the user enter a Workbooks API key, switch Workbooks on or off, and test the connection.
 * Toggling the checkbox runs enableWorkbooks, which sets whether the key box and Test button can
 * be used and resets the status label, and then raises enableDisableCRM_Click. The Test button
 * runs TestCRMConnection, which passes the trimmed key to WorkbooksController and shows the result
 * through SetConnectionStatusText. Unlike the Pipedrive control, the label is written directly
 * with one of three fixed texts, and the call is not moved onto the UI thread.
 */
using System;
using System.Windows.Forms;
using ElleLix.CRMPopups.WorkbooksCRM;
using LogApp;

namespace ElleLix.SettingsData.IntegrationTab
{
    public partial class UserControl_Workbooks_Settings : UserControl
    {
        public UserControl_Workbooks_Settings()
        {
            try
            {
                InitializeComponent();
                // Uses WorkbookData_GetAndLoad's enabled flag for the initial input state without
                // setting the checkbox, so CheckedChanged does not fire here.
                enableWorkbooks(WorkbookData_GetAndLoad.isWorkbooks_Enabled);
            }
            catch (Exception ee)
            {
                Log4Net.WriteLog(ee.ToString());
            }
        }
        
        /// <summary>
        /// Enables/Disables the UserInterface of Workbooks
        /// </summary>
        public void enableWorkbooks(bool isWorkbooksAvailable)
        {
            try
            {
                tb_ApiKey.Enabled =  (isWorkbooksAvailable);

                btn_Test.Enabled = (isWorkbooksAvailable);

                // isClear true takes precedence over Success, so the label always resets to "...".
                SetConnectionStatusText(false, true);
            }
            catch (Exception ee)
            {
                Log4Net.WriteLog(ee.ToString());
            }
        }

        /// <summary>
        /// Event on enableCheckbox value changing
        /// </summary>
        private void cBox_IsEnableWorkbooks_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Inputs are updated before enableDisableCRM_Click is raised on the next line.
                enableWorkbooks(cBox_IsEnableWorkbooks.Checked);

                // call the enableDisable event of this CRM
                enableDisableCRM_Click.Invoke(this, new EventArgs());
            }
            catch (Exception ee) { Log4Net.WriteLog(ee.ToString()); }

        } // event cBox_IsEnableWorkbooks_CheckedChanged


        /// <summary>
        /// Set for the length of a test so that a repeated click does not start a second one.
        /// </summary>
        private bool AlreadyTesting;

        /// <summary>
        /// Test Button Single click
        /// </summary>
        private void btn_Test_Click(object sender, EventArgs e)
        {
            try
            {
                // Skips the test while a previous one is still marked as running.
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
                // Resets the cursor even when the test was skipped.
                this.Cursor = Cursors.Default;
            }
        } // event btn_Test_Click

        // run when Test is clicked
        private void TestCRMConnection()
        {
            try
            {
                AlreadyTesting = true;
                // start with the wait cursor
                this.Cursor = Cursors.WaitCursor;
               
                String ApiKey = this.tb_ApiKey.Text.Trim();

                // An empty key makes no connection attempt but still shows "Connection failed,
                // invalid ApiKey.".
                if (ApiKey != String.Empty)
                {
                    Boolean Success = WorkbooksController.WorkbooksConnection_Testing(ApiKey);

                    // Arguments are (Success, isClear); passing isClear false makes the label show
                    // the result.
                    SetConnectionStatusText(Success,false);
                }
                else
                {
                   Log4Net.WriteLog("Empty Fields are not Valid to Test Workbooks Connection.", LogType.WARNING);
                    SetConnectionStatusText(false,false);
                }

            } catch (Exception ee) { SetConnectionStatusText(false,false); Log4Net.WriteLog(ee.Message); }
            finally
            {
                this.Cursor = Cursors.Default;
                AlreadyTesting = false;
            }
        } // TestCRMConnection


        #region VISIBLE_MESAGES___
        /// <summary>
        /// Event if disabled and AccountSettings are Supposed to Refresh
        /// </summary>
        public EventHandler enableDisableCRM_Click = delegate { };

        /// <summary>
        /// Changes the label of testing results
        /// </summary>
        /// <param name="Success">When TRUE = Connection is Successful</param>
        /// <param name="isClear">Sets the label empty if true</param>
        public void SetConnectionStatusText(Boolean Success, Boolean isClear)
        {
            try
            {
                // isClear is checked first: (any, true) gives "...", (true, false) gives
                // "Connection successful.", and (false, false) gives "Connection failed, invalid
                // ApiKey.".
                if (isClear)
                {
                    lbl_ConnectionStatus.Text = "...";
                }
                else if (Success)
                {
                    lbl_ConnectionStatus.Text = "Connection successful.";
                }
                else
                {
                    lbl_ConnectionStatus.Text = "Connection failed, invalid ApiKey.";
                }
            }
            catch (Exception ee) { Log4Net.WriteLog(ee.ToString()); }
        }
        #endregion VISIBLE_MESAGES___

        private void ttbtn_Click(object sender, EventArgs e)
        {

        }


    }
}
