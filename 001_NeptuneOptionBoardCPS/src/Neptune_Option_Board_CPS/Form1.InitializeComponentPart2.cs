/*
 * Wires both tree views' events and lays out the board-info, general-settings and zone-parameter
 * panels.
 */
namespace Neptune_Option_Board_CPS
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Every setting panel docks Fill in the same split panel, so they overlap.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.Windows.Forms.TreeNode treeNodeNetwork = new System.Windows.Forms.TreeNode("Network");
            // 
            // treeViewCodeplug
            // 
            treeViewCodeplug.Size = new System.Drawing.Size(316, 387);
            treeViewCodeplug.TabIndex = 0;
            treeViewCodeplug.MouseClick += new System.Windows.Forms.MouseEventHandler(treeViewCodeplug_MouseClick);
            treeViewCodeplug.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(treeViewCodeplug_AfterLabelEdit);
            treeViewCodeplug.MouseUp += new System.Windows.Forms.MouseEventHandler(treeViewCodeplug_MouseUp);
            treeViewCodeplug.DragDrop += new System.Windows.Forms.DragEventHandler(treeViewCodeplug_DragDrop);
            treeViewCodeplug.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(treeViewCodeplug_AfterSelect);
            treeViewCodeplug.DragEnter += new System.Windows.Forms.DragEventHandler(treeViewCodeplug_DragEnter);
            treeViewCodeplug.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(treeViewCodeplug_NodeMouseClick);
            treeViewCodeplug.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(treeViewCodeplug_AfterExpand);
            treeViewCodeplug.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(treeViewCodeplug_ItemDrag);
            treeViewCodeplug.DragOver += new System.Windows.Forms.DragEventHandler(treeViewCodeplug_DragOver);
            // 
            // label67
            // 
            label67.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            label67.Dock = System.Windows.Forms.DockStyle.Bottom;
            label67.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label67.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            label67.Location = new System.Drawing.Point(0, 419);
            label67.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label67.Name = "label67";
            label67.Size = new System.Drawing.Size(316, 32);
            label67.TabIndex = 4;
            label67.Text = "Frequency File";
            // 
            // label65
            // 
            label65.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            label65.Dock = System.Windows.Forms.DockStyle.Top;
            label65.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label65.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            label65.Location = new System.Drawing.Point(0, 0);
            label65.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label65.Name = "label65";
            label65.Size = new System.Drawing.Size(316, 32);
            label65.TabIndex = 2;
            label65.Text = "Codeplug";
            // 
            // treeViewFrequencies
            // 
            treeViewFrequencies.AllowDrop = true;
            treeViewFrequencies.Dock = System.Windows.Forms.DockStyle.Bottom;
            treeViewFrequencies.Location = new System.Drawing.Point(0, 451);
            treeViewFrequencies.Margin = new System.Windows.Forms.Padding(4);
            treeViewFrequencies.Name = "treeViewFrequencies";
            treeNodeNetwork.ContextMenuStrip = contextMenuStripSites;
            treeNodeNetwork.Name = "NodeNetworkId";
            treeNodeNetwork.Text = "Network";
            treeViewFrequencies.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNodeNetwork});
            treeViewFrequencies.Size = new System.Drawing.Size(316, 235);
            treeViewFrequencies.TabIndex = 1;
            treeViewFrequencies.MouseClick += new System.Windows.Forms.MouseEventHandler(treeViewFrequencies_MouseClick);
            treeViewFrequencies.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(treeViewFrequencies_AfterLabelEdit);
            treeViewFrequencies.DragDrop += new System.Windows.Forms.DragEventHandler(treeViewFrequencies_DragDrop);
            treeViewFrequencies.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(treeViewFrequencies_AfterSelect);
            treeViewFrequencies.DragEnter += new System.Windows.Forms.DragEventHandler(treeViewFrequencies_DragEnter);
            treeViewFrequencies.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(treeViewFrequencies_NodeMouseClick);
            treeViewFrequencies.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(treeViewFrequencies_ItemDrag);
            treeViewFrequencies.DragOver += new System.Windows.Forms.DragEventHandler(treeViewFrequencies_DragOver);
            // 
            // splitContainer2
            // 
            splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer2.Location = new System.Drawing.Point(0, 0);
            splitContainer2.Margin = new System.Windows.Forms.Padding(4);
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            splitContainer2.Panel1.Controls.Add(panelNOB);
            splitContainer2.Panel1.Controls.Add(panelGeneral);
            splitContainer2.Panel1.Controls.Add(tabZone);
            splitContainer2.Panel1.Controls.Add(panelNetwork);
            splitContainer2.Panel1.Controls.Add(panelContact);
            splitContainer2.Panel1.Controls.Add(panelTextMessages);
            splitContainer2.Panel1.Controls.Add(panelButtonsPortable);
            splitContainer2.Panel1.Controls.Add(panelButtonsMobile);
            splitContainer2.Panel1.Controls.Add(panelMenu);
            splitContainer2.Panel1.Controls.Add(panelZones);
            splitContainer2.Panel1.Controls.Add(panelSiteModel);
            splitContainer2.Panel1.Controls.Add(panelRepeaters);
            splitContainer2.Panel1.Controls.Add(panelRepeaterModel);
            splitContainer2.Panel1.Controls.Add(panelRoam);
            splitContainer2.Panel1.Controls.Add(panelRoamListModel);
            splitContainer2.Panel1.Controls.Add(panelRxGroupLists);
            splitContainer2.Panel1.Controls.Add(panelTelemetry);
            splitContainer2.Panel2.AutoScroll = true;
            splitContainer2.Panel2.Controls.Add(textDebug);
            splitContainer2.Panel2Collapsed = true;
            splitContainer2.Size = new System.Drawing.Size(1002, 686);
            splitContainer2.SplitterDistance = 508;
            splitContainer2.SplitterWidth = 5;
            splitContainer2.TabIndex = 0;
            splitContainer2.TabStop = false;
            // 
            // panelNOB
            // 
            panelNOB.AutoScroll = true;
            panelNOB.AutoSize = true;
            panelNOB.Controls.Add(panel14);
            panelNOB.Controls.Add(lblNob);
            panelNOB.Dock = System.Windows.Forms.DockStyle.Fill;
            panelNOB.Location = new System.Drawing.Point(0, 0);
            panelNOB.Margin = new System.Windows.Forms.Padding(4);
            panelNOB.Name = "panelNOB";
            panelNOB.Size = new System.Drawing.Size(1000, 684);
            panelNOB.TabIndex = 1;
            // 
            // panel14
            // 
            panel14.Controls.Add(txtFreqRangeTx900);
            panel14.Controls.Add(txtFreqRangeTx800);
            panel14.Controls.Add(txtFreqRangeRx900);
            panel14.Controls.Add(lblFwVer);
            panel14.Controls.Add(txtModelName);
            panel14.Controls.Add(lblCpVer);
            panel14.Controls.Add(lblRadioModelName);
            panel14.Controls.Add(lblBootVer);
            panel14.Controls.Add(txtFreqRange);
            panel14.Controls.Add(txtSerialNum);
            panel14.Controls.Add(txtFwVer);
            panel14.Controls.Add(txtModelNum);
            panel14.Controls.Add(txtCpVer);
            panel14.Controls.Add(lblFreqRange);
            panel14.Controls.Add(txtBootVer);
            panel14.Controls.Add(lblRadioSerial);
            panel14.Controls.Add(lblRadioModelNum);
            panel14.Controls.Add(lblHwVer);
            panel14.Controls.Add(txtHwVer);
            panel14.Location = new System.Drawing.Point(0, 31);
            panel14.Margin = new System.Windows.Forms.Padding(4);
            panel14.Name = "panel14";
            panel14.Size = new System.Drawing.Size(989, 622);
            panel14.TabIndex = 49;
            // 
            // txtFreqRangeTx900
            // 
            txtFreqRangeTx900.Anchor = System.Windows.Forms.AnchorStyles.Top;
            txtFreqRangeTx900.BackColor = System.Drawing.SystemColors.Window;
            txtFreqRangeTx900.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtFreqRangeTx900.Location = new System.Drawing.Point(335, 345);
            txtFreqRangeTx900.Margin = new System.Windows.Forms.Padding(4);
            txtFreqRangeTx900.Name = "txtFreqRangeTx900";
            txtFreqRangeTx900.ReadOnly = true;
            txtFreqRangeTx900.Size = new System.Drawing.Size(255, MAX_CHANNELS_PER_SITE);
            txtFreqRangeTx900.TabIndex = 51;
            txtFreqRangeTx900.TabStop = false;
            txtFreqRangeTx900.Visible = false;
            // 
            // txtFreqRangeTx800
            // 
            txtFreqRangeTx800.Anchor = System.Windows.Forms.AnchorStyles.Top;
            txtFreqRangeTx800.BackColor = System.Drawing.SystemColors.Window;
            txtFreqRangeTx800.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtFreqRangeTx800.Location = new System.Drawing.Point(335, 318);
            txtFreqRangeTx800.Margin = new System.Windows.Forms.Padding(4);
            txtFreqRangeTx800.Name = "txtFreqRangeTx800";
            txtFreqRangeTx800.ReadOnly = true;
            txtFreqRangeTx800.Size = new System.Drawing.Size(255, MAX_CHANNELS_PER_SITE);
            txtFreqRangeTx800.TabIndex = MAX_CONTACTS;
            txtFreqRangeTx800.TabStop = false;
            txtFreqRangeTx800.Visible = false;
            // 
            // txtFreqRangeRx900
            // 
            txtFreqRangeRx900.Anchor = System.Windows.Forms.AnchorStyles.Top;
            txtFreqRangeRx900.BackColor = System.Drawing.SystemColors.Window;
            txtFreqRangeRx900.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtFreqRangeRx900.Location = new System.Drawing.Point(335, 284);
            txtFreqRangeRx900.Margin = new System.Windows.Forms.Padding(4);
            txtFreqRangeRx900.Name = "txtFreqRangeRx900";
            txtFreqRangeRx900.ReadOnly = true;
            txtFreqRangeRx900.Size = new System.Drawing.Size(255, MAX_CHANNELS_PER_SITE);
            txtFreqRangeRx900.TabIndex = 49;
            txtFreqRangeRx900.TabStop = false;
            txtFreqRangeRx900.Visible = false;
            // 
            // lblFwVer
            // 
            lblFwVer.Anchor = System.Windows.Forms.AnchorStyles.Top;
            lblFwVer.AutoSize = true;
            lblFwVer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblFwVer.Location = new System.Drawing.Point(123, 133);
            lblFwVer.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblFwVer.Name = "lblFwVer";
            lblFwVer.Size = new System.Drawing.Size(205, 17);
            lblFwVer.TabIndex = 23;
            lblFwVer.Text = "Option Board Firmware Version";
            // 
            // txtModelName
            // 
            txtModelName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            txtModelName.BackColor = System.Drawing.SystemColors.Window;
            txtModelName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtModelName.Location = new System.Drawing.Point(335, 38);
            txtModelName.Margin = new System.Windows.Forms.Padding(4);
            txtModelName.Name = "txtModelName";
            txtModelName.Size = new System.Drawing.Size(300, MAX_CHANNELS_PER_SITE);
            txtModelName.TabIndex = 48;
            txtModelName.TabStop = false;
            // 
            // lblCpVer
            // 
            lblCpVer.Anchor = System.Windows.Forms.AnchorStyles.Top;
            lblCpVer.AutoSize = true;
            lblCpVer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblCpVer.Location = new System.Drawing.Point(120, 197);
            lblCpVer.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblCpVer.Name = "lblCpVer";
            lblCpVer.Size = new System.Drawing.Size(208, 17);
            lblCpVer.TabIndex = 25;
            lblCpVer.Text = "Option Board Codeplug Version";
            // 
            // lblRadioModelName
            // 
            lblRadioModelName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            lblRadioModelName.AutoSize = true;
            lblRadioModelName.Location = new System.Drawing.Point(243, 37);
            lblRadioModelName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblRadioModelName.Name = "lblRadioModelName";
            lblRadioModelName.Size = new System.Drawing.Size(87, 17);
            lblRadioModelName.TabIndex = 47;
            lblRadioModelName.Text = "Radio Model";
            // 
            // lblBootVer
            // 
            lblBootVer.Anchor = System.Windows.Forms.AnchorStyles.Top;
            lblBootVer.AutoSize = true;
            lblBootVer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblBootVer.Location = new System.Drawing.Point(199, 229);
            lblBootVer.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblBootVer.Name = "lblBootVer";
            lblBootVer.Size = new System.Drawing.Size(129, 17);
            lblBootVer.TabIndex = 27;
            lblBootVer.Text = "Bootloader Version";
            // 
            // txtFreqRange
            // 
            txtFreqRange.Anchor = System.Windows.Forms.AnchorStyles.Top;
            txtFreqRange.BackColor = System.Drawing.SystemColors.Window;
            txtFreqRange.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtFreqRange.Location = new System.Drawing.Point(335, 261);
            txtFreqRange.Margin = new System.Windows.Forms.Padding(4);
            txtFreqRange.Name = "txtFreqRange";
            txtFreqRange.ReadOnly = true;
            txtFreqRange.Size = new System.Drawing.Size(255, MAX_CHANNELS_PER_SITE);
            txtFreqRange.TabIndex = 46;
            txtFreqRange.TabStop = false;
            // 
            // txtSerialNum
            // 
            txtSerialNum.Anchor = System.Windows.Forms.AnchorStyles.Top;
            txtSerialNum.BackColor = System.Drawing.SystemColors.Window;
            txtSerialNum.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtSerialNum.Location = new System.Drawing.Point(335, 101);
            txtSerialNum.Margin = new System.Windows.Forms.Padding(4);
            txtSerialNum.Name = "txtSerialNum";
            txtSerialNum.ReadOnly = true;
            txtSerialNum.Size = new System.Drawing.Size(173, MAX_CHANNELS_PER_SITE);
            txtSerialNum.TabIndex = 45;
            txtSerialNum.TabStop = false;
            // 
            // txtFwVer
            // 
            txtFwVer.Anchor = System.Windows.Forms.AnchorStyles.Top;
            txtFwVer.BackColor = System.Drawing.SystemColors.Window;
            txtFwVer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtFwVer.Location = new System.Drawing.Point(335, 133);
            txtFwVer.Margin = new System.Windows.Forms.Padding(4);
            txtFwVer.Name = "txtFwVer";
            txtFwVer.ReadOnly = true;
            txtFwVer.Size = new System.Drawing.Size(173, MAX_CHANNELS_PER_SITE);
            txtFwVer.TabIndex = 35;
            txtFwVer.TabStop = false;
            // 
            // txtModelNum
            // 
            txtModelNum.Anchor = System.Windows.Forms.AnchorStyles.Top;
            txtModelNum.BackColor = System.Drawing.SystemColors.Window;
            txtModelNum.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtModelNum.Location = new System.Drawing.Point(335, 70);
            txtModelNum.Margin = new System.Windows.Forms.Padding(4);
            txtModelNum.Name = "txtModelNum";
            txtModelNum.ReadOnly = true;
            txtModelNum.Size = new System.Drawing.Size(600, MAX_CHANNELS_PER_SITE);
            txtModelNum.TabIndex = 44;
            txtModelNum.TabStop = false;
            // 
            // txtCpVer
            // 
            txtCpVer.Anchor = System.Windows.Forms.AnchorStyles.Top;
            txtCpVer.BackColor = System.Drawing.SystemColors.Window;
            txtCpVer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtCpVer.Location = new System.Drawing.Point(335, 197);
            txtCpVer.Margin = new System.Windows.Forms.Padding(4);
            txtCpVer.Name = "txtCpVer";
            txtCpVer.ReadOnly = true;
            txtCpVer.Size = new System.Drawing.Size(173, MAX_CHANNELS_PER_SITE);
            txtCpVer.TabIndex = 36;
            txtCpVer.TabStop = false;
            // 
            // lblFreqRange
            // 
            lblFreqRange.Anchor = System.Windows.Forms.AnchorStyles.Top;
            lblFreqRange.AutoSize = true;
            lblFreqRange.Location = new System.Drawing.Point(164, 261);
            lblFreqRange.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblFreqRange.Name = "lblFreqRange";
            lblFreqRange.Size = new System.Drawing.Size(163, 17);
            lblFreqRange.TabIndex = 43;
            lblFreqRange.Text = "Frequency Range (MHz)";
            // 
            // txtBootVer
            // 
            txtBootVer.Anchor = System.Windows.Forms.AnchorStyles.Top;
            txtBootVer.BackColor = System.Drawing.SystemColors.Window;
            txtBootVer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtBootVer.Location = new System.Drawing.Point(335, 229);
            txtBootVer.Margin = new System.Windows.Forms.Padding(4);
            txtBootVer.Name = "txtBootVer";
            txtBootVer.ReadOnly = true;
            txtBootVer.Size = new System.Drawing.Size(173, MAX_CHANNELS_PER_SITE);
            txtBootVer.TabIndex = 37;
            txtBootVer.TabStop = false;
            // 
            // lblRadioSerial
            // 
            lblRadioSerial.Anchor = System.Windows.Forms.AnchorStyles.Top;
            lblRadioSerial.AutoSize = true;
            lblRadioSerial.Location = new System.Drawing.Point(187, 101);
            lblRadioSerial.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblRadioSerial.Name = "lblRadioSerial";
            lblRadioSerial.Size = new System.Drawing.Size(139, 17);
            lblRadioSerial.TabIndex = 42;
            lblRadioSerial.Text = "Radio Serial Number";
            // 
            // lblRadioModelNum
            // 
            lblRadioModelNum.Anchor = System.Windows.Forms.AnchorStyles.Top;
            lblRadioModelNum.AutoSize = true;
            lblRadioModelNum.Location = new System.Drawing.Point(191, 69);
            lblRadioModelNum.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblRadioModelNum.Name = "lblRadioModelNum";
            lblRadioModelNum.Size = new System.Drawing.Size(141, 17);
            lblRadioModelNum.TabIndex = 41;
            lblRadioModelNum.Text = "Radio Model Number";
            // 
            // lblHwVer
            // 
            lblHwVer.Anchor = System.Windows.Forms.AnchorStyles.Top;
            lblHwVer.AutoSize = true;
            lblHwVer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblHwVer.Location = new System.Drawing.Point(119, 165);
            lblHwVer.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblHwVer.Name = "lblHwVer";
            lblHwVer.Size = new System.Drawing.Size(209, 17);
            lblHwVer.TabIndex = 39;
            lblHwVer.Text = "Option Board Hardware Version";
            // 
            // txtHwVer
            // 
            txtHwVer.Anchor = System.Windows.Forms.AnchorStyles.Top;
            txtHwVer.BackColor = System.Drawing.SystemColors.Window;
            txtHwVer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtHwVer.Location = new System.Drawing.Point(335, 165);
            txtHwVer.Margin = new System.Windows.Forms.Padding(4);
            txtHwVer.Name = "txtHwVer";
            txtHwVer.ReadOnly = true;
            txtHwVer.Size = new System.Drawing.Size(173, MAX_CHANNELS_PER_SITE);
            txtHwVer.TabIndex = 40;
            txtHwVer.TabStop = false;
            // 
            // lblNob
            // 
            lblNob.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            lblNob.Dock = System.Windows.Forms.DockStyle.Top;
            lblNob.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            lblNob.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            lblNob.Location = new System.Drawing.Point(0, 0);
            lblNob.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblNob.Name = "lblNob";
            lblNob.Size = new System.Drawing.Size(1000, 31);
            lblNob.TabIndex = 0;
            lblNob.Text = "Connect Plus Option Board";
            lblNob.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelGeneral
            // 
            panelGeneral.AutoScroll = true;
            panelGeneral.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            panelGeneral.Controls.Add(panel10);
            panelGeneral.Controls.Add(lblTonesAlerts);
            panelGeneral.Controls.Add(panel9);
            panelGeneral.Controls.Add(lblGenSet);
            panelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            panelGeneral.Location = new System.Drawing.Point(0, 0);
            panelGeneral.Margin = new System.Windows.Forms.Padding(4);
            panelGeneral.Name = "panelGeneral";
            panelGeneral.Size = new System.Drawing.Size(1000, 684);
            panelGeneral.TabIndex = 2;
            // 
            // panel10
            // 
            panel10.Controls.Add(chkPreTone);
            panel10.Controls.Add(chkDisableAllTones);
            panel10.Controls.Add(chkTalkPermit);
            panel10.Location = new System.Drawing.Point(0, 298);
            panel10.Margin = new System.Windows.Forms.Padding(4);
            panel10.Name = "panel10";
            panel10.Size = new System.Drawing.Size(989, 194);
            panel10.TabIndex = MAX_CHANNELS_PER_SITE;
            // 
            // chkPreTone
            // 
            chkPreTone.Anchor = System.Windows.Forms.AnchorStyles.Top;
            chkPreTone.AutoSize = true;
            chkPreTone.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            chkPreTone.Location = new System.Drawing.Point(445, 97);
            chkPreTone.Margin = new System.Windows.Forms.Padding(4);
            chkPreTone.Name = "chkPreTone";
            chkPreTone.Size = new System.Drawing.Size(90, 21);
            chkPreTone.TabIndex = 7;
            chkPreTone.Text = "Pre-Tone";
            chkPreTone.UseVisualStyleBackColor = true;
            chkPreTone.CheckedChanged += new System.EventHandler(chkPreTone_CheckedChanged);
            // 
            // chkDisableAllTones
            // 
            chkDisableAllTones.Anchor = System.Windows.Forms.AnchorStyles.Top;
            chkDisableAllTones.AutoSize = true;
            chkDisableAllTones.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            chkDisableAllTones.Location = new System.Drawing.Point(437, 16);
            chkDisableAllTones.Margin = new System.Windows.Forms.Padding(4);
            chkDisableAllTones.Name = "chkDisableAllTones";
            chkDisableAllTones.Size = new System.Drawing.Size(96, 21);
            chkDisableAllTones.TabIndex = 5;
            chkDisableAllTones.Text = "Disable All";
            chkDisableAllTones.UseVisualStyleBackColor = true;
            chkDisableAllTones.CheckedChanged += new System.EventHandler(chkDisableAllTones_CheckedChanged);
            // 
            // chkTalkPermit
            // 
            chkTalkPermit.Anchor = System.Windows.Forms.AnchorStyles.Top;
            chkTalkPermit.AutoSize = true;
            chkTalkPermit.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            chkTalkPermit.Checked = true;
            chkTalkPermit.CheckState = System.Windows.Forms.CheckState.Checked;
            chkTalkPermit.Location = new System.Drawing.Point(432, 57);
            chkTalkPermit.Margin = new System.Windows.Forms.Padding(4);
            chkTalkPermit.Name = "chkTalkPermit";
            chkTalkPermit.Size = new System.Drawing.Size(101, 21);
            chkTalkPermit.TabIndex = 6;
            chkTalkPermit.Text = "Talk Permit";
            chkTalkPermit.UseVisualStyleBackColor = true;
            chkTalkPermit.CheckedChanged += new System.EventHandler(chkTalkPermit_CheckedChanged);
            // 
            // lblTonesAlerts
            // 
            lblTonesAlerts.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            lblTonesAlerts.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            lblTonesAlerts.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            lblTonesAlerts.Location = new System.Drawing.Point(0, 263);
            lblTonesAlerts.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblTonesAlerts.Name = "lblTonesAlerts";
            lblTonesAlerts.Size = new System.Drawing.Size(999, 31);
            lblTonesAlerts.TabIndex = 9;
            lblTonesAlerts.Text = "Tones/Alerts";
            lblTonesAlerts.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel9
            // 
            panel9.Controls.Add(cbDfltEmerRvrtGrpId);
            panel9.Controls.Add(lblReverGroup);
            panel9.Controls.Add(label123);
            panel9.Controls.Add(lblRadioId);
            panel9.Controls.Add(numMultiGroupId);
            panel9.Controls.Add(txtRadioId);
            panel9.Controls.Add(txtCodeplugNetworkId);
            panel9.Controls.Add(label124);
            panel9.Location = new System.Drawing.Point(0, 33);
            panel9.Margin = new System.Windows.Forms.Padding(4);
            panel9.Name = "panel9";
            panel9.Size = new System.Drawing.Size(989, 231);
            panel9.TabIndex = 14;
            // 
            // cbDfltEmerRvrtGrpId
            // 
            cbDfltEmerRvrtGrpId.Anchor = System.Windows.Forms.AnchorStyles.Top;
            cbDfltEmerRvrtGrpId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbDfltEmerRvrtGrpId.FormattingEnabled = true;
            cbDfltEmerRvrtGrpId.Items.AddRange(new object[] {
            "None"});
            cbDfltEmerRvrtGrpId.Location = new System.Drawing.Point(401, 132);
            cbDfltEmerRvrtGrpId.Margin = new System.Windows.Forms.Padding(4);
            cbDfltEmerRvrtGrpId.Name = "cbDfltEmerRvrtGrpId";
            cbDfltEmerRvrtGrpId.Size = new System.Drawing.Size(323, 24);
            cbDfltEmerRvrtGrpId.TabIndex = 4;
            cbDfltEmerRvrtGrpId.SelectedIndexChanged += new System.EventHandler(cbDfltEmerRvrtGrpId_SelectedIndexChanged);
            // 
            // lblReverGroup
            // 
            lblReverGroup.Anchor = System.Windows.Forms.AnchorStyles.Top;
            lblReverGroup.AutoSize = true;
            lblReverGroup.Location = new System.Drawing.Point(157, 137);
            lblReverGroup.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblReverGroup.Name = "lblReverGroup";
            lblReverGroup.Size = new System.Drawing.Size(235, 17);
            lblReverGroup.TabIndex = 9;
            lblReverGroup.Text = "Default Emergency Revert Group ID";
            // 
            // label123
            // 
            label123.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label123.AutoSize = true;
            label123.Location = new System.Drawing.Point(313, 21);
            label123.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label123.Name = "label123";
            label123.Size = new System.Drawing.Size(76, 17);
            label123.TabIndex = 6;
            label123.Text = "Network ID";
            // 
            // lblRadioId
            // 
            lblRadioId.Anchor = System.Windows.Forms.AnchorStyles.Top;
            lblRadioId.AutoSize = true;
            lblRadioId.Location = new System.Drawing.Point(329, 58);
            lblRadioId.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblRadioId.Name = "lblRadioId";
            lblRadioId.Size = new System.Drawing.Size(62, 17);
            lblRadioId.TabIndex = 1;
            lblRadioId.Text = "Radio ID";
            // 
            // numMultiGroupId
            // 
            numMultiGroupId.Anchor = System.Windows.Forms.AnchorStyles.Top;
            numMultiGroupId.Location = new System.Drawing.Point(401, 91);
            numMultiGroupId.Margin = new System.Windows.Forms.Padding(4);
            numMultiGroupId.Maximum = new decimal(new int[] { NORMAL_MAX_CALL_ID, 0, 0, 0 });
            numMultiGroupId.Name = "numMultiGroupId";
            numMultiGroupId.Size = new System.Drawing.Size(129, 22);
            numMultiGroupId.TabIndex = 3;
            numMultiGroupId.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            numMultiGroupId.ValueChanged += new System.EventHandler(numMultiGroupId_ValueChanged);
            // 
            // txtRadioId
            // 
            txtRadioId.Anchor = System.Windows.Forms.AnchorStyles.Top;
            txtRadioId.Enabled = false;
            txtRadioId.Location = new System.Drawing.Point(401, 54);
            txtRadioId.Margin = new System.Windows.Forms.Padding(4);
            txtRadioId.Name = "txtRadioId";
            txtRadioId.Size = new System.Drawing.Size(99, 22);
            txtRadioId.TabIndex = 2;
            // 
            // txtCodeplugNetworkId
            // 
            txtCodeplugNetworkId.Anchor = System.Windows.Forms.AnchorStyles.Top;
            txtCodeplugNetworkId.Location = new System.Drawing.Point(401, 17);
            txtCodeplugNetworkId.Margin = new System.Windows.Forms.Padding(4);
            txtCodeplugNetworkId.Name = "txtCodeplugNetworkId";
            txtCodeplugNetworkId.Size = new System.Drawing.Size(132, 22);
            txtCodeplugNetworkId.TabIndex = 1;
            txtCodeplugNetworkId.TextChanged += new System.EventHandler(txtCodeplugNetworkId_TextChanged);
            txtCodeplugNetworkId.KeyDown += new System.Windows.Forms.KeyEventHandler(txtNumericField_KeyDown);
            // 
            // label124
            // 
            label124.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label124.AutoSize = true;
            label124.Location = new System.Drawing.Point(301, 95);
            label124.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label124.Name = "label124";
            label124.Size = new System.Drawing.Size(91, 17);
            label124.TabIndex = 8;
            label124.Text = "Multigroup ID";
            // 
            // lblGenSet
            // 
            lblGenSet.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            lblGenSet.Dock = System.Windows.Forms.DockStyle.Top;
            lblGenSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            lblGenSet.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            lblGenSet.Location = new System.Drawing.Point(0, 0);
            lblGenSet.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblGenSet.Name = "lblGenSet";
            lblGenSet.Size = new System.Drawing.Size(1000, 31);
            lblGenSet.TabIndex = 0;
            lblGenSet.Text = "General Settings";
            lblGenSet.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tabZone
            // 
            tabZone.Controls.Add(tabPageZoneParameters);
            tabZone.Controls.Add(tabPageZoneContacts);
            tabZone.Controls.Add(tabPageZoneKnobPositions);
            tabZone.Controls.Add(tabPageZoneEmergency);
            tabZone.Controls.Add(tabPageZoneScan);
            tabZone.Dock = System.Windows.Forms.DockStyle.Fill;
            tabZone.Location = new System.Drawing.Point(0, 0);
            tabZone.Margin = new System.Windows.Forms.Padding(4);
            tabZone.Name = "tabZone";
            tabZone.SelectedIndex = 0;
            tabZone.Size = new System.Drawing.Size(1000, 684);
            tabZone.TabIndex = 116;
            tabZone.TabStop = false;
            tabZone.Click += new System.EventHandler(tabControlZone_Click);
            tabZone.SelectedIndexChanged += new System.EventHandler(tabZone_SelectedIndexChanged);
            // 
            // tabPageZoneParameters
            // 
            tabPageZoneParameters.AutoScroll = true;
            tabPageZoneParameters.BackColor = System.Drawing.SystemColors.Window;
            tabPageZoneParameters.Controls.Add(panelZoneModel);
            tabPageZoneParameters.Location = new System.Drawing.Point(4, 25);
            tabPageZoneParameters.Margin = new System.Windows.Forms.Padding(4);
            tabPageZoneParameters.Name = "tabPageZoneParameters";
            tabPageZoneParameters.Padding = new System.Windows.Forms.Padding(4);
            tabPageZoneParameters.Size = new System.Drawing.Size(992, 655);
            tabPageZoneParameters.TabIndex = 0;
            tabPageZoneParameters.Text = "General Zone Parameters";
            tabPageZoneParameters.UseVisualStyleBackColor = true;
            tabPageZoneParameters.Click += new System.EventHandler(tabPageZoneParameters_Click);
            // 
            // panelZoneModel
            // 
            panelZoneModel.AutoScroll = true;
            panelZoneModel.Controls.Add(groupBox4);
            panelZoneModel.Controls.Add(groupBox3);
            panelZoneModel.Controls.Add(groupBox2);
            panelZoneModel.Controls.Add(groupBox1);
            panelZoneModel.Controls.Add(lblZoneAlias);
            panelZoneModel.Dock = System.Windows.Forms.DockStyle.Fill;
            panelZoneModel.Location = new System.Drawing.Point(4, 4);
            panelZoneModel.Margin = new System.Windows.Forms.Padding(4);
            panelZoneModel.Name = "panelZoneModel";
            panelZoneModel.Size = new System.Drawing.Size(984, 647);
            panelZoneModel.TabIndex = 14;
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(chkPreferLastRegistered);
            groupBox4.Controls.Add(label45);
            groupBox4.Controls.Add(chkDisableRoam);
            groupBox4.Controls.Add(label76);
            groupBox4.Controls.Add(label75);
            groupBox4.Controls.Add(label13);
            groupBox4.Controls.Add(label78);
            groupBox4.Controls.Add(numRssiDelayTime);
            groupBox4.Controls.Add(label77);
            groupBox4.Controls.Add(numRssiMinimum);
            groupBox4.Controls.Add(label85);
            groupBox4.Controls.Add(label54);
            groupBox4.Controls.Add(numRoamDelayTime);
            groupBox4.Controls.Add(numBsiWaitTimer);
            groupBox4.Controls.Add(numRssiPreferred);
            groupBox4.Controls.Add(label38);
            groupBox4.Controls.Add(numRoamDwellTime);
            groupBox4.Controls.Add(numReacquireTime);
            groupBox4.Controls.Add(label87);
            groupBox4.Controls.Add(label88);
            groupBox4.Controls.Add(label80);
            groupBox4.Controls.Add(label79);
            groupBox4.Location = new System.Drawing.Point(4, 482);
            groupBox4.Margin = new System.Windows.Forms.Padding(4);
            groupBox4.Name = "groupBox4";
            groupBox4.Padding = new System.Windows.Forms.Padding(4);
            groupBox4.Size = new System.Drawing.Size(729, 229);
            groupBox4.TabIndex = 4;
            groupBox4.TabStop = false;
            groupBox4.Text = "Roaming and Search Settings";
            // 
            // chkPreferLastRegistered
            // 
            chkPreferLastRegistered.AutoSize = true;
            chkPreferLastRegistered.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            chkPreferLastRegistered.Location = new System.Drawing.Point(409, 27);
            chkPreferLastRegistered.Margin = new System.Windows.Forms.Padding(4);
            chkPreferLastRegistered.Name = "chkPreferLastRegistered";
            chkPreferLastRegistered.Size = new System.Drawing.Size(173, 21);
            chkPreferLastRegistered.TabIndex = MAX_TEXT_MESSAGES;
            chkPreferLastRegistered.Text = "Prefer Last Registered";
            chkPreferLastRegistered.UseVisualStyleBackColor = true;
            chkPreferLastRegistered.CheckedChanged += new System.EventHandler(chkPreferLastRegistered_CheckedChanged);
            // 
            // label45
            // 
            label45.AutoSize = true;
            label45.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            label45.Location = new System.Drawing.Point(409, 68);
            label45.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label45.Name = "label45";
            label45.Size = new System.Drawing.Size(94, 17);
            label45.TabIndex = 153;
            label45.Text = "RSSI Settings";
            // 
            // chkDisableRoam
            // 
            chkDisableRoam.AutoSize = true;
            chkDisableRoam.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            chkDisableRoam.Location = new System.Drawing.Point(155, 27);
            chkDisableRoam.Margin = new System.Windows.Forms.Padding(4);
            chkDisableRoam.Name = "chkDisableRoam";
            chkDisableRoam.Size = new System.Drawing.Size(118, 21);
            chkDisableRoam.TabIndex = 9;
            chkDisableRoam.Text = "Disable Roam";
            chkDisableRoam.UseVisualStyleBackColor = true;
            chkDisableRoam.CheckedChanged += new System.EventHandler(chkDisableRoam_CheckedChanged);
            // 
            // label76
            // 
            label76.AutoSize = true;
            label76.Location = new System.Drawing.Point(44, 68);
            label76.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label76.Name = "label76";
            label76.Size = new System.Drawing.Size(160, 17);
            label76.TabIndex = 85;
            label76.Text = "CSBK Roam Delay Time";
            // 
            // label75
            // 
            label75.AutoSize = true;
            label75.Location = new System.Drawing.Point(281, 68);
            label75.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label75.Name = "label75";
            label75.Size = new System.Drawing.Size(84, 17);
            label75.TabIndex = 87;
            label75.Text = "milliseconds";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(639, 182);
            label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(61, 17);
            label13.TabIndex = 148;
            label13.Text = "seconds";
            // 
            // label78
            // 
            label78.AutoSize = true;
            label78.Location = new System.Drawing.Point(44, 107);
            label78.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label78.Name = "label78";
            label78.Size = new System.Drawing.Size(117, 17);
            label78.TabIndex = 88;
            label78.Text = "Roam Dwell Time";
            // 
            // numRssiDelayTime
            // 
            numRssiDelayTime.BackColor = System.Drawing.SystemColors.Window;
            numRssiDelayTime.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            numRssiDelayTime.Location = new System.Drawing.Point(571, 178);
            numRssiDelayTime.Margin = new System.Windows.Forms.Padding(4);
            numRssiDelayTime.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            numRssiDelayTime.Minimum = new decimal(new int[] { MAX_TEXT_MESSAGES, 0, 0, 0 });
            numRssiDelayTime.Name = "numRssiDelayTime";
            numRssiDelayTime.ReadOnly = true;
            numRssiDelayTime.Size = new System.Drawing.Size(67, 22);
            numRssiDelayTime.TabIndex = 17;
            numRssiDelayTime.Value = new decimal(new int[] { MAX_TEXT_MESSAGES, 0, 0, 0 });
            numRssiDelayTime.ValueChanged += new System.EventHandler(numRssiDelayTime_ValueChanged);
            // 
            // label77
            // 
            label77.AutoSize = true;
            label77.Location = new System.Drawing.Point(281, 107);
            label77.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label77.Name = "label77";
            label77.Size = new System.Drawing.Size(84, 17);
            label77.TabIndex = 90;
            label77.Text = "milliseconds";
            // 
            // numRssiMinimum
            // 
            numRssiMinimum.BackColor = System.Drawing.SystemColors.Window;
            numRssiMinimum.Location = new System.Drawing.Point(571, 140);
            numRssiMinimum.Margin = new System.Windows.Forms.Padding(4);
            numRssiMinimum.Maximum = new decimal(new int[] { 40, 0, 0, -2147483648 });
            numRssiMinimum.Minimum = new decimal(new int[] { 128, 0, 0, -2147483648 });
            numRssiMinimum.Name = "numRssiMinimum";
            numRssiMinimum.Size = new System.Drawing.Size(67, 22);
            numRssiMinimum.TabIndex = MAX_CHANNELS_PER_SITE;
            numRssiMinimum.Value = new decimal(new int[] { 110, 0, 0, -2147483648 });
            numRssiMinimum.ValueChanged += new System.EventHandler(numRssiMinimum_ValueChanged);
            numRssiMinimum.Validating += new System.ComponentModel.CancelEventHandler(numRssiMinimum_Validating);
            // 
            // label85
            // 
            label85.AutoSize = true;
            label85.Location = new System.Drawing.Point(409, 107);
            label85.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label85.Name = "label85";
            label85.Size = new System.Drawing.Size(103, 17);
            label85.TabIndex = 105;
            label85.Text = "RSSI Preferred";
            // 
            // label54
            // 
            label54.AutoSize = true;
            label54.Location = new System.Drawing.Point(281, 182);
            label54.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label54.Name = "label54";
            label54.Size = new System.Drawing.Size(61, 17);
            label54.TabIndex = 131;
            label54.Text = "seconds";
            // 
            // numRoamDelayTime
            // 
            numRoamDelayTime.BackColor = System.Drawing.SystemColors.Window;
            numRoamDelayTime.Increment = new decimal(new int[] { 120, 0, 0, 0 });
            numRoamDelayTime.Location = new System.Drawing.Point(211, 64);
            numRoamDelayTime.Margin = new System.Windows.Forms.Padding(4);
            numRoamDelayTime.Maximum = new decimal(new int[] { 30000, 0, 0, 0 });
            numRoamDelayTime.Minimum = new decimal(new int[] { 600, 0, 0, 0 });
            numRoamDelayTime.Name = "numRoamDelayTime";
            numRoamDelayTime.ReadOnly = true;
            numRoamDelayTime.Size = new System.Drawing.Size(67, 22);
            numRoamDelayTime.TabIndex = 11;
            numRoamDelayTime.Value = new decimal(new int[] { 1200, 0, 0, 0 });
            numRoamDelayTime.ValueChanged += new System.EventHandler(numRoamDelayTime_ValueChanged);
            numRoamDelayTime.Leave += new System.EventHandler(numRoamDelayTime_Leave);
            // 
            // numBsiWaitTimer
            // 
            numBsiWaitTimer.BackColor = System.Drawing.SystemColors.Window;
            numBsiWaitTimer.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            numBsiWaitTimer.Location = new System.Drawing.Point(211, 178);
            numBsiWaitTimer.Margin = new System.Windows.Forms.Padding(4);
            numBsiWaitTimer.Maximum = new decimal(new int[] { 90, 0, 0, 0 });
            numBsiWaitTimer.Minimum = new decimal(new int[] { MAX_TEXT_MESSAGES, 0, 0, 0 });
            numBsiWaitTimer.Name = "numBsiWaitTimer";
            numBsiWaitTimer.ReadOnly = true;
            numBsiWaitTimer.Size = new System.Drawing.Size(67, 22);
            numBsiWaitTimer.TabIndex = 16;
            numBsiWaitTimer.Value = new decimal(new int[] { 20, 0, 0, 0 });
            numBsiWaitTimer.ValueChanged += new System.EventHandler(numBsiWaitTimer_ValueChanged);
            // 
            // numRssiPreferred
            // 
            numRssiPreferred.BackColor = System.Drawing.SystemColors.Window;
            numRssiPreferred.Location = new System.Drawing.Point(571, 103);
            numRssiPreferred.Margin = new System.Windows.Forms.Padding(4);
            numRssiPreferred.Maximum = new decimal(new int[] { 40, 0, 0, -2147483648 });
            numRssiPreferred.Minimum = new decimal(new int[] { 127, 0, 0, -2147483648 });
            numRssiPreferred.Name = "numRssiPreferred";
            numRssiPreferred.Size = new System.Drawing.Size(67, 22);
            numRssiPreferred.TabIndex = 13;
            numRssiPreferred.Value = new decimal(new int[] { 100, 0, 0, -2147483648 });
            numRssiPreferred.ValueChanged += new System.EventHandler(numRssiPreferred_ValueChanged);
            numRssiPreferred.Validating += new System.ComponentModel.CancelEventHandler(numRssiPreferred_Validating);
            // 
            // label38
            // 
            label38.AutoSize = true;
            label38.Location = new System.Drawing.Point(44, 182);
            label38.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label38.Name = "label38";
            label38.Size = new System.Drawing.Size(96, 17);
            label38.TabIndex = 126;
            label38.Text = "BSI Wait Time";
            // 
            // numRoamDwellTime
            // 
            numRoamDwellTime.BackColor = System.Drawing.SystemColors.Window;
            numRoamDwellTime.Increment = new decimal(new int[] { 120, 0, 0, 0 });
            numRoamDwellTime.Location = new System.Drawing.Point(211, 103);
            numRoamDwellTime.Margin = new System.Windows.Forms.Padding(4);
            numRoamDwellTime.Maximum = new decimal(new int[] { 1200, 0, 0, 0 });
            numRoamDwellTime.Minimum = new decimal(new int[] { 240, 0, 0, 0 });
            numRoamDwellTime.Name = "numRoamDwellTime";
            numRoamDwellTime.ReadOnly = true;
            numRoamDwellTime.Size = new System.Drawing.Size(67, 22);
            numRoamDwellTime.TabIndex = 12;
            numRoamDwellTime.Value = new decimal(new int[] { 240, 0, 0, 0 });
            numRoamDwellTime.ValueChanged += new System.EventHandler(numRoamDwellTime_ValueChanged);
            // 
            // numReacquireTime
            // 
            numReacquireTime.BackColor = System.Drawing.SystemColors.Window;
            numReacquireTime.Increment = new decimal(new int[] { MAX_CHANNELS_PER_SITE, 0, 0, 0 });
            numReacquireTime.Location = new System.Drawing.Point(211, 140);
            numReacquireTime.Margin = new System.Windows.Forms.Padding(4);
            numReacquireTime.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
            numReacquireTime.Name = "numReacquireTime";
            numReacquireTime.ReadOnly = true;
            numReacquireTime.Size = new System.Drawing.Size(67, 22);
            numReacquireTime.TabIndex = 14;
            numReacquireTime.Value = new decimal(new int[] { 30, 0, 0, 0 });
            numReacquireTime.ValueChanged += new System.EventHandler(numReacquireTime_ValueChanged);
            // 
            // label87
            // 
            label87.AutoSize = true;
            label87.Location = new System.Drawing.Point(409, 144);
            label87.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label87.Name = "label87";
            label87.Size = new System.Drawing.Size(98, 17);
            label87.TabIndex = 106;
            label87.Text = "RSSI Minimum";
            // 
            // label88
            // 
            label88.AutoSize = true;
            label88.Location = new System.Drawing.Point(409, 182);
            label88.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label88.Name = "label88";
            label88.Size = new System.Drawing.Size(155, 17);
            label88.TabIndex = 107;
            label88.Text = "RSSI Roam Delay Time";
            // 
            // label80
            // 
            label80.AutoSize = true;
            label80.Location = new System.Drawing.Point(44, 144);
            label80.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label80.Name = "label80";
            label80.Size = new System.Drawing.Size(108, 17);
            label80.TabIndex = 91;
            label80.Text = "Reacquire Time";
            // 
            // label79
            // 
            label79.AutoSize = true;
            label79.Location = new System.Drawing.Point(281, 144);
            label79.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label79.Name = "label79";
            label79.Size = new System.Drawing.Size(61, 17);
            label79.TabIndex = 93;
            label79.Text = "seconds";
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(chkEnableOtaFileXfer);
            groupBox3.Controls.Add(chkOtaUpdateOnCompletion);
            groupBox3.Controls.Add(lblUnconfirmedFileXferDwellTimer);
            groupBox3.Controls.Add(numUnconfirmedFileXferDwellTimer);
            groupBox3.Controls.Add(label53);
            groupBox3.Controls.Add(lblFileTransferAttemptIntervalTimer);
            groupBox3.Controls.Add(numFileTransferAttemptIntervalTimer);
            groupBox3.Controls.Add(label58);
            groupBox3.Location = new System.Drawing.Point(4, 325);
            groupBox3.Margin = new System.Windows.Forms.Padding(4);
            groupBox3.Name = "groupBox3";
            groupBox3.Padding = new System.Windows.Forms.Padding(4);
            groupBox3.Size = new System.Drawing.Size(729, 142);
            groupBox3.TabIndex = 3;
            groupBox3.TabStop = false;
            groupBox3.Text = "Over-the-air (OTA) File Transfer Settings";
            // 
            // chkEnableOtaFileXfer
            // 
            chkEnableOtaFileXfer.AutoSize = true;
            chkEnableOtaFileXfer.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            chkEnableOtaFileXfer.Location = new System.Drawing.Point(101, 30);
            chkEnableOtaFileXfer.Margin = new System.Windows.Forms.Padding(4);
            chkEnableOtaFileXfer.Name = "chkEnableOtaFileXfer";
            chkEnableOtaFileXfer.Size = new System.Drawing.Size(191, 21);
            chkEnableOtaFileXfer.TabIndex = 5;
            chkEnableOtaFileXfer.Text = "Enable OTA File Transfer";
            chkEnableOtaFileXfer.UseVisualStyleBackColor = true;
            chkEnableOtaFileXfer.CheckedChanged += new System.EventHandler(chkEnableOtaFileTransfer_CheckedChanged);
            // 
            // chkOtaUpdateOnCompletion
            // 
            chkOtaUpdateOnCompletion.AutoSize = true;
            chkOtaUpdateOnCompletion.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            chkOtaUpdateOnCompletion.Location = new System.Drawing.Point(349, 30);
            chkOtaUpdateOnCompletion.Margin = new System.Windows.Forms.Padding(4);
            chkOtaUpdateOnCompletion.Name = "chkOtaUpdateOnCompletion";
            chkOtaUpdateOnCompletion.Size = new System.Drawing.Size(173, 21);
            chkOtaUpdateOnCompletion.TabIndex = 6;
            chkOtaUpdateOnCompletion.Text = "Update On Completion";
            chkOtaUpdateOnCompletion.UseVisualStyleBackColor = true;
            chkOtaUpdateOnCompletion.CheckedChanged += new System.EventHandler(chkOtaUpdateOnCompletion_CheckedChanged);
            // 
            // lblUnconfirmedFileXferDwellTimer
            // 
            lblUnconfirmedFileXferDwellTimer.AutoSize = true;
            lblUnconfirmedFileXferDwellTimer.Location = new System.Drawing.Point(153, 66);
            lblUnconfirmedFileXferDwellTimer.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblUnconfirmedFileXferDwellTimer.Name = "lblUnconfirmedFileXferDwellTimer";
            lblUnconfirmedFileXferDwellTimer.Size = new System.Drawing.Size(216, 17);
            lblUnconfirmedFileXferDwellTimer.TabIndex = 128;
            lblUnconfirmedFileXferDwellTimer.Text = "Unconfirmed File Xfer Dwell Time";
            // 
            // numUnconfirmedFileXferDwellTimer
            // 
            numUnconfirmedFileXferDwellTimer.BackColor = System.Drawing.SystemColors.Window;
            numUnconfirmedFileXferDwellTimer.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            numUnconfirmedFileXferDwellTimer.Location = new System.Drawing.Point(380, 63);
            numUnconfirmedFileXferDwellTimer.Margin = new System.Windows.Forms.Padding(4);
            numUnconfirmedFileXferDwellTimer.Maximum = new decimal(new int[] { 90, 0, 0, 0 });
            numUnconfirmedFileXferDwellTimer.Minimum = new decimal(new int[] { 30, 0, 0, 0 });
            numUnconfirmedFileXferDwellTimer.Name = "numUnconfirmedFileXferDwellTimer";
            numUnconfirmedFileXferDwellTimer.ReadOnly = true;
            numUnconfirmedFileXferDwellTimer.Size = new System.Drawing.Size(67, 22);
            numUnconfirmedFileXferDwellTimer.TabIndex = 7;
            numUnconfirmedFileXferDwellTimer.Value = new decimal(new int[] { 30, 0, 0, 0 });
            numUnconfirmedFileXferDwellTimer.ValueChanged += new System.EventHandler(numUnconfirmedFileXferDwellTimer_ValueChanged);
            // 
            // label53
            // 
            label53.AutoSize = true;
            label53.Location = new System.Drawing.Point(447, 68);
            label53.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label53.Name = "label53";
            label53.Size = new System.Drawing.Size(61, 17);
            label53.TabIndex = 130;
            label53.Text = "seconds";
            // 
            // lblFileTransferAttemptIntervalTimer
            // 
            lblFileTransferAttemptIntervalTimer.AutoSize = true;
            lblFileTransferAttemptIntervalTimer.Location = new System.Drawing.Point(153, 103);
            lblFileTransferAttemptIntervalTimer.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblFileTransferAttemptIntervalTimer.Name = "lblFileTransferAttemptIntervalTimer";
            lblFileTransferAttemptIntervalTimer.Size = new System.Drawing.Size(225, 17);
            lblFileTransferAttemptIntervalTimer.TabIndex = 132;
            lblFileTransferAttemptIntervalTimer.Text = "File Transfer Attempt Interval Time";
            // 
            // numFileTransferAttemptIntervalTimer
            // 
            numFileTransferAttemptIntervalTimer.Location = new System.Drawing.Point(380, 100);
            numFileTransferAttemptIntervalTimer.Margin = new System.Windows.Forms.Padding(4);
            numFileTransferAttemptIntervalTimer.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            numFileTransferAttemptIntervalTimer.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numFileTransferAttemptIntervalTimer.Name = "numFileTransferAttemptIntervalTimer";
            numFileTransferAttemptIntervalTimer.Size = new System.Drawing.Size(67, 22);
            numFileTransferAttemptIntervalTimer.TabIndex = 8;
            numFileTransferAttemptIntervalTimer.Value = new decimal(new int[] { 20, 0, 0, 0 });
            numFileTransferAttemptIntervalTimer.ValueChanged += new System.EventHandler(numFileTransferAttemptIntervalTimer_ValueChanged);
            // 
            // label58
            // 
            label58.AutoSize = true;
            label58.Location = new System.Drawing.Point(447, 105);
            label58.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label58.Name = "label58";
            label58.Size = new System.Drawing.Size(57, 17);
            label58.TabIndex = 134;
            label58.Text = "minutes";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(chkPowerLevel);
            groupBox2.Controls.Add(label84);
            groupBox2.Controls.Add(label83);
            groupBox2.Controls.Add(numPttTimeOutTimer);
            groupBox2.Controls.Add(label60);
            groupBox2.Controls.Add(numRemoteMonitorDurationTime);
            groupBox2.Controls.Add(label66);
            groupBox2.Location = new System.Drawing.Point(4, 215);
            groupBox2.Margin = new System.Windows.Forms.Padding(4);
            groupBox2.Name = "groupBox2";
            groupBox2.Padding = new System.Windows.Forms.Padding(4);
            groupBox2.Size = new System.Drawing.Size(729, 98);
            groupBox2.TabIndex = 2;
            groupBox2.TabStop = false;
            groupBox2.Text = "Transmission Settings";
            // 
            // chkPowerLevel
            // 
            chkPowerLevel.AutoSize = true;
            chkPowerLevel.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            chkPowerLevel.Location = new System.Drawing.Point(263, 23);
            chkPowerLevel.Margin = new System.Windows.Forms.Padding(4);
            chkPowerLevel.Name = "chkPowerLevel";
            chkPowerLevel.Size = new System.Drawing.Size(102, 21);
            chkPowerLevel.TabIndex = 2;
            chkPowerLevel.Text = "High Power";
            chkPowerLevel.UseVisualStyleBackColor = true;
            chkPowerLevel.CheckedChanged += new System.EventHandler(chkPowerLevel_CheckedChanged);
            // 
            // label84
            // 
            label84.AutoSize = true;
            label84.Location = new System.Drawing.Point(21, 53);
            label84.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label84.Name = "label84";
            label84.Size = new System.Drawing.Size(132, 17);
            label84.TabIndex = 94;
            label84.Text = "PTT Time Out Time";
            // 
            // label83
            // 
            label83.AutoSize = true;
            label83.Location = new System.Drawing.Point(228, 52);
            label83.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label83.Name = "label83";
            label83.Size = new System.Drawing.Size(61, 17);
            label83.TabIndex = 96;
            label83.Text = "seconds";
            // 
            // numPttTimeOutTimer
            // 
            numPttTimeOutTimer.BackColor = System.Drawing.SystemColors.Window;
            numPttTimeOutTimer.Increment = new decimal(new int[] { MAX_CHANNELS_PER_SITE, 0, 0, 0 });
            numPttTimeOutTimer.Location = new System.Drawing.Point(159, 49);
            numPttTimeOutTimer.Margin = new System.Windows.Forms.Padding(4);
            numPttTimeOutTimer.Maximum = new decimal(new int[] { 495, 0, 0, 0 });
            numPttTimeOutTimer.Minimum = new decimal(new int[] { MAX_CHANNELS_PER_SITE, 0, 0, 0 });
            numPttTimeOutTimer.Name = "numPttTimeOutTimer";
            numPttTimeOutTimer.ReadOnly = true;
            numPttTimeOutTimer.Size = new System.Drawing.Size(67, 22);
            numPttTimeOutTimer.TabIndex = 3;
            numPttTimeOutTimer.Value = new decimal(new int[] { 60, 0, 0, 0 });
            numPttTimeOutTimer.ValueChanged += new System.EventHandler(numPttTimeOutTimer_ValueChanged);
            // 
            // label60
            // 
            label60.AutoSize = true;
            label60.Location = new System.Drawing.Point(333, 53);
            label60.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label60.Name = "label60";
            label60.Size = new System.Drawing.Size(201, 17);
            label60.TabIndex = 135;
            label60.Text = "Remote Monitor Duration Time";
            // 
            // numRemoteMonitorDurationTime
            // 
            numRemoteMonitorDurationTime.BackColor = System.Drawing.SystemColors.Window;
            numRemoteMonitorDurationTime.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            numRemoteMonitorDurationTime.Location = new System.Drawing.Point(539, 49);
            numRemoteMonitorDurationTime.Margin = new System.Windows.Forms.Padding(4);
        }
    }
}
