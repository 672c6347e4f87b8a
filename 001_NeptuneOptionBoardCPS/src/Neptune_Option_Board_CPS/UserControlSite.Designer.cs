namespace Neptune_Option_Board_CPS
{
    partial class UserControlSite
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSiteIndex = new System.Windows.Forms.Label();
            this.lblSiteName = new System.Windows.Forms.Label();
            this.numTblSiteId = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numTblSiteId)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSiteIndex
            // 
            this.lblSiteIndex.AutoSize = true;
            this.lblSiteIndex.Location = new System.Drawing.Point(4, 6);
            this.lblSiteIndex.Name = "lblSiteIndex";
            this.lblSiteIndex.Size = new System.Drawing.Size(13, 13);
            this.lblSiteIndex.TabIndex = 0;
            this.lblSiteIndex.Text = "0";
            this.lblSiteIndex.Visible = false;
            // 
            // lblSiteName
            // 
            this.lblSiteName.AutoSize = true;
            this.lblSiteName.Location = new System.Drawing.Point(20, 6);
            this.lblSiteName.Name = "lblSiteName";
            this.lblSiteName.Size = new System.Drawing.Size(25, 13);
            this.lblSiteName.TabIndex = 1;
            this.lblSiteName.Text = "Site";
            // 
            // numTblSiteId
            // 
            this.numTblSiteId.Location = new System.Drawing.Point(140, 3);
            this.numTblSiteId.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numTblSiteId.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTblSiteId.Name = "numTblSiteId";
            this.numTblSiteId.Size = new System.Drawing.Size(50, 20);
            this.numTblSiteId.TabIndex = 2;
            this.numTblSiteId.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // UserControlSite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.numTblSiteId);
            this.Controls.Add(this.lblSiteName);
            this.Controls.Add(this.lblSiteIndex);
            this.Name = "UserControlSite";
            this.Size = new System.Drawing.Size(200, 26);
            ((System.ComponentModel.ISupportInitialize)(this.numTblSiteId)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblSiteIndex;
        private System.Windows.Forms.Label lblSiteName;
        private System.Windows.Forms.NumericUpDown numTblSiteId;
    }
}
