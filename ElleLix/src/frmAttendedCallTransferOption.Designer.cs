namespace ElleLix
{
    partial class frmAttendedCallTransferOption
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_Option = new System.Windows.Forms.Label();
            this.rb_NewCall = new System.Windows.Forms.RadioButton();
            this.rb_ExistingCall = new System.Windows.Forms.RadioButton();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_Option
            // 
            this.lbl_Option.AutoSize = true;
            this.lbl_Option.Location = new System.Drawing.Point(15, 15);
            this.lbl_Option.Name = "lbl_Option";
            this.lbl_Option.Size = new System.Drawing.Size(75, 13);
            this.lbl_Option.TabIndex = 0;
            this.lbl_Option.Text = "Select Option.";
            // 
            // rb_NewCall
            // 
            this.rb_NewCall.AutoSize = true;
            this.rb_NewCall.Checked = true;
            this.rb_NewCall.Location = new System.Drawing.Point(18, 40);
            this.rb_NewCall.Name = "rb_NewCall";
            this.rb_NewCall.Size = new System.Drawing.Size(67, 17);
            this.rb_NewCall.TabIndex = 1;
            this.rb_NewCall.TabStop = true;
            this.rb_NewCall.Text = "New Call";
            this.rb_NewCall.UseVisualStyleBackColor = true;
            // 
            // rb_ExistingCall
            // 
            this.rb_ExistingCall.AutoSize = true;
            this.rb_ExistingCall.Location = new System.Drawing.Point(18, 63);
            this.rb_ExistingCall.Name = "rb_ExistingCall";
            this.rb_ExistingCall.Size = new System.Drawing.Size(82, 17);
            this.rb_ExistingCall.TabIndex = 2;
            this.rb_ExistingCall.Text = "Existing Call";
            this.rb_ExistingCall.UseVisualStyleBackColor = true;
            // 
            // btn_OK
            // 
            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_OK.Location = new System.Drawing.Point(96, 95);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 25);
            this.btn_OK.TabIndex = 3;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(177, 95);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 25);
            this.btn_Cancel.TabIndex = 4;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // frmAttendedCallTransferOption
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(266, 132);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.rb_ExistingCall);
            this.Controls.Add(this.rb_NewCall);
            this.Controls.Add(this.lbl_Option);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAttendedCallTransferOption";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Desktop";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Label lbl_Option;
        public System.Windows.Forms.RadioButton rb_NewCall;
        public System.Windows.Forms.RadioButton rb_ExistingCall;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;
    }
}
