using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Net.Http;

namespace ElleLix
{
    public partial class frmTransferCallInput : Form
    {
        /// <summary>
        /// Dial string read after the dialog closes; it holds the selected row's number, or the
        /// active textbox's text when no row is selected, always trimmed.
        /// </summary>
        public string str_NumToCall = string.Empty;
        /// <summary>
        /// Set these before the form is shown; Load reads them once to pick the visible input row.
        /// </summary>
        public bool isAttendedTransferCall = false;
        public bool isConferenceCall = false;
        public frmTransferCallInput()
        {
            InitializeComponent();
        }

        private void frmTransferCallInput_Load(object sender, EventArgs e)
        {
            try
            {
                //Set the default selection for the CallType combo boxes to 'All'
                cmb_NumberType.SelectedIndex = 0;
                // Setting SelectedIndex raises SelectedIndexChanged, so each of these assignments
                // reruns the filter with the current text.
                cmb_AC_NumberType.SelectedIndex = 0;
                cmb_Conference_NumberType.SelectedIndex = 0;

                //Add the rowchanged event handler for the datagridview of the usercontrol
                userControlTransferDirectory1.dgv_data.SelectionChanged += new EventHandler(dgv_data_SelectionChanged);

                userControlTransferDirectory1.dgv_data.Columns["colDialIamge"].Visible = false;
                // Null here makes empty status cells draw nothing instead of the column's default
                // placeholder.
                userControlTransferDirectory1.dgv_data.Columns["colStatus"].DefaultCellStyle.NullValue = null;

                userControlTransferDirectory1.setStatus();

                // Rows 0, 1 and 2 hold the attended, blind and conference inputs; height 0 hides a
                // row, leaving one 31 px input row above the directory. Conference is tested
                // first, so it wins when both flags are set.
                if (isConferenceCall)//If this is a conference call form
                {
                    tlp_Main.RowStyles[0].Height = 0;
                    tlp_Main.RowStyles[1].Height = 0;
                    tlp_Main.RowStyles[2].Height = 31;
                    this.Text = "Conference Call";
                }
                else if (isAttendedTransferCall)//if this is an attended transfer call
                {
                    tlp_Main.RowStyles[0].Height = 31;
                    tlp_Main.RowStyles[1].Height = 0;
                    tlp_Main.RowStyles[2].Height = 0;
                    this.Text = "Transfer Call";
                }
                else
                {
                    tlp_Main.RowStyles[0].Height = 0;
                    tlp_Main.RowStyles[1].Height = 31;
                    tlp_Main.RowStyles[2].Height = 0;
                    this.Text = "Transfer Call";
                }
            }
            catch (Exception ex)
            {

            }
        }

