namespace Neptune_Option_Board_CPS
{
    partial class UserControlContactHeadings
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
            this.lblContactNameHeading = new System.Windows.Forms.Label();
            this.lblCallTypeHeading = new System.Windows.Forms.Label();
            this.lblCallIdHeading = new System.Windows.Forms.Label();
            this.lblRcvToneHeading = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblContactNameHeading
            // 
            this.lblContactNameHeading.AutoSize = true;
            this.lblContactNameHeading.Location = new System.Drawing.Point(4, 2);
            this.lblContactNameHeading.Name = "lblContactNameHeading";
            this.lblContactNameHeading.TabIndex = 0;
            this.lblContactNameHeading.Text = "Contact Name";
            // 
            // lblCallTypeHeading
            // 
            this.lblCallTypeHeading.AutoSize = true;
            this.lblCallTypeHeading.Location = new System.Drawing.Point(260, 2);
            this.lblCallTypeHeading.Name = "lblCallTypeHeading";
            this.lblCallTypeHeading.TabIndex = 1;
            this.lblCallTypeHeading.Text = "Call Type";
            // 
            // lblCallIdHeading
            // 
            this.lblCallIdHeading.AutoSize = true;
            this.lblCallIdHeading.Location = new System.Drawing.Point(400, 2);
            this.lblCallIdHeading.Name = "lblCallIdHeading";
            this.lblCallIdHeading.TabIndex = 2;
            this.lblCallIdHeading.Text = "Call ID";
            // 
            // lblRcvToneHeading
            // 
            this.lblRcvToneHeading.AutoSize = true;
            this.lblRcvToneHeading.Location = new System.Drawing.Point(530, 2);
            this.lblRcvToneHeading.Name = "lblRcvToneHeading";
            this.lblRcvToneHeading.TabIndex = 3;
            this.lblRcvToneHeading.Text = "Receive Tone";
            // 
            // UserControlContactHeadings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblRcvToneHeading);
            this.Controls.Add(this.lblCallIdHeading);
            this.Controls.Add(this.lblCallTypeHeading);
            this.Controls.Add(this.lblContactNameHeading);
            this.Name = "UserControlContactHeadings";
            this.Size = new System.Drawing.Size(620, 22);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblContactNameHeading;
        private System.Windows.Forms.Label lblCallTypeHeading;
        private System.Windows.Forms.Label lblCallIdHeading;
        private System.Windows.Forms.Label lblRcvToneHeading;
    }
}
