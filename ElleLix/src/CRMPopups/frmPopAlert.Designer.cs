namespace ElleLix.CRMPopups
{
    partial class frmPopAlert
    {
      
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lbl_InfoImg = new System.Windows.Forms.Label();
            this.btn_cross = new System.Windows.Forms.Button();
            this.lbl_phonenum = new System.Windows.Forms.Label();
            this.lbl_TitleMsg = new System.Windows.Forms.Label();
            this.lbl_ContName = new System.Windows.Forms.Label();
            this.lbl_Desktop = new System.Windows.Forms.Label();
            this.lbl_LogCall = new System.Windows.Forms.Label();
            this.lbl_CreateContact = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbl_InfoImg
            // 
            this.lbl_InfoImg.BackColor = System.Drawing.Color.Transparent;
            this.lbl_InfoImg.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_InfoImg.Image = global::ElleLix.Properties.Resources.info_001;
            this.lbl_InfoImg.Location = new System.Drawing.Point(18, 26);
            this.lbl_InfoImg.Name = "lbl_InfoImg";
            this.lbl_InfoImg.Size = new System.Drawing.Size(45, 40);
            this.lbl_InfoImg.TabIndex = 0;
            // 
            // btn_cross
            // 
            this.btn_cross.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(50)))), ((int)(((byte)(54)))));
            this.btn_cross.BackgroundImage = global::ElleLix.Properties.Resources.cross_icon;
            this.btn_cross.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_cross.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_cross.FlatAppearance.BorderSize = 0;
            this.btn_cross.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cross.ForeColor = System.Drawing.Color.White;
            this.btn_cross.Location = new System.Drawing.Point(343, 9);
            this.btn_cross.Margin = new System.Windows.Forms.Padding(0);
            this.btn_cross.Name = "btn_cross";
            this.btn_cross.Size = new System.Drawing.Size(12, 12);
            this.btn_cross.TabIndex = 5;
            this.btn_cross.Text = " ";
            this.btn_cross.UseVisualStyleBackColor = false;
            this.btn_cross.Click += new System.EventHandler(this.btn_cross_Click);
            // 
            // lbl_phonenum
            // 
            this.lbl_phonenum.BackColor = System.Drawing.Color.Transparent;
            this.lbl_phonenum.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_phonenum.ForeColor = System.Drawing.Color.Silver;
            this.lbl_phonenum.Location = new System.Drawing.Point(196, 39);
            this.lbl_phonenum.Name = "lbl_phonenum";
            this.lbl_phonenum.Size = new System.Drawing.Size(194, 19);
            this.lbl_phonenum.TabIndex = 3;
            this.lbl_phonenum.Text = "0044888888888888";
            // 
            // lbl_TitleMsg
            // 
            this.lbl_TitleMsg.AutoSize = true;
            this.lbl_TitleMsg.BackColor = System.Drawing.Color.Transparent;
            this.lbl_TitleMsg.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_TitleMsg.ForeColor = System.Drawing.Color.Silver;
            this.lbl_TitleMsg.Location = new System.Drawing.Point(76, 39);
            this.lbl_TitleMsg.Name = "lbl_TitleMsg";
            this.lbl_TitleMsg.Size = new System.Drawing.Size(125, 16);
            this.lbl_TitleMsg.TabIndex = 2;
            this.lbl_TitleMsg.Text = "Incoming call from ";
            // 
            // lbl_ContName
            // 
            this.lbl_ContName.AutoSize = true;
            this.lbl_ContName.BackColor = System.Drawing.Color.Transparent;
            this.lbl_ContName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_ContName.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ContName.Location = new System.Drawing.Point(76, 19);
            this.lbl_ContName.Name = "lbl_ContName";
            this.lbl_ContName.Size = new System.Drawing.Size(97, 18);
            this.lbl_ContName.TabIndex = 1;
            this.lbl_ContName.Text = "Alex Example";
            this.lbl_ContName.Click += new System.EventHandler(this.lbl_ContName_Click);
            // 
            // lbl_Desktop
            // 
            this.lbl_Desktop.AutoSize = true;
            this.lbl_Desktop.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Desktop.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Desktop.ForeColor = System.Drawing.Color.Silver;
            this.lbl_Desktop.Location = new System.Drawing.Point(273, 64);
            this.lbl_Desktop.Name = "lbl_Desktop";
            this.lbl_Desktop.Size = new System.Drawing.Size(53, 15);
            this.lbl_Desktop.TabIndex = 4;
            this.lbl_Desktop.Text = "Desktop";
            // 
            // lbl_LogCall
            // 
            this.lbl_LogCall.AutoSize = true;
            this.lbl_LogCall.BackColor = System.Drawing.Color.Transparent;
            this.lbl_LogCall.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_LogCall.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_LogCall.ForeColor = System.Drawing.Color.Silver;
            this.lbl_LogCall.Location = new System.Drawing.Point(76, 63);
            this.lbl_LogCall.Name = "lbl_LogCall";
            this.lbl_LogCall.Size = new System.Drawing.Size(79, 16);
            this.lbl_LogCall.TabIndex = 6;
            this.lbl_LogCall.Text = "Call Activity";
            this.lbl_LogCall.Click += new System.EventHandler(this.lbl_LogCall_Click);
            // 
            // lbl_CreateContact
            // 
            this.lbl_CreateContact.AutoSize = true;
            this.lbl_CreateContact.BackColor = System.Drawing.Color.Transparent;
            this.lbl_CreateContact.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_CreateContact.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_CreateContact.ForeColor = System.Drawing.Color.Silver;
            this.lbl_CreateContact.Location = new System.Drawing.Point(76, 80);
            this.lbl_CreateContact.Name = "lbl_CreateContact";
            this.lbl_CreateContact.Size = new System.Drawing.Size(104, 16);
            this.lbl_CreateContact.TabIndex = 7;
            this.lbl_CreateContact.Text = "Create Contact";
            this.lbl_CreateContact.Visible = false;
            this.lbl_CreateContact.Click += new System.EventHandler(this.lbl_CreateContact_Click);
            // 
            // frmPopAlert
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(50)))), ((int)(((byte)(54)))));
            this.ClientSize = new System.Drawing.Size(364, 100);
            this.Controls.Add(this.lbl_CreateContact);
            this.Controls.Add(this.lbl_LogCall);
            this.Controls.Add(this.lbl_Desktop);
            this.Controls.Add(this.lbl_ContName);
            this.Controls.Add(this.lbl_InfoImg);
            this.Controls.Add(this.btn_cross);
            this.Controls.Add(this.lbl_phonenum);
            this.Controls.Add(this.lbl_TitleMsg);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmPopAlert";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "frmPopAlert";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_InfoImg;
        private System.Windows.Forms.Button btn_cross;
        private System.Windows.Forms.Label lbl_phonenum;
        private System.Windows.Forms.Label lbl_TitleMsg;
        private System.Windows.Forms.Label lbl_ContName;
        private System.Windows.Forms.Label lbl_Desktop;
        private System.Windows.Forms.Label lbl_LogCall;
        private System.Windows.Forms.Label lbl_CreateContact;
    }
}
