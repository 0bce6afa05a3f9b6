using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ElleLix.Properties;
using LogApp;

namespace ElleLix
{
    public class UserControlTransferDirectory : UserControl
    {
        #region Fields

        private IContainer components;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private Panel panel1;
        public TextBox searchTextBox;
        private Label searchLabel;
        public DataGridView dgv_data;
        public Label lbl_SelectedData;
        public DBTableLayoutPanel dbTableLayoutPanel1;
        private DataGridViewImageColumn colStatus;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colNumber;
        private DataGridViewImageColumn colDialIamge;
        private DataGridViewTextBoxColumn colType;
        private DataGridViewTextBoxColumn colVisible;

        #endregion Fields

        #region Constructor

        public UserControlTransferDirectory()
        {
            InitializeComponent();
            DoubleBuffered = true;
            AutoScaleMode = AutoScaleMode.None;
        }

        #endregion Constructor

        #region Method

        #region Search

        public void searchTextBox_TextChanged(object sender, EventArgs e)
        {
            //Filter

            try
            {
                (dgv_data.DataSource as DataTable).DefaultView.RowFilter =
                    string.Format(
                        "Name LIKE '{0}%' OR Name LIKE '%{0}%' OR Number LIKE '{0}%' OR Number LIKE '%{0}%' ",
                        EscapeLikeValue(searchTextBox.Text));
                setStatus();
            }
            catch (Exception)
            {
            }
        }

        private static string EscapeLikeValue(string value)
        {
            var builder = new StringBuilder();
            foreach (var c in value ?? string.Empty)
            {
                if (c == '[' || c == ']' || c == '*' || c == '%')
                    builder.Append('[').Append(c).Append(']');
                else if (c == '\'')
                    builder.Append("''");
                else
                    builder.Append(c);
            }
            return builder.ToString();
        }

        #endregion Search

        public void setStatus()
        {
            try
            {
                if (frmMain.dataTablePresence != null)
                {
                    Log4Net.WriteLog("FillPresense:" + frmMain.dataTablePresence.Rows.Count);
                    if (frmMain.dataTablePresence.Rows.Count > 0)
                    {
                        foreach (DataRow row in frmMain.dataTablePresence.Rows)
                        {
                            var extension = row["Number"].ToString();
                            var name = row["Name"].ToString();

                            if (frmMain.tablePeerStatus.ContainsKey(extension))
                            {
                                var image = (Image)frmMain.tablePeerStatus[extension];
                                setFormTransferTableStatus(extension, name, image);
                            }
                        }
                    }
                }
                else
                {
                    Log4Net.WriteLog("FillPresense:NULL");
                }
            }
            catch (Exception)
            {
            }
        }

        public void setFormTransferTableStatus(string extension, string name, Image image)
        {
            try
            {
                var row = dgv_data.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["colNumber"].Value.ToString().Equals(extension)).First();

                if (row.Index > -1)
                {
                    (row.Cells[0] as DataGridViewImageCell).Value = image;
                }
            }
            catch (Exception)
            {
            }
        }

        public void setFormTransferTableStatus(string extension, Image image, string visible)
        {
            try
            {
                foreach (DataRow dataRow in (dgv_data.DataSource as DataTable).Rows)
                {
                    if (dataRow["Number"].ToString().Trim().Equals(extension))
                    {
                        dataRow["Visible"] = visible;
                    }
                }
                var row =
                    dgv_data.Rows.Cast<DataGridViewRow>()
                        .Where(r => r.Cells["colNumber"].Value.ToString().Equals(extension))
                        .First();

                if (row.Index > -1)
                {
                    (row.Cells[0] as DataGridViewImageCell).Value = image;
                    row.Cells["colVisible"].Value = visible;
                    var name = row.Cells["colName"].Value.ToString();
                }
            }
            catch (Exception)
            {
            }
        }

        #region ElleLix Directory PrePaint Background

