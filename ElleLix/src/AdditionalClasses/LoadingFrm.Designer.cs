namespace ElleLix.AdditionalClasses
{
    partial class LoadingFrm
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
            this.pBox_Loading = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pBox_Loading)).BeginInit();
            this.SuspendLayout();
            // 
            // pBox_Loading
            // 
            this.pBox_Loading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBox_Loading.Image = global::ElleLix.Properties.Resources.loading01;
            this.pBox_Loading.Location = new System.Drawing.Point(0, 0);
            this.pBox_Loading.Margin = new System.Windows.Forms.Padding(0);
            this.pBox_Loading.Name = "pBox_Loading";
            this.pBox_Loading.Size = new System.Drawing.Size(60, 60);
            this.pBox_Loading.TabIndex = 0;
            this.pBox_Loading.TabStop = false;
            // 
            // LoadingFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.WindowFrame;
            this.ClientSize = new System.Drawing.Size(60, 60);
            this.Controls.Add(this.pBox_Loading);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "LoadingFrm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LoadingFrm";
            this.TransparencyKey = System.Drawing.SystemColors.WindowFrame;
            ((System.ComponentModel.ISupportInitialize)(this.pBox_Loading)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pBox_Loading;
    }
}
