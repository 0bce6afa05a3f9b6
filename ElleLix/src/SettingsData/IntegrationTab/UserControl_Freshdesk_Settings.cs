/*
 * Settings panel for the Freshdesk integration, with a domain and API key, two option checkboxes,
 * an enable checkbox, and a Test button with a status label. Toggling the enable checkbox enables
 * or disables the inputs and raises enableDisableCRM_Click for the hosting code. Test passes the
 * trimmed domain and key to FreshdeskController.FreshdeskConnection_Testing and reports the result
 * through SetDataStatus. SetDataStatus marshals to the UI thread and lets a contacts load,
 * reported by frmMain.freshdeskController, take the label first.
 */
using ElleLix.CRMPopups.Freshdesk_CRM;
using ElleLix.AdditionalClasses;
using System;
using System.Drawing;
using System.Windows.Forms;
using LogApp;
using System.ComponentModel;

namespace ElleLix.SettingsData.IntegrationTab
{
    public class UserControl_Freshdesk_Settings : UserControl
    {
        private IContainer components = null;
        public GroupBox gB_Freshdesk;
        public Label lbl_ConnectionStatus;
        public CheckBox cBox_IsEnableFreshdesk;
        private Button btn_Test;
        public TextBox tb_ApiKey;
        public Label lbl_ApiKey;
        public TextBox tb_FreshdeskDomainURL;
        public Label lbl_FreshdeskDomainURL;
        public CheckBox cBox_IsSyncFreshdeskContacts;
        public CheckBox cBox_IsLogCalls;

        /// <summary>
        /// Initialised to an empty delegate so it can be invoked without a null check while nothing
        /// is subscribed.
        /// </summary>
        public EventHandler enableDisableCRM_Click = delegate { };
        /// <summary>
        /// Set for the length of a test and cleared in finally, so a failed test cannot leave the
        /// button ignored.
        /// </summary>
        private bool AlreadyTesting = false;

        public UserControl_Freshdesk_Settings()
        {
            try
            {
                InitializeComponent();
                // Starts the inputs enabled or disabled from the controller's flag; the enable
                // checkbox itself is not set here.
                enableFreshdesk(FreshdeskController.isFreshdesk_Enabled);
            }
            catch (Exception er)
            {
                Log4Net.WriteLog(er.ToString(), LogType.LOG_ERROR);
            }
        }

        /// <summary>
        /// Leaves cBox_IsEnableFreshdesk unchanged, and resets the status label through
        /// SetDataStatus with an empty message.
        /// </summary>
        public void enableFreshdesk(bool isFreshdeskAvailable)
        {
            try
            {
                tb_FreshdeskDomainURL.Enabled = isFreshdeskAvailable;
                tb_ApiKey.Enabled = isFreshdeskAvailable;
                cBox_IsSyncFreshdeskContacts.Enabled = isFreshdeskAvailable;
                cBox_IsLogCalls.Enabled = isFreshdeskAvailable;
                btn_Test.Enabled = isFreshdeskAvailable;
                SetDataStatus("", false);
            }
            catch (Exception er)
            {
                Log4Net.WriteLog(er.ToString(), LogType.LOG_ERROR);
            }
        }

