using ElleLix.AdditionalClasses;
using LogApp;
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace ElleLix
{
    /// <summary>
    /// Login window. It stays alive (hidden) while frmMain runs; frmMain shows it again on
    /// logout.
    /// </summary>
    public partial class frmLogin : Form
    {
        public static string ConfigUrl = string.Empty;
        /// <summary>
        /// service_Id of the chosen profile; -1 = none chosen yet.
        /// </summary>
        public static int selectedservice = -1;
        public static string UserName = string.Empty;
        public static string Password = string.Empty;
        /// <summary>
        /// Seconds a frmAlert notice stays on screen.
        /// </summary>
        public static int BaloonInterval = 5;

        public frmLogin()
        {
            InitializeComponent();
        }

        private void frmLogin_Load(object sender, EventArgs e)
        {
            try
            {
                ConfigUrl = ConfigurationManager.AppSettings["configurl"].Trim();
                tb_configurl.Text = ConfigUrl;
                selectedservice = Convert.ToInt32(ConfigurationManager.AppSettings["selectedservice"].Trim());

                cb_remember.Checked = Convert.ToBoolean(ConfigurationManager.AppSettings["rememberLogin"].Trim());
                if (cb_remember.Checked)
                {
                    tb_username.Text = ConfigurationManager.AppSettings["username"].Trim();
                    tb_password.Text = Base64Decode(ConfigurationManager.AppSettings["userPassword"].Trim());
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// Shown again after logout: the settings window may have changed the URL meanwhile.
        /// </summary>
        private void frmLogin_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                tb_configurl.Text = ConfigUrl;
            }
        }

        private void btn_Login_Click(object sender, EventArgs e)
        {
            try
            {
                if (tb_username.Text.Trim().Length == 0 || tb_password.Text.Length == 0 || tb_configurl.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Please enter the user name, the password and the configuration URL.", "Desktop", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                UserName = tb_username.Text.Trim();
                Password = tb_password.Text;
                ConfigUrl = tb_configurl.Text.Trim();

                this.Cursor = Cursors.WaitCursor;
                btn_Login.Enabled = false;

                // The reply is only written over the kept copy once it has arrived in full.
                string xmlFilePath = Directory.GetParent(Application.ExecutablePath).ToString() + "\\appconfig.xml";
                Log4Net.WriteLog("Getting appconfig.xml With url:" + ConfigUrl, LogType.INFO);
                WebClient myWebClient = new WebClient();
                myWebClient.Credentials = new NetworkCredential(UserName, Password);
                byte[] data = myWebClient.DownloadData(ConfigUrl);
                File.WriteAllBytes(xmlFilePath, data);

                if (!ConfigSettings.LoadConfig(xmlFilePath))
                {
                    MessageBox.Show(ConfigSettings.errormsg, "Desktop", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                ConfigSettings.Token_DesktopAccess = URLAuthToken_Helper.Set_DesktopAccess_Token(xmlFilePath);

                ConfigSettings.SaveSetting("configurl", ConfigUrl);
                ConfigSettings.SaveSetting("rememberLogin", cb_remember.Checked.ToString().ToLower());
                ConfigSettings.SaveSetting("username", cb_remember.Checked ? UserName : "");
                ConfigSettings.SaveSetting("userPassword", cb_remember.Checked ? Base64Encode(Password) : "");

                // frmMain's Load sets the features before it settles the profile, so a saved
                // profile that this configuration does not hold is replaced by its first one.
                if (ConfigSettings.tableService.Select("[service_id] = " + selectedservice).Length == 0)
                {
                    selectedservice = Convert.ToInt32(ConfigSettings.tableService.Rows[0]["service_id"]);
                }

                frmMain objMain = new frmMain(this);
                objMain.Show();
                // Load has chosen the profile and its features by now; this shows the tabs the
                // profile allows.
                objMain.featureSetting();
                // Load may have replaced a saved profile that no longer exists.
                ConfigSettings.SaveSetting("selectedservice", Convert.ToString(selectedservice));
                this.Hide();
            }
            catch (WebException ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
                HttpWebResponse response = ex.Response as HttpWebResponse;
                if (response != null && response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    MessageBox.Show("Invalid user name or password.", "Desktop", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Unable to get the configuration from the server. " + ex.Message, "Desktop", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
                MessageBox.Show("Login failed. " + ex.Message, "Desktop", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                btn_Login.Enabled = true;
            }
        }

        public static string Base64Encode(string plainText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(plainText));
        }

        public static string Base64Decode(string base64EncodedData)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64EncodedData));
        }
    }
}
