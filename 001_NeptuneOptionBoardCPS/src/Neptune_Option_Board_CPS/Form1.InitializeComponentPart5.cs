#pragma warning disable 1591

namespace Neptune_Option_Board_CPS
{
    partial class Form1
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart5()
        {
            this.chkUtilitiesKeypadLock.Text = "Keypad Lock";
                    this.chkUtilitiesKeypadLock.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
                    this.chkUtilitiesKeypadLock.UseVisualStyleBackColor = true;
                    this.chkUtilitiesKeypadLock.CheckedChanged += new System.EventHandler(this.chkUtilitiesKeypadLock_CheckedChanged);
                    // 
                    // chkUtilitiesIntroScreen
                    // 
                    this.chkUtilitiesIntroScreen.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.chkUtilitiesIntroScreen.AutoSize = true;
                    this.chkUtilitiesIntroScreen.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
                    this.chkUtilitiesIntroScreen.Checked = true;
                    this.chkUtilitiesIntroScreen.CheckState = System.Windows.Forms.CheckState.Checked;
                    this.chkUtilitiesIntroScreen.Enabled = false;
                    this.chkUtilitiesIntroScreen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    this.chkUtilitiesIntroScreen.Location = new System.Drawing.Point(752, 4);
                    this.chkUtilitiesIntroScreen.Margin = new System.Windows.Forms.Padding(4);
                    this.chkUtilitiesIntroScreen.Name = "chkUtilitiesIntroScreen";
                    this.chkUtilitiesIntroScreen.Size = new System.Drawing.Size(107, 21);
                    this.chkUtilitiesIntroScreen.TabIndex = 24;
                    this.chkUtilitiesIntroScreen.Text = "Intro Screen";
                    this.chkUtilitiesIntroScreen.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
                    this.chkUtilitiesIntroScreen.UseVisualStyleBackColor = true;
                    this.chkUtilitiesIntroScreen.Visible = false;
                    this.chkUtilitiesIntroScreen.CheckedChanged += new System.EventHandler(this.chkUtilitiesIntroScreen_CheckedChanged);
                    // 
                    // lblScanMenu
                    // 
                    this.lblScanMenu.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
                    this.lblScanMenu.Dock = System.Windows.Forms.DockStyle.Top;
                    this.lblScanMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                    this.lblScanMenu.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
                    this.lblScanMenu.Location = new System.Drawing.Point(0, 546);
                    this.lblScanMenu.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.lblScanMenu.Name = "lblScanMenu";
                    this.lblScanMenu.Size = new System.Drawing.Size(979, 31);
                    this.lblScanMenu.TabIndex = 51;
                    this.lblScanMenu.Text = "Utilities ";
                    this.lblScanMenu.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    // 
                    // panel4
                    // 
                    this.panel4.AutoScroll = true;
                    this.panel4.AutoSize = true;
                    this.panel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                    this.panel4.Controls.Add(this.chkCallLogMissed);
                    this.panel4.Controls.Add(this.chkCallLogOutgoing);
                    this.panel4.Controls.Add(this.chkCallLogAnswered);
                    this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
                    this.panel4.Location = new System.Drawing.Point(0, 458);
                    this.panel4.Margin = new System.Windows.Forms.Padding(4);
                    this.panel4.Name = "panel4";
                    this.panel4.Size = new System.Drawing.Size(979, 88);
                    this.panel4.TabIndex = 51;
                    // 
                    // chkCallLogMissed
                    // 
                    this.chkCallLogMissed.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.chkCallLogMissed.AutoSize = true;
                    this.chkCallLogMissed.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
                    this.chkCallLogMissed.Checked = true;
                    this.chkCallLogMissed.CheckState = System.Windows.Forms.CheckState.Checked;
                    this.chkCallLogMissed.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    this.chkCallLogMissed.Location = new System.Drawing.Point(451, 14);
                    this.chkCallLogMissed.Margin = new System.Windows.Forms.Padding(4);
                    this.chkCallLogMissed.Name = "chkCallLogMissed";
                    this.chkCallLogMissed.Size = new System.Drawing.Size(74, 21);
                    this.chkCallLogMissed.TabIndex = 21;
                    this.chkCallLogMissed.Text = "Missed";
                    this.chkCallLogMissed.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
                    this.chkCallLogMissed.UseVisualStyleBackColor = true;
                    this.chkCallLogMissed.CheckedChanged += new System.EventHandler(this.chkCallLogMissed_CheckedChanged);
                    // 
                    // chkCallLogOutgoing
                    // 
                    this.chkCallLogOutgoing.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.chkCallLogOutgoing.AutoSize = true;
                    this.chkCallLogOutgoing.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
                    this.chkCallLogOutgoing.Checked = true;
                    this.chkCallLogOutgoing.CheckState = System.Windows.Forms.CheckState.Checked;
                    this.chkCallLogOutgoing.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    this.chkCallLogOutgoing.Location = new System.Drawing.Point(440, 63);
                    this.chkCallLogOutgoing.Margin = new System.Windows.Forms.Padding(4);
                    this.chkCallLogOutgoing.Name = "chkCallLogOutgoing";
                    this.chkCallLogOutgoing.Size = new System.Drawing.Size(88, 21);
                    this.chkCallLogOutgoing.TabIndex = 23;
                    this.chkCallLogOutgoing.Text = "Outgoing";
                    this.chkCallLogOutgoing.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
                    this.chkCallLogOutgoing.UseVisualStyleBackColor = true;
                    this.chkCallLogOutgoing.CheckedChanged += new System.EventHandler(this.chkCallLogOutgoing_CheckedChanged);
                    // 
                    // chkCallLogAnswered
                    // 
                    this.chkCallLogAnswered.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.chkCallLogAnswered.AutoSize = true;
                    this.chkCallLogAnswered.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
                    this.chkCallLogAnswered.Checked = true;
                    this.chkCallLogAnswered.CheckState = System.Windows.Forms.CheckState.Checked;
                    this.chkCallLogAnswered.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    this.chkCallLogAnswered.Location = new System.Drawing.Point(435, 38);
                    this.chkCallLogAnswered.Margin = new System.Windows.Forms.Padding(4);
                    this.chkCallLogAnswered.Name = "chkCallLogAnswered";
                    this.chkCallLogAnswered.Size = new System.Drawing.Size(92, 21);
                    this.chkCallLogAnswered.TabIndex = 22;
                    this.chkCallLogAnswered.Text = "Answered";
                    this.chkCallLogAnswered.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
                    this.chkCallLogAnswered.UseVisualStyleBackColor = true;
                    this.chkCallLogAnswered.CheckedChanged += new System.EventHandler(this.chkCallLogAnswered_CheckedChanged);
                    // 
                    // label12
                    // 
                    this.label12.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
                    this.label12.Dock = System.Windows.Forms.DockStyle.Top;
                    this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                    this.label12.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
                    this.label12.Location = new System.Drawing.Point(0, 427);
                    this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.label12.Name = "label12";
                    this.label12.Size = new System.Drawing.Size(979, 31);
                    this.label12.TabIndex = 43;
                    this.label12.Text = "Call Log";
                    this.label12.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                    // 
                    // panel3
                    // 
                    this.panel3.AutoScroll = true;
                    this.panel3.AutoSize = true;
                    this.panel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                    this.panel3.Controls.Add(this.chkEditList);
                    this.panel3.Controls.Add(this.chkScan);
                    this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
                    this.panel3.Location = new System.Drawing.Point(0, 361);
                    this.panel3.Margin = new System.Windows.Forms.Padding(4);
                    this.panel3.Name = "panel3";
                    this.panel3.Size = new System.Drawing.Size(979, 66);
                    this.panel3.TabIndex = MAX_CONTACTS;
                    // 
                    // chkEditList
                    // 
                    this.chkEditList.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.chkEditList.AutoSize = true;
                    this.chkEditList.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
                    this.chkEditList.Checked = true;
                    this.chkEditList.CheckState = System.Windows.Forms.CheckState.Checked;
                    this.chkEditList.Location = new System.Drawing.Point(447, 41);
                    this.chkEditList.Margin = new System.Windows.Forms.Padding(4);
                    this.chkEditList.Name = "chkEditList";
                    this.chkEditList.Size = new System.Drawing.Size(80, 21);
                    this.chkEditList.TabIndex = 14;
                    this.chkEditList.Text = "Edit List";
                    this.chkEditList.UseVisualStyleBackColor = true;
                    this.chkEditList.CheckedChanged += new System.EventHandler(this.chkEditList_CheckedChanged);
                    // 
                    // chkScan
                    // 
                    this.chkScan.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.chkScan.AutoSize = true;
                    this.chkScan.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
                    this.chkScan.Checked = true;
                    this.chkScan.CheckState = System.Windows.Forms.CheckState.Checked;
                    this.chkScan.Location = new System.Drawing.Point(463, 12);
                    this.chkScan.Margin = new System.Windows.Forms.Padding(4);
                    this.chkScan.Name = "chkScan";
                    this.chkScan.Size = new System.Drawing.Size(62, 21);
                    this.chkScan.TabIndex = 13;
                    this.chkScan.Text = "Scan";
                    this.chkScan.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
                    this.chkScan.UseVisualStyleBackColor = true;
                    this.chkScan.CheckedChanged += new System.EventHandler(this.chkScan_CheckedChanged);
                    // 
                    // label11
                    // 
                    this.label11.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
                    this.label11.Dock = System.Windows.Forms.DockStyle.Top;
                    this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                    this.label11.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
                    this.label11.Location = new System.Drawing.Point(0, 330);
                    this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.label11.Name = "label11";
                    this.label11.Size = new System.Drawing.Size(979, 31);
                    this.label11.TabIndex = 42;
                    this.label11.Text = "Scan";
                    this.label11.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                    // 
                    // panel2
                    // 
                    this.panel2.AutoScroll = true;
                    this.panel2.AutoSize = true;
                    this.panel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                    this.panel2.Controls.Add(this.chkCallAlert);
                    this.panel2.Controls.Add(this.chkRemoteMonitor);
                    this.panel2.Controls.Add(this.chkRadioCheck);
                    this.panel2.Controls.Add(this.chkRadioDisable);
                    this.panel2.Controls.Add(this.chkManualDial);
                    this.panel2.Controls.Add(this.chkRadioEnable);
                    this.panel2.Controls.Add(this.chkEdit);
                    this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
                    this.panel2.Location = new System.Drawing.Point(0, 129);
                    this.panel2.Margin = new System.Windows.Forms.Padding(4);
                    this.panel2.Name = "panel2";
                    this.panel2.Size = new System.Drawing.Size(979, 201);
                    this.panel2.TabIndex = 48;
                    // 
                    // chkCallAlert
                    // 
                    this.chkCallAlert.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.chkCallAlert.AutoSize = true;
                    this.chkCallAlert.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
                    this.chkCallAlert.Checked = true;
                    this.chkCallAlert.CheckState = System.Windows.Forms.CheckState.Checked;
                    this.chkCallAlert.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    this.chkCallAlert.Location = new System.Drawing.Point(443, 6);
                    this.chkCallAlert.Margin = new System.Windows.Forms.Padding(4);
                    this.chkCallAlert.Name = "chkCallAlert";
                    this.chkCallAlert.Size = new System.Drawing.Size(86, 21);
                    this.chkCallAlert.TabIndex = 2;
                    this.chkCallAlert.Text = "Call Alert";
                    this.chkCallAlert.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
                    this.chkCallAlert.UseVisualStyleBackColor = true;
                    this.chkCallAlert.CheckedChanged += new System.EventHandler(this.chkCallAlert_CheckedChanged);
                    // 
                    // chkRemoteMonitor
                    // 
                    this.chkRemoteMonitor.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.chkRemoteMonitor.AutoSize = true;
                    this.chkRemoteMonitor.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
                    this.chkRemoteMonitor.Checked = true;
                    this.chkRemoteMonitor.CheckState = System.Windows.Forms.CheckState.Checked;
                    this.chkRemoteMonitor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    this.chkRemoteMonitor.Location = new System.Drawing.Point(395, 119);
                    this.chkRemoteMonitor.Margin = new System.Windows.Forms.Padding(4);
                    this.chkRemoteMonitor.Name = "chkRemoteMonitor";
                    this.chkRemoteMonitor.Size = new System.Drawing.Size(130, 21);
                    this.chkRemoteMonitor.TabIndex = 6;
                    this.chkRemoteMonitor.Text = "Remote Monitor";
                    this.chkRemoteMonitor.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
                    this.chkRemoteMonitor.UseVisualStyleBackColor = true;
                    this.chkRemoteMonitor.CheckedChanged += new System.EventHandler(this.chkRemoteMonitor_CheckedChanged);
                    // 
                    // chkRadioCheck
                    // 
                    this.chkRadioCheck.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.chkRadioCheck.AutoSize = true;
                    this.chkRadioCheck.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
                    this.chkRadioCheck.Checked = true;
                    this.chkRadioCheck.CheckState = System.Windows.Forms.CheckState.Checked;
                    this.chkRadioCheck.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    this.chkRadioCheck.Location = new System.Drawing.Point(415, 91);
                    this.chkRadioCheck.Margin = new System.Windows.Forms.Padding(4);
                    this.chkRadioCheck.Name = "chkRadioCheck";
                    this.chkRadioCheck.Size = new System.Drawing.Size(110, 21);
                    this.chkRadioCheck.TabIndex = 5;
                    this.chkRadioCheck.Text = "Radio Check";
                    this.chkRadioCheck.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
                    this.chkRadioCheck.UseVisualStyleBackColor = true;
                    this.chkRadioCheck.CheckedChanged += new System.EventHandler(this.chkRadioCheck_CheckedChanged);
                    // 
                    // chkRadioDisable
                    // 
                    this.chkRadioDisable.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.chkRadioDisable.AutoSize = true;
                    this.chkRadioDisable.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
                    this.chkRadioDisable.Location = new System.Drawing.Point(408, 176);
                    this.chkRadioDisable.Margin = new System.Windows.Forms.Padding(4);
                    this.chkRadioDisable.Name = "chkRadioDisable";
                    this.chkRadioDisable.Size = new System.Drawing.Size(118, 21);
                    this.chkRadioDisable.TabIndex = 8;
                    this.chkRadioDisable.Text = "Radio Disable";
                    this.chkRadioDisable.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
                    this.chkRadioDisable.UseVisualStyleBackColor = true;
                    this.chkRadioDisable.CheckedChanged += new System.EventHandler(this.chkRadioDisable_CheckedChanged);
                    // 
                    // chkManualDial
                    // 
                    this.chkManualDial.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.chkManualDial.AutoSize = true;
                    this.chkManualDial.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
                    this.chkManualDial.Checked = true;
                    this.chkManualDial.CheckState = System.Windows.Forms.CheckState.Checked;
                    this.chkManualDial.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    this.chkManualDial.Location = new System.Drawing.Point(423, 63);
                    this.chkManualDial.Margin = new System.Windows.Forms.Padding(4);
                    this.chkManualDial.Name = "chkManualDial";
                    this.chkManualDial.Size = new System.Drawing.Size(104, 21);
                    this.chkManualDial.TabIndex = 4;
                    this.chkManualDial.Text = "Manual Dial";
                    this.chkManualDial.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
                    this.chkManualDial.UseVisualStyleBackColor = true;
                    this.chkManualDial.CheckedChanged += new System.EventHandler(this.chkManualDial_CheckedChanged);
                    // 
                    // chkRadioEnable
                    // 
                    this.chkRadioEnable.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.chkRadioEnable.AutoSize = true;
                    this.chkRadioEnable.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
                    this.chkRadioEnable.Location = new System.Drawing.Point(411, 148);
                    this.chkRadioEnable.Margin = new System.Windows.Forms.Padding(4);
                    this.chkRadioEnable.Name = "chkRadioEnable";
                    this.chkRadioEnable.Size = new System.Drawing.Size(115, 21);
                    this.chkRadioEnable.TabIndex = 7;
                    this.chkRadioEnable.Text = "Radio Enable";
                    this.chkRadioEnable.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
                    this.chkRadioEnable.UseVisualStyleBackColor = true;
                    this.chkRadioEnable.CheckedChanged += new System.EventHandler(this.chkRadioEnable_CheckedChanged);
                    // 
                    // chkEdit
                    // 
                    this.chkEdit.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.chkEdit.AutoSize = true;
                    this.chkEdit.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
                    this.chkEdit.Checked = true;
                    this.chkEdit.CheckState = System.Windows.Forms.CheckState.Checked;
                    this.chkEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    this.chkEdit.Location = new System.Drawing.Point(472, 34);
                    this.chkEdit.Margin = new System.Windows.Forms.Padding(4);
                    this.chkEdit.Name = "chkEdit";
                    this.chkEdit.Size = new System.Drawing.Size(54, 21);
                    this.chkEdit.TabIndex = 3;
                    this.chkEdit.Text = "Edit";
                    this.chkEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
                    this.chkEdit.UseVisualStyleBackColor = true;
                    this.chkEdit.CheckedChanged += new System.EventHandler(this.chkEdit_CheckedChanged);
                    // 
                    // label10
                    // 
                    this.label10.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
                    this.label10.Dock = System.Windows.Forms.DockStyle.Top;
                    this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                    this.label10.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
                    this.label10.Location = new System.Drawing.Point(0, 98);
                    this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.label10.Name = "label10";
                    this.label10.Size = new System.Drawing.Size(979, 31);
                    this.label10.TabIndex = 41;
                    this.label10.Text = "Contacts";
                    this.label10.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                    // 
                    // panel1
                    // 
                    this.panel1.AutoScroll = true;
                    this.panel1.AutoSize = true;
                    this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                    this.panel1.Controls.Add(this.numMenuHangTime);
                    this.panel1.Controls.Add(this.label31);
                    this.panel1.Controls.Add(this.chkTextMessage);
                    this.panel1.Controls.Add(this.label14);
                    this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
                    this.panel1.Location = new System.Drawing.Point(0, 31);
                    this.panel1.Margin = new System.Windows.Forms.Padding(4);
                    this.panel1.Name = "panel1";
                    this.panel1.Size = new System.Drawing.Size(979, 67);
                    this.panel1.TabIndex = 47;
                    // 
                    // numMenuHangTime
                    // 
                    this.numMenuHangTime.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.numMenuHangTime.BackColor = System.Drawing.SystemColors.Window;
                    this.numMenuHangTime.Location = new System.Drawing.Point(507, 7);
                    this.numMenuHangTime.Margin = new System.Windows.Forms.Padding(4);
                    this.numMenuHangTime.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
                    this.numMenuHangTime.Name = "numMenuHangTime";
                    this.numMenuHangTime.Size = new System.Drawing.Size(67, 22);
                    this.numMenuHangTime.TabIndex = 0;
                    this.numMenuHangTime.ValueChanged += new System.EventHandler(this.numMenuHangTime_ValueChanged);
                    this.numMenuHangTime.Validating += new System.ComponentModel.CancelEventHandler(this.numMenuHangTime_Validating);
                    // 
                    // label31
                    // 
                    this.label31.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.label31.AutoSize = true;
                    this.label31.Location = new System.Drawing.Point(387, 11);
                    this.label31.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.label31.Name = "label31";
                    this.label31.Size = new System.Drawing.Size(116, 17);
                    this.label31.TabIndex = 8;
                    this.label31.Text = "Menu Hang Time";
                    // 
                    // chkTextMessage
                    // 
                    this.chkTextMessage.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.chkTextMessage.AutoSize = true;
                    this.chkTextMessage.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
                    this.chkTextMessage.Checked = true;
                    this.chkTextMessage.CheckState = System.Windows.Forms.CheckState.Checked;
                    this.chkTextMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    this.chkTextMessage.Location = new System.Drawing.Point(408, 42);
                    this.chkTextMessage.Margin = new System.Windows.Forms.Padding(4);
                    this.chkTextMessage.Name = "chkTextMessage";
                    this.chkTextMessage.Size = new System.Drawing.Size(118, 21);
                    this.chkTextMessage.TabIndex = 1;
                    this.chkTextMessage.Text = "Text Message";
                    this.chkTextMessage.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
                    this.chkTextMessage.UseVisualStyleBackColor = true;
                    this.chkTextMessage.CheckedChanged += new System.EventHandler(this.chkTextMessage_CheckedChanged);
                    // 
                    // label14
                    // 
                    this.label14.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.label14.AutoSize = true;
                    this.label14.Location = new System.Drawing.Point(584, MAX_TEXT_MESSAGES);
                    this.label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.label14.Name = "label14";
                    this.label14.Size = new System.Drawing.Size(61, 17);
                    this.label14.TabIndex = 44;
                    this.label14.Text = "seconds";
                    // 
                    // label34
                    // 
                    this.label34.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.label34.AutoSize = true;
                    this.label34.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
                    this.label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                    this.label34.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
                    this.label34.Location = new System.Drawing.Point(-2933, 575);
                    this.label34.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.label34.Name = "label34";
                    this.label34.Size = new System.Drawing.Size(73, 25);
                    this.label34.TabIndex = 27;
                    this.label34.Text = "Utilities";
                    // 
                    // label33
                    // 
                    this.label33.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.label33.AutoSize = true;
                    this.label33.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
                    this.label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                    this.label33.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
                    this.label33.Location = new System.Drawing.Point(-2946, 437);
                    this.label33.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.label33.Name = "label33";
                    this.label33.Size = new System.Drawing.Size(84, 25);
                    this.label33.TabIndex = 23;
                    this.label33.Text = "Call Log";
                    // 
                    // lblContacts
                    // 
                    this.lblContacts.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.lblContacts.AutoSize = true;
                    this.lblContacts.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
                    this.lblContacts.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                    this.lblContacts.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
                    this.lblContacts.Location = new System.Drawing.Point(-2952, 171);
                    this.lblContacts.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.lblContacts.Name = "lblContacts";
                    this.lblContacts.Size = new System.Drawing.Size(90, 25);
                    this.lblContacts.TabIndex = 12;
                    this.lblContacts.Text = "Contacts";
                    // 
                    // lblMenu
                    // 
                    this.lblMenu.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
                    this.lblMenu.Dock = System.Windows.Forms.DockStyle.Top;
                    this.lblMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                    this.lblMenu.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
                    this.lblMenu.Location = new System.Drawing.Point(0, 0);
                    this.lblMenu.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.lblMenu.Name = "lblMenu";
                    this.lblMenu.Size = new System.Drawing.Size(979, 31);
                    this.lblMenu.TabIndex = 2;
                    this.lblMenu.Text = "Menu";
                    this.lblMenu.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                    // 
                    // panelZones
                    // 
                    this.panelZones.AutoScroll = true;
                    this.panelZones.Controls.Add(this.panel8);
                    this.panelZones.Controls.Add(this.lblZones);
                    this.panelZones.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.panelZones.Location = new System.Drawing.Point(0, 0);
                    this.panelZones.Margin = new System.Windows.Forms.Padding(4);
                    this.panelZones.Name = "panelZones";
                    this.panelZones.Size = new System.Drawing.Size(1000, 684);
                    this.panelZones.TabIndex = 7;
                    this.panelZones.TabStop = true;
                    // 
                    // panel8
                    // 
                    this.panel8.AutoScroll = true;
                    this.panel8.AutoSize = true;
                    this.panel8.Controls.Add(this.tblZones);
                    this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.panel8.Location = new System.Drawing.Point(0, 31);
                    this.panel8.Margin = new System.Windows.Forms.Padding(4);
                    this.panel8.Name = "panel8";
                    this.panel8.Size = new System.Drawing.Size(1000, 653);
                    this.panel8.TabIndex = 4;
                    // 
                    // tblZones
                    // 
                    this.tblZones.AutoSize = true;
                    this.tblZones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                    this.tblZones.BackColor = System.Drawing.Color.Transparent;
                    this.tblZones.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
                    this.tblZones.ColumnCount = 1;
                    this.tblZones.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
                    this.tblZones.Location = new System.Drawing.Point(17, MAX_CHANNELS_PER_SITE);
                    this.tblZones.Margin = new System.Windows.Forms.Padding(4);
                    this.tblZones.Name = "tblZones";
                    this.tblZones.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
                    this.tblZones.RightToLeft = System.Windows.Forms.RightToLeft.No;
                    this.tblZones.RowCount = 1;
                    this.tblZones.RowStyles.Add(new System.Windows.Forms.RowStyle());
                    this.tblZones.Size = new System.Drawing.Size(22, 2);
                    this.tblZones.TabIndex = 3;
                    this.tblZones.TabStop = true;
                    // 
                    // lblZones
                    // 
                    this.lblZones.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
                    this.lblZones.Dock = System.Windows.Forms.DockStyle.Top;
                    this.lblZones.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                    this.lblZones.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
                    this.lblZones.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
                    this.lblZones.Location = new System.Drawing.Point(0, 0);
                    this.lblZones.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.lblZones.Name = "lblZones";
                    this.lblZones.Size = new System.Drawing.Size(1000, 31);
                    this.lblZones.TabIndex = 2;
                    this.lblZones.Text = "Zones";
                    this.lblZones.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                    // 
                    // panelSiteModel
                    // 
                    this.panelSiteModel.AutoScroll = true;
                    this.panelSiteModel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                    this.panelSiteModel.Controls.Add(this.cbBandWidth);
                    this.panelSiteModel.Controls.Add(this.lblBandWidth);
                    this.panelSiteModel.Controls.Add(this.cbSiteId);
                    this.panelSiteModel.Controls.Add(this.numSiteId);
                    this.panelSiteModel.Controls.Add(this.label57);
                    this.panelSiteModel.Controls.Add(this.lblSite);
                    this.panelSiteModel.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.panelSiteModel.Location = new System.Drawing.Point(0, 0);
                    this.panelSiteModel.Margin = new System.Windows.Forms.Padding(4);
                    this.panelSiteModel.Name = "panelSiteModel";
                    this.panelSiteModel.Size = new System.Drawing.Size(1000, 684);
                    this.panelSiteModel.TabIndex = 16;
                    // 
                    // cbBandWidth
                    // 
                    this.cbBandWidth.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.cbBandWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                    this.cbBandWidth.FormattingEnabled = true;
                    this.cbBandWidth.Items.AddRange(new object[] {
            "800MHz",
            "900MHz"});
                    this.cbBandWidth.Location = new System.Drawing.Point(452, 130);
                    this.cbBandWidth.Margin = new System.Windows.Forms.Padding(4);
                    this.cbBandWidth.Name = "cbBandWidth";
                    this.cbBandWidth.Size = new System.Drawing.Size(87, 24);
                    this.cbBandWidth.TabIndex = 4;
                    this.cbBandWidth.SelectedIndexChanged += new System.EventHandler(this.cbBandWidth_SelectedIndexChanged);
                    // 
                    // lblBandWidth
                    // 
                    this.lblBandWidth.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.lblBandWidth.AutoSize = true;
                    this.lblBandWidth.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
                    this.lblBandWidth.Location = new System.Drawing.Point(400, 135);
                    this.lblBandWidth.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.lblBandWidth.Name = "lblBandWidth";
                    this.lblBandWidth.Size = new System.Drawing.Size(41, 17);
                    this.lblBandWidth.TabIndex = 3;
                    this.lblBandWidth.Text = "Band";
                    this.lblBandWidth.TextAlign = System.Drawing.ContentAlignment.TopRight;
                    // 
                    // cbSiteId
                    // 
                    this.cbSiteId.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.cbSiteId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                    this.cbSiteId.FormattingEnabled = true;
                    this.cbSiteId.Location = new System.Drawing.Point(452, 90);
                    this.cbSiteId.Margin = new System.Windows.Forms.Padding(4);
                    this.cbSiteId.Name = "cbSiteId";
                    this.cbSiteId.Size = new System.Drawing.Size(71, 24);
                    this.cbSiteId.TabIndex = 2;
                    this.cbSiteId.SelectedValueChanged += new System.EventHandler(this.cbSiteId_SelectedValueChanged);
                    // 
                    // numSiteId
                    // 
                    this.numSiteId.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.numSiteId.Location = new System.Drawing.Point(463, 91);
                    this.numSiteId.Margin = new System.Windows.Forms.Padding(4);
                    this.numSiteId.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
                    this.numSiteId.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
                    this.numSiteId.Name = "numSiteId";
                    this.numSiteId.Size = new System.Drawing.Size(53, 22);
                    this.numSiteId.TabIndex = 0;
                    this.numSiteId.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
                    this.numSiteId.ValueChanged += new System.EventHandler(this.numSiteId_ValueChanged);
                    // 
                    // label57
                    // 
                    this.label57.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.label57.AutoSize = true;
                    this.label57.Location = new System.Drawing.Point(396, 95);
                    this.label57.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.label57.Name = "label57";
                    this.label57.Size = new System.Drawing.Size(49, 17);
                    this.label57.TabIndex = 1;
                    this.label57.Text = "Site ID";
                    // 
                    // lblSite
                    // 
                    this.lblSite.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
                    this.lblSite.Dock = System.Windows.Forms.DockStyle.Top;
                    this.lblSite.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                    this.lblSite.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
                    this.lblSite.Location = new System.Drawing.Point(0, 0);
                    this.lblSite.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.lblSite.Name = "lblSite";
                    this.lblSite.Size = new System.Drawing.Size(1000, 31);
                    this.lblSite.TabIndex = 0;
                    this.lblSite.Text = "Sample Site 1";
                    this.lblSite.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                    // 
                    // panelRepeaters
                    // 
                    this.panelRepeaters.AutoScroll = true;
                    this.panelRepeaters.AutoSize = true;
                    this.panelRepeaters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                    this.panelRepeaters.Controls.Add(this.tblRepeaters);
                    this.panelRepeaters.Controls.Add(this.lblRepeaters);
                    this.panelRepeaters.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.panelRepeaters.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
                    this.panelRepeaters.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
                    this.panelRepeaters.Location = new System.Drawing.Point(0, 0);
                    this.panelRepeaters.Margin = new System.Windows.Forms.Padding(4);
                    this.panelRepeaters.Name = "panelRepeaters";
                    this.panelRepeaters.Size = new System.Drawing.Size(1000, 684);
                    this.panelRepeaters.TabIndex = 5;
                    // 
                    // tblRepeaters
                    // 
                    this.tblRepeaters.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.tblRepeaters.AutoSize = true;
                    this.tblRepeaters.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
                    this.tblRepeaters.ColumnCount = 1;
                    this.tblRepeaters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1651F));
                    this.tblRepeaters.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
                    this.tblRepeaters.ForeColor = System.Drawing.SystemColors.ControlText;
                    this.tblRepeaters.Location = new System.Drawing.Point(17, 59);
                    this.tblRepeaters.Margin = new System.Windows.Forms.Padding(4);
                    this.tblRepeaters.Name = "tblRepeaters";
                    this.tblRepeaters.RowCount = 1;
                    this.tblRepeaters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
                    this.tblRepeaters.Size = new System.Drawing.Size(1653, 4);
                    this.tblRepeaters.TabIndex = 1;
                    // 
                    // lblRepeaters
                    // 
                    this.lblRepeaters.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
                    this.lblRepeaters.Dock = System.Windows.Forms.DockStyle.Top;
                    this.lblRepeaters.Location = new System.Drawing.Point(0, 0);
                    this.lblRepeaters.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.lblRepeaters.Name = "lblRepeaters";
                    this.lblRepeaters.Size = new System.Drawing.Size(1000, 31);
                    this.lblRepeaters.TabIndex = 0;
                    this.lblRepeaters.Text = "Repeaters";
                    this.lblRepeaters.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                    // 
                    // panelRepeaterModel
                    // 
                    this.panelRepeaterModel.AutoScroll = true;
                    this.panelRepeaterModel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                    this.panelRepeaterModel.Controls.Add(this.numRxFreq);
                    this.panelRepeaterModel.Controls.Add(this.numTxFreq);
                    this.panelRepeaterModel.Controls.Add(this.numDcc);
                    this.panelRepeaterModel.Controls.Add(this.label64);
                    this.panelRepeaterModel.Controls.Add(this.label63);
                    this.panelRepeaterModel.Controls.Add(this.chkControlChannel);
                    this.panelRepeaterModel.Controls.Add(this.label62);
                    this.panelRepeaterModel.Controls.Add(this.label61);
                    this.panelRepeaterModel.Controls.Add(this.label59);
                    this.panelRepeaterModel.Controls.Add(this.lblRepeater1);
                    this.panelRepeaterModel.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.panelRepeaterModel.Location = new System.Drawing.Point(0, 0);
                    this.panelRepeaterModel.Margin = new System.Windows.Forms.Padding(4);
                    this.panelRepeaterModel.Name = "panelRepeaterModel";
                    this.panelRepeaterModel.Size = new System.Drawing.Size(1000, 684);
                    this.panelRepeaterModel.TabIndex = 17;
                    // 
                    // numRxFreq
                    // 
                    this.numRxFreq.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.numRxFreq.DecimalPlaces = 6;
                    this.numRxFreq.Increment = new decimal(new int[] {
            12500,
            0,
            0,
            393216});
                    this.numRxFreq.Location = new System.Drawing.Point(511, 129);
                    this.numRxFreq.Margin = new System.Windows.Forms.Padding(4);
                    this.numRxFreq.Maximum = new decimal(new int[] {
            1342177280,
            0,
            0,
            393216});
                    this.numRxFreq.Name = "numRxFreq";
                    this.numRxFreq.Size = new System.Drawing.Size(116, 22);
                    this.numRxFreq.TabIndex = 2;
                    this.numRxFreq.ValueChanged += new System.EventHandler(this.numRxFreq_ValueChanged);
                    this.numRxFreq.Leave += new System.EventHandler(this.numRxFreq_Leave);
                    // 
                    // numTxFreq
                    // 
                    this.numTxFreq.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.numTxFreq.DecimalPlaces = 6;
                    this.numTxFreq.Increment = new decimal(new int[] {
            12500,
            0,
            0,
            393216});
                    this.numTxFreq.Location = new System.Drawing.Point(511, 87);
                    this.numTxFreq.Margin = new System.Windows.Forms.Padding(4);
                    this.numTxFreq.Maximum = new decimal(new int[] {
            1342177280,
            0,
            0,
            393216});
                    this.numTxFreq.Name = "numTxFreq";
                    this.numTxFreq.Size = new System.Drawing.Size(116, 22);
                    this.numTxFreq.TabIndex = 1;
                    this.numTxFreq.ValueChanged += new System.EventHandler(this.numTxFreq_ValueChanged);
                    this.numTxFreq.Leave += new System.EventHandler(this.numTxFreq_Leave);
                    // 
                    // numDcc
                    // 
                    this.numDcc.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.numDcc.Location = new System.Drawing.Point(511, 171);
                    this.numDcc.Margin = new System.Windows.Forms.Padding(4);
                    this.numDcc.Maximum = new decimal(new int[] {
            MAX_CHANNELS_PER_SITE,
            0,
            0,
            0});
                    this.numDcc.Name = "numDcc";
                    this.numDcc.Size = new System.Drawing.Size(67, 22);
                    this.numDcc.TabIndex = 3;
                    this.numDcc.ValueChanged += new System.EventHandler(this.numDcc_ValueChanged);
                    this.numDcc.Leave += new System.EventHandler(this.numDcc_Leave);
                    // 
                    // label64
                    // 
                    this.label64.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.label64.AutoSize = true;
                    this.label64.Location = new System.Drawing.Point(631, 133);
                    this.label64.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.label64.Name = "label64";
                    this.label64.Size = new System.Drawing.Size(36, 17);
                    this.label64.TabIndex = 9;
                    this.label64.Text = "MHz";
                    // 
                    // label63
                    // 
                    this.label63.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.label63.AutoSize = true;
                    this.label63.Location = new System.Drawing.Point(631, 92);
                    this.label63.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.label63.Name = "label63";
                    this.label63.Size = new System.Drawing.Size(36, 17);
                    this.label63.TabIndex = 8;
                    this.label63.Text = "MHz";
                    // 
                    // chkControlChannel
                    // 
                    this.chkControlChannel.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.chkControlChannel.AutoSize = true;
                    this.chkControlChannel.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
                    this.chkControlChannel.Location = new System.Drawing.Point(395, 217);
                    this.chkControlChannel.Margin = new System.Windows.Forms.Padding(4);
                    this.chkControlChannel.Name = "chkControlChannel";
                    this.chkControlChannel.Size = new System.Drawing.Size(131, 21);
                    this.chkControlChannel.TabIndex = 4;
                    this.chkControlChannel.Text = "Control Channel";
                    this.chkControlChannel.UseVisualStyleBackColor = true;
                    this.chkControlChannel.CheckedChanged += new System.EventHandler(this.chkControlChannel_CheckedChanged);
                    // 
                    // label62
                    // 
                    this.label62.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.label62.AutoSize = true;
                    this.label62.Location = new System.Drawing.Point(395, 175);
                    this.label62.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.label62.Name = "label62";
                    this.label62.Size = new System.Drawing.Size(78, 17);
                    this.label62.TabIndex = 5;
                    this.label62.Text = "Color Code";
                    // 
                    // label61
                    // 
                    this.label61.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.label61.AutoSize = true;
                    this.label61.Location = new System.Drawing.Point(395, 133);
                    this.label61.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.label61.Name = "label61";
                    this.label61.Size = new System.Drawing.Size(98, 17);
                    this.label61.TabIndex = 3;
                    this.label61.Text = "RX Frequency";
                    // 
                    // label59
                    // 
                    this.label59.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.label59.AutoSize = true;
                    this.label59.Location = new System.Drawing.Point(395, 91);
                    this.label59.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.label59.Name = "label59";
                    this.label59.Size = new System.Drawing.Size(97, 17);
                    this.label59.TabIndex = 1;
                    this.label59.Text = "TX Frequency";
                    // 
                    // lblRepeater1
                    // 
                    this.lblRepeater1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
                    this.lblRepeater1.Dock = System.Windows.Forms.DockStyle.Top;
                    this.lblRepeater1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                    this.lblRepeater1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
                    this.lblRepeater1.Location = new System.Drawing.Point(0, 0);
                    this.lblRepeater1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.lblRepeater1.Name = "lblRepeater1";
                    this.lblRepeater1.Size = new System.Drawing.Size(1000, 31);
                    this.lblRepeater1.TabIndex = 0;
                    this.lblRepeater1.Text = "Sample Channel";
                    this.lblRepeater1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                    // 
                    // panelRoam
                    // 
                    this.panelRoam.AutoScroll = true;
                    this.panelRoam.Controls.Add(this.checkBox29);
                    this.panelRoam.Controls.Add(this.label42);
                    this.panelRoam.Controls.Add(this.comboBox12);
                    this.panelRoam.Controls.Add(this.lblRoam);
                    this.panelRoam.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.panelRoam.Location = new System.Drawing.Point(0, 0);
                    this.panelRoam.Margin = new System.Windows.Forms.Padding(4);
                    this.panelRoam.Name = "panelRoam";
                    this.panelRoam.Size = new System.Drawing.Size(1000, 684);
                    this.panelRoam.TabIndex = 8;
                    // 
                    // checkBox29
                    // 
                    this.checkBox29.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.checkBox29.AutoSize = true;
                    this.checkBox29.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
                    this.checkBox29.Checked = true;
                    this.checkBox29.CheckState = System.Windows.Forms.CheckState.Checked;
                    this.checkBox29.Location = new System.Drawing.Point(427, 100);
                    this.checkBox29.Margin = new System.Windows.Forms.Padding(4);
                    this.checkBox29.Name = "checkBox29";
                    this.checkBox29.Size = new System.Drawing.Size(145, 21);
                    this.checkBox29.TabIndex = 5;
                    this.checkBox29.Text = "Active Site Search";
                    this.checkBox29.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
                    this.checkBox29.UseVisualStyleBackColor = true;
                    // 
                    // label42
                    // 
                    this.label42.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.label42.AutoSize = true;
                    this.label42.Location = new System.Drawing.Point(377, 70);
                    this.label42.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.label42.Name = "label42";
                    this.label42.Size = new System.Drawing.Size(157, 17);
                    this.label42.TabIndex = 4;
                    this.label42.Text = "Site Search Timer (sec)";
                    // 
                    // comboBox12
                    // 
                    this.comboBox12.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.comboBox12.FormattingEnabled = true;
                    this.comboBox12.Location = new System.Drawing.Point(559, 65);
                    this.comboBox12.Margin = new System.Windows.Forms.Padding(4);
                    this.comboBox12.Name = "comboBox12";
                    this.comboBox12.Size = new System.Drawing.Size(64, 24);
                    this.comboBox12.TabIndex = 3;
                    this.comboBox12.Text = "15";
                    // 
                    // lblRoam
                    // 
                    this.lblRoam.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
                    this.lblRoam.Dock = System.Windows.Forms.DockStyle.Top;
                    this.lblRoam.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                    this.lblRoam.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
                    this.lblRoam.Location = new System.Drawing.Point(0, 0);
                    this.lblRoam.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.lblRoam.Name = "lblRoam";
                    this.lblRoam.Size = new System.Drawing.Size(1000, 31);
                    this.lblRoam.TabIndex = 2;
                    this.lblRoam.Text = "Roam";
                    this.lblRoam.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                    // 
                    // panelRoamListModel
                    // 
                    this.panelRoamListModel.AutoScroll = true;
                    this.panelRoamListModel.Controls.Add(this.comboBox13);
                    this.panelRoamListModel.Controls.Add(this.label43);
                    this.panelRoamListModel.Controls.Add(this.button2);
                    this.panelRoamListModel.Controls.Add(this.button1);
                    this.panelRoamListModel.Controls.Add(this.listBox2);
                    this.panelRoamListModel.Controls.Add(this.listBox1);
                    this.panelRoamListModel.Controls.Add(this.label44);
                    this.panelRoamListModel.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.panelRoamListModel.Location = new System.Drawing.Point(0, 0);
                    this.panelRoamListModel.Margin = new System.Windows.Forms.Padding(4);
                    this.panelRoamListModel.Name = "panelRoamListModel";
                    this.panelRoamListModel.Size = new System.Drawing.Size(1000, 684);
                    this.panelRoamListModel.TabIndex = 11;
                    // 
                    // comboBox13
                    // 
                    this.comboBox13.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.comboBox13.FormattingEnabled = true;
                    this.comboBox13.Location = new System.Drawing.Point(513, 356);
                    this.comboBox13.Margin = new System.Windows.Forms.Padding(4);
                    this.comboBox13.Name = "comboBox13";
                    this.comboBox13.Size = new System.Drawing.Size(95, 24);
                    this.comboBox13.TabIndex = 8;
                    this.comboBox13.Text = "-108";
                    // 
                    // label43
                    // 
                    this.label43.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.label43.AutoSize = true;
                    this.label43.Location = new System.Drawing.Point(348, 361);
                    this.label43.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.label43.Name = "label43";
                    this.label43.Size = new System.Drawing.Size(149, 17);
                    this.label43.TabIndex = 7;
                    this.label43.Text = "RSSI Threshold (dBm)";
                    // 
                    // button2
                    // 
                    this.button2.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.button2.Location = new System.Drawing.Point(451, 148);
                    this.button2.Margin = new System.Windows.Forms.Padding(4);
                    this.button2.Name = "button2";
                    this.button2.Size = new System.Drawing.Size(100, 28);
                    this.button2.TabIndex = 6;
                    this.button2.Text = "<< Remove";
                    this.button2.UseVisualStyleBackColor = true;
                    // 
                    // button1
                    // 
                    this.button1.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.button1.Location = new System.Drawing.Point(451, 108);
                    this.button1.Margin = new System.Windows.Forms.Padding(4);
                    this.button1.Name = "button1";
                    this.button1.Size = new System.Drawing.Size(100, 28);
                    this.button1.TabIndex = 5;
                    this.button1.Text = "Add >>";
                    this.button1.UseVisualStyleBackColor = true;
                    // 
                    // listBox2
                    // 
                    this.listBox2.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.listBox2.FormattingEnabled = true;
                    this.listBox2.ItemHeight = 16;
                    this.listBox2.Items.AddRange(new object[] {
            "Selected",
            "WAN Group 3"});
                    this.listBox2.Location = new System.Drawing.Point(567, 82);
                    this.listBox2.Margin = new System.Windows.Forms.Padding(4);
                    this.listBox2.Name = "listBox2";
                    this.listBox2.Size = new System.Drawing.Size(159, 244);
                    this.listBox2.TabIndex = 4;
                    // 
                    // listBox1
                    // 
                    this.listBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.listBox1.FormattingEnabled = true;
                    this.listBox1.ItemHeight = 16;
                    this.listBox1.Items.AddRange(new object[] {
            "WAN Group 2",
            "WAN All Call",
            "WAN Group 1"});
                    this.listBox1.Location = new System.Drawing.Point(275, 84);
                    this.listBox1.Margin = new System.Windows.Forms.Padding(4);
                    this.listBox1.Name = "listBox1";
                    this.listBox1.Size = new System.Drawing.Size(159, 244);
                    this.listBox1.TabIndex = 3;
                    // 
                    // label44
                    // 
                    this.label44.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
                    this.label44.Dock = System.Windows.Forms.DockStyle.Top;
                    this.label44.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                    this.label44.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
                    this.label44.Location = new System.Drawing.Point(0, 0);
                    this.label44.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.label44.Name = "label44";
                    this.label44.Size = new System.Drawing.Size(1000, 31);
                    this.label44.TabIndex = 2;
                    this.label44.Text = "Sample Roam List";
                    this.label44.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                    // 
                    // panelRxGroupLists
                    // 
                    this.panelRxGroupLists.AutoScroll = true;
                    this.panelRxGroupLists.Controls.Add(this.panelRxGroupListModel);
                    this.panelRxGroupLists.Controls.Add(this.label41);
                    this.panelRxGroupLists.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.panelRxGroupLists.Location = new System.Drawing.Point(0, 0);
                    this.panelRxGroupLists.Margin = new System.Windows.Forms.Padding(4);
                    this.panelRxGroupLists.Name = "panelRxGroupLists";
                    this.panelRxGroupLists.Size = new System.Drawing.Size(1000, 684);
                    this.panelRxGroupLists.TabIndex = MAX_TEXT_MESSAGES;
                    // 
                    // panelRxGroupListModel
                    // 
                    this.panelRxGroupListModel.AutoScroll = true;
                    this.panelRxGroupListModel.Controls.Add(this.button3);
                    this.panelRxGroupListModel.Controls.Add(this.button4);
                    this.panelRxGroupListModel.Controls.Add(this.listBox3);
                    this.panelRxGroupListModel.Controls.Add(this.listBox4);
                    this.panelRxGroupListModel.Controls.Add(this.label46);
                    this.panelRxGroupListModel.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.panelRxGroupListModel.Location = new System.Drawing.Point(0, 0);
                    this.panelRxGroupListModel.Margin = new System.Windows.Forms.Padding(4);
                    this.panelRxGroupListModel.Name = "panelRxGroupListModel";
                    this.panelRxGroupListModel.Size = new System.Drawing.Size(1000, 684);
                    this.panelRxGroupListModel.TabIndex = 12;
                    // 
                    // button3
                    // 
                    this.button3.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.button3.Location = new System.Drawing.Point(451, 148);
                    this.button3.Margin = new System.Windows.Forms.Padding(4);
                    this.button3.Name = "button3";
                    this.button3.Size = new System.Drawing.Size(100, 28);
                    this.button3.TabIndex = 6;
                    this.button3.Text = "<< Remove";
                    this.button3.UseVisualStyleBackColor = true;
                    // 
                    // button4
                    // 
                    this.button4.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.button4.Location = new System.Drawing.Point(451, 108);
                    this.button4.Margin = new System.Windows.Forms.Padding(4);
                    this.button4.Name = "button4";
                    this.button4.Size = new System.Drawing.Size(100, 28);
                    this.button4.TabIndex = 5;
                    this.button4.Text = "Add >>";
                    this.button4.UseVisualStyleBackColor = true;
                    // 
                    // listBox3
                    // 
                    this.listBox3.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.listBox3.FormattingEnabled = true;
                    this.listBox3.ItemHeight = 16;
                    this.listBox3.Items.AddRange(new object[] {
            "Call 1",
            "Call 2"});
                    this.listBox3.Location = new System.Drawing.Point(567, 82);
                    this.listBox3.Margin = new System.Windows.Forms.Padding(4);
                    this.listBox3.Name = "listBox3";
                    this.listBox3.Size = new System.Drawing.Size(159, 244);
                    this.listBox3.TabIndex = 4;
                    // 
                    // listBox4
                    // 
                    this.listBox4.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.listBox4.FormattingEnabled = true;
                    this.listBox4.ItemHeight = 16;
                    this.listBox4.Items.AddRange(new object[] {
            "RX Group 2",
            "RX Group 1"});
                    this.listBox4.Location = new System.Drawing.Point(275, 84);
                    this.listBox4.Margin = new System.Windows.Forms.Padding(4);
                    this.listBox4.Name = "listBox4";
                    this.listBox4.Size = new System.Drawing.Size(159, 244);
                    this.listBox4.TabIndex = 3;
                    // 
                    // label46
                    // 
                    this.label46.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
                    this.label46.Dock = System.Windows.Forms.DockStyle.Top;
                    this.label46.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                    this.label46.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
                    this.label46.Location = new System.Drawing.Point(0, 0);
                    this.label46.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.label46.Name = "label46";
                    this.label46.Size = new System.Drawing.Size(1000, 31);
                    this.label46.TabIndex = 2;
                    this.label46.Text = "Sample RX Group List";
                    this.label46.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                    // 
                    // label41
                    // 
                    this.label41.Anchor = System.Windows.Forms.AnchorStyles.Top;
                    this.label41.AutoSize = true;
                    this.label41.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
                    this.label41.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                    this.label41.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
                    this.label41.Location = new System.Drawing.Point(447, 1);
                    this.label41.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.label41.Name = "label41";
                    this.label41.Size = new System.Drawing.Size(108, 25);
                    this.label41.TabIndex = 2;
                    this.label41.Text = "RX Groups";
                    // 
                    // panelTelemetry
                    // 
                    this.panelTelemetry.AutoScroll = true;
                    this.panelTelemetry.Controls.Add(this.tableLayoutPanel4);
                    this.panelTelemetry.Controls.Add(this.lblTelemetry);
                    this.panelTelemetry.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.panelTelemetry.Location = new System.Drawing.Point(0, 0);
                    this.panelTelemetry.Margin = new System.Windows.Forms.Padding(4);
                    this.panelTelemetry.Name = "panelTelemetry";
                    this.panelTelemetry.Size = new System.Drawing.Size(1000, 684);
                    this.panelTelemetry.TabIndex = 5;
                    // 
                    // tableLayoutPanel4
                    // 
                    this.tableLayoutPanel4.BackColor = System.Drawing.SystemColors.Control;
                    this.tableLayoutPanel4.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
                    this.tableLayoutPanel4.ColumnCount = 8;
                    this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.17829F));
                    this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 86.82171F));
                    this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 88F));
                    this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 63F));
                    this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 117F));
                    this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 101F));
                    this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 87F));
                    this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2695F));
                    this.tableLayoutPanel4.Controls.Add(this.label28, 1, 6);
                    this.tableLayoutPanel4.Controls.Add(this.label30, 1, 5);
                    this.tableLayoutPanel4.Controls.Add(this.label27, 1, 3);
                    this.tableLayoutPanel4.Controls.Add(this.label29, 1, 4);
                    this.tableLayoutPanel4.Controls.Add(this.label26, 1, 2);
                    this.tableLayoutPanel4.Controls.Add(this.label18, 1, 0);
                    this.tableLayoutPanel4.Controls.Add(this.label19, 2, 0);
                    this.tableLayoutPanel4.Controls.Add(this.label20, 3, 0);
                    this.tableLayoutPanel4.Controls.Add(this.label22, 5, 0);
                    this.tableLayoutPanel4.Controls.Add(this.label23, 6, 0);
                    this.tableLayoutPanel4.Controls.Add(this.label24, 7, 0);
                    this.tableLayoutPanel4.Controls.Add(this.label25, 1, 1);
                    this.tableLayoutPanel4.Controls.Add(this.label21, 4, 0);
                    this.tableLayoutPanel4.Location = new System.Drawing.Point(5, 79);
                    this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(4);
                    this.tableLayoutPanel4.Name = "tableLayoutPanel4";
                    this.tableLayoutPanel4.RowCount = 7;
                    this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 43.54839F));
                    this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 56.45161F));
                    this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
                    this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
                    this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
                    this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
                    this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
                    this.tableLayoutPanel4.Size = new System.Drawing.Size(815, 223);
                    this.tableLayoutPanel4.TabIndex = 3;
                    // 
                    // label28
                    // 
                    this.label28.Anchor = System.Windows.Forms.AnchorStyles.Left;
                    this.label28.AutoSize = true;
                    this.label28.Location = new System.Drawing.Point(-303, 196);
                    this.label28.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.label28.Name = "label28";
                    this.label28.Size = new System.Drawing.Size(1, 17);
                    this.label28.TabIndex = 8;
                    this.label28.Text = "Telemetry VIO 3";
                    // 
                    // label30
                    // 
                    this.label30.Anchor = System.Windows.Forms.AnchorStyles.Left;
                    this.label30.AutoSize = true;
                    this.label30.Location = new System.Drawing.Point(-303, 162);
                    this.label30.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.label30.Name = "label30";
                    this.label30.Size = new System.Drawing.Size(1, 17);
                    this.label30.TabIndex = MAX_TEXT_MESSAGES;
                    this.label30.Text = "Telemetry VIO 2";
                    // 
                    // label27
                    // 
                    this.label27.Anchor = System.Windows.Forms.AnchorStyles.Left;
                    this.label27.AutoSize = true;
                    this.label27.Location = new System.Drawing.Point(-303, 98);
                    this.label27.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.label27.Name = "label27";
                    this.label27.Size = new System.Drawing.Size(1, 17);
                    this.label27.TabIndex = 8;
                    this.label27.Text = "Telemetry Button 3";
                    // 
                    // label29
                    // 
                    this.label29.Anchor = System.Windows.Forms.AnchorStyles.Left;
                    this.label29.AutoSize = true;
                    this.label29.Location = new System.Drawing.Point(-303, 130);
                    this.label29.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.label29.Name = "label29";
                    this.label29.Size = new System.Drawing.Size(1, 17);
                    this.label29.TabIndex = 9;
                    this.label29.Text = "Telemetry VIO 1";
                    // 
                    // label26
                    // 
                    this.label26.Anchor = System.Windows.Forms.AnchorStyles.Left;
                    this.label26.AutoSize = true;
                    this.label26.Location = new System.Drawing.Point(-303, 64);
                    this.label26.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.label26.Name = "label26";
                    this.label26.Size = new System.Drawing.Size(1, 17);
                    this.label26.TabIndex = 8;
                    this.label26.Text = "Telemetry Button 2";
                    // 
                    // label18
                    // 
                    this.label18.Anchor = System.Windows.Forms.AnchorStyles.Left;
                    this.label18.AutoSize = true;
                    this.label18.Location = new System.Drawing.Point(-303, 4);
                    this.label18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                    this.label18.Name = "label18";
                    this.label18.Size = new System.Drawing.Size(1, 17);
                    this.label18.TabIndex = 0;
                    this.label18.Text = "Feature";
                    // 
                    // label19
                    // 
                    this.label19.Anchor = System.Windows.Forms.AnchorStyles.Left;
        }

        #endregion
    }
}