        private void cBox_IsEnableFreshdesk_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                enableFreshdesk(cBox_IsEnableFreshdesk.Checked);
                // Raised after the inputs are updated, so a handler sees the new enabled state.
                enableDisableCRM_Click(this, new EventArgs());
            }
            catch (Exception er)
            {
                Log4Net.WriteLog(er.ToString(), LogType.LOG_ERROR);
            }
        }

        private void btn_Test_Click(object sender, EventArgs e)
        {
            try
            {
                if (!AlreadyTesting)
                {
                    TestCRMConnection();
                }
            }
            catch (Exception er)
            {
                Log4Net.WriteLog(er.Message, LogType.LOG_ERROR);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void TestCRMConnection()
        {
            try
            {
                AlreadyTesting = true;
                this.Cursor = Cursors.WaitCursor;

                string dom = tb_FreshdeskDomainURL.Text.Trim();
                string key = tb_ApiKey.Text.Trim();

                // Only the key is checked, so an empty domain is still passed to the test. An
                // empty key only writes a log entry and leaves the status label as it was.
                if (key != string.Empty)
                {
                    if (FreshdeskController.FreshdeskConnection_Testing(dom, key))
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
                    Log4Net.WriteLog("Empty Fields are not Valid to Test Freshdesk Connection.", LogType.LOG_INFO);
                }
            }
            catch (Exception er)
            {
                // An exception from the test shows the same failure text as a false result.
                SetDataStatus("Connection failed.", false);
                Log4Net.WriteLog(er.Message, LogType.LOG_ERROR);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                AlreadyTesting = false;
            }
        }


        /// <summary>
        /// Example: isClear shows "..."; otherwise "Connection failed." is shown as "* Connection
        /// failed.".
        /// </summary>
        private void SetConnectionStatusText(bool isClear, string state_Text)
        {
            try
            {
                if (isClear)
                {
                    lbl_ConnectionStatus.Text = "...";
                }
                else
                {
                    Log4Net.WriteLog("Setting freshdesk Text: [ " + state_Text + " ]", LogType.LOG_INFO);
                    lbl_ConnectionStatus.Text = "* " + state_Text.ToString();
                }
            }
            catch (Exception er)
            {
                Log4Net.WriteLog(er.ToString(), LogType.LOG_ERROR);
            }
        }

        private delegate void dSetDataStatus(string _Msg, bool _OnLoad);

        public void SetDataStatus(string Msg, bool OnLoad)
        {
            try
            {
                // Invoke runs this method again on the control's thread and waits for it to
                // finish.
                if (this.InvokeRequired)
                {
                    this.Invoke(new dSetDataStatus(SetDataStatus), new object[] { Msg, OnLoad });
                }
                else
                {
                    // Defaults to Load_FromWeb when no controller exists, so the loading branch
                    // below is skipped.
                    DataLoadingState state = DataLoadingState.Load_FromWeb;
                    if (frmMain.freshdeskController != null)
                        state = frmMain.freshdeskController.GetDataLoadingState();

                    // Order matters: a web load in progress writes the loading text; otherwise
                    // OnLoad clears only a previous connection result, and any other call clears
                    // the label. A non-empty Msg is written last and overwrites all of these.
                    // Example: after a successful test the label reads "* Connection successful.",
                    // and a later OnLoad call with an empty Msg resets it to "...".
                    if (state == DataLoadingState.Loading_FromWeb)
                    {
                        SetConnectionStatusText(false, "Loading contacts from API.");
                    }
                    else if (OnLoad && lbl_ConnectionStatus.Text.Contains("Connection"))
                    {
                        SetConnectionStatusText(true, "");
                    }
                    else if (!OnLoad)
                    {
                        SetConnectionStatusText(true, "");
                    }

                    if (!string.IsNullOrWhiteSpace(Msg))
                        SetConnectionStatusText(false, Msg);
                }
            }
            catch (Exception er)
            {
                Log4Net.WriteLog(er.ToString(), LogType.LOG_ERROR);
            }
        }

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
            this.gB_Freshdesk = new GroupBox();
            this.cBox_IsLogCalls = new CheckBox();
            this.cBox_IsSyncFreshdeskContacts = new CheckBox();
            this.tb_FreshdeskDomainURL = new TextBox();
            this.lbl_FreshdeskDomainURL = new Label();
            this.lbl_ConnectionStatus = new Label();
            this.cBox_IsEnableFreshdesk = new CheckBox();
            this.btn_Test = new Button();
            this.tb_ApiKey = new TextBox();
            this.lbl_ApiKey = new Label();
            this.gB_Freshdesk.SuspendLayout();
            this.SuspendLayout();
            // 
            // gB_Freshdesk
            // 
            this.gB_Freshdesk.Controls.Add(this.cBox_IsLogCalls);
            this.gB_Freshdesk.Controls.Add(this.cBox_IsSyncFreshdeskContacts);
            this.gB_Freshdesk.Controls.Add(this.tb_FreshdeskDomainURL);
            this.gB_Freshdesk.Controls.Add(this.lbl_FreshdeskDomainURL);
            this.gB_Freshdesk.Controls.Add(this.lbl_ConnectionStatus);
            this.gB_Freshdesk.Controls.Add(this.cBox_IsEnableFreshdesk);
            this.gB_Freshdesk.Controls.Add(this.btn_Test);
            this.gB_Freshdesk.Controls.Add(this.tb_ApiKey);
            this.gB_Freshdesk.Controls.Add(this.lbl_ApiKey);
            this.gB_Freshdesk.Font = new Font("Arial Narrow", 9.75F, FontStyle.Bold);
            this.gB_Freshdesk.ForeColor = SystemColors.ControlDarkDark;
            this.gB_Freshdesk.Location = new Point(0, 0);
            this.gB_Freshdesk.Name = "gB_Freshdesk";
            this.gB_Freshdesk.Size = new Size(325, 235);
            this.gB_Freshdesk.TabIndex = 3;
            this.gB_Freshdesk.TabStop = false;
            this.gB_Freshdesk.Text = "Freshdesk";
            // 
            // cBox_IsLogCalls
            // 
            this.cBox_IsLogCalls.AutoSize = true;
            this.cBox_IsLogCalls.Cursor = Cursors.Hand;
            this.cBox_IsLogCalls.Font = new Font("Arial Narrow", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cBox_IsLogCalls.ForeColor = SystemColors.ControlDarkDark;
            this.cBox_IsLogCalls.Location = new Point(114, 114);
            this.cBox_IsLogCalls.Name = "cBox_IsLogCalls";
            this.cBox_IsLogCalls.RightToLeft = RightToLeft.No;
            this.cBox_IsLogCalls.Size = new Size(210, 24);
            this.cBox_IsLogCalls.TabIndex = 12;
            this.cBox_IsLogCalls.Text = "Create Tickets to Log the Calls";
            this.cBox_IsLogCalls.TextAlign = ContentAlignment.MiddleRight;
            this.cBox_IsLogCalls.UseVisualStyleBackColor = true;
            // 
            // cBox_IsSyncFreshdeskContacts
            // 
            this.cBox_IsSyncFreshdeskContacts.AutoSize = true;
            this.cBox_IsSyncFreshdeskContacts.Cursor = Cursors.Hand;
            this.cBox_IsSyncFreshdeskContacts.Enabled = false;
            this.cBox_IsSyncFreshdeskContacts.Font = new Font("Arial Narrow", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cBox_IsSyncFreshdeskContacts.ForeColor = SystemColors.ControlDarkDark;
            this.cBox_IsSyncFreshdeskContacts.Location = new Point(114, 88);
            this.cBox_IsSyncFreshdeskContacts.Margin = new Padding(1);
            this.cBox_IsSyncFreshdeskContacts.Name = "cBox_IsSyncFreshdeskContacts";
            this.cBox_IsSyncFreshdeskContacts.RightToLeft = RightToLeft.No;
            this.cBox_IsSyncFreshdeskContacts.Size = new Size(181, 24);
            this.cBox_IsSyncFreshdeskContacts.TabIndex = 8;
            this.cBox_IsSyncFreshdeskContacts.Text = "Sync Freshdesk Contacts";
            this.cBox_IsSyncFreshdeskContacts.TextAlign = ContentAlignment.MiddleRight;
            this.cBox_IsSyncFreshdeskContacts.UseVisualStyleBackColor = true;
            // 
            // tb_FreshdeskDomainURL
            // 
            this.tb_FreshdeskDomainURL.BorderStyle = BorderStyle.FixedSingle;
            this.tb_FreshdeskDomainURL.Enabled = false;
            this.tb_FreshdeskDomainURL.Font = new Font("Arial Narrow", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tb_FreshdeskDomainURL.ForeColor = SystemColors.ControlDarkDark;
            this.tb_FreshdeskDomainURL.Location = new Point(114, 24);
            this.tb_FreshdeskDomainURL.Name = "tb_FreshdeskDomainURL";
            this.tb_FreshdeskDomainURL.Size = new Size(190, 26);
            this.tb_FreshdeskDomainURL.TabIndex = 5;
            // 
            // lbl_FreshdeskDomainURL
            // 
            this.lbl_FreshdeskDomainURL.AutoSize = true;
            this.lbl_FreshdeskDomainURL.Font = new Font("Arial Narrow", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbl_FreshdeskDomainURL.ForeColor = SystemColors.ControlDarkDark;
            this.lbl_FreshdeskDomainURL.Location = new Point(15, 26);
            this.lbl_FreshdeskDomainURL.Name = "lbl_FreshdeskDomainURL";
            this.lbl_FreshdeskDomainURL.Size = new Size(54, 20);
            this.lbl_FreshdeskDomainURL.TabIndex = 4;
            this.lbl_FreshdeskDomainURL.Text = "Domain";
            // 
            // lbl_ConnectionStatus
            // 
            this.lbl_ConnectionStatus.AutoSize = true;
            this.lbl_ConnectionStatus.BackColor = Color.Transparent;
            this.lbl_ConnectionStatus.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbl_ConnectionStatus.ForeColor = SystemColors.ControlText;
            this.lbl_ConnectionStatus.Location = new Point(110, 202);
            this.lbl_ConnectionStatus.Name = "lbl_ConnectionStatus";
            this.lbl_ConnectionStatus.Size = new Size(19, 15);
            this.lbl_ConnectionStatus.TabIndex = 3;
            this.lbl_ConnectionStatus.Text = "....";
            // 
            // cBox_IsEnableFreshdesk
            // 
            this.cBox_IsEnableFreshdesk.AutoSize = true;
            this.cBox_IsEnableFreshdesk.Cursor = Cursors.Hand;
            this.cBox_IsEnableFreshdesk.Font = new Font("Arial Narrow", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cBox_IsEnableFreshdesk.ForeColor = SystemColors.ControlDarkDark;
            this.cBox_IsEnableFreshdesk.Location = new Point(114, 142);
            this.cBox_IsEnableFreshdesk.Name = "cBox_IsEnableFreshdesk";
            this.cBox_IsEnableFreshdesk.RightToLeft = RightToLeft.No;
            this.cBox_IsEnableFreshdesk.Size = new Size(138, 24);
            this.cBox_IsEnableFreshdesk.TabIndex = 1;
            this.cBox_IsEnableFreshdesk.Text = "Enable Freshdesk";
            this.cBox_IsEnableFreshdesk.TextAlign = ContentAlignment.MiddleRight;
            this.cBox_IsEnableFreshdesk.UseVisualStyleBackColor = true;
            this.cBox_IsEnableFreshdesk.CheckedChanged += new EventHandler(this.cBox_IsEnableFreshdesk_CheckedChanged);
            // 
            // btn_Test
            // 
            this.btn_Test.Cursor = Cursors.Hand;
            this.btn_Test.Location = new Point(113, 172);
            this.btn_Test.Name = "btn_Test";
            this.btn_Test.Size = new Size(75, 25);
            this.btn_Test.TabIndex = 2;
            this.btn_Test.Text = "Test";
            this.btn_Test.UseVisualStyleBackColor = true;
            this.btn_Test.Click += new EventHandler(this.btn_Test_Click);
            // 
            // tb_ApiKey
            // 
            this.tb_ApiKey.BorderStyle = BorderStyle.FixedSingle;
            this.tb_ApiKey.Enabled = false;
            this.tb_ApiKey.Font = new Font("Arial Narrow", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tb_ApiKey.ForeColor = SystemColors.ControlDarkDark;
            this.tb_ApiKey.Location = new Point(114, 56);
            this.tb_ApiKey.Name = "tb_ApiKey";
            this.tb_ApiKey.Size = new Size(190, 26);
            this.tb_ApiKey.TabIndex = 0;
            // 
            // lbl_ApiKey
            // 
            this.lbl_ApiKey.AutoSize = true;
            this.lbl_ApiKey.Font = new Font("Arial Narrow", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbl_ApiKey.ForeColor = SystemColors.ControlDarkDark;
            this.lbl_ApiKey.Location = new Point(15, 58);
            this.lbl_ApiKey.Name = "lbl_ApiKey";
            this.lbl_ApiKey.Size = new Size(58, 20);
            this.lbl_ApiKey.TabIndex = 0;
            this.lbl_ApiKey.Text = "API Key";
            // 
            // UserControl_Freshdesk_Settings
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.gB_Freshdesk);
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "UserControl_Freshdesk_Settings";
            this.Size = new Size(325, 235);
            this.gB_Freshdesk.ResumeLayout(false);
            this.gB_Freshdesk.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
