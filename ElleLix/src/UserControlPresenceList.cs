/*
 * Shows the presence rows of frmMain.dataTablePresence in dlv_data and narrows them by writing
 * RowFilter expressions on that table's DefaultView. Search text goes through TimedFilter while
 * non-blank and through Set_Filter_Combined otherwise; the group range comes from cBox_Start and
 * cBox_End, which Load_GroupRange binds and ApplyRange_Filter reads. Several members read or write
 * state on frmMain: Presencevalue, PresenceRange_StartValue, PresenceRange_EndValue and the data
 * table. cmb_View picks a renderer and tile size and saves the chosen index as the "ListView"
 * setting, which the Load handler reads back.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BrightIdeasSoftware;
using System.Drawing;
using System.Configuration;

using LogApp;


namespace ElleLix
{
    public partial class UserControlPresenceList : UserControl
    {
        /// <summary>
        /// Text of the extra "no bound" row shown in both range comboboxes; ApplyRange_Filter turns
        /// it back into an empty string, and GetSelectedValue falls back to its row.
        /// </summary>
        private string ComboboxEmptyString = " - None - ";

        public UserControlPresenceList()
        {
            try
            {
                InitializeComponent();
                // Runs after InitializeComponent, so it replaces the designer's Font scaling mode
                // and the control's layout is no longer scaled automatically.
                this.AutoScaleMode = AutoScaleMode.None;

                setAllPresenceSatusImage();


            }
            catch (Exception ex) { Log4Net.WriteLog(ex.ToString(), LogType.Error); }

        }



        /// <summary>
        /// Filter the dlv "txt" string 
        /// </summary>
        public void TimedFilter(ObjectListView olv, string txt, int matchKind)
        {
            try
            {
                // Doubling single quotes escapes them for DataView filter syntax, so O'Neil
                // becomes O''Neil instead of ending the literal; null becomes "", giving LIKE '%'.
                string filterTxt = (txt ?? "").Replace("'", "''");

                // This replaces the whole RowFilter, so a group range is not part of it while
                // search text is present; with Presencevalue false, rows must also have Visible =
                // '1'. Example: txt "12" gives "Number LIKE '12%' or Name LIKE '12%'".
                if (frmMain.Presencevalue == true)
                    frmMain.dataTablePresence.DefaultView.RowFilter = string.Format("Number LIKE '{0}%' or Name LIKE '{0}%' ", filterTxt);
                else
                    frmMain.dataTablePresence.DefaultView.RowFilter = string.Format("(Number LIKE '{0}%' or Name LIKE '{0}%') and Visible = '1' ", filterTxt);

                // Rows.Count is the table's full count; it is not reduced by the view filter.
                Log4Net.WriteLog("FillPresense:" + frmMain.dataTablePresence.Rows.Count.ToString(), LogType.Info);


            }
            catch (Exception ex) { Log4Net.WriteLog(ex.ToString(), LogType.Error); }

        }
        /// <summary>
        /// Event - when "Search" textbox value changed
        ///         Filter by the search text, or reapply the group range when it is empty
        /// </summary>
        private void searchTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Whitespace-only text counts as empty, and the stored group range is applied
                // again instead.
                if (!String.IsNullOrWhiteSpace(searchTextBox.Text.Trim()))
                    TimedFilter(dlv_data, searchTextBox.Text.Trim(), 0);
                else
                {
                    Set_Filter_Combined(frmMain.PresenceRange_StartValue, frmMain.PresenceRange_EndValue, searchTextBox.Text);
                }
            }
            catch (Exception ex) { Log4Net.WriteLog(ex.ToString(), LogType.Error); }
        }


        public void setAllPresenceSatusImage()
        {
            try
            {

                // Tile size set here is replaced once cmb_View picks a view in the Load handler.
                this.dlv_data.ItemRenderer = new BusinessCardRenderer();
                this.dlv_data.TileSize = new Size(100, 50);

                // A single 25x25 bitmap is built once and returned by the getter for every row, so
                // each dial cell shows the same image.
                Bitmap dial = new Bitmap(Properties.Resources.play, new Size(25, 25));
                this.coldialimage.ImageGetter =
                    delegate(object row)
                    {
                        return dial;
                    };
            }
            catch (Exception ex)
            {

            }
        }

        private void cmb_View_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Indexes follow the order of cmb_View's items: 0 and 3 and 2 all use Tile view
                // with different renderers and tile heights (48, 62, 76), while 1 switches to
                // Details with clickable headers and keeps the current ItemRenderer. The index is
                // saved so the Load handler restores it.
                switch (cmb_View.SelectedIndex)
                {
                    case 0:
                        this.dlv_data.HeaderStyle = ColumnHeaderStyle.None;
                        this.dlv_data.ItemRenderer = null;
                        this.dlv_data.TileSize = new Size(110, 48);
                        this.dlv_data.ItemRenderer = new BusinessCardRenderer();
                        this.dlv_data.View = View.Tile;
                        ConfigSettings.SaveSetting("ListView", "0");

                        break;
                    case 1:
                        this.dlv_data.HeaderStyle = ColumnHeaderStyle.Clickable;
                        this.dlv_data.View = View.Details;
                        ConfigSettings.SaveSetting("ListView", "1");

                        break;
                    case 2:
                        this.dlv_data.HeaderStyle = ColumnHeaderStyle.None;
                        this.dlv_data.ItemRenderer = null;
                        this.dlv_data.TileSize = new Size(110, 76);
                        this.dlv_data.ItemRenderer = new ItemRenderLargeIcon();
                        this.dlv_data.View = View.Tile;
                        ConfigSettings.SaveSetting("ListView", "2");

                        break;
                    case 3:
                        this.dlv_data.HeaderStyle = ColumnHeaderStyle.None;
                        this.dlv_data.ItemRenderer = null;
                        this.dlv_data.TileSize = new Size(110, 62);
                        this.dlv_data.ItemRenderer = new ItemRenderDetail();
                        this.dlv_data.View = View.Tile;
                        ConfigSettings.SaveSetting("ListView", "3");

                        break;
                }
            }
            catch (Exception ex) { }
        }

        private void UserControlPresenceList_Load(object sender, EventArgs e)
        {
            try
            {
                // A missing "ListView" key or a non-numeric value throws here, and the catch then
                // skips the image list setup below.
                int listView = Convert.ToInt32(ConfigurationManager.AppSettings["ListView"].Trim());
                // Values outside 0 to 5 fall back to 1, Detailed View; setting SelectedIndex
                // raises cmb_View_SelectedIndexChanged, which applies that view and saves it
                // again.
                if ((listView > -1) && (listView < 6))
                { cmb_View.SelectedIndex = listView; }
                else
                { cmb_View.SelectedIndex = 1; }

                // Images are added by key at 30x30, and this list becomes the list view's large
                // image list.
                imageList1.ImageSize = new System.Drawing.Size(30, 30);
                imageList1.Images.Add("S_Busy", Properties.Resources.S_Busy);
                imageList1.Images.Add("S_Hold", Properties.Resources.S_Hold);
                imageList1.Images.Add("S_Idle", Properties.Resources.S_Idle);
                imageList1.Images.Add("S_Ringing", Properties.Resources.S_Ringing);
                imageList1.Images.Add("S_Unavailable", Properties.Resources.S_Unavailable);
                imageList1.Images.Add("play", Properties.Resources.play);

                this.dlv_data.LargeImageList = imageList1;
            }
            catch (Exception ex) { }
        }


        /// <summary>
        /// Display Calendar detail as tooltip
        /// </summary>
        private void dlv_data_CellToolTipShowing(Object sender, ToolTipShowingEventArgs e)
        {
            try
            {
                // Only Details view with the calendar column gets a custom tooltip; Tag is an
                // object, so == compares references and matches the same "colCalendar" literal the
                // designer assigned.
                if (dlv_data.View == View.Details)
                {
                    if (dlv_data.Columns[e.ColumnIndex].Tag == "colCalendar")
                    {
                        DataRow dr = ((DataRowView)e.Item.RowObject).Row;
                        // Row values are read by position: index 7 is split on commas into tooltip
                        // lines and index 6 equal to "N/A" leaves the tooltip unchanged. Example:
                        // "Review, Room 2" adds the lines "Review" and "Room 2".
                        string[] CalendarDetail = dr.ItemArray[7].ToString().Split(',');
                        if (!dr.ItemArray[6].ToString().Equals("N/A"))
                        {
                            e.StandardIcon = ToolTipControl.StandardIcons.Info;
                            e.Title = "In Meeting";
                            if (CalendarDetail.Length > 0)
                                foreach (string str in CalendarDetail)
                                    e.Text = e.Text + str.Trim() + System.Environment.NewLine;
                        }
                    }
                }
            }
            catch (Exception ex) { }
        }


        public void Load_GroupRange(DataTable SourceTable)

        {
            try

            {
                // The sentinel row is added to the caller's table itself before the copies are
                // made, so both comboboxes contain it.
                DataRow row_empty = SourceTable.NewRow();
                row_empty["Number"] = ComboboxEmptyString;
                SourceTable.Rows.Add(row_empty);


                // Each combobox gets its own copy, so each has its own currency position and
                // choosing in one does not move the other.
                DataTable dt_Start = SourceTable.Copy();
                this.cBox_Start.DataSource = dt_Start.DefaultView;

                this.cBox_Start.DisplayMember = "Number";
                this.cBox_Start.BindingContext = this.BindingContext;

                DataTable dt_End = SourceTable.Copy();
                this.cBox_End.DataSource = dt_End.DefaultView;
                this.cBox_End.DisplayMember = "Number";
                this.cBox_End.BindingContext = this.BindingContext;

                // A saved value that is blank or not found selects the sentinel row.
                DataRowView SelectedValue_Start = GetSelectedValue(dt_Start, frmMain.PresenceRange_StartValue, ComboboxEmptyString);
                if (this.cBox_Start.Items.Contains(SelectedValue_Start))
                {
                    this.cBox_Start.SelectedItem = SelectedValue_Start;
                }



                DataRowView SelectedValue_End = GetSelectedValue(dt_End, frmMain.PresenceRange_EndValue, ComboboxEmptyString);
                if (this.cBox_End.Items.Contains(SelectedValue_End))
                {
                    this.cBox_End.SelectedItem = SelectedValue_End;
                }

            }

            catch (Exception ex)
            {

                Log4Net.WriteLog(ex.ToString(), LogType.Error);
            }

        }




        /// <summary>
        /// Finds the row whose Number equals SelectedValue, else the row holding EmptyValue, and
        /// returns the DefaultView item at that row's table index. Returns null if the EmptyValue
        /// row is absent, since First throws and the catch logs it.
        /// </summary>
        private DataRowView GetSelectedValue(DataTable dtdata, string SelectedValue, string EmptyValue)
        {
            DataRowView drv_SelectedValue = null;

            try
            {
                DataRow dr_EmptyValue = dtdata.Select("Number = '" + EmptyValue + "'").First();
                DataRow dr_Value = dr_EmptyValue;
                if ((!String.IsNullOrWhiteSpace(SelectedValue)) && (SelectedValue != EmptyValue) && (dtdata.Select("Number = '" + SelectedValue + "'").Any()))
                {
                    dr_Value = dtdata.Select("Number = '" + SelectedValue + "'").First();
                }
                // Table index and view index line up here because the copied table's default view
                // has no sort or filter applied.
                drv_SelectedValue = dtdata.DefaultView[dtdata.Rows.IndexOf(dr_Value)];

            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.Error);
            }

            return drv_SelectedValue;




        }




        private void lbl_ApplyRange_Click(object sender, EventArgs e)
        {
            try
            {
                ApplyRange_Filter();

            }
            catch (Exception ex) { Log4Net.WriteLog(ex.ToString(), LogType.Error); }

        }


        private void btn_ApplyRange_Click(object sender, EventArgs e)
        {
        }



        public void ApplyRange_Filter()
        {
            try
            {
                string rngStart = cBox_Start.Text.ToString();
                string rngEnd = cBox_End.Text.ToString();

                // The sentinel means "no bound", stored and saved as an empty string.
                if (rngStart == ComboboxEmptyString)
                    rngStart = "";
                if (rngEnd == ComboboxEmptyString)
                    rngEnd = "";

                // Values are stored before the search box is cleared, because clearing raises
                // searchTextBox_TextChanged, which reads these fields to rebuild the filter.
                frmMain.PresenceRange_StartValue = rngStart;
                frmMain.PresenceRange_EndValue = rngEnd;

                searchTextBox.Text = String.Empty;

                Set_Filter_Combined(rngStart, rngEnd, searchTextBox.Text);


                // Saved settings let the range be restored later as PresenceRange_StartValue and
                // PresenceRange_EndValue.
                ConfigSettings.SaveSetting("PresenceRange_StartValue", rngStart);
                ConfigSettings.SaveSetting("PresenceRange_EndValue", rngEnd);
                Log4Net.WriteLog("Presense Group Filter Applied: Saving Group Range: RngStart [ " + rngStart + " ] RngEnd [ " + rngEnd + " ] ", LogType.Info);

            }
            catch (Exception ex) { Log4Net.WriteLog(ex.ToString(), LogType.Error); }

        }


        private void Range_Filter(string StartRange, string EndRange)
        {
        }


        /// <summary>
        /// Builds "range and search" with an optional Visible test and sets it as the whole
        /// RowFilter; either range bound may be blank. Example: start "100", end "" and empty
        /// search give "Number &gt;= '100' and  ( Number LIKE '%' or Name LIKE '%' ) ", plus " and
        /// Visible = '1' " when Presencevalue is false.
        /// </summary>
        private void Set_Filter_Combined(string StartRange, string EndRange, string SearchTxt)
        {
            try
            {
                string Filter_Range = "";

                if (string.IsNullOrWhiteSpace(StartRange) && string.IsNullOrWhiteSpace(EndRange))
                {
                    Filter_Range = "";
                }
                else if ((!string.IsNullOrWhiteSpace(StartRange)) && (string.IsNullOrWhiteSpace(EndRange)))
                {
                    Filter_Range = "Number >= '" + StartRange + "'";
                }
                else if ((!string.IsNullOrWhiteSpace(EndRange)) && (string.IsNullOrWhiteSpace(StartRange)))
                {
                    Filter_Range = "Number <= '" + EndRange + "'";
                }
                else
                {
                    Filter_Range = "Number >= '" + StartRange + "' and Number <= '" + EndRange + "'";
                }



                // Empty search text yields LIKE '%', which matches every non-null Number or Name.
                string Filter_Search = string.Format(" ( Number LIKE '{0}%' or Name LIKE '{0}%' ) ", SearchTxt);

                if (string.IsNullOrWhiteSpace(Filter_Range))
                    Filter_Range = Filter_Search;

                else
                    Filter_Range = Filter_Range + " and " + Filter_Search + " ";

                // When Presencevalue is true, rows are shown whatever their Visible value is.
                if (frmMain.Presencevalue == false)
                    Filter_Range = Filter_Range + " and Visible = '1' ";


                frmMain.dataTablePresence.DefaultView.RowFilter = string.Format(Filter_Range);

                Log4Net.WriteLog("Presense Filter Applied: StartRange [ " + StartRange + " ] EndRange [ " + EndRange + " ]  SearchTxt [ " + SearchTxt + " ] ", LogType.Info);
                Log4Net.WriteLog("Presense Filter Applied: Filter [ " + Filter_Range + " ] ", LogType.Info);
            }
            catch (Exception ex) { Log4Net.WriteLog(ex.ToString(), LogType.Error); }
        }
    }
}
