/*
 * Shows a borderless, topmost popup for an incoming call that slides in from the right to the
 * bottom-right corner of the primary screen's working area. The constructor stores the caller
 * number, the contact found for it and a CRM name, builds the controls, fills the labels and shows
 * or hides the action links for that CRM, then prepares a timer that OnLoad starts. Clicks on the
 * name, call-activity or create-contact labels hand the contact or number to CRMHelperCls, or open
 * frmCreateNewContact, depending on the CRM name. Each method catches exceptions and logs them
 * rather than rethrowing. CloseAlertForm may be called from any thread.
 */
using ElleLix.Office365;
using LogApp;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElleLix.CRMPopups
{
    public partial class frmPopAlert : Form
    {
        #region Init Variables

        private int startPosYForCreateNewForm; // animate y start position
        private int startPosXForCreateNewForm; // animate x start position
        /// <summary>
        /// Created in InitializePopupOpening, started in OnLoad and stopped by timer_Tick once the
        /// form reaches its final spot.
        /// </summary>
        private Timer timer; // animate timer
        /// <summary>
        /// Only startPosX changes while animating; startPosY stays fixed, so the slide is purely
        /// horizontal.
        /// </summary>
        private int startPosX; // start animation position
        private int startPosY; // start animation position
        private int startPosYFinal; // end animation position
        private int startPosXFinal; // end animation position
        /// <summary>
        /// Used as the name label text when no contact is passed, and in the log message when the
        /// name is clicked without a contact.
        /// </summary>
        string NoContact = "Contact not found.";
        private string CliExt = "";
        /// <summary>
        /// Overwritten by the constructor argument, which may be null; null selects the "no
        /// contact" paths in LoadData, SetGUI_WRT_SelectedCRM and lbl_ContName_Click.
        /// </summary>
        ElleLix.Office365.GenericContactUser contact = new GenericContactUser();

        /// <summary>
        /// Compared by exact, case-sensitive equality in every branch below; a name matching no
        /// branch leaves both action links hidden and makes their clicks do nothing.
        /// </summary>
        string ContactCRM_Current = string.Empty;
        #endregion Init Variables

        #region Constructor
        public frmPopAlert(string CLI, ElleLix.Office365.GenericContactUser _contact, string searched_ContactCRM, int interval_Close)
        {
            try
            {
                // The fields are set before InitializeComponent because LoadData reads CliExt and
                // contact, and SetGUI_WRT_SelectedCRM reads ContactCRM_Current.
                CliExt = CLI;
                this.ContactCRM_Current = searched_ContactCRM;
                this.contact = _contact;
                // Must precede LoadData and SetGUI_WRT_SelectedCRM, which set properties on the
                // labels created here.
                InitializeComponent();
                LoadData(contact);
                SetGUI_WRT_SelectedCRM();
                Log4Net.WriteLog("frmPopAlert Initialized.", LogType.ERROR);
                // The timer is only built here, not started; OnLoad starts it after the final
                // position is computed from the form size.
                InitializePopupOpening();
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }
        private void InitializePopupOpening()
        {
            try
            {
                // global form options
                this.TopMost = true;
                this.ShowInTaskbar = false;
                this.timer = new Timer();
                // 5 ms is only the requested interval; a Windows Forms timer ticks on the UI
                // thread and cannot fire faster than the system timer resolution allows.
                this.timer.Interval = 5;
                this.timer.Tick += new EventHandler(this.timer_Tick);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }
        #endregion Constructor

        #region Animation Event - Slide Popup in from the right to its final location

        /// <summary>
        /// Animation for sliding the popup control in from the right at the bottom right corner
        /// </summary>
        /// 
        private void timer_Tick(object sender, EventArgs e)
        {
            // Moves 10 px left per tick. With the designer width of 364, the form starts at
            // final+364; after 36 ticks it sits at final+4, and the 37th tick gives final-6, which
            // is at or past the target.
            startPosX -= 10;
            if (startPosX <= startPosXFinal)
            {
                // Snaps to the exact final X and stops the timer so the form never ends up left of
                // its target.
                SetDesktopLocation(this.startPosXFinal, this.startPosY);
                // Refresh forces an immediate repaint so the moved form does not leave stale
                // pixels while the timer keeps firing.
                this.Refresh();
                this.timer.Stop();
            }
            else
            {
                SetDesktopLocation(this.startPosX, startPosY);

                this.Refresh();
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            Point point = Single_ScreenCoordinate(this);
            this.startPosXFinal = point.X;
            this.startPosYFinal = point.Y;
            // Adds a 15 px inset from the right and bottom on top of the margin from
            // Single_ScreenCoordinate.
            this.startPosXFinal -= 15;
            this.startPosYFinal -= 15;
            // Starting one form width to the right of the target, e.g. a 1920-wide working area
            // and a 364-wide form give HorW 1551, final X 1536 and start X 1900.
            this.startPosX = this.startPosXFinal + this.Width;
            this.startPosY = this.startPosYFinal;
            SetDesktopLocation(this.startPosX, this.startPosY);
            // The timer starts after base.OnLoad, so Load handlers run before the first animation
            // tick.
            base.OnLoad(e);
            this.timer.Start();

        }

        private Point Single_ScreenCoordinate(System.Windows.Forms.Form FormRef)
        {
            // Fallback top-left used if reading the primary screen throws.
            Point point = new Point(20, 20);
            try
            {
                #region Check for single screen
                // ScreenSettings WRT Primary Screen
                int WidthScreen = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
                int HeightScreen = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;

                // A 5 px margin beyond the form width; with the 15 px inset in OnLoad, the form
                // ends 20 px from the working area's right edge and 15 px above its bottom, which
                // excludes the taskbar.
                int LefScreen = FormRef.Width + 5;
                int HigScreen = FormRef.Height;
                int HorW = WidthScreen - LefScreen;
                int HorH = HeightScreen - HigScreen;
                point = new Point(HorW, HorH);
                #endregion Check for single screen
            }
            catch (Exception ex)
            {
                point = new Point(20, 20);
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);

            }
            return point;
        }
        #endregion Animation Event - Slide Popup in from the right to its final location

        #region Delegate with Invoke

        public void CloseAlertForm()
        {
            try
            {
                // True when called off the UI thread; Invoke runs this same method again on the UI
                // thread, where the else branch closes the form, and it blocks the caller until
                // that finishes.
                if (this.InvokeRequired)
                {
                    this.Invoke(new DelegateUpdateClose(CloseAlertForm));
                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }
        /// <summary>
        /// Parameterless to match CloseAlertForm so the method can marshal itself through Invoke.
        /// </summary>
        private delegate void DelegateUpdateClose();
        #endregion Delegate to Control on same thread


        #region Button Events - Close X Button and Contact Name i.e. Go to Contact Record
        private void lbl_ContName_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a contact there is no record to open, so the click only logs.
                if (contact != null)
                {
                    OpenContactForm(contact);
                }
                else
                {
                    Log4Net.WriteLog(NoContact + ". Contact form could not open.", LogType.ERROR);
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }
        private void lbl_LogCall_Click(object sender, EventArgs e)
        {
            try
            {
                // The contact is passed even when null; OpenLogCallForm acts only for one CRM
                // name.
                OpenLogCallForm(contact);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR); ;
            }
        }

        private void lbl_CreateContact_Click(object sender, EventArgs e)
        {
            try
            {
                // Creation works from the caller number, not the contact, since this link is shown
                // only when no contact was found.
                OpenCreateContactForm();
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR); ;
            }
        }
        private void btn_cross_Click(object sender, EventArgs e)
        {
            try
            {
                // Goes through CloseAlertForm so closing follows the same thread-checked path as
                // external callers.
                this.CloseAlertForm();
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR); ;
            }
        }
        #endregion
        #region Load Data
        public void LoadData(GenericContactUser _contact)
        {
            try
            {
                lbl_phonenum.Text = CliExt.Trim();
                // Stays the label text when no contact is supplied.
                string conName = NoContact;
                if (contact != null)
                {
                    string firstname = string.Empty;
                    string lastname = string.Empty;
                    if (_contact.FirstName != null) { firstname = _contact.FirstName.Trim(); }
                    if (_contact.LastName != null) { lastname = _contact.LastName.ToString().Trim(); }
                    // Joins the parts with one space and trims, so a first name with a null last
                    // name yields just the first name, with no trailing space.
                    string FullName = (firstname.Trim() + " " + lastname.Trim()).Trim();
                    // DisplayName is used only when both name parts are blank or missing.
                    if (string.IsNullOrWhiteSpace(FullName) && !string.IsNullOrWhiteSpace(contact.DisplayName))
                    {
                        FullName = contact.DisplayName;
                    }
                    conName = FullName.Trim();
                }
                lbl_ContName.Text = conName.Trim();
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }
        #endregion Load Data
        #region Open Contact Record

        private void OpenContactForm(Office365.GenericContactUser _Contact)
        {
            try
            {
                // Each of the four recognised CRM names takes the same browser call; any other
                // name does nothing.
                if (this.ContactCRM_Current == "MS Dynamics 365")
                {
                    CRMHelperCls.OpenContact_inBrowser(_Contact, this.ContactCRM_Current);
                }
                else if (this.ContactCRM_Current == "HubSpot")
                {
                    CRMHelperCls.OpenContact_inBrowser(_Contact, this.ContactCRM_Current);
                }
                else if (this.ContactCRM_Current == "Freshdesk")
                {
                    CRMHelperCls.OpenContact_inBrowser(_Contact, this.ContactCRM_Current);
                }
                else if (this.ContactCRM_Current == "Pipedrive")
                {
                    CRMHelperCls.OpenContact_inBrowser(_Contact, this.ContactCRM_Current);
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }
        #endregion Open Contact Record 
        #region Open LogCall Activity

        private void OpenLogCallForm(GenericContactUser _Contact)
        {
            try
            {
                // Only the first CRM name has a call-activity action, matching the one case where
                // SetGUI_WRT_SelectedCRM shows the link.
                if (this.ContactCRM_Current == "MS Dynamics 365")
                {
                    CRMHelperCls.OpenLogCall_inBrowser(_Contact, this.ContactCRM_Current);
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }
        #endregion  Open LogCall Activity
        #region Create Contact
        private void OpenCreateContactForm()
        {
            try
            {
                // The first name opens the browser with the number and an empty third argument;
                // the other two show frmCreateNewContact modally, and ShowDialog blocks this click
                // handler until that form closes.
                if (this.ContactCRM_Current == "HubSpot")
                {
                    CRMHelperCls.OpenCreateContact_inBrowser(this.CliExt.Trim(), this.ContactCRM_Current, "");
                }
                else if (this.ContactCRM_Current == "Freshdesk")
                {
                    frmCreateNewContact frm = new frmCreateNewContact(CliExt.Trim(), ContactCRM_Current);
                    frm.ShowDialog();
                }
                else if (this.ContactCRM_Current == "Pipedrive")
                {
                    frmCreateNewContact frm = new frmCreateNewContact(CliExt.Trim(), ContactCRM_Current);
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }
        #endregion Create Contact
        private void SetGUI_WRT_SelectedCRM()
        {
            try
            {
                // Resetting first lets each branch only turn on what applies; with no link shown,
                // the Desktop label moves left to x 76.
                DefaultGUI();
                if (this.ContactCRM_Current == "MS Dynamics 365")
                {
                    // The log-call link takes the row at y 63, so the Desktop label moves back
                    // right to x 273.
                    lbl_LogCall.Visible = true;
                    lbl_LogCall.Location = new System.Drawing.Point(76, 63);
                    lbl_Desktop.Location = new System.Drawing.Point(273, 64);
                }
                else if (this.ContactCRM_Current == "HubSpot")
                {
                    // The create-contact link appears only when no contact was found, and it takes
                    // the same slot as the log-call link.
                    if (contact == null)
                    {
                        lbl_CreateContact.Visible = true;
                        lbl_CreateContact.Location = new System.Drawing.Point(76, 63);
                        lbl_Desktop.Location = new System.Drawing.Point(273, 64);
                    }
                }
                else if (this.ContactCRM_Current == "Freshdesk")
                {
                    if (contact == null)
                    {
                        lbl_CreateContact.Visible = true;
                        lbl_CreateContact.Location = new System.Drawing.Point(76, 63);
                        lbl_Desktop.Location = new System.Drawing.Point(273, 64);
                    }
                }
                else if (this.ContactCRM_Current == "Pipedrive")
                {
                    if (contact == null)
                    {
                        lbl_CreateContact.Visible = true;
                        lbl_CreateContact.Location = new System.Drawing.Point(76, 63);
                        lbl_Desktop.Location = new System.Drawing.Point(273, 64);
                    }
                }

            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        private void DefaultGUI()
        {
            try
            {
                lbl_LogCall.Visible = false;
                // Moves the Desktop label to the left column, the layout kept when neither action
                // link is visible.
                lbl_Desktop.Location = new System.Drawing.Point(76, 64);

                lbl_CreateContact.Visible = false;
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

    }
}
