using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ElleLix
{
    public class UserControl_Directory : UserControl
    {
        private System.ComponentModel.IContainer components;

        public DataGridView dgv_data;

        public TextBox searchTextBox;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colNumber;
        private DataGridViewTextBoxColumn ColType;

        public UserControl_Directory()
        {
            InitializeComponent();
            DoubleBuffered = true;
            this.AutoScaleMode = AutoScaleMode.None;
            WireAllControls(this);
        }

        public void searchTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                DataTable dtb = dgv_data.DataSource as DataTable;
                
                dtb.DefaultView.RowFilter = string.Format("DirectoryName LIKE '{0}%' OR DirectoryName LIKE '% {0}%' OR Number LIKE '{0}%' OR NumberType LIKE '{0}%'", EscapeLikeValue(searchTextBox.Text));
            }
            catch (Exception)
            { /*Dont console*/
            }
        }

        private static string EscapeLikeValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c == '\'')
                    sb.Append("''");
                else if (c == '[' || c == ']' || c == '*' || c == '%')
                    sb.Append('[').Append(c).Append(']');
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        private void dgv_data_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                dgv_data.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Transparent;

                if ((dgv_data.Columns[e.ColumnIndex].Name == "colDialIamge") && (e.RowIndex != -1))
                {
                    dgv_data.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "Dial";
                }
            }
            catch
            {
            }
        }

        private void dgv_data_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            try
            {
                using (Image img = Properties.Resources.peerbg)
                    e.Graphics.DrawImage(img, e.RowBounds);
            }
            catch
            {/*dont console*/}
        }

        private void WireAllControls(Control cont)
        {
            try
            {
                foreach (Control ctl in cont.Controls)
                {
                    ctl.Click += ctl_Click;
                    if (ctl.HasChildren)
                    {
                        WireAllControls(ctl);
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }

        private void ctl_Click(object sender, EventArgs e)
        {
            try
            {
                InvokeOnClick(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }

        private void dgv_data_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if ((dgv_data.Columns[e.ColumnIndex].Name == "colDialIamge") && (e.RowIndex != -1))
            {
                dgv_data.Cursor = Cursors.Hand;
            }
        }

        private void dgv_data_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if ((dgv_data.Columns[e.ColumnIndex].Name == "colDialIamge") && (e.RowIndex != -1))
            {
                dgv_data.Cursor = Cursors.Default;
            }
        }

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
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            dataGridViewImageColumn1 = new DataGridViewImageColumn();
            dbTableLayoutPanel1 = new DBTableLayoutPanel();
            panel1 = new Panel();
            picBox_refreshIcon = new PictureBox();
            directoryComboBox = new ComboBox();
            directoryLabel = new Label();
            searchTextBox = new TextBox();
            searchLabel = new Label();
            dgv_data = new DataGridView();
            colName = new DataGridViewTextBoxColumn();
            colNumber = new DataGridViewTextBoxColumn();
            ColType = new DataGridViewTextBoxColumn();
            colDialIamge = new DataGridViewImageColumn();
            dbTableLayoutPanel1.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picBox_refreshIcon).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgv_data).BeginInit();
            SuspendLayout();
            // 
            // dataGridViewImageColumn1
            // 
            dataGridViewImageColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewImageColumn1.FillWeight = 7F;
            dataGridViewImageColumn1.HeaderText = "";
            dataGridViewImageColumn1.Image = Properties.Resources.play;
            dataGridViewImageColumn1.ImageLayout = DataGridViewImageCellLayout.Zoom;
            dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            dataGridViewImageColumn1.Resizable = DataGridViewTriState.True;
            dataGridViewImageColumn1.ToolTipText = "Dial";
            dataGridViewImageColumn1.Width = 32;
            // 
            // dbTableLayoutPanel1
            // 
            dbTableLayoutPanel1.ColumnCount = 1;
            dbTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            dbTableLayoutPanel1.Controls.Add(panel1, 0, 0);
            dbTableLayoutPanel1.Controls.Add(dgv_data, 0, 1);
            dbTableLayoutPanel1.Dock = DockStyle.Fill;
            dbTableLayoutPanel1.Location = new Point(0, 0);
            dbTableLayoutPanel1.Name = "dbTableLayoutPanel1";
            dbTableLayoutPanel1.RowCount = 2;
            dbTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 34F));
            dbTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            dbTableLayoutPanel1.Size = new Size(561, 285);
            dbTableLayoutPanel1.TabIndex = 8;
            // 
            // panel1
            // 
            panel1.BackColor = SystemColors.Window;
            panel1.Controls.Add(picBox_refreshIcon);
            panel1.Controls.Add(directoryComboBox);
            panel1.Controls.Add(directoryLabel);
            panel1.Controls.Add(searchTextBox);
            panel1.Controls.Add(searchLabel);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Margin = new Padding(0);
            panel1.Name = "panel1";
            panel1.Size = new Size(561, 34);
            panel1.TabIndex = 6;
            // 
            // picBox_refreshIcon
            // 
            picBox_refreshIcon.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            picBox_refreshIcon.BackgroundImage = Properties.Resources.refresh_icon;
            picBox_refreshIcon.BackgroundImageLayout = ImageLayout.Zoom;
            picBox_refreshIcon.Cursor = Cursors.Hand;
            picBox_refreshIcon.Image = Properties.Resources.refresh_icon;
            picBox_refreshIcon.ImageLocation = "";
            picBox_refreshIcon.Location = new Point(540, 7);
            picBox_refreshIcon.Margin = new Padding(0);
            picBox_refreshIcon.Name = "picBox_refreshIcon";
            picBox_refreshIcon.Size = new Size(21, 21);
            picBox_refreshIcon.SizeMode = PictureBoxSizeMode.Zoom;
            picBox_refreshIcon.TabIndex = 20;
            picBox_refreshIcon.TabStop = false;
            // 
            // directoryComboBox
            // 
            directoryComboBox.FormattingEnabled = true;
            directoryComboBox.Location = new Point(346, 7);
            directoryComboBox.Margin = new Padding(0);
            directoryComboBox.Name = "directoryComboBox";
            directoryComboBox.Size = new Size(102, 21);
            directoryComboBox.TabIndex = 3;
            directoryComboBox.Text = "Sydalor Directory";
            directoryComboBox.Visible = false;
            // 
            // directoryLabel
            // 
            directoryLabel.Location = new Point(295, 10);
            directoryLabel.Margin = new Padding(0);
            directoryLabel.Name = "directoryLabel";
            directoryLabel.Size = new Size(57, 17);
            directoryLabel.TabIndex = 2;
            directoryLabel.Text = "Directory:";
            directoryLabel.Visible = false;
            // 
            // searchTextBox
            // 
            searchTextBox.Location = new Point(79, 7);
            searchTextBox.Margin = new Padding(0);
            searchTextBox.Name = "searchTextBox";
            searchTextBox.Size = new Size(201, 20);
            searchTextBox.TabIndex = 1;
            searchTextBox.TextChanged += searchTextBox_TextChanged;
            // 
            // searchLabel
            // 
            searchLabel.Dock = DockStyle.Left;
            searchLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            searchLabel.ForeColor = SystemColors.ControlText;
            searchLabel.Location = new Point(0, 0);
            searchLabel.Margin = new Padding(0);
            searchLabel.Name = "searchLabel";
            searchLabel.Padding = new Padding(19, 0, 0, 0);
            searchLabel.Size = new Size(65, 34);
            searchLabel.TabIndex = 0;
            searchLabel.Text = "Search:";
            searchLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // dgv_data
            // 
            dgv_data.AllowUserToAddRows = false;
            dgv_data.AllowUserToDeleteRows = false;
            dgv_data.AllowUserToResizeColumns = false;
            dgv_data.AllowUserToResizeRows = false;
            dgv_data.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv_data.BackgroundColor = Color.White;
            dgv_data.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dgv_data.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.WhiteSmoke;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.ControlDarkDark;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            dgv_data.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dgv_data.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv_data.Columns.AddRange(new DataGridViewColumn[] { colName, colNumber, ColType, colDialIamge });
            dgv_data.Dock = DockStyle.Fill;
            dgv_data.EnableHeadersVisualStyles = false;
            dgv_data.Location = new Point(0, 34);
            dgv_data.Margin = new Padding(0);
            dgv_data.MultiSelect = false;
            dgv_data.Name = "dgv_data";
            dgv_data.ReadOnly = true;
            dgv_data.RowHeadersVisible = false;
            dgv_data.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgv_data.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv_data.Size = new Size(561, 251);
            dgv_data.TabIndex = 7;
            dgv_data.CellFormatting += dgv_data_CellFormatting;
            dgv_data.CellMouseEnter += dgv_data_CellMouseEnter;
            dgv_data.CellMouseLeave += dgv_data_CellMouseLeave;
            dgv_data.RowPrePaint += dgv_data_RowPrePaint;
            // 
            // colName
            // 
            colName.DataPropertyName = "DirectoryName";
            colName.HeaderText = "Name";
            colName.Name = "colName";
            colName.ReadOnly = true;
            colName.Resizable = DataGridViewTriState.False;
            // 
            // colNumber
            // 
            colNumber.DataPropertyName = "Number";
            colNumber.HeaderText = "Number";
            colNumber.Name = "colNumber";
            colNumber.ReadOnly = true;
            colNumber.Resizable = DataGridViewTriState.False;
            // 
            // ColType
            // 
            ColType.DataPropertyName = "NumberType";
            ColType.HeaderText = "Type";
            ColType.Name = "ColType";
            ColType.ReadOnly = true;
            ColType.Resizable = DataGridViewTriState.False;
            // 
            // colDialIamge
            // 
            colDialIamge.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            colDialIamge.FillWeight = 7F;
            colDialIamge.HeaderText = "";
            colDialIamge.Image = Properties.Resources.play;
            colDialIamge.ImageLayout = DataGridViewImageCellLayout.Zoom;
            colDialIamge.Name = "colDialIamge";
            colDialIamge.ReadOnly = true;
            colDialIamge.Resizable = DataGridViewTriState.True;
            colDialIamge.ToolTipText = "Dial";
            colDialIamge.Width = 32;
            // 
            // UserControl_Directory
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(dbTableLayoutPanel1);
            Name = "UserControl_Directory";
            Size = new Size(561, 285);
            dbTableLayoutPanel1.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)picBox_refreshIcon).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgv_data).EndInit();
            ResumeLayout(false);
        }

        private Panel panel1;
        private Label searchLabel;
        private DBTableLayoutPanel dbTableLayoutPanel1;
        public ComboBox directoryComboBox;
        private Label directoryLabel;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private DataGridViewImageColumn colDialIamge;
        public PictureBox picBox_refreshIcon;
    }
}
