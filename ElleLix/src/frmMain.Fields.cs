/*
 * Holds the main form's application-wide settings and shared state as public static fields, so any
 * code can read or change them without a form instance. They set defaults for SIP ports and
 * timers, window placement, CRM and contact choices, desk-phone access and first-login flags.
 * Static initializers run once, before the first use of any static member of frmMain. Callers that
 * share the hashtables and the presence table coordinate through the lock objects declared here.
 */
using System;
using System.Collections;
using System.Data;
using System.Management.Automation;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

using Microsoft.Exchange.WebServices.Data;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;

using NAudio.Wave;

using LogApp;

using ElleLix.SIP;
using ElleLix.Office365;

using Google.GData.Client;
using Google.GData.Contacts;

using HtmlAgilityPack;

using BrightIdeasSoftware;

using Microsoft.Identity.Client;

using ElleLix.Office365.Calendar;

namespace ElleLix
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		#region "Variables"
		// used to synchronize HashTables
		public static readonly object objSfb = "";
		/// <summary>
		/// Starts with no columns, so columns must be defined before any row is added.
		/// </summary>
		public static DataTable dataTablePresence = new DataTable();
		/// <summary>
		/// A non-generic Hashtable stores keys and values as object, so readers cast on lookup, and
		/// a missing key yields null rather than an exception.
		/// </summary>
		public static Hashtable tableExtentionState = new Hashtable();
		/// <summary>
		/// Built once during static initialization and shared by every caller; an exception in its
		/// constructor would surface as a TypeInitializationException on first use of frmMain.
		/// </summary>
		public static frmAlert alert = new frmAlert("", 2);
		public static string LocalIPAddress = string.Empty;
		public static bool CheckPeerPresence = false;

		/// <summary>
		/// 5060 is the well-known default SIP port.
		/// </summary>
		public static int SipServerPort = 5060;
		/// <summary>
		/// Together with LocalSipEndPort this bounds the local SIP ports, 5000 to 6000 by default.
		/// </summary>
		public static int LocalSipStartPort = 5000;
		public static int LocalSipEndPort = 6000;
		public static int ExpireTime = 300;
		public static int ResubTime = 30;
		public static int MaxSeq = 30000;
		public static int COMPort = 6000;
		public static int TelProtocolPort = 4999;
		public static int SendHangupAfter = 5;
		/// <summary>
		/// UDP is the default transport until a setting changes it.
		/// </summary>
		public static SIPTransports SipTransport = SIPTransports.UDP;

		// 3CX MAIN FORM PROPERTIES - START
		public static int MainFormWidth = 0;
		/// <summary>
		/// Zero width, height and location are the starting values before any saved placement is
		/// applied.
		/// </summary>
		public static int MainFormHeight = 0;
		public static int MainLocationX = 0;
		public static int MainLocationY = 0;
		public static FormWindowState MainFormState = FormWindowState.Normal;

		public static int DialInterval = 60;
		public static int DialerLocationX = 20;
		public static int DialerLocationY = 20;

		public static string exclusionList = string.Empty;
		public static bool Presencevalue = false;
		public static string PresenceRange_StartValue = string.Empty;
		public static string PresenceRange_EndValue = string.Empty;
		/// <summary>
		/// 5000 ms is five seconds.
		/// </summary>
		public static int NotifyBalloonInterval = 5000; //ms

		/// <summary>
		/// Used to store the name of the current CRM to be integrated
		/// </summary>
		public static string SelectedCRM_Integration = "MS Office 365";
		public static string SelectedCRM_Popup = "Outlook";

		public static string Mask = string.Empty;
		public static bool ShowDialer = false;
		public static bool isOffice365 = false;
		public static string UserOffice365Address = string.Empty;
		public static string UserOffice365Password = string.Empty;
		public static string EWSUrl = string.Empty;
		public static bool isAutoDiscoverEWSUrl = false;
		public static int ContactsSyncTimeFromCRM = 5;
		public static bool isSFBContact = false;
		public static bool isOffice365Contact = false;
		public static bool isOutlookContact = false;
		public static bool isOffice365Calendar = false;
		public static int CalendarLoadInterval = -1;
		/// <summary>
		/// All four first-login flags start true, one per integration.
		/// </summary>
		public static bool isFirstTimeLogin = true;
		public static bool isFirstTimeLogin_365 = true;
		public static bool isFirstTimeLogin_ForYealink = true;
		public static bool isFirstTimeLogin_ForHubSpot = true;

		public static bool PhoneEnable = false;
		public static bool UseXMLPhoneIP = true;
		public static string PhoneAddress = string.Empty;
		public static string PhonePort = string.Empty;
		public static string PhoneUsername = string.Empty;
		public static string PhonePassword = string.Empty;
		public static PhonesType PhoneSelected = PhonesType.Yealink;

		public static string Yealink_PhoneActionURI = string.Empty;

		public static string Grandstream_GPXSeries_PhoneActionURI = string.Empty;
		public static string Grandstream_GPXSeries_PhoneActionURI_make_call = string.Empty;

		// "Show Desktop App features for Lync users"
		public static bool isDesktopAppFeature = false;
		// "Show Click 2 Dial features for Lync users"
		public static bool isElleLixFeature = false;

		/// <summary>
		/// This is the Windows Run key path, whose values name programs that start at user logon;
		/// StartupValue is the value name used under it.
		/// </summary>
		private static readonly string StartupKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
		private static readonly string StartupValue = "Desktop";

		#region hotkey vars

		#endregion
		// updated time that the hotkey is pressed
		public static DateTime hotkeypressedtime = System.DateTime.Now.AddMinutes(-5);

		public static string UserExtension = string.Empty;

		/// <summary>
		/// Both peer-status tables start empty and share the non-generic Hashtable lookup rules
		/// noted above.
		/// </summary>
		public static Hashtable tablePeerStatus = new Hashtable();
		public static Hashtable tablePeerStatusName = new Hashtable();
		public static readonly object objListLock = new object();

		private static bool isRefresh = false;
		#endregion "Variables"

		#region need to clean

		/// <summary>
		/// IntPtr.Zero means no window handle has been stored yet.
		/// </summary>
		private static IntPtr LastActiveHandle = IntPtr.Zero;
		private static IntPtr LastHandle = IntPtr.Zero;


		/// <summary>
		/// These delegate types let methods with the matching signatures be passed and called
		/// indirectly.
		/// </summary>
		private delegate void ShowPopDelegate(string noToDial, int interval);
		private delegate void UpdateDirectoryFormDelegate(DataTable table);
		private delegate void dShowPopDelegate(string noToDial, int interval);
		private delegate void dUpdateSipNotifyDelegate(csNotifyData data);
		private delegate void startCalendarTimerDelegate();
		#endregion
	}
}
