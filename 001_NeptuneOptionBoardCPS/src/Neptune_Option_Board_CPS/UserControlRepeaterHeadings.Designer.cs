namespace Neptune_Option_Board_CPS
{
    partial class UserControlRepeaterHeadings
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
            this.lblRadioIdHeading = new System.Windows.Forms.Label();
            this.lblTxFreqHeading = new System.Windows.Forms.Label();
            this.lblRxFreqHeading = new System.Windows.Forms.Label();
            this.lblColorCodeHeading = new System.Windows.Forms.Label();
            this.lblCcHeading = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblRadioIdHeading
            // 
            this.lblRadioIdHeading.AutoSize = true;
            this.lblRadioIdHeading.Location = new System.Drawing.Point(9, 6);
            this.lblRadioIdHeading.Name = "lblRadioIdHeading";
            this.lblRadioIdHeading.Size = new System.Drawing.Size(49, 13);
            this.lblRadioIdHeading.TabIndex = 0;
            this.lblRadioIdHeading.Text = "Radio ID";
            // 
            // lblTxFreqHeading
            // 
            this.lblTxFreqHeading.AutoSize = true;
            this.lblTxFreqHeading.Location = new System.Drawing.Point(89, 6);
            this.lblTxFreqHeading.Name = "lblTxFreqHeading";
            this.lblTxFreqHeading.Size = new System.Drawing.Size(74, 13);
            this.lblTxFreqHeading.TabIndex = 1;
            this.lblTxFreqHeading.Text = "TX Frequency";
            // 
            // lblRxFreqHeading
            // 
            this.lblRxFreqHeading.AutoSize = true;
            this.lblRxFreqHeading.Location = new System.Drawing.Point(209, 6);
            this.lblRxFreqHeading.Name = "lblRxFreqHeading";
            this.lblRxFreqHeading.Size = new System.Drawing.Size(75, 13);
            this.lblRxFreqHeading.TabIndex = 2;
            this.lblRxFreqHeading.Text = "RX Frequency";
            // 
            // lblColorCodeHeading
            // 
            this.lblColorCodeHeading.AutoSize = true;
            this.lblColorCodeHeading.Location = new System.Drawing.Point(331, 6);
            this.lblColorCodeHeading.Name = "lblColorCodeHeading";
            this.lblColorCodeHeading.Size = new System.Drawing.Size(59, 13);
            this.lblColorCodeHeading.TabIndex = 3;
            this.lblColorCodeHeading.Text = "Color Code";
            // 
            // lblCcHeading
            // 
            this.lblCcHeading.AutoSize = true;
            this.lblCcHeading.Location = new System.Drawing.Point(405, 6);
            this.lblCcHeading.Name = "lblCcHeading";
            this.lblCcHeading.Size = new System.Drawing.Size(82, 13);
            this.lblCcHeading.TabIndex = 4;
            this.lblCcHeading.Text = "Control Channel";
            // 
            // UserControlRepeaterHeadings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblCcHeading);
            this.Controls.Add(this.lblColorCodeHeading);
            this.Controls.Add(this.lblRxFreqHeading);
            this.Controls.Add(this.lblTxFreqHeading);
            this.Controls.Add(this.lblRadioIdHeading);
            this.Name = "UserControlRepeaterHeadings";
            this.Size = new System.Drawing.Size(514, 24);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblRadioIdHeading;
        private System.Windows.Forms.Label lblTxFreqHeading;
        private System.Windows.Forms.Label lblRxFreqHeading;
        private System.Windows.Forms.Label lblColorCodeHeading;
        private System.Windows.Forms.Label lblCcHeading;
    }
}