        private void dgv_data_SelectionChanged(object sender, EventArgs e)//Event handler for handling row selection of the contact data gridview
        {
            try
            {
                if (userControlTransferDirectory1.dgv_data.SelectedCells.Count > 0)
                {
                    // Only the first selected cell counts, so a multi-cell selection dials that
                    // cell's row.
                    int selectedrowindex = userControlTransferDirectory1.dgv_data.SelectedCells[0].RowIndex;

                    DataGridViewRow selectedRow = userControlTransferDirectory1.dgv_data.Rows[selectedrowindex];

                    // A null cell value throws here; the catch logs it and str_NumToCall keeps its
                    // previous value.
                    String number = selectedRow.Cells["colNumber"].Value.ToString().Trim();
                    string name = selectedRow.Cells["colName"].Value.ToString().Trim();

                    str_NumToCall = number.Trim();

                    userControlTransferDirectory1.lbl_SelectedData.Text = name + " , " +  number;
                }
                else
                {
                    userControlTransferDirectory1.lbl_SelectedData.Text = "";
                    // Attended is tested before conference here, the reverse of the order in Load.
                    str_NumToCall = isAttendedTransferCall ? tb_AC_Number.Text.Trim() : isConferenceCall ? tb_ConfNumber.Text.Trim() : tb_Number.Text.Trim();
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Shared by all three textboxes and, through the combo handler, all three combos; sender
        /// and e are never read, so null may be passed.
        /// </summary>
        private void tb_Number_TextChanged(object sender, EventArgs e)//Event handler for the phone number textbox text change
        {
            try
            {
                // The mode flags pick which input row supplies the type and the text; a type other
                // than the three listed leaves the filter unchanged.
                String selectedNumberType = string.Empty;
                String enteredNumber = string.Empty;

                if (isAttendedTransferCall)//If the form is for an attended transfer call
                {
                    selectedNumberType = cmb_AC_NumberType.SelectedItem.ToString().Trim();
                    enteredNumber = tb_AC_Number.Text.Trim();
                }
                else if (isConferenceCall)//If the form is for a conference call
                {
                    selectedNumberType = cmb_Conference_NumberType.SelectedItem.ToString().Trim();
                    enteredNumber = tb_ConfNumber.Text.Trim();
                }
                else//If the form is for a normal call transfer
                {
                    selectedNumberType = cmb_NumberType.SelectedItem.ToString().Trim();
                    enteredNumber = tb_Number.Text.Trim();
                }

                //Apply the filter based on the selected number type and the entered text
                if (selectedNumberType.Equals("All"))
                {
                    (userControlTransferDirectory1.dgv_data.DataSource as System.Data.DataTable).DefaultView.RowFilter =
                        string.Format("(Name LIKE '{0}%' OR Name LIKE '%{0}%' OR Number LIKE '{0}%' OR Number LIKE '%{0}%') And Visible = '1' ", EscapeFilterValue(enteredNumber));
                    userControlTransferDirectory1.setStatus();
                }
                else if (selectedNumberType.Equals("Extension"))
                {
                    (userControlTransferDirectory1.dgv_data.DataSource as System.Data.DataTable).DefaultView.RowFilter =
                        string.Format("(Name LIKE '{0}%' OR Name LIKE '%{0}%' OR Number LIKE '{0}%' OR Number LIKE '%{0}%') And Visible = '1' AND Type = 'ext' ", EscapeFilterValue(enteredNumber));
                    userControlTransferDirectory1.setStatus();
                }
                else if (selectedNumberType.Equals("Directory"))
                {
                    (userControlTransferDirectory1.dgv_data.DataSource as System.Data.DataTable).DefaultView.RowFilter =
                        string.Format("(Name LIKE '{0}%' OR Name LIKE '%{0}%' OR Number LIKE '{0}%' OR Number LIKE '%{0}%') And Visible = '1' AND Type = 'dir' ", EscapeFilterValue(enteredNumber));
                }

                //If there is no row selected from the dgv then update the phone number as the dial string
                //Check for the row select index in the grview;This also practically gives the count of visible rows in the dgv
                int indexofrowselected = -1; //Initialize to -1
                try
                {
                    // With no selected cell the indexer throws, and the empty catch leaves the
                    // index at -1.
                    indexofrowselected = userControlTransferDirectory1.dgv_data.SelectedCells[0].RowIndex;
                }
                catch (Exception ex1)
                {

                }


                // A row still selected after refiltering keeps its number as the dial string; the
                // typed text is used only when none is selected.
                if (indexofrowselected == -1)//No row selected in the view
                {
                    //Set the phone number that is currently in the number textbox as the number to dial
                    if (isAttendedTransferCall)//If the number is for an attended transfer call
                    {
                        str_NumToCall = tb_AC_Number.Text.Trim();
                    }
                    else if (isConferenceCall)//If the number is for a conference call
                    {
                        str_NumToCall = tb_ConfNumber.Text.Trim();
                    }
                    else//If the number is for a normal call transfer
                    {
                        str_NumToCall = tb_Number.Text.Trim();
                    }
                    
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        //Escape quotes and LIKE wildcards so the entered text is matched literally in the row filter
        private static string EscapeFilterValue(string value)
        {
            // Null or empty gives bare '%' patterns, which match every visible row.
            if (string.IsNullOrEmpty(value))
                return string.Empty;

            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                // In a RowFilter LIKE, * and % are wildcards and a bracketed character is literal,
                // so "50%" becomes "50[%]"; a quote is doubled, so "O'Neil" becomes "O''Neil".
                if (c == '*' || c == '%' || c == '[' || c == ']')
                    sb.Append('[').Append(c).Append(']');
                else if (c == '\'')
                    sb.Append("''");
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        private void cmb_NumberType_SelectedIndexChanged(object sender, EventArgs e)//Event handler for the call type combo box
        {
            //Apply the filter for the number type and the transfer number
            try
            {
                // Reruns the filter for the newly chosen type against the current text.
                tb_Number_TextChanged(null, null);
            }
            catch (Exception ex)
            {

            }
        }
    }
}
