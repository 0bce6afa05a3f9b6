/*
 * A borderless, always-on-top popup lists several CRM contacts that match one caller number and
 * lets the user open a contact, or for MS Dynamics 365 a call-log page, in the browser. The
 * constructor stores the caller number, the contact list and the CRM name, builds the controls and
 * creates the slide-in timer. OnLoad works out the final position in the lower-right corner of the
 * primary screen, places the form one form-width to the right of it, and starts the timer after
 * base.OnLoad has raised Load, which fills the grid. Each row is tagged with its contact's ID, and
 * a click uses that ID to set CRMHelperCls.ContactCurrent before opening the chosen page.
 */
using ElleLix.Office365;
using LogApp;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ElleLix.CRMPopups {

    public partial class frmPopAlertMultiple : Form {

        private int startPosYForCreateNewForm;
        private int startPosXForCreateNewForm;

        /// <summary>
        /// Created in InitializePopupOpening, started in OnLoad and stopped by timer_Tick once the
        /// form reaches its final X.
        /// </summary>
        private Timer timer;

        #region"Form_Moving_MembersDecleration"
        /// <summary>
        /// Current animation position: X falls by 10 on each tick, starting from startPosXFinal
        /// plus the form width, while Y stays at startPosYFinal.
        /// </summary>
        int startPosX;
        int startPosY;
        /// <summary>
        /// Target top-left corner, 15 pixels up and left of the corner from
        /// Single_ScreenCoordinate.
        /// </summary>
        private int startPosYFinal;
        private int startPosXFinal;
        #endregion

        String CliExt = "";        
        List<GenericContactUser> contacts = new List<GenericContactUser>();
        /// <summary>
        /// Exact, case-sensitive CRM names compared against this value decide whether the grid is
        /// filled, what the second column says and what a click opens.
        /// </summary>
        String ContactCRM_Current =string.Empty;

        /// <summary>
        /// InitializePopupOpening has to run here because OnLoad starts the timer it creates.
        /// Exceptions are logged and not rethrown, so the caller gets a form object even when setup
        /// fails.
        /// </summary>
        public frmPopAlertMultiple(String CLI,List<GenericContactUser> contactstemp, String searched_ContactCRM, int interval_Close) {

            try {
                CliExt = CLI;                
                ContactCRM_Current = searched_ContactCRM;
                contacts = contactstemp;
                InitializeComponent();
                Log4Net.WriteLog("frmPopAlertMultiple Initialized.", LogType.FILE);
                InitializePopupOpening();
            }
            catch (Exception ex) {
                Log4Net.WriteLog(ex.ToString(), LogType.FILE);
            }
        }
        
        #region"Form_Moving"

        private void InitializePopupOpening() {

            try {
                this.TopMost = true;
                ShowInTaskbar = false;

                timer = new Timer();
                timer.Interval = 5;
                timer.Tick += timer_Tick;                                
            }
            catch (Exception ex) {
                Log4Net.WriteLog(ex.ToString(), LogType.FILE);
            }
        }

        void timer_Tick(object sender, EventArgs e) {

            // Example: with a form width of 410 the start is startPosXFinal + 410, so the 41st
            // tick reaches the target. The <= test snaps to the exact target when the width is not
            // a multiple of 10.
            startPosX -= 10;
            if (startPosX <= startPosXFinal) {
                SetDesktopLocation(startPosXFinal, startPosY);
                Refresh();
                timer.Stop();
                return;
            }
            SetDesktopLocation(startPosX, startPosY);
            Refresh();
        }

        protected override void OnLoad(EventArgs e) {
            // Example: a 1920x1040 working area and a 410x200 form give (1505, 840), a final point
            // of (1490, 825) and a start X of 1900.
            Point point = Single_ScreenCoordinate(this);
            startPosXFinal = point.X;
            startPosYFinal = point.Y;
            startPosXFinal -= 15;
            startPosYFinal -= 15;
            startPosX = startPosXFinal + this.Width;
            startPosY = startPosYFinal;

            // The form is moved to its off-target start before base.OnLoad raises Load and before
            // the timer runs.
            SetDesktopLocation(startPosX, startPosY);

            base.OnLoad(e);
            timer.Start();
        }

        #endregion

        #region"ScreenCoordinate"

        /// <summary>
        /// Returns the top-left point that puts the form against the bottom-right of the primary
        /// working area, leaving 5 extra pixels on the right. If anything throws, it falls back to
        /// (20, 20).
        /// </summary>
        private System.Drawing.Point Single_ScreenCoordinate(Form FormRef) {
            Point P = new Point(20, 20);
            try {
                int ScWidth = Screen.PrimaryScreen.WorkingArea.Width;
                int ScHeight = Screen.PrimaryScreen.WorkingArea.Height;

                int winWidth = FormRef.Width + 5;
                int winHeight = FormRef.Height;

                int winX = ScWidth - winWidth;
                int winY = ScHeight - winHeight;
                P = new Point(winX, winY);
            } catch (Exception ex) {
                P = new Point(20, 20);
                Log4Net.WriteLog(ex.ToString(), LogType.FILE);
            }
            return P;
        }

        #endregion

        #region"Close"
        public void CloseMultipleAlertForm() {
            try {
                // Calls from other threads are marshalled onto the UI thread, where this method
                // runs again and takes the Close branch.
                if (this.InvokeRequired) {
                    this.Invoke(new DelegateUpdateClose(CloseMultipleAlertForm));
                }
                else {
                    this.Close();
                }
            } catch (Exception ex) {
                Log4Net.WriteLog(ex.ToString(), LogType.FILE);
            }
        }
        private delegate void DelegateUpdateClose();
        #endregion

        #region"FormLoad"
        private void frmPopAlert_Load(object sender, EventArgs e) {

            try {
                lbl_phonenum.Text = CliExt.Trim();

                LoadDataGrid();
            } catch (Exception ex) {
                Log4Net.WriteLog(ex.ToString(), LogType.FILE);
            }
        }
       
        #endregion

        #region"DataGridView"
        public void LoadDataGrid() {

            try {
                // Any CRM name other than these four leaves the grid empty. The second-column text
                // is worked out once and shared by every row.
                if (ContactCRM_Current == "MS Dynamics 365" || ContactCRM_Current == "HubSpot" || ContactCRM_Current == "Freshdesk" || ContactCRM_Current=="Pipedrive") {
                    String col2text = Get_Column2Text();
                    foreach (GenericContactUser contact in contacts) {
                        try {
                            int rowIndex = dataGridView1.Rows.Add();
                            dataGridView1.Rows[rowIndex].Cells["ContactLogo"].Value = ElleLix.Properties.Resources.Dummy_10;                            
                            String fname = string.Empty;
                            String lname = string.Empty;
                            if (contact.FirstName != null) {
                                fname = contact.FirstName.Trim();
                            }
                            if (contact.LastName != null) {
                                lname = contact.LastName.ToString().Trim();
                            }
                            // Example: FirstName "Ann" and LastName null give "Ann " and then
                            // "Ann" after the final Trim. If both names are empty, combined is "
                            // ", which counts as whitespace, so DisplayName is used if present.
                            string combined = fname.Trim() + " " + lname.Trim();
                            if (String.IsNullOrWhiteSpace(combined) && contact.DisplayName != null) {
                                combined = contact.DisplayName.ToString().Trim();
                            }
                            dataGridView1.Rows[rowIndex].Cells["FullName"].Value = combined.Trim();                            
                            dataGridView1.Rows[rowIndex].Cells["Select"].Value = col2text;
                            // Rows.Add appends and user-added rows are turned off, so the last row
                            // is the one just added. If ContactID is null this line throws, and
                            // the catch below logs it and leaves that row without a tag.
                            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Tag = contact.ContactID.Trim();
                        }
                        catch (Exception ex) {
                            // Catching per contact means one bad entry does not stop the remaining
                            // rows from loading.
                            Log4Net.WriteLog(ex.ToString(), LogType.FILE);
                        }

                    }

                }
            } catch (Exception ex) {
                Log4Net.WriteLog(ex.ToString(), LogType.FILE);
            }
        }

        #endregion

        #region"DataGridView" 

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            try {
                // Column 1 is FullName and column 2 is Select, following the AddRange order. A
                // negative RowIndex means the click was outside the data rows, and clicks on the
                // logo column do nothing.
                if (e.RowIndex >= 0 && e.ColumnIndex == 1) {

                    // Set_Contact_Current resolves the tagged ID against the contact list into the
                    // shared CRMHelperCls.ContactCurrent, which the next line reads.
                    CRMHelperCls.Set_Contact_Current(dataGridView1.Rows[e.RowIndex].Tag as String, contacts);
                    
                    OpenContactForm(CRMHelperCls.ContactCurrent);
                }
                else if (e.RowIndex >= 0 && e.ColumnIndex == 2) {

                    CRMHelperCls.Set_Contact_Current(dataGridView1.Rows[e.RowIndex].Tag as String, contacts);

                    Open_Column2_Form(CRMHelperCls.ContactCurrent);
                }

            } catch (Exception ex) {
                Log4Net.WriteLog(ex.ToString(), LogType.FILE);
            }
        }

        /// <summary>
        /// Reads CRMHelperCls.ContactCurrent rather than _Contact. From the click handler both hold
        /// the same contact.
        /// </summary>
        private void Open_Column2_Form(GenericContactUser _Contact) {
            try {
                if (ContactCRM_Current == "MS Dynamics 365") {
                    OpenLogCallForm(CRMHelperCls.ContactCurrent);
                }
                else {
                    OpenContactForm(CRMHelperCls.ContactCurrent);
                }
            } catch (Exception ex) {
                Log4Net.WriteLog(ex.ToString(), LogType.FILE);
            }
        }
        /// <summary>
        /// Opens the contact in the browser for the four CRMs that the grid loads. Workbooks and
        /// any other name do nothing.
        /// </summary>
        private void OpenContactForm(GenericContactUser _Contact) {
            try {
                
                if (ContactCRM_Current == "MS Dynamics 365") {
                    CRMHelperCls.OpenContact_inBrowser(_Contact, ContactCRM_Current);
                }
                else if (ContactCRM_Current == "Workbooks") {

                }else if (ContactCRM_Current == "HubSpot")  {
                    CRMHelperCls.OpenContact_inBrowser(_Contact, ContactCRM_Current);
                }
                else if (ContactCRM_Current == "Freshdesk") {
                    CRMHelperCls.OpenContact_inBrowser(_Contact, ContactCRM_Current);
                }
                else if(ContactCRM_Current=="Pipedrive") {
                    CRMHelperCls.OpenContact_inBrowser(_Contact, ContactCRM_Current);   
                }
                
            } catch (Exception ex) {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogType.FILE);
            }
        }
        private void OpenLogCallForm(GenericContactUser _Contact) {
            try {
                if (ContactCRM_Current == "MS Dynamics 365") {
                    CRMHelperCls.OpenLogCall_inBrowser(_Contact, ContactCRM_Current);
                }
                else if (ContactCRM_Current == "Workbooks") {

                }
                
            } catch (Exception ex) {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogType.FILE);
            }
        }
        /// <summary>
        /// Returns "Call Activity" only for MS Dynamics 365, matching Open_Column2_Form's call-log
        /// branch. Every other CRM gets "Open".
        /// </summary>
        private String Get_Column2Text() {
            String data = "Open";
            try {
                if (ContactCRM_Current == "MS Dynamics 365") {
                    data = "Call Activity";
                }
                else if (ContactCRM_Current == "Workbooks") {

                }
                
            } catch (Exception ex) {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogType.FILE);
            }
            return data;
        }
        #endregion

        #region"Forms"
        /// <summary>
        /// Closes through CloseMultipleAlertForm, so this shares its thread handling.
        /// </summary>
        private void btn_cross_Click(Object sender, EventArgs e) {
            try {
                CloseMultipleAlertForm();
            } catch (Exception ex) {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogType.FILE);
            }
        }

        #endregion
    }
}
