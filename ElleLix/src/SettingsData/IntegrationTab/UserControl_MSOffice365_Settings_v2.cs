/*
 * Shows Office 365 connection settings and enables the client id box, the other check boxes and
 * the Connect button only while cb_IsOffice365 is ticked, reporting each toggle through
 * enableDisableCRM_Click. Connect trims the client id and passes it, with both check box values,
 * to frmMain.office365_Controller.LoginOffice365. It then starts a thread that polls the
 * connection state once a second and shows it in lbl_ConnectionStatus through Invoke. The static
 * ConnectionStatus_Timer_ThreadID is a stop token: a polling thread loops only while the field
 * still holds the value it started with.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using log = LogApp;
using O365 = ElleLix.CRMPopups.Office365_GraphAPI;

namespace ElleLix.SettingsData.IntegrationTab
{
    public class UserControl_MSOffice365_Settings_v2 : UserControl
    {
        /// <summary>
        /// Set at the start of TestCRMConnection and cleared in Stop_ConnectionStatusTimer, which
        /// Start_ConnectionStatusTimer calls first, so it blocks repeat clicks only while the login
        /// call runs, not during polling.
        /// </summary>
        private bool AlreadyConnecting = false;

        //connection status variable
        static Int64 ConnectionStatus_Timer_ThreadID = 0;
        Thread thread_ConnectionStatusTimer;

        private System.ComponentModel.IContainer components;
        public GroupBox gb_MSOffice365;
        public CheckBox cb_IsOffice365;
        public Label lbl_ClientId;
        public TextBox tb_ClientId;
        public CheckBox cb_ResetAccount;
        public Label lbl_ConnectionStatus;
        private Button btn_Connect;
        public CheckBox cb_EnableMSTeamsPresence;


        /// <summary>
        /// The empty default lets the toggle handler call it with no listener; assigning this
        /// public field replaces the previous handler.
        /// </summary>
        public EventHandler enableDisableCRM_Click = delegate { };

        /// <summary>
        /// Only sets Enabled on the inputs; cb_IsOffice365.Checked is not set, so the toggle
        /// handler and enableDisableCRM_Click do not fire here.
        /// </summary>
        public UserControl_MSOffice365_Settings_v2()
        {
            try
            {
                InitializeComponent();

                this.enableOffice365(O365.Office365Controller.isOffice365Enabled);
            }
            catch (Exception ex)
            {
                log.Log4Net.WriteLog(ex.ToString(), log.LogType.ERROR);
            }
        }

        private void cb_IsOffice365_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                enableOffice365(this.cb_IsOffice365.Checked);

                this.enableDisableCRM_Click(this, new EventArgs());
            }
            catch (Exception ex)
            {
                log.Log4Net.WriteLog(ex.ToString(), log.LogType.ERROR);
            }
        }

        /// <summary>
        /// Also resets the status label to "..." on every call, which replaces the designer's "*
        /// Connected" text when the constructor runs.
        /// </summary>
        public void enableOffice365(bool isO365Available)
        {
            try
            {
                this.tb_ClientId.Enabled = isO365Available;
                this.cb_ResetAccount.Enabled = isO365Available;
                cb_EnableMSTeamsPresence.Enabled = isO365Available;
                btn_Connect.Enabled = isO365Available;
                SetConnectionStatusText(true, "");    // so user knows its not connected
            }
            catch (Exception ex)
            {
                log.Log4Net.WriteLog(ex.ToString(), log.LogType.ERROR);
            }
        }

        /// <summary>
        /// The finally block restores the default cursor as soon as TestCRMConnection returns, so
        /// the wait cursor only shows while that call runs on the UI thread.
        /// </summary>
        private void btn_Connect_Click(object sender, EventArgs e)
        {
            try
            {
                if (!AlreadyConnecting)
                {
                    TestCRMConnection();
                }
            }
            catch (Exception ex)
            {
                log.Log4Net.WriteLog(ex.Message, log.LogType.ERROR);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        private void TestCRMConnection()
        {
            try
            {
                AlreadyConnecting = true;
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;  // start whirly cursor...

                bool isO365Available = this.cb_IsOffice365.Checked;
                bool isResetUser = this.cb_ResetAccount.Checked;

                string clientId = this.tb_ClientId.Text.Trim();
                // Trim runs first, so a client id made only of spaces counts as empty and takes
                // the failure branch.
                if (clientId != String.Empty)           // assumes all else ok if this isn't empty...
                {
                    // The Stop call inside Start_ConnectionStatusTimer unchecks cb_ResetAccount
                    // right after this, so a reset applies to one attempt.
                    frmMain.office365_Controller.LoginOffice365(clientId, isResetUser, isO365Available, this.ParentForm);

                    Start_ConnectionStatusTimer();        // update timer text
                }
                else
                {
                    log.Log4Net.WriteLog("Empty Fields are not Valid For Office 365 Connection.", log.LogType.CONSOLE_ONLY);
                    Stop_ConnectionStatusTimer();
                    SetConnectionStatusText(false, "Connection failed.");
                }
            }
            catch (Exception ex)
            {
                Stop_ConnectionStatusTimer();
                SetConnectionStatusText(false, "Connection failed.");
                log.Log4Net.WriteLog(ex.Message, log.LogType.ERROR);
            }
        }

        /// <summary>
        /// With isClear true the text argument is ignored and "..." is shown; otherwise the text
        /// gets a "* " prefix, so "Connection failed." becomes "* Connection failed.". It writes
        /// the label directly, so the polling thread reaches it only through Invoke.
        /// </summary>
        public void SetConnectionStatusText(bool isClear, string state_Office365)
        {
            try
            {
                if (isClear)
                {
                    lbl_ConnectionStatus.Text = "...";
                }
                else
                {
                    log.Log4Net.WriteLog("Setting Office 365 Connection Text: [ " + state_Office365 + " ]", log.LogType.CONSOLE_ONLY);
                    lbl_ConnectionStatus.Text = "* " + state_Office365.ToString();
                }
            }
            catch (Exception ex)
            {
                log.Log4Net.WriteLog(ex.ToString(), log.LogType.ERROR);
            }
        }

        private void Start_ConnectionStatusTimer()
        {
            try
            {
                // Zeroing the token first makes any running poll thread exit at its next check
                // before the new one starts.
                Stop_ConnectionStatusTimer();    // to refresh and kill previous thread, if active...

                // Current-time ticks are positive, so the new token never equals the 0 that marks
                // a stopped poll.
                ConnectionStatus_Timer_ThreadID = DateTime.Now.Ticks;
                thread_ConnectionStatusTimer = new Thread(new ParameterizedThreadStart(ConnectionStatusTimer_Handler));
                thread_ConnectionStatusTimer.Start(ConnectionStatus_Timer_ThreadID);
            }
            catch (Exception ex)
            {
                log.Log4Net.WriteLog(ex.ToString(), log.LogType.ERROR);
            }
        }

        /// <summary>
        /// Runs on the UI thread, either directly or through Invoke from the poll thread, and also
        /// restores the cursor, clears AlreadyConnecting and unchecks cb_ResetAccount.
        /// </summary>
        private void Stop_ConnectionStatusTimer()
        {
            try
            {
                ConnectionStatus_Timer_ThreadID = 0;

                this.Cursor = System.Windows.Forms.Cursors.Default;
                AlreadyConnecting = false;
                cb_ResetAccount.Checked = false;
            }
            catch (Exception)
            {
                log.Log4Net.WriteLog(" Exception Ignored", log.LogType.CONSOLE_ONLY);
            }
        }

        // Thread Handler
        private void ConnectionStatusTimer_Handler(object obj)
        {
            try
            {
                Int64 loopID = (Int64)obj;
                while (loopID == ConnectionStatus_Timer_ThreadID)
                {
                    try
                    {
                        Thread.Sleep(1000);

                        // Checked again after the sleep because Stop may have zeroed the token
                        // meanwhile, which skips one last update.
                        if (loopID == ConnectionStatus_Timer_ThreadID)
                        {
                            // query...
                            O365.ConnectionState_Office365 state = frmMain.office365_Controller.GetConnectionState();
                            // SetConnectedStatus reads the state again itself, so the label may
                            // show a newer state than the local copy; exceptions go to the inner
                            // catch and the loop continues.
                            this.Invoke((MethodInvoker)SetConnectedStatus);

                            // Any state other than Connecting ends polling: a Connected result
                            // makes Stop set the token to 0, and the while test then fails.
                            if (state != O365.ConnectionState_Office365.Connecting)
                            {
                                // stop timer
                                this.Invoke((MethodInvoker)Stop_ConnectionStatusTimer);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Log4Net.WriteLog(ex.ToString(), log.LogType.ERROR);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Log4Net.WriteLog(ex.ToString(), log.LogType.ERROR);
            }
        }

        /// <summary>
        /// Later writes overwrite earlier ones. First the state name plus "." is shown, then "*
        /// Connected to " with the account name when connected, and finally "* Disconnected." when
        /// the state is not Disconnected but isTokenInvalid returns true.
        /// </summary>
        public void SetConnectedStatus()
        {
            try
            {
                O365.ConnectionState_Office365 state = frmMain.office365_Controller.GetConnectionState();
                SetConnectionStatusText(false, state.ToString() + ".");
                if (state == O365.ConnectionState_Office365.Connected)
                {
                    string username = O365.Office365Controller.connectionHandler.MyAccountUsername;
                    SetConnectionStatusText(false, state + " to " + username);
                }

                if (state != O365.ConnectionState_Office365.Disconnected)
                {
                    if (O365.Office365Controller.connectionHandler.isTokenInvalid())
                    {
                        SetConnectionStatusText(false, "Disconnected.");
                    }
                }
            }
            catch (Exception ex)
            {
                log.Log4Net.WriteLog(ex.ToString(), log.LogType.ERROR);
            }
        }

        #region UI...

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gb_MSOffice365 = new System.Windows.Forms.GroupBox();
            cb_EnableMSTeamsPresence = new System.Windows.Forms.CheckBox();
            this.lbl_ConnectionStatus = new System.Windows.Forms.Label();
            this.btn_Connect = new System.Windows.Forms.Button();
            this.cb_IsOffice365 = new System.Windows.Forms.CheckBox();
            this.lbl_ClientId = new System.Windows.Forms.Label();
            this.tb_ClientId = new System.Windows.Forms.TextBox();
            this.cb_ResetAccount = new System.Windows.Forms.CheckBox();
            this.gb_MSOffice365.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb_MSOffice365
            // 
            this.gb_MSOffice365.Controls.Add(cb_EnableMSTeamsPresence);
            this.gb_MSOffice365.Controls.Add(this.lbl_ConnectionStatus);
            this.gb_MSOffice365.Controls.Add(this.btn_Connect);
            this.gb_MSOffice365.Controls.Add(this.cb_IsOffice365);
            this.gb_MSOffice365.Controls.Add(this.lbl_ClientId);
            this.gb_MSOffice365.Controls.Add(this.tb_ClientId);
            this.gb_MSOffice365.Controls.Add(this.cb_ResetAccount);
            this.gb_MSOffice365.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_MSOffice365.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.gb_MSOffice365.Location = new System.Drawing.Point(0, 0);
            this.gb_MSOffice365.Margin = new System.Windows.Forms.Padding(0);
            this.gb_MSOffice365.Name = "gb_MSOffice365";
            this.gb_MSOffice365.Size = new System.Drawing.Size(325, 235);
            this.gb_MSOffice365.TabIndex = 28;
            this.gb_MSOffice365.TabStop = false;
            this.gb_MSOffice365.Text = "MS Office 365";
            // 
            // cb_EnableMSTeamsPresence
            // 
            cb_EnableMSTeamsPresence.AutoSize = true;
            cb_EnableMSTeamsPresence.Cursor = Cursors.Hand;
            cb_EnableMSTeamsPresence.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cb_EnableMSTeamsPresence.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            cb_EnableMSTeamsPresence.Location = new System.Drawing.Point(114, 79);
            cb_EnableMSTeamsPresence.Margin = new System.Windows.Forms.Padding(1);
            cb_EnableMSTeamsPresence.Name = "cb_EnableMSTeamsPresence";
            cb_EnableMSTeamsPresence.RightToLeft = System.Windows.Forms.RightToLeft.No;
            cb_EnableMSTeamsPresence.Size = new System.Drawing.Size(176, 24);
            cb_EnableMSTeamsPresence.TabIndex = 9;
            cb_EnableMSTeamsPresence.Text = "Enable Teams Presence";
            cb_EnableMSTeamsPresence.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            cb_EnableMSTeamsPresence.UseVisualStyleBackColor = true;
            // 
            // lbl_ConnectionStatus
            // 
            this.lbl_ConnectionStatus.BackColor = System.Drawing.Color.Transparent;
            this.lbl_ConnectionStatus.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lbl_ConnectionStatus.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lbl_ConnectionStatus.Location = new System.Drawing.Point(114, 167);
            this.lbl_ConnectionStatus.Name = "lbl_ConnectionStatus";
            this.lbl_ConnectionStatus.Size = new System.Drawing.Size(205, 44);
            this.lbl_ConnectionStatus.TabIndex = 8;
            this.lbl_ConnectionStatus.Text = "* Connected";
            // 
            // btn_Connect
            // 
            this.btn_Connect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Connect.Location = new System.Drawing.Point(114, 136);
            this.btn_Connect.Name = "btn_Connect";
            this.btn_Connect.Size = new System.Drawing.Size(75, 25);
            this.btn_Connect.TabIndex = 7;
            this.btn_Connect.Text = "Connect";
            this.btn_Connect.UseVisualStyleBackColor = true;
            this.btn_Connect.Click += new System.EventHandler(this.btn_Connect_Click);
            // 
            // cb_IsOffice365
            // 
            this.cb_IsOffice365.AutoSize = true;
            this.cb_IsOffice365.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cb_IsOffice365.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_IsOffice365.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cb_IsOffice365.Location = new System.Drawing.Point(114, 105);
            this.cb_IsOffice365.Margin = new System.Windows.Forms.Padding(1); 
            this.cb_IsOffice365.Name = "cb_IsOffice365";
            this.cb_IsOffice365.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cb_IsOffice365.Size = new System.Drawing.Size(129, 24);
            this.cb_IsOffice365.TabIndex = 5;
            this.cb_IsOffice365.Text = "Enable Office365";
            this.cb_IsOffice365.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cb_IsOffice365.UseVisualStyleBackColor = true;
            this.cb_IsOffice365.CheckedChanged += new System.EventHandler(this.cb_IsOffice365_CheckedChanged);
            // 
            // lbl_ClientId
            // 
            this.lbl_ClientId.AutoSize = true;
            this.lbl_ClientId.Font = new System.Drawing.Font("Arial Narrow", 12.00F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ClientId.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lbl_ClientId.Location = new System.Drawing.Point(15, 23);
            this.lbl_ClientId.Margin = new System.Windows.Forms.Padding(10, 3, 0, 0);
            this.lbl_ClientId.Name = "lbl_ClientId";
            this.lbl_ClientId.Size = new System.Drawing.Size(57, 20);
            this.lbl_ClientId.TabIndex = 1;
            this.lbl_ClientId.Text = "Client Id";
            // 
            // tb_ClientId
            // 
            this.tb_ClientId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb_ClientId.Enabled = false;
            this.tb_ClientId.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_ClientId.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.tb_ClientId.Location = new System.Drawing.Point(114, 21);
            this.tb_ClientId.Name = "tb_ClientId";
            this.tb_ClientId.Size = new System.Drawing.Size(190, 26);
            this.tb_ClientId.TabIndex = 0;
            // 
            // cb_ResetAccount
            // 
            this.cb_ResetAccount.AutoSize = true;
            this.cb_ResetAccount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cb_ResetAccount.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_ResetAccount.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cb_ResetAccount.Location = new System.Drawing.Point(114, 53);
            this.cb_ResetAccount.Margin = new System.Windows.Forms.Padding(1); 
            this.cb_ResetAccount.Name = "cb_ResetAccount";
            this.cb_ResetAccount.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cb_ResetAccount.Size = new System.Drawing.Size(115, 24);
            this.cb_ResetAccount.TabIndex = 4;
            this.cb_ResetAccount.Text = "Reset Account";
            this.cb_ResetAccount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cb_ResetAccount.UseVisualStyleBackColor = true;
            // 
            // UserControl_MSOffice365_Settings_v2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.gb_MSOffice365);
            this.Font = new System.Drawing.Font("Arial Narrow", 12.00F);
            this.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "UserControl_MSOffice365_Settings_v2";
            this.Size = new System.Drawing.Size(325, 235);
            this.gb_MSOffice365.ResumeLayout(false);
            this.gb_MSOffice365.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion UI
    }
}
