/*
 * Reads the app's settings into the main window's fields and sets up the window itself, covering
 * SIP, phone, presence, calendar and CRM options. The fields hold integration controllers,
 * background thread handles with their ids, presence and call state, window bounds and the
 * WinForms controls, next to Win32 imports for keyboard input, hot keys, the clipboard chain and
 * foreground windows. The constructor hooks the static contact-search event, builds the controls
 * and creates the settings form. Load_AppConfig then reads appSettings: some values on every call,
 * others in blocks that run only while their first-time flag is still true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LogApp;
using ElleLix.SIP;
using ElleLix.TSPServer;
using ElleLix.Office365;
using ElleLix.Office365.Calendar;
using ElleLix.CRMPopups;
using ElleLix.CRMPopups.Office365_GraphAPI;
using ElleLix.CRMPopups.Freshdesk_CRM;
using ElleLix.CRMPopups.Hubspot_CRM;
using ElleLix.CRMPopups.Pipedrive_CRM;
using ElleLix.CRMPopups.GSuite;
using ElleLix.CRMPopups.WorkbooksCRM;

namespace ElleLix
{
    public partial class frmMain : Form
    {
        #region Integration Declarations

        /// <summary>
        /// Static, so every frmMain instance shares one controller; it starts null.
        /// </summary>
        public static Office365Controller office365_Controller = null;
        public MainGuiHandlerFor_TeamsPresence Presence_GuiHandler = null;
        MicrosoftDynamics365_CRMClass Dynamics365_Controller = null;
        public static FreshdeskController freshdeskController = null;
        public static HubSpotController hubspotController = null;
        public static Pipedrive_Controller pipedriveController = null;

        /// <summary>
        /// Load_AppConfig writes the G Suite settings to static members of the GSuiteHandler type,
        /// not to this instance.
        /// </summary>
        private CRMPopups.GSuite.GSuiteHandler gSuiteHandler = new CRMPopups.GSuite.GSuiteHandler();
        /// <summary>
        /// Defaults to true and is replaced from config only during the first HubSpot-flag pass of
        /// Load_AppConfig.
        /// </summary>
        private bool ShowMiniPop = true;
        /// <summary>
        /// These four delays keep their initial values until the phone block of Load_AppConfig
        /// overwrites them. The Grandstream conference delay starts at 2000, and the other three
        /// start at 100.
        /// </summary>
        int SleepBtwNumberDialAndSend_AttentedXFER_Yealink = 100;
        int SleepBtwNumberDialAndSend_AttentedXFER_Grandstream = 100;
        int SleepBtwNumberDialAndSend_CONF_Yealink = 100;
        int SleepBtwNumberDialAndSend_CONF_Grandstream = 2000;
        List<Office365.Calendar.CalendarAppointment> list_CalendarAppointment = new List<Office365.Calendar.CalendarAppointment>();

        #endregion Integration Declarations

        #region Thread Declarations

        frmLogin objlogin;

        /// <summary>
        /// Load_AppConfig assigns 123 here on every call; it is not read from config.
        /// </summary>
        public int HotKey = 0;

        public csSipController sipController = null;

        private bool isrunning;

        csControler objtspServer = null;

        /// <summary>
        /// The four auto-refresh flags start false and Load_AppConfig sets them from their config
        /// keys on every call.
        /// </summary>
        bool isLoadThreadRunning = false;

        bool isAutoDirectoryRefresh = false;

        bool isAutoVoiceMailRefresh = false;

        bool isAutoRrecentCallRefresh = false;

        bool isAutoListCallRefresh = false;

        /// <summary>
        /// Each background worker has a Thread reference paired with a long id. The ids start at 0
        /// and the references start at null.
        /// </summary>
        long ThreadID_DirectoryThread = 0;

        System.Threading.Thread DirectoryThread = null;

        long ThreadID_RecentCallsThread = 0;

        System.Threading.Thread RecentCallsThread = null;

        long ThreadID_VoiceMailThread = 0;

        System.Threading.Thread VoiceMailThread = null;

        long ThreadID_listCallsThread = 0;

        System.Threading.Thread listCallsThread = null;

        long ThreadID_sfbStatusThread = 0;

        System.Threading.Thread sfbStatusThread = null;

        long ThreadID_office365CalendarThread = 0;

        System.Threading.Thread office365CalendarThread = null;

        long ThreadID_ContactThread = 0;

        System.Threading.Thread office365ContactThread = null;

        Thread LoginThread = null;

        private object previousTab;
        private object currentTab;
        private bool SearchContact;

        #endregion Thread Declarations

        #region Calendar Declarations

        /// <summary>
        /// Starts two minutes before construction, so an elapsed-time check against it reads at
        /// least two minutes straight away.
        /// </summary>
        DateTime LastCalender_DirectLoadTime = DateTime.Now.AddMinutes(-2);
        CalendarAppointment currentO365CalendarAppointment;
        DataTable DTLocker = new DataTable();

        #endregion Calendar Declarations

        #region Presence Declarations

        DataTable dt_Contacts;
        Microsoft.Lync.Model.Client sfb_Client;
        Microsoft.Lync.Model.ContactManager sfb_ContactMgr;
        /// <summary>
        /// Both states start as "Free", so the last and new states agree until one of them is
        /// updated.
        /// </summary>
        string str_sfbLastState = "Free";
        string str_sfbNewState = "Free";
        #endregion Presence Declarations

        #region Native Methods

        /// <summary>
        /// Synthesizes keyboard input: a key is pressed with flags 0 and released with
        /// KEYEVENTF_KEYUP.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);

        /// <summary>
        /// The Win32 BOOL result is marshalled as int here, with nonzero meaning success. A
        /// registered hot key arrives as a WM_HOTKEY message to the window's queue.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "RegisterHotKey", CharSet = CharSet.Auto)]
        public static extern int RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

        [DllImport("user32.dll", EntryPoint = "UnregisterHotKey", CharSet = CharSet.Auto)]
        public static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        public const int VK_CONTROL = 0x11;
        public const int VK_C = 0x43;
        public const int KEYEVENTF_KEYUP = 0x0002;

        /// <summary>
        /// Adds the window to the clipboard viewer chain and returns the handle of the next window
        /// in that chain.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SetClipboardViewer(IntPtr hWnd);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr hwnd, int wMsg,
        IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        public const int vk_Alt = 56;
        int KEYEVENTF_EXTENDEDKEY = 0x0001;
        public const int vk_Tab = 0x9; //Tab key
        /// <summary>
        /// Win32 VK_MENU, the Alt key.
        /// </summary>
        public const int vk_menu = 0x12;

        [DllImport("user32.dll")]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// EntryPoint binds a second C# name to the same user32 export, this time with an IntPtr
        /// return.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern IntPtr SetForegroundWindow1(IntPtr hWnd);

        /// <summary>
        /// Win32 VK_LWIN, the left Windows key.
        /// </summary>
        public const int VK_LeFT_Win = 0x5B;

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        private static extern int GetWindowText(IntPtr hWnd, StringBuilder text, int count);

        /// <summary>
        /// Returns the id of the thread that created the window and writes the owning process id to
        /// processId.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint processId);

        #endregion Native Methods

        /// <summary>
        /// Public flags for in-progress call actions; all of them start false.
        /// </summary>
        public bool isdialing = false;
        public bool isHangingUp = false;
        public bool isTransferring = false;

        frmTransferCallInput frm_Trans_Conf_Call;

        #region Call Declarations

        /// <summary>
        /// Both caller values start empty rather than null, so string operations on them need no
        /// null check.
        /// </summary>
        public string LastCallerNumber = string.Empty;
        public string LastCallerName = string.Empty;
        public IntPtr _ClipboardViewerNext;
        private ButtonState _buttState = ButtonState.Normal;
        private Rectangle _buttPosition;
        private bool isclosing = false;
        private Microsoft.Office.Interop.Outlook.MAPIFolder Folder_Contacts;
        private DataTable dt_DirectoryTable;
        private bool isListCalled = false;
        public long activeWindow_ThreadID = 0;
        private Thread thread_ActiveWindow_Reconnect = null;

        bool isAppRunning;

        public FrmSettings frmSettings;
        private Dialer objdial;
        private Form1 frm;
        public bool isDialerShow;

        #endregion Call Declarations

        #region Window Declarations

        /// <summary>
        /// new FormWindowState() is the enum's zero value, FormWindowState.Normal.
        /// </summary>
        private Rectangle LastBound = new Rectangle();
        private FormWindowState LastState = new FormWindowState();

        #endregion Window Declarations

        #region Network Declarations

        private UdpClient UDPClient;

        #endregion Network Declarations

        #region Controls

        private IContainer components;
        private DBTableLayoutPanel tableMain;
        private DBPanel pn_HeaderTitle;
        private DBPanel pn_HeaderUser;
        private DBPanel pn_MainContents;
        private PictureBox pb_UserStatus;
        private Label lbl_UserStatus;
        private DBPanel pn_General;
        private Panel panel1;
        private Label label7;
        private Label lbl_loggedininfo;
        private TextBox textBox1;
        private Label label9;
        private Panel panel2;
        private Label label8;
        private Label lbl_currentState;
        private Label label10;
        private DBPanel pn_Presence;
        private NotifyIcon notifyIcon1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem SettingMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tipExit;
        private ToolTip toolTip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator2;
        private DBTableLayoutPanel dbTableLayoutPanel4;
        private ToolStripMenuItem MenuItemTopMost;
        private ToolStripSeparator toolStripSeparator3;
        private DBTableLayoutPanel dbTableLayoutPanel2;
        private Label label11;
        private Label label13;
        private Panel pn_AboutTabHeader;
        private Label lbl_tabAboutHeader;
        private Label label12;
        private Label lbl_tabDirectoryHeader;
        private Panel pn_Directory;
        private Label label15;
        private Label lbl_tabPresenceHeader;
        public UserControl_Directory userControl_Directory1;
        private PictureBox pictureBox1;
        private Label label6;
        private Label lbl_tabHistoryHeader;
        private DBPanel pn_Message;
        private DBPanel pn_History;
        private TextBox textBox2;
        private Label label16;
        private Panel panel4;
        private Label label17;
        private TextBox textBox3;
        private Label label18;
        private Panel panel5;
        private Label label19;
        public UserControlVoiceMail userControlVoiceMail1;
        private Label label20;
        private DBPanel dbPanel1;
        private Label lbl_tabVocieMailHeader;
        private TabPage tabPagePresence;
        private TabPage tabPageDirectory;
        private TabPage tabPageRecentCalls;
        private TabPage tabPageVoiceMail;
        private ImageList tabImageList;
        public TabControl tabControl1;
        private DBTableLayoutPanel dbTableLayoutPanel8;
        private Label lbl_callstatus;
        private Label lbl_displayname;
        private NotifyIcon DialNotifyIcon;
        private ToolStripMenuItem mi_Settings;
        private Panel panel3;
        private ContextMenuStrip CMS_Dial;
        private ToolStripMenuItem dialToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem logoutToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem exitToolStripMenuItem;
        private Label label1;
        private Label lbl_About;
        private Label lbl_settings;
        private TabPage tabPageListCalls;
        private DBPanel pn_ListCalls;
        public UserControlListCalls userControlListCalls1;
        /// <summary>
        /// Fully qualified because both System.Threading and System.Windows.Forms are imported, and
        /// each declares a Timer type.
        /// </summary>
        private System.Windows.Forms.Timer timerCalendarAppointment;
        private PictureBox pb_CalendarAlarm;
        public UserControlRecentCalls userControlRecentCalls1;
        public UserControlPresenceList userControlPresenceList1;
        public Label lbl_AgentExtension;
        public PictureBox pb_sfbStatus;

        #endregion Controls

        /// <summary>
        /// The login form is kept in objlogin. Any exception during construction is logged and
        /// swallowed, so the form can exist with its controls only partly built.
        /// </summary>
        public frmMain(frmLogin login)
        {
            try
            {
                // The handler is subscribed before the controls exist. Because the event is
                // static, it keeps a reference to this form for as long as the handler stays
                // attached.
                ElleLix.Office365.LyncHelper.OnSearched += new DelegateOnContactSearched(OnContactSearched);
                objlogin = login;
                // This static switch affects every control in the process: WinForms no longer
                // raises the debugger-time InvalidOperationException when a control is used from a
                // thread other than the one that created it.
                Control.CheckForIllegalCrossThreadCalls = false;

                // InitializeComponent has to run first, because the settings that follow assume
                // the controls already exist.
                InitializeComponent();
                DoubleBuffered = true;
                frmSettings = new FrmSettings();
            }
            catch (Exception ex)
            {
                // Logged as CriticalError; the constructor then returns normally.
                LogApp.Log4Net.WriteLog(ex.ToString(), LogType.CriticalError);
            }
        }

        #region Load Config

        /// <summary>
        /// Each value is read as AppSettings[key].Trim() and then converted. A missing key throws
        /// NullReferenceException at Trim, and a malformed number or bool throws FormatException.
        /// The catch at the end ends the method at that point, so every later field keeps its
        /// earlier value. For example, if "SipServerPort" is missing, SipTransport and every
        /// setting after it go unread on that call.
        /// </summary>
        public void Load_AppConfig()
        {
            try
            {
                ContactsSyncTimeFromCRM = Convert.ToInt32(ConfigurationManager.AppSettings["ContactsSyncTimeFromCRM"].Trim());


                HotKey = 123;
                LocalIPAddress = ConfigurationManager.AppSettings["LocalIP"].Trim();
                CheckPeerPresence = Convert.ToBoolean(ConfigurationManager.AppSettings["CheckPeerPresence"].Trim());
                SipServerPort = Convert.ToInt32(ConfigurationManager.AppSettings["SipServerPort"].Trim());
                // A cast to an enum does not check membership, so any integer string produces a
                // value, whether or not it names a defined SIPTransports member.
                SipTransport = (ElleLix.SIP.SIPTransports)Convert.ToInt32(ConfigurationManager.AppSettings["SipTransport"].Trim());
                LocalSipStartPort = Convert.ToInt32(ConfigurationManager.AppSettings["LocalSipStartPort"].Trim());
                LocalSipEndPort = Convert.ToInt32(ConfigurationManager.AppSettings["LocalSipEndPort"].Trim());
                ExpireTime = Convert.ToInt32(ConfigurationManager.AppSettings["ExpireTime"].Trim());
                ResubTime = Convert.ToInt32(ConfigurationManager.AppSettings["ResubTime"].Trim());
                MaxSeq = Convert.ToInt32(ConfigurationManager.AppSettings["MaxSeq"].Trim());
                COMPort = Convert.ToInt32(ConfigurationManager.AppSettings["COMPort"].Trim());
                SendHangupAfter = Convert.ToInt32(ConfigurationManager.AppSettings["SendHangupAfter"].Trim());
                exclusionList = ConfigurationManager.AppSettings["ExclusionList"].Trim();
                Presencevalue = Convert.ToBoolean(ConfigurationManager.AppSettings["Presencevalue"].Trim());
                PresenceRange_StartValue = ConfigurationManager.AppSettings["PresenceRange_StartValue"].Trim();
                PresenceRange_EndValue = ConfigurationManager.AppSettings["PresenceRange_EndValue"].Trim();
                DialInterval = Convert.ToInt32(ConfigurationManager.AppSettings["DialInterval"].Trim());
                isAutoRrecentCallRefresh = Convert.ToBoolean(ConfigurationManager.AppSettings["isAutoRrecentCallRefresh"].Trim());
                isAutoVoiceMailRefresh = Convert.ToBoolean(ConfigurationManager.AppSettings["isAutoVoiceMailRefresh"].Trim());
                isAutoDirectoryRefresh = Convert.ToBoolean(ConfigurationManager.AppSettings["isAutoDirectoryRefresh"].Trim());
                isAutoListCallRefresh = Convert.ToBoolean(ConfigurationManager.AppSettings["isAutoListCallRefresh"].Trim());

                DialerLocationX = Convert.ToInt32(ConfigurationManager.AppSettings["DialerLocationX"].Trim());
                DialerLocationY = Convert.ToInt32(ConfigurationManager.AppSettings["DialerLocationY"].Trim());
                MainFormWidth = Convert.ToInt32(ConfigurationManager.AppSettings["MainFormWidth"].Trim());
                MainFormHeight = Convert.ToInt32(ConfigurationManager.AppSettings["MainFormHeight"].Trim());
                MainLocationY = Convert.ToInt32(ConfigurationManager.AppSettings["MainLocationY"].Trim());
                MainLocationX = Convert.ToInt32(ConfigurationManager.AppSettings["MainLocationX"].Trim());
                // FormWindowState values are "0" for Normal, "1" for Minimized and "2" for
                // Maximized; any other integer is cast without being checked.
                MainFormState = (FormWindowState)Convert.ToInt32(ConfigurationManager.AppSettings["MainFormState"].Trim());

                NotifyBalloonInterval = Convert.ToInt32(ConfigurationManager.AppSettings["NotifyBalloonInterval"].Trim());


                //Load Config settings for CRM - Popup & Integrations
                if (isFirstTimeLogin_ForHubSpot == true)
                {
                    SearchContact = Convert.ToBoolean(ConfigurationManager.AppSettings["SearchContact"].Trim());
                    SelectedCRM_Integration = ConfigurationManager.AppSettings["SelectedCRM_Integration"].Trim();
                    SelectedCRM_Popup = ConfigurationManager.AppSettings["SelectedCRM_Popup"].Trim();
                    ShowMiniPop = Convert.ToBoolean(ConfigurationManager.AppSettings["ShowMiniPop"].Trim());
                    Mask = ConfigurationManager.AppSettings["Mask"].Trim();

                    isFirstTimeLogin_ForHubSpot = false;
                }

                // Read on every call, unlike the guarded blocks before and after it.
                TelProtocolPort = Convert.ToInt32(ConfigurationManager.AppSettings["TelProtocolPort"].Trim());


                //Load Office 365 Config settings
                if (isFirstTimeLogin_365 == true)
                {
                    // The Office 365 settings come from a static loader on the controller type;
                    // the flag limits that loader to one successful run.
                    Office365Controller.LoadConfigurations_Office365();
                    isFirstTimeLogin_365 = false;
                }

                //Load Yealink Config Settings
                if (isFirstTimeLogin_ForYealink == true)
                {
                    PhoneEnable = Convert.ToBoolean(ConfigurationManager.AppSettings["PhoneEnable"].Trim());
                    UseXMLPhoneIP = Convert.ToBoolean(ConfigurationManager.AppSettings["UseXMLPhoneIP"].Trim());
                    PhoneAddress = ConfigurationManager.AppSettings["PhoneAddress"].Trim();
                    PhonePort = ConfigurationManager.AppSettings["PhonePort"].Trim();
                    PhoneUsername = ConfigurationManager.AppSettings["PhoneUsername"].Trim();

                    PhonePassword = ConfigurationManager.AppSettings["PhonePassword"].Trim();
                    // The config stores the password in Base64, and it is decoded with
                    // frmLogin.Base64Decode before use.
                    PhonePassword = frmLogin.Base64Decode(PhonePassword);
                    string phoneSelected = ConfigurationManager.AppSettings["PhoneSelected"].Trim();

                    // Parsing ignores case, so a name that differs from a PhonesType member only
                    // in letter case still parses, and Enum.Parse also accepts numeric strings. An
                    // unknown name throws ArgumentException, which leaves
                    // isFirstTimeLogin_ForYealink true.
                    PhoneSelected = (PhonesType)System.Enum.Parse(typeof(PhonesType), phoneSelected, true);
                    Yealink_PhoneActionURI = ConfigurationManager.AppSettings["Yealink_PhoneActionURI"].Trim();
                    Grandstream_GPXSeries_PhoneActionURI = ConfigurationManager.AppSettings["Grandstream_GPXSeries_PhoneActionURI"].Trim();
                    Grandstream_GPXSeries_PhoneActionURI_make_call = ConfigurationManager.AppSettings["Grandstream_GPXSeries_PhoneActionURI_make_call"].Trim();

                    // These reads overwrite the field initializer defaults for the four transfer
                    // and conference delays.
                    SleepBtwNumberDialAndSend_AttentedXFER_Yealink = Convert.ToInt32(ConfigurationManager.AppSettings["SleepBtwNumberDialAndSend_AttentedXFER_Yealink"].Trim());
                    SleepBtwNumberDialAndSend_AttentedXFER_Grandstream = Convert.ToInt32(ConfigurationManager.AppSettings["SleepBtwNumberDialAndSend_AttentedXFER_Grandstream"].Trim());
                    SleepBtwNumberDialAndSend_CONF_Yealink = Convert.ToInt32(ConfigurationManager.AppSettings["SleepBtwNumberDialAndSend_CONF_Yealink"].Trim());
                    SleepBtwNumberDialAndSend_CONF_Grandstream = Convert.ToInt32(ConfigurationManager.AppSettings["SleepBtwNumberDialAndSend_CONF_Grandstream"].Trim());

                    isFirstTimeLogin_ForYealink = false;
                }

                // The G Suite settings are set first, followed by each CRM's static loader in a
                // fixed order. If any loader throws, the loaders after it are skipped and
                // isFirstTimeLogin stays true, so the next call runs every loader again, including
                // the ones that already succeeded.
                if (isFirstTimeLogin == true)
                {
                    GSuiteHandler.GSuiteClientID = ConfigurationManager.AppSettings["GSuiteClientID"].Trim();
                    GSuiteHandler.GSuiteClientSecret = ConfigurationManager.AppSettings["GSuiteClientSecret"].Trim();
                    GSuiteHandler.isGSuiteEnabled = Convert.ToBoolean(ConfigurationManager.AppSettings["isGSuiteEnabled"].Trim());
                    GSuiteHandler.isGSuiteContactsAllowed = Convert.ToBoolean(ConfigurationManager.AppSettings["isGSuiteContactsAllowed"].Trim());
                    GSuiteHandler.isGSuiteCalendarEnabled = Convert.ToBoolean(ConfigurationManager.AppSettings["isGSuiteCalendarEnabled"].Trim());

                    MicrosoftDynamics365_CRMClass.LoadConfigurations_MicrosoftDynamics365();
                    WorkbookData_GetAndLoad.LoadConfigurations_Workbooks();
                    FreshdeskController.LoadConfigurations_Freshdesk();
                    HubSpotController.LoadConfigurations_Hubspot();
                    Pipedrive_Controller.LoadConfigurations_Pipedrive();

                    isFirstTimeLogin = false;
                }
            }
            catch (Exception ex)
            {
                // Only the first failing setting is logged; the settings after it are neither read
                // nor reported.
                LogApp.Log4Net.WriteLog(ex.ToString(), LogType.CriticalError);
            }
        }

        #endregion Load Config
    }
}
