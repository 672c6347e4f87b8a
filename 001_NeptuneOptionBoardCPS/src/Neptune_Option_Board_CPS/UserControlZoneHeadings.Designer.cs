namespace Neptune_Option_Board_CPS
{
    partial class UserControlZoneHeadings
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
            this.lblZonePosHeading = new System.Windows.Forms.Label();
            this.lblZoneAliasHeading = new System.Windows.Forms.Label();
            this.lblPrefSiteIdHeading = new System.Windows.Forms.Label();
            this.lblPowerHeading = new System.Windows.Forms.Label();
            this.lblPttTimeOutHeading = new System.Windows.Forms.Label();
            this.lblRemoteMonitorHeading = new System.Windows.Forms.Label();
            this.lblEnableOtaHeading = new System.Windows.Forms.Label();
            this.lblOtaUpdateHeading = new System.Windows.Forms.Label();
            this.lblUnconfirmedDwellHeading = new System.Windows.Forms.Label();
            this.lblAttemptIntervalHeading = new System.Windows.Forms.Label();
            this.lblDisableRoamHeading = new System.Windows.Forms.Label();
            this.lblPrefLastRegHeading = new System.Windows.Forms.Label();
            this.lblCsbkRoamDelayHeading = new System.Windows.Forms.Label();
            this.lblRoamDwellHeading = new System.Windows.Forms.Label();
            this.lblReacquireHeading = new System.Windows.Forms.Label();
            this.lblBsiWaitHeading = new System.Windows.Forms.Label();
            this.lblRssiPreferredHeading = new System.Windows.Forms.Label();
            this.lblRssiMinimumHeading = new System.Windows.Forms.Label();
            this.lblRssiRoamDelayHeading = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblZonePosHeading
            // 
            this.lblZonePosHeading.AutoSize = true;
            this.lblZonePosHeading.Location = new System.Drawing.Point(10, 2);
            this.lblZonePosHeading.Name = "lblZonePosHeading";
            this.lblZonePosHeading.TabIndex = 0;
            this.lblZonePosHeading.Text = "Zone";
            // 
            // lblZoneAliasHeading
            // 
            this.lblZoneAliasHeading.AutoSize = true;
            this.lblZoneAliasHeading.Location = new System.Drawing.Point(52, 2);
            this.lblZoneAliasHeading.Name = "lblZoneAliasHeading";
            this.lblZoneAliasHeading.TabIndex = 1;
            this.lblZoneAliasHeading.Text = "Zone Alias";
            // 
            // lblPrefSiteIdHeading
            // 
            this.lblPrefSiteIdHeading.AutoSize = true;
            this.lblPrefSiteIdHeading.Location = new System.Drawing.Point(170, 2);
            this.lblPrefSiteIdHeading.Name = "lblPrefSiteIdHeading";
            this.lblPrefSiteIdHeading.TabIndex = 2;
            this.lblPrefSiteIdHeading.Text = "Pref. Site";
            // 
            // lblPowerHeading
            // 
            this.lblPowerHeading.AutoSize = true;
            this.lblPowerHeading.Location = new System.Drawing.Point(220, 2);
            this.lblPowerHeading.Name = "lblPowerHeading";
            this.lblPowerHeading.TabIndex = 3;
            this.lblPowerHeading.Text = "Power";
            // 
            // lblPttTimeOutHeading
            // 
            this.lblPttTimeOutHeading.AutoSize = true;
            this.lblPttTimeOutHeading.Location = new System.Drawing.Point(268, 2);
            this.lblPttTimeOutHeading.Name = "lblPttTimeOutHeading";
            this.lblPttTimeOutHeading.TabIndex = 4;
            this.lblPttTimeOutHeading.Text = "PTT TOT";
            // 
            // lblRemoteMonitorHeading
            // 
            this.lblRemoteMonitorHeading.AutoSize = true;
            this.lblRemoteMonitorHeading.Location = new System.Drawing.Point(330, 2);
            this.lblRemoteMonitorHeading.Name = "lblRemoteMonitorHeading";
            this.lblRemoteMonitorHeading.TabIndex = 5;
            this.lblRemoteMonitorHeading.Text = "Remote Mon.";
            // 
            // lblEnableOtaHeading
            // 
            this.lblEnableOtaHeading.AutoSize = true;
            this.lblEnableOtaHeading.Location = new System.Drawing.Point(410, 2);
            this.lblEnableOtaHeading.Name = "lblEnableOtaHeading";
            this.lblEnableOtaHeading.TabIndex = 6;
            this.lblEnableOtaHeading.Text = "OTA";
            // 
            // lblOtaUpdateHeading
            // 
            this.lblOtaUpdateHeading.AutoSize = true;
            this.lblOtaUpdateHeading.Location = new System.Drawing.Point(470, 2);
            this.lblOtaUpdateHeading.Name = "lblOtaUpdateHeading";
            this.lblOtaUpdateHeading.TabIndex = 7;
            this.lblOtaUpdateHeading.Text = "Update";
            // 
            // lblUnconfirmedDwellHeading
            // 
            this.lblUnconfirmedDwellHeading.AutoSize = true;
            this.lblUnconfirmedDwellHeading.Location = new System.Drawing.Point(534, 2);
            this.lblUnconfirmedDwellHeading.Name = "lblUnconfirmedDwellHeading";
            this.lblUnconfirmedDwellHeading.TabIndex = 8;
            this.lblUnconfirmedDwellHeading.Text = "Xfer Dwell";
            // 
            // lblAttemptIntervalHeading
            // 
            this.lblAttemptIntervalHeading.AutoSize = true;
            this.lblAttemptIntervalHeading.Location = new System.Drawing.Point(607, 2);
            this.lblAttemptIntervalHeading.Name = "lblAttemptIntervalHeading";
            this.lblAttemptIntervalHeading.TabIndex = 9;
            this.lblAttemptIntervalHeading.Text = "Attempt Int.";
            // 
            // lblDisableRoamHeading
            // 
            this.lblDisableRoamHeading.AutoSize = true;
            this.lblDisableRoamHeading.Location = new System.Drawing.Point(690, 2);
            this.lblDisableRoamHeading.Name = "lblDisableRoamHeading";
            this.lblDisableRoamHeading.TabIndex = 10;
            this.lblDisableRoamHeading.Text = "No Roam";
            // 
            // lblPrefLastRegHeading
            // 
            this.lblPrefLastRegHeading.AutoSize = true;
            this.lblPrefLastRegHeading.Location = new System.Drawing.Point(750, 2);
            this.lblPrefLastRegHeading.Name = "lblPrefLastRegHeading";
            this.lblPrefLastRegHeading.TabIndex = 11;
            this.lblPrefLastRegHeading.Text = "Last Reg.";
            // 
            // lblCsbkRoamDelayHeading
            // 
            this.lblCsbkRoamDelayHeading.AutoSize = true;
            this.lblCsbkRoamDelayHeading.Location = new System.Drawing.Point(805, 2);
            this.lblCsbkRoamDelayHeading.Name = "lblCsbkRoamDelayHeading";
            this.lblCsbkRoamDelayHeading.TabIndex = 12;
            this.lblCsbkRoamDelayHeading.Text = "CSBK Delay";
            // 
            // lblRoamDwellHeading
            // 
            this.lblRoamDwellHeading.AutoSize = true;
            this.lblRoamDwellHeading.Location = new System.Drawing.Point(879, 2);
            this.lblRoamDwellHeading.Name = "lblRoamDwellHeading";
            this.lblRoamDwellHeading.TabIndex = 13;
            this.lblRoamDwellHeading.Text = "Roam Dwell";
            // 
            // lblReacquireHeading
            // 
            this.lblReacquireHeading.AutoSize = true;
            this.lblReacquireHeading.Location = new System.Drawing.Point(954, 2);
            this.lblReacquireHeading.Name = "lblReacquireHeading";
            this.lblReacquireHeading.TabIndex = 14;
            this.lblReacquireHeading.Text = "Reacquire";
            // 
            // lblBsiWaitHeading
            // 
            this.lblBsiWaitHeading.AutoSize = true;
            this.lblBsiWaitHeading.Location = new System.Drawing.Point(1016, 2);
            this.lblBsiWaitHeading.Name = "lblBsiWaitHeading";
            this.lblBsiWaitHeading.TabIndex = 15;
            this.lblBsiWaitHeading.Text = "BSI Wait";
            // 
            // lblRssiPreferredHeading
            // 
            this.lblRssiPreferredHeading.AutoSize = true;
            this.lblRssiPreferredHeading.Location = new System.Drawing.Point(1075, 2);
            this.lblRssiPreferredHeading.Name = "lblRssiPreferredHeading";
            this.lblRssiPreferredHeading.TabIndex = 16;
            this.lblRssiPreferredHeading.Text = "RSSI Pref.";
            // 
            // lblRssiMinimumHeading
            // 
            this.lblRssiMinimumHeading.AutoSize = true;
            this.lblRssiMinimumHeading.Location = new System.Drawing.Point(1135, 2);
            this.lblRssiMinimumHeading.Name = "lblRssiMinimumHeading";
            this.lblRssiMinimumHeading.TabIndex = 17;
            this.lblRssiMinimumHeading.Text = "RSSI Min.";
            // 
            // lblRssiRoamDelayHeading
            // 
            this.lblRssiRoamDelayHeading.AutoSize = true;
            this.lblRssiRoamDelayHeading.Location = new System.Drawing.Point(1204, 2);
            this.lblRssiRoamDelayHeading.Name = "lblRssiRoamDelayHeading";
            this.lblRssiRoamDelayHeading.TabIndex = 18;
            this.lblRssiRoamDelayHeading.Text = "RSSI Delay";
            // 
            // UserControlZoneHeadings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblRssiRoamDelayHeading);
            this.Controls.Add(this.lblRssiMinimumHeading);
            this.Controls.Add(this.lblRssiPreferredHeading);
            this.Controls.Add(this.lblBsiWaitHeading);
            this.Controls.Add(this.lblReacquireHeading);
            this.Controls.Add(this.lblRoamDwellHeading);
            this.Controls.Add(this.lblCsbkRoamDelayHeading);
            this.Controls.Add(this.lblPrefLastRegHeading);
            this.Controls.Add(this.lblDisableRoamHeading);
            this.Controls.Add(this.lblAttemptIntervalHeading);
            this.Controls.Add(this.lblUnconfirmedDwellHeading);
            this.Controls.Add(this.lblOtaUpdateHeading);
            this.Controls.Add(this.lblEnableOtaHeading);
            this.Controls.Add(this.lblRemoteMonitorHeading);
            this.Controls.Add(this.lblPttTimeOutHeading);
            this.Controls.Add(this.lblPowerHeading);
            this.Controls.Add(this.lblPrefSiteIdHeading);
            this.Controls.Add(this.lblZoneAliasHeading);
            this.Controls.Add(this.lblZonePosHeading);
            this.Name = "UserControlZoneHeadings";
            this.Size = new System.Drawing.Size(1316, 22);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblZonePosHeading;
        private System.Windows.Forms.Label lblZoneAliasHeading;
        private System.Windows.Forms.Label lblPrefSiteIdHeading;
        private System.Windows.Forms.Label lblPowerHeading;
        private System.Windows.Forms.Label lblPttTimeOutHeading;
        private System.Windows.Forms.Label lblRemoteMonitorHeading;
        private System.Windows.Forms.Label lblEnableOtaHeading;
        private System.Windows.Forms.Label lblOtaUpdateHeading;
        private System.Windows.Forms.Label lblUnconfirmedDwellHeading;
        private System.Windows.Forms.Label lblAttemptIntervalHeading;
        private System.Windows.Forms.Label lblDisableRoamHeading;
        private System.Windows.Forms.Label lblPrefLastRegHeading;
        private System.Windows.Forms.Label lblCsbkRoamDelayHeading;
        private System.Windows.Forms.Label lblRoamDwellHeading;
        private System.Windows.Forms.Label lblReacquireHeading;
        private System.Windows.Forms.Label lblBsiWaitHeading;
        private System.Windows.Forms.Label lblRssiPreferredHeading;
        private System.Windows.Forms.Label lblRssiMinimumHeading;
        private System.Windows.Forms.Label lblRssiRoamDelayHeading;
    }
}