        private void dgv_data_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            try
            {
                using (Image image = Resources.peerbg)
                {
                    e.Graphics.DrawImage(image, e.RowBounds);
                }
            }
            catch
            {
            }
        }

        #endregion ElleLix Directory PrePaint Background

        #region ElleLix Directory Mouse Enter

        private void dgv_data_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (dgv_data.Columns[e.ColumnIndex].Name == "colDialIamge")
            {
                if (e.RowIndex != -1)
                {
                    dgv_data.Cursor = Cursors.Hand;
                }
            }
        }

        #endregion ElleLix Directory Mouse Enter

        #region ElleLix Directory Mouse Leave

        private void dgv_data_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (dgv_data.Columns[e.ColumnIndex].Name == "colDialIamge")
            {
                if (e.RowIndex != -1)
                {
                    dgv_data.Cursor = Cursors.Default;
                }
            }
        }

        #endregion ElleLix Directory Mouse Leave

        #endregion Method

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            this.dataGridViewImageColumn1 = new DataGridViewImageColumn();
            this.dbTableLayoutPanel1 = new DBTableLayoutPanel();
            this.panel1 = new Panel();
            this.lbl_SelectedData = new Label();
            this.searchTextBox = new TextBox();
            this.searchLabel = new Label();
            this.dgv_data = new DataGridView();
            this.colStatus = new DataGridViewImageColumn();
            this.colName = new DataGridViewTextBoxColumn();
            this.colNumber = new DataGridViewTextBoxColumn();
            this.colDialIamge = new DataGridViewImageColumn();
            this.colType = new DataGridViewTextBoxColumn();
            this.colVisible = new DataGridViewTextBoxColumn();
            this.dbTableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.dgv_data).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn1.FillWeight = 7F;
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.Image = Resources.play;
            this.dataGridViewImageColumn1.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Resizable = DataGridViewTriState.True;
            this.dataGridViewImageColumn1.ToolTipText = "Dial";
            this.dataGridViewImageColumn1.Width = 32;
            // 
            // dbTableLayoutPanel1
            // 
            this.dbTableLayoutPanel1.ColumnCount = 1;
            this.dbTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.dbTableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.dbTableLayoutPanel1.Controls.Add(this.dgv_data, 0, 1);
            this.dbTableLayoutPanel1.Dock = DockStyle.Fill;
            this.dbTableLayoutPanel1.Location = new Point(0, 0);
            this.dbTableLayoutPanel1.Name = "dbTableLayoutPanel1";
            this.dbTableLayoutPanel1.RowCount = 2;
            this.dbTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 34F));
            this.dbTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.dbTableLayoutPanel1.Size = new Size(561, 285);
            this.dbTableLayoutPanel1.TabIndex = 9;
            // 
            // panel1
            // 
            this.panel1.BackColor = SystemColors.Window;
            this.panel1.Controls.Add(this.lbl_SelectedData);
            this.panel1.Controls.Add(this.searchTextBox);
            this.panel1.Controls.Add(this.searchLabel);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(561, 34);
            this.panel1.TabIndex = 6;
            // 
            // lbl_SelectedData
            // 
            this.lbl_SelectedData.BackColor = Color.Transparent;
            this.lbl_SelectedData.Dock = DockStyle.Fill;
            this.lbl_SelectedData.Enabled = false;
            this.lbl_SelectedData.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbl_SelectedData.ForeColor = SystemColors.ControlText;
            this.lbl_SelectedData.Location = new Point(0, 0);
            this.lbl_SelectedData.Margin = new Padding(0);
            this.lbl_SelectedData.Name = "lbl_SelectedData";
            this.lbl_SelectedData.Padding = new Padding(76, 0, 0, 0);
            this.lbl_SelectedData.Size = new Size(561, 34);
            this.lbl_SelectedData.TabIndex = 2;
            this.lbl_SelectedData.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // searchTextBox
            // 
            this.searchTextBox.Location = new Point(416, 7);
            this.searchTextBox.Margin = new Padding(0);
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.Size = new Size(140, 20);
            this.searchTextBox.TabIndex = 1;
            this.searchTextBox.Visible = false;
            this.searchTextBox.TextChanged += new EventHandler(this.searchTextBox_TextChanged);
            // 
            // searchLabel
            // 
            this.searchLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.searchLabel.ForeColor = SystemColors.ControlText;
            this.searchLabel.Location = new Point(337, 0);
            this.searchLabel.Margin = new Padding(0);
            this.searchLabel.Name = "searchLabel";
            this.searchLabel.Padding = new Padding(19, 0, 0, 0);
            this.searchLabel.Size = new Size(65, 27);
            this.searchLabel.TabIndex = 0;
            this.searchLabel.Text = "Search:";
            this.searchLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.searchLabel.Visible = false;
            // 
            // dgv_data
            // 
            this.dgv_data.AllowUserToAddRows = false;
            this.dgv_data.AllowUserToDeleteRows = false;
            this.dgv_data.AllowUserToResizeColumns = false;
            this.dgv_data.AllowUserToResizeRows = false;
            this.dgv_data.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_data.BackgroundColor = Color.White;
            this.dgv_data.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dgv_data.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = Color.WhiteSmoke;
            headerStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            headerStyle.ForeColor = Color.Black;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.ControlDarkDark;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dgv_data.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgv_data.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgv_data.Columns.AddRange(new DataGridViewColumn[] {
            this.colStatus,
            this.colName,
            this.colNumber,
            this.colDialIamge,
            this.colType,
            this.colVisible});
            this.dgv_data.Dock = DockStyle.Fill;
            this.dgv_data.EnableHeadersVisualStyles = false;
            this.dgv_data.Location = new Point(0, 34);
            this.dgv_data.Margin = new Padding(0);
            this.dgv_data.MultiSelect = false;
            this.dgv_data.Name = "dgv_data";
            this.dgv_data.ReadOnly = true;
            this.dgv_data.RowHeadersVisible = false;
            this.dgv_data.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgv_data.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgv_data.Size = new Size(561, 251);
            this.dgv_data.TabIndex = 7;
            this.dgv_data.CellMouseEnter += new DataGridViewCellEventHandler(this.dgv_data_CellMouseEnter);
            this.dgv_data.CellMouseLeave += new DataGridViewCellEventHandler(this.dgv_data_CellMouseLeave);
            this.dgv_data.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this.dgv_data_RowPrePaint);
            // 
            // colStatus
            // 
            this.colStatus.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.colStatus.HeaderText = "";
            this.colStatus.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.Width = 32;
            // 
            // colName
            // 
            this.colName.DataPropertyName = "Name";
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.Resizable = DataGridViewTriState.False;
            // 
            // colNumber
            // 
            this.colNumber.DataPropertyName = "Number";
            this.colNumber.HeaderText = "Number";
            this.colNumber.Name = "colNumber";
            this.colNumber.ReadOnly = true;
            this.colNumber.Resizable = DataGridViewTriState.False;
            this.colNumber.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // colDialIamge
            // 
            this.colDialIamge.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.colDialIamge.FillWeight = 7F;
            this.colDialIamge.HeaderText = "";
            this.colDialIamge.Image = Resources.play;
            this.colDialIamge.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.colDialIamge.Name = "colDialIamge";
            this.colDialIamge.ReadOnly = true;
            this.colDialIamge.Resizable = DataGridViewTriState.True;
            this.colDialIamge.ToolTipText = "Dial";
            this.colDialIamge.Width = 32;
            // 
            // colType
            // 
            this.colType.DataPropertyName = "Type";
            this.colType.HeaderText = "Type";
            this.colType.Name = "colType";
            this.colType.ReadOnly = true;
            this.colType.Visible = false;
            // 
            // colVisible
            // 
            this.colVisible.DataPropertyName = "Visible";
            this.colVisible.HeaderText = "Visible";
            this.colVisible.Name = "colVisible";
            this.colVisible.ReadOnly = true;
            this.colVisible.Visible = false;
            // 
            // UserControlTransferDirectory
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.dbTableLayoutPanel1);
            this.Name = "UserControlTransferDirectory";
            this.Size = new Size(561, 285);
            this.dbTableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)this.dgv_data).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Designer
    }
}
