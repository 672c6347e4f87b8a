namespace Neptune_Option_Board_CPS
{
    partial class UserControlRepeater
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
            this.lblRadioId = new System.Windows.Forms.Label();
            this.numRptTblTxFreq = new System.Windows.Forms.NumericUpDown();
            this.numRptTblRxFreq = new System.Windows.Forms.NumericUpDown();
            this.numRptTblColorCode = new System.Windows.Forms.NumericUpDown();
            this.chkRptTblControlChannel = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numRptTblTxFreq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRptTblRxFreq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRptTblColorCode)).BeginInit();
            this.SuspendLayout();
            // 
            // lblRadioId
            // 
            this.lblRadioId.AutoSize = true;
            this.lblRadioId.Location = new System.Drawing.Point(20, 6);
            this.lblRadioId.Name = "lblRadioId";
            this.lblRadioId.Size = new System.Drawing.Size(13, 13);
            this.lblRadioId.TabIndex = 0;
            this.lblRadioId.Text = "1";
            // 
            // numRptTblTxFreq
            // 
            this.numRptTblTxFreq.DecimalPlaces = 6;
            this.numRptTblTxFreq.Increment = new decimal(new int[] {
            12500,
            0,
            0,
            393216});
            this.numRptTblTxFreq.Location = new System.Drawing.Point(89, 3);
            this.numRptTblTxFreq.Maximum = new decimal(new int[] {
            1342177280,
            0,
            0,
            393216});
            this.numRptTblTxFreq.Name = "numRptTblTxFreq";
            this.numRptTblTxFreq.Size = new System.Drawing.Size(100, 20);
            this.numRptTblTxFreq.TabIndex = 1;
            // 
            // numRptTblRxFreq
            // 
            this.numRptTblRxFreq.DecimalPlaces = 6;
            this.numRptTblRxFreq.Increment = new decimal(new int[] {
            12500,
            0,
            0,
            393216});
            this.numRptTblRxFreq.Location = new System.Drawing.Point(209, 3);
            this.numRptTblRxFreq.Maximum = new decimal(new int[] {
            1342177280,
            0,
            0,
            393216});
            this.numRptTblRxFreq.Name = "numRptTblRxFreq";
            this.numRptTblRxFreq.Size = new System.Drawing.Size(100, 20);
            this.numRptTblRxFreq.TabIndex = 2;
            // 
            // numRptTblColorCode
            // 
            this.numRptTblColorCode.Location = new System.Drawing.Point(331, 3);
            this.numRptTblColorCode.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numRptTblColorCode.Name = "numRptTblColorCode";
            this.numRptTblColorCode.Size = new System.Drawing.Size(50, 20);
            this.numRptTblColorCode.TabIndex = 3;
            // 
            // chkRptTblControlChannel
            // 
            this.chkRptTblControlChannel.AutoSize = true;
            this.chkRptTblControlChannel.Location = new System.Drawing.Point(440, 6);
            this.chkRptTblControlChannel.Name = "chkRptTblControlChannel";
            this.chkRptTblControlChannel.Size = new System.Drawing.Size(15, 14);
            this.chkRptTblControlChannel.TabIndex = 4;
            this.chkRptTblControlChannel.UseVisualStyleBackColor = true;
            // 
            // UserControlRepeater
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkRptTblControlChannel);
            this.Controls.Add(this.numRptTblColorCode);
            this.Controls.Add(this.numRptTblRxFreq);
            this.Controls.Add(this.numRptTblTxFreq);
            this.Controls.Add(this.lblRadioId);
            this.Name = "UserControlRepeater";
            this.Size = new System.Drawing.Size(514, 26);
            ((System.ComponentModel.ISupportInitialize)(this.numRptTblTxFreq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRptTblRxFreq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRptTblColorCode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblRadioId;
        private System.Windows.Forms.NumericUpDown numRptTblTxFreq;
        private System.Windows.Forms.NumericUpDown numRptTblRxFreq;
        private System.Windows.Forms.NumericUpDown numRptTblColorCode;
        private System.Windows.Forms.CheckBox chkRptTblControlChannel;
    }
}
