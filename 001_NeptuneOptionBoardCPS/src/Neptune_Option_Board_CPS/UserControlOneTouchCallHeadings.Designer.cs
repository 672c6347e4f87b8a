namespace Neptune_Option_Board_CPS
{
    partial class UserControlOneTouchCallHeadings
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
            this.lblOneTouchCallHeading = new System.Windows.Forms.Label();
            this.lblZoneNameHeading = new System.Windows.Forms.Label();
            this.lblContactNameHeading = new System.Windows.Forms.Label();
            this.lblCallTypeHeading = new System.Windows.Forms.Label();
            this.lblTextMessageHeading = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblOneTouchCallHeading
            // 
            this.lblOneTouchCallHeading.AutoSize = true;
            this.lblOneTouchCallHeading.Location = new System.Drawing.Point(7, 2);
            this.lblOneTouchCallHeading.Name = "lblOneTouchCallHeading";
            this.lblOneTouchCallHeading.TabIndex = 0;
            this.lblOneTouchCallHeading.Text = "Button";
            // 
            // lblZoneNameHeading
            // 
            this.lblZoneNameHeading.AutoSize = true;
            this.lblZoneNameHeading.Location = new System.Drawing.Point(73, 2);
            this.lblZoneNameHeading.Name = "lblZoneNameHeading";
            this.lblZoneNameHeading.TabIndex = 1;
            this.lblZoneNameHeading.Text = "Zone";
            // 
            // lblContactNameHeading
            // 
            this.lblContactNameHeading.AutoSize = true;
            this.lblContactNameHeading.Location = new System.Drawing.Point(200, 2);
            this.lblContactNameHeading.Name = "lblContactNameHeading";
            this.lblContactNameHeading.TabIndex = 2;
            this.lblContactNameHeading.Text = "Contact";
            // 
            // lblCallTypeHeading
            // 
            this.lblCallTypeHeading.AutoSize = true;
            this.lblCallTypeHeading.Location = new System.Drawing.Point(327, 2);
            this.lblCallTypeHeading.Name = "lblCallTypeHeading";
            this.lblCallTypeHeading.TabIndex = 3;
            this.lblCallTypeHeading.Text = "Call Type";
            // 
            // lblTextMessageHeading
            // 
            this.lblTextMessageHeading.AutoSize = true;
            this.lblTextMessageHeading.Location = new System.Drawing.Point(440, 2);
            this.lblTextMessageHeading.Name = "lblTextMessageHeading";
            this.lblTextMessageHeading.TabIndex = 4;
            this.lblTextMessageHeading.Text = "Text Message";
            // 
            // UserControlOneTouchCallHeadings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTextMessageHeading);
            this.Controls.Add(this.lblCallTypeHeading);
            this.Controls.Add(this.lblContactNameHeading);
            this.Controls.Add(this.lblZoneNameHeading);
            this.Controls.Add(this.lblOneTouchCallHeading);
            this.Name = "UserControlOneTouchCallHeadings";
            this.Size = new System.Drawing.Size(700, 22);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblOneTouchCallHeading;
        private System.Windows.Forms.Label lblZoneNameHeading;
        private System.Windows.Forms.Label lblContactNameHeading;
        private System.Windows.Forms.Label lblCallTypeHeading;
        private System.Windows.Forms.Label lblTextMessageHeading;
    }
}
