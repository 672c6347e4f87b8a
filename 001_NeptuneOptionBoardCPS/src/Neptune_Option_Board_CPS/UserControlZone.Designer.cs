namespace Neptune_Option_Board_CPS {
    partial class UserControlZone {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
          if (disposing && (components != null)) {
            components.Dispose();
          }
          base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
          this.lblZoneTblPos = new System.Windows.Forms.Label();
          this.txtZoneTblAlias = new System.Windows.Forms.TextBox();
          this.nudZoneTblPrefSiteId = new System.Windows.Forms.NumericUpDown();
          this.chkZoneTblPrefLastReg = new System.Windows.Forms.CheckBox();
          this.chkZoneTblDisRoam = new System.Windows.Forms.CheckBox();
          this.numZoneTbCsbklRoamDelayTime = new System.Windows.Forms.NumericUpDown();
          this.numZoneTblRoamDwellTime = new System.Windows.Forms.NumericUpDown();
          this.numZoneTblReacquireTime = new System.Windows.Forms.NumericUpDown();
          this.numZoneTblPttTimeOutTime = new System.Windows.Forms.NumericUpDown();
          this.numZoneTblBsiWaitTime = new System.Windows.Forms.NumericUpDown();
          this.numZoneTblRemoteMonitorDurationTime = new System.Windows.Forms.NumericUpDown();
          this.numZoneTblUnconfirmedFileXferDwellTime = new System.Windows.Forms.NumericUpDown();
          this.numZoneTblFileTransferAttemptIntervalTime = new System.Windows.Forms.NumericUpDown();
          this.numZoneTblRssiPreferred = new System.Windows.Forms.NumericUpDown();
          this.numZoneTblRssiMinimum = new System.Windows.Forms.NumericUpDown();
          this.numZoneTblRssiRoamDelayTime = new System.Windows.Forms.NumericUpDown();
          this.chkZoneTblEnableOtaFileTransfer = new System.Windows.Forms.CheckBox();
          this.chkZoneTblOtaUpdateOnCompletion = new System.Windows.Forms.CheckBox();
          this.chkZoneTblPowerLevel = new System.Windows.Forms.CheckBox();
          ((System.ComponentModel.ISupportInitialize)(this.nudZoneTblPrefSiteId)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.numZoneTbCsbklRoamDelayTime)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.numZoneTblRoamDwellTime)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.numZoneTblReacquireTime)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.numZoneTblPttTimeOutTime)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.numZoneTblBsiWaitTime)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.numZoneTblRemoteMonitorDurationTime)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.numZoneTblUnconfirmedFileXferDwellTime)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.numZoneTblFileTransferAttemptIntervalTime)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.numZoneTblRssiPreferred)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.numZoneTblRssiMinimum)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.numZoneTblRssiRoamDelayTime)).BeginInit();
          this.SuspendLayout();
          // 
          // lblZoneTblPos
          // 
          this.lblZoneTblPos.AutoSize = true;
          this.lblZoneTblPos.Location = new System.Drawing.Point(15, 7);
          this.lblZoneTblPos.Name = "lblZoneTblPos";
          this.lblZoneTblPos.Size = new System.Drawing.Size(13, 13);
          this.lblZoneTblPos.TabIndex = 0;
          this.lblZoneTblPos.Text = "0";
          // 
          // txtZoneTblAlias
          // 
          this.txtZoneTblAlias.Location = new System.Drawing.Point(52, 3);
          this.txtZoneTblAlias.MaxLength = 16;
          this.txtZoneTblAlias.Name = "txtZoneTblAlias";
          this.txtZoneTblAlias.Size = new System.Drawing.Size(105, 20);
          this.txtZoneTblAlias.TabIndex = 0;
          // 
          // nudZoneTblPrefSiteId
          // 
          this.nudZoneTblPrefSiteId.Location = new System.Drawing.Point(170, 3);
          this.nudZoneTblPrefSiteId.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
          this.nudZoneTblPrefSiteId.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
          this.nudZoneTblPrefSiteId.Name = "nudZoneTblPrefSiteId";
          this.nudZoneTblPrefSiteId.Size = new System.Drawing.Size(36, 20);
          this.nudZoneTblPrefSiteId.TabIndex = 1;
          this.nudZoneTblPrefSiteId.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
          // 
          // chkZoneTblPrefLastReg
          // 
          this.chkZoneTblPrefLastReg.AutoSize = true;
          this.chkZoneTblPrefLastReg.Location = new System.Drawing.Point(759, 7);
          this.chkZoneTblPrefLastReg.Name = "chkZoneTblPrefLastReg";
          this.chkZoneTblPrefLastReg.Size = new System.Drawing.Size(15, 14);
          this.chkZoneTblPrefLastReg.TabIndex = 10;
          this.chkZoneTblPrefLastReg.UseVisualStyleBackColor = true;
          this.chkZoneTblPrefLastReg.Leave += new System.EventHandler(this.chkZoneTblPrefLastReg_Leave);
          this.chkZoneTblPrefLastReg.Enter += new System.EventHandler(this.chkZoneTblPrefLastReg_Enter);
          // 
          // chkZoneTblDisRoam
          // 
          this.chkZoneTblDisRoam.AutoSize = true;
          this.chkZoneTblDisRoam.Location = new System.Drawing.Point(702, 7);
          this.chkZoneTblDisRoam.Name = "chkZoneTblDisRoam";
          this.chkZoneTblDisRoam.Size = new System.Drawing.Size(15, 14);
          this.chkZoneTblDisRoam.TabIndex = 9;
          this.chkZoneTblDisRoam.UseVisualStyleBackColor = true;
          this.chkZoneTblDisRoam.Leave += new System.EventHandler(this.chkZoneTblDisRoam_Leave);
          this.chkZoneTblDisRoam.Enter += new System.EventHandler(this.chkZoneTblDisRoam_Enter);
          // 
          // numZoneTbCsbklRoamDelayTime
          // 
          this.numZoneTbCsbklRoamDelayTime.BackColor = System.Drawing.SystemColors.Window;
          this.numZoneTbCsbklRoamDelayTime.Increment = new decimal(new int[] {
            120,
            0,
            0,
            0});
          this.numZoneTbCsbklRoamDelayTime.Location = new System.Drawing.Point(805, 3);
          this.numZoneTbCsbklRoamDelayTime.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
          this.numZoneTbCsbklRoamDelayTime.Minimum = new decimal(new int[] {
            600,
            0,
            0,
            0});
          this.numZoneTbCsbklRoamDelayTime.Name = "numZoneTbCsbklRoamDelayTime";
          this.numZoneTbCsbklRoamDelayTime.ReadOnly = true;
          this.numZoneTbCsbklRoamDelayTime.Size = new System.Drawing.Size(50, 20);
          this.numZoneTbCsbklRoamDelayTime.TabIndex = 11;
          this.numZoneTbCsbklRoamDelayTime.Value = new decimal(new int[] {
            1200,
            0,
            0,
            0});
          // 
          // numZoneTblRoamDwellTime
          // 
          this.numZoneTblRoamDwellTime.BackColor = System.Drawing.SystemColors.Window;
          this.numZoneTblRoamDwellTime.Increment = new decimal(new int[] {
            120,
            0,
            0,
            0});
          this.numZoneTblRoamDwellTime.Location = new System.Drawing.Point(879, 3);
          this.numZoneTblRoamDwellTime.Maximum = new decimal(new int[] {
            1200,
            0,
            0,
            0});
          this.numZoneTblRoamDwellTime.Minimum = new decimal(new int[] {
            240,
            0,
            0,
            0});
          this.numZoneTblRoamDwellTime.Name = "numZoneTblRoamDwellTime";
          this.numZoneTblRoamDwellTime.ReadOnly = true;
          this.numZoneTblRoamDwellTime.Size = new System.Drawing.Size(50, 20);
          this.numZoneTblRoamDwellTime.TabIndex = 12;
          this.numZoneTblRoamDwellTime.Value = new decimal(new int[] {
            240,
            0,
            0,
            0});
          // 
          // numZoneTblReacquireTime
          // 
          this.numZoneTblReacquireTime.BackColor = System.Drawing.SystemColors.Window;
          this.numZoneTblReacquireTime.Increment = new decimal(new int[] {
            15,
            0,
            0,
            0});
          this.numZoneTblReacquireTime.Location = new System.Drawing.Point(954, 3);
          this.numZoneTblReacquireTime.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
          this.numZoneTblReacquireTime.Name = "numZoneTblReacquireTime";
          this.numZoneTblReacquireTime.ReadOnly = true;
          this.numZoneTblReacquireTime.Size = new System.Drawing.Size(50, 20);
          this.numZoneTblReacquireTime.TabIndex = 13;
          this.numZoneTblReacquireTime.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
          // 
          // numZoneTblPttTimeOutTime
          // 
          this.numZoneTblPttTimeOutTime.BackColor = System.Drawing.SystemColors.Window;
          this.numZoneTblPttTimeOutTime.Increment = new decimal(new int[] {
            15,
            0,
            0,
            0});
          this.numZoneTblPttTimeOutTime.Location = new System.Drawing.Point(268, 3);
          this.numZoneTblPttTimeOutTime.Maximum = new decimal(new int[] {
            495,
            0,
            0,
            0});
          this.numZoneTblPttTimeOutTime.Minimum = new decimal(new int[] {
            15,
            0,
            0,
            0});
          this.numZoneTblPttTimeOutTime.Name = "numZoneTblPttTimeOutTime";
          this.numZoneTblPttTimeOutTime.ReadOnly = true;
          this.numZoneTblPttTimeOutTime.Size = new System.Drawing.Size(50, 20);
          this.numZoneTblPttTimeOutTime.TabIndex = 3;
          this.numZoneTblPttTimeOutTime.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
          // 
          // numZoneTblBsiWaitTime
          // 
          this.numZoneTblBsiWaitTime.BackColor = System.Drawing.SystemColors.Window;
          this.numZoneTblBsiWaitTime.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
          this.numZoneTblBsiWaitTime.Location = new System.Drawing.Point(1016, 3);
          this.numZoneTblBsiWaitTime.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
          this.numZoneTblBsiWaitTime.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
          this.numZoneTblBsiWaitTime.Name = "numZoneTblBsiWaitTime";
          this.numZoneTblBsiWaitTime.ReadOnly = true;
          this.numZoneTblBsiWaitTime.Size = new System.Drawing.Size(50, 20);
          this.numZoneTblBsiWaitTime.TabIndex = 14;
          this.numZoneTblBsiWaitTime.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
          // 
          // numZoneTblRemoteMonitorDurationTime
          // 
          this.numZoneTblRemoteMonitorDurationTime.BackColor = System.Drawing.SystemColors.Window;
          this.numZoneTblRemoteMonitorDurationTime.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
          this.numZoneTblRemoteMonitorDurationTime.Location = new System.Drawing.Point(330, 3);
          this.numZoneTblRemoteMonitorDurationTime.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
          this.numZoneTblRemoteMonitorDurationTime.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
          this.numZoneTblRemoteMonitorDurationTime.Name = "numZoneTblRemoteMonitorDurationTime";
          this.numZoneTblRemoteMonitorDurationTime.ReadOnly = true;
          this.numZoneTblRemoteMonitorDurationTime.Size = new System.Drawing.Size(50, 20);
          this.numZoneTblRemoteMonitorDurationTime.TabIndex = 4;
          this.numZoneTblRemoteMonitorDurationTime.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
          // 
          // numZoneTblUnconfirmedFileXferDwellTime
          // 
          this.numZoneTblUnconfirmedFileXferDwellTime.BackColor = System.Drawing.SystemColors.Window;
          this.numZoneTblUnconfirmedFileXferDwellTime.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
          this.numZoneTblUnconfirmedFileXferDwellTime.Location = new System.Drawing.Point(534, 3);
          this.numZoneTblUnconfirmedFileXferDwellTime.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
          this.numZoneTblUnconfirmedFileXferDwellTime.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
          this.numZoneTblUnconfirmedFileXferDwellTime.Name = "numZoneTblUnconfirmedFileXferDwellTime";
          this.numZoneTblUnconfirmedFileXferDwellTime.ReadOnly = true;
          this.numZoneTblUnconfirmedFileXferDwellTime.Size = new System.Drawing.Size(50, 20);
          this.numZoneTblUnconfirmedFileXferDwellTime.TabIndex = 7;
          this.numZoneTblUnconfirmedFileXferDwellTime.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
          // 
          // numZoneTblFileTransferAttemptIntervalTime
          // 
          this.numZoneTblFileTransferAttemptIntervalTime.Location = new System.Drawing.Point(607, 3);
          this.numZoneTblFileTransferAttemptIntervalTime.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
          this.numZoneTblFileTransferAttemptIntervalTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
          this.numZoneTblFileTransferAttemptIntervalTime.Name = "numZoneTblFileTransferAttemptIntervalTime";
          this.numZoneTblFileTransferAttemptIntervalTime.Size = new System.Drawing.Size(50, 20);
          this.numZoneTblFileTransferAttemptIntervalTime.TabIndex = 8;
          this.numZoneTblFileTransferAttemptIntervalTime.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
          // 
          // numZoneTblRssiPreferred
          // 
          this.numZoneTblRssiPreferred.Location = new System.Drawing.Point(1075, 3);
          this.numZoneTblRssiPreferred.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            -2147483648});
          this.numZoneTblRssiPreferred.Minimum = new decimal(new int[] {
            127,
            0,
            0,
            -2147483648});
          this.numZoneTblRssiPreferred.Name = "numZoneTblRssiPreferred";
          this.numZoneTblRssiPreferred.Size = new System.Drawing.Size(50, 20);
          this.numZoneTblRssiPreferred.TabIndex = 15;
          this.numZoneTblRssiPreferred.Value = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
          // 
          // numZoneTblRssiMinimum
          // 
          this.numZoneTblRssiMinimum.Location = new System.Drawing.Point(1135, 3);
          this.numZoneTblRssiMinimum.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            -2147483648});
          this.numZoneTblRssiMinimum.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
          this.numZoneTblRssiMinimum.Name = "numZoneTblRssiMinimum";
          this.numZoneTblRssiMinimum.Size = new System.Drawing.Size(50, 20);
          this.numZoneTblRssiMinimum.TabIndex = 16;
          this.numZoneTblRssiMinimum.Value = new decimal(new int[] {
            110,
            0,
            0,
            -2147483648});
          // 
          // numZoneTblRssiRoamDelayTime
          // 
          this.numZoneTblRssiRoamDelayTime.BackColor = System.Drawing.SystemColors.Window;
          this.numZoneTblRssiRoamDelayTime.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
          this.numZoneTblRssiRoamDelayTime.Location = new System.Drawing.Point(1204, 3);
          this.numZoneTblRssiRoamDelayTime.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
          this.numZoneTblRssiRoamDelayTime.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
          this.numZoneTblRssiRoamDelayTime.Name = "numZoneTblRssiRoamDelayTime";
          this.numZoneTblRssiRoamDelayTime.ReadOnly = true;
          this.numZoneTblRssiRoamDelayTime.Size = new System.Drawing.Size(50, 20);
          this.numZoneTblRssiRoamDelayTime.TabIndex = 17;
          this.numZoneTblRssiRoamDelayTime.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
          // 
          // chkZoneTblEnableOtaFileTransfer
          // 
          this.chkZoneTblEnableOtaFileTransfer.AutoSize = true;
          this.chkZoneTblEnableOtaFileTransfer.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
          this.chkZoneTblEnableOtaFileTransfer.Location = new System.Drawing.Point(422, 7);
          this.chkZoneTblEnableOtaFileTransfer.Name = "chkZoneTblEnableOtaFileTransfer";
          this.chkZoneTblEnableOtaFileTransfer.Size = new System.Drawing.Size(15, 14);
          this.chkZoneTblEnableOtaFileTransfer.TabIndex = 5;
          this.chkZoneTblEnableOtaFileTransfer.UseVisualStyleBackColor = true;
          this.chkZoneTblEnableOtaFileTransfer.Leave += new System.EventHandler(this.chkZoneTblEnableOtaFileTransfer_Leave);
          this.chkZoneTblEnableOtaFileTransfer.Enter += new System.EventHandler(this.chkZoneTblEnableOtaFileTransfer_Enter);
          // 
          // chkZoneTblOtaUpdateOnCompletion
          // 
          this.chkZoneTblOtaUpdateOnCompletion.AutoSize = true;
          this.chkZoneTblOtaUpdateOnCompletion.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
          this.chkZoneTblOtaUpdateOnCompletion.Location = new System.Drawing.Point(480, 7);
          this.chkZoneTblOtaUpdateOnCompletion.Name = "chkZoneTblOtaUpdateOnCompletion";
          this.chkZoneTblOtaUpdateOnCompletion.Size = new System.Drawing.Size(15, 14);
          this.chkZoneTblOtaUpdateOnCompletion.TabIndex = 6;
          this.chkZoneTblOtaUpdateOnCompletion.UseVisualStyleBackColor = true;
          this.chkZoneTblOtaUpdateOnCompletion.Leave += new System.EventHandler(this.chkZoneTblOtaUpdateOnCompletion_Leave);
          this.chkZoneTblOtaUpdateOnCompletion.Enter += new System.EventHandler(this.chkZoneTblOtaUpdateOnCompletion_Enter);
          // 
          // chkZoneTblPowerLevel
          // 
          this.chkZoneTblPowerLevel.AutoSize = true;
          this.chkZoneTblPowerLevel.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
          this.chkZoneTblPowerLevel.Location = new System.Drawing.Point(232, 7);
          this.chkZoneTblPowerLevel.Name = "chkZoneTblPowerLevel";
          this.chkZoneTblPowerLevel.Size = new System.Drawing.Size(15, 14);
          this.chkZoneTblPowerLevel.TabIndex = 2;
          this.chkZoneTblPowerLevel.UseVisualStyleBackColor = true;
          this.chkZoneTblPowerLevel.Leave += new System.EventHandler(this.chkZoneTblPowerLevel_Leave);
          this.chkZoneTblPowerLevel.Enter += new System.EventHandler(this.chkZoneTblPowerLevel_Enter);
          // 
          // UserControlZone
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.Controls.Add(this.chkZoneTblPowerLevel);
          this.Controls.Add(this.chkZoneTblOtaUpdateOnCompletion);
          this.Controls.Add(this.chkZoneTblEnableOtaFileTransfer);
          this.Controls.Add(this.numZoneTblRssiRoamDelayTime);
          this.Controls.Add(this.numZoneTblRssiMinimum);
          this.Controls.Add(this.numZoneTblRssiPreferred);
          this.Controls.Add(this.numZoneTblFileTransferAttemptIntervalTime);
          this.Controls.Add(this.numZoneTblUnconfirmedFileXferDwellTime);
          this.Controls.Add(this.numZoneTblRemoteMonitorDurationTime);
          this.Controls.Add(this.numZoneTblBsiWaitTime);
          this.Controls.Add(this.numZoneTblPttTimeOutTime);
          this.Controls.Add(this.numZoneTblReacquireTime);
          this.Controls.Add(this.numZoneTblRoamDwellTime);
          this.Controls.Add(this.numZoneTbCsbklRoamDelayTime);
          this.Controls.Add(this.chkZoneTblDisRoam);
          this.Controls.Add(this.chkZoneTblPrefLastReg);
          this.Controls.Add(this.nudZoneTblPrefSiteId);
          this.Controls.Add(this.txtZoneTblAlias);
          this.Controls.Add(this.lblZoneTblPos);
          this.Name = "UserControlZone";
          this.Size = new System.Drawing.Size(1316, 27);
          ((System.ComponentModel.ISupportInitialize)(this.nudZoneTblPrefSiteId)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.numZoneTbCsbklRoamDelayTime)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.numZoneTblRoamDwellTime)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.numZoneTblReacquireTime)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.numZoneTblPttTimeOutTime)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.numZoneTblBsiWaitTime)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.numZoneTblRemoteMonitorDurationTime)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.numZoneTblUnconfirmedFileXferDwellTime)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.numZoneTblFileTransferAttemptIntervalTime)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.numZoneTblRssiPreferred)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.numZoneTblRssiMinimum)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.numZoneTblRssiRoamDelayTime)).EndInit();
          this.ResumeLayout(false);
          this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.Label lblZoneTblPos;
        private System.Windows.Forms.NumericUpDown nudZoneTblPrefSiteId;
        private System.Windows.Forms.TextBox txtZoneTblAlias;
        private System.Windows.Forms.CheckBox chkZoneTblPrefLastReg;
        private System.Windows.Forms.CheckBox chkZoneTblDisRoam;
        private System.Windows.Forms.NumericUpDown numZoneTbCsbklRoamDelayTime;
        private System.Windows.Forms.NumericUpDown numZoneTblRoamDwellTime;
        private System.Windows.Forms.NumericUpDown numZoneTblReacquireTime;
        private System.Windows.Forms.NumericUpDown numZoneTblPttTimeOutTime;
        private System.Windows.Forms.NumericUpDown numZoneTblBsiWaitTime;
        private System.Windows.Forms.NumericUpDown numZoneTblRemoteMonitorDurationTime;
        private System.Windows.Forms.NumericUpDown numZoneTblUnconfirmedFileXferDwellTime;
        private System.Windows.Forms.NumericUpDown numZoneTblFileTransferAttemptIntervalTime;
        private System.Windows.Forms.NumericUpDown numZoneTblRssiPreferred;
        private System.Windows.Forms.NumericUpDown numZoneTblRssiMinimum;
        private System.Windows.Forms.NumericUpDown numZoneTblRssiRoamDelayTime;
        private System.Windows.Forms.CheckBox chkZoneTblEnableOtaFileTransfer;
        private System.Windows.Forms.CheckBox chkZoneTblOtaUpdateOnCompletion;
        private System.Windows.Forms.CheckBox chkZoneTblPowerLevel;
    }
}
