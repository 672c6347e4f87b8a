/*
 * Sets layout, ranges, list choices and event handlers for the zone, emergency, scan, network,
 * contact, text-message and portable-button panels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Deployment.Application;

namespace Neptune_Option_Board_CPS
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Every control field set here must already be constructed, or these assignments throw
        /// NullReferenceException.
        /// </summary>
        private void InitializeComponentPart3()
        {
            // 
            // numRemoteMonitorDurationTime
            // 
            this.numRemoteMonitorDurationTime.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numRemoteMonitorDurationTime.Minimum = new decimal(new int[] {
            MAX_TEXT_MESSAGES,
            0,
            0,
            0});
            this.numRemoteMonitorDurationTime.Name = "numRemoteMonitorDurationTime";
            this.numRemoteMonitorDurationTime.ReadOnly = true;
            this.numRemoteMonitorDurationTime.Size = new System.Drawing.Size(67, 22);
            this.numRemoteMonitorDurationTime.TabIndex = 4;
            this.numRemoteMonitorDurationTime.Tag = "";
            this.numRemoteMonitorDurationTime.Value = new decimal(new int[] {
            MAX_TEXT_MESSAGES,
            0,
            0,
            0});
            this.numRemoteMonitorDurationTime.ValueChanged += new System.EventHandler(this.numRemoteMonitorDurationTime_ValueChanged);
            this.numRemoteMonitorDurationTime.Leave += new System.EventHandler(this.numRemoteMonitorDurationTime_Leave);
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(609, 53);
            this.label66.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(61, 17);
            this.label66.TabIndex = 137;
            this.label66.Text = "seconds";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtZoneAlias);
            this.groupBox1.Controls.Add(this.label50);
            this.groupBox1.Controls.Add(this.label52);
            this.groupBox1.Controls.Add(this.numZonePreferredSiteId);
            this.groupBox1.Controls.Add(this.label122);
            this.groupBox1.Controls.Add(this.txtZoneNetworkId);
            this.groupBox1.Controls.Add(this.label125);
            this.groupBox1.Controls.Add(this.txtZoneMultiGroupId);
            this.groupBox1.Location = new System.Drawing.Point(4, 34);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(729, 172);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // txtZoneAlias
            // 
            this.txtZoneAlias.Location = new System.Drawing.Point(327, 21);
            this.txtZoneAlias.Margin = new System.Windows.Forms.Padding(4);
            this.txtZoneAlias.MaxLength = 16;
            this.txtZoneAlias.Name = "txtZoneAlias";
            this.txtZoneAlias.Size = new System.Drawing.Size(132, 22);
            this.txtZoneAlias.TabIndex = 0;
            this.txtZoneAlias.Leave += new System.EventHandler(this.txtZoneAlias_Leave);
            this.txtZoneAlias.Enter += new System.EventHandler(this.txtZoneAlias_Enter);
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(207, 26);
            this.label50.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(75, 17);
            this.label50.TabIndex = 8;
            this.label50.Text = "Zone Alias";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(207, 134);
            this.label52.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(113, 17);
            this.label52.TabIndex = 41;
            this.label52.Text = "Preferred Site ID";
            this.label52.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numZonePreferredSiteId
            // 
            this.numZonePreferredSiteId.BackColor = System.Drawing.SystemColors.Window;
            this.numZonePreferredSiteId.Location = new System.Drawing.Point(327, 132);
            this.numZonePreferredSiteId.Margin = new System.Windows.Forms.Padding(4);
            this.numZonePreferredSiteId.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numZonePreferredSiteId.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numZonePreferredSiteId.Name = "numZonePreferredSiteId";
            this.numZonePreferredSiteId.Size = new System.Drawing.Size(133, 22);
            this.numZonePreferredSiteId.TabIndex = 1;
            this.numZonePreferredSiteId.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numZonePreferredSiteId.ValueChanged += new System.EventHandler(this.numZonePreferredSiteId_ValueChanged);
            this.numZonePreferredSiteId.Validating += new System.ComponentModel.CancelEventHandler(this.numZonePreferredSiteId_Validating);
            // 
            // label122
            // 
            this.label122.AutoSize = true;
            this.label122.Location = new System.Drawing.Point(207, 63);
            this.label122.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label122.Name = "label122";
            this.label122.Size = new System.Drawing.Size(76, 17);
            this.label122.TabIndex = 114;
            this.label122.Text = "Network ID";
            // 
            // txtZoneNetworkId
            // 
            this.txtZoneNetworkId.AcceptsTab = true;
            this.txtZoneNetworkId.Enabled = false;
            this.txtZoneNetworkId.Location = new System.Drawing.Point(327, 59);
            this.txtZoneNetworkId.Margin = new System.Windows.Forms.Padding(4);
            this.txtZoneNetworkId.Name = "txtZoneNetworkId";
            this.txtZoneNetworkId.ReadOnly = true;
            this.txtZoneNetworkId.Size = new System.Drawing.Size(132, 22);
            this.txtZoneNetworkId.TabIndex = 115;
            this.txtZoneNetworkId.TabStop = false;
            // 
            // label125
            // 
            this.label125.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label125.AutoSize = true;
            this.label125.Location = new System.Drawing.Point(207, 100);
            this.label125.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label125.Name = "label125";
            this.label125.Size = new System.Drawing.Size(91, 17);
            this.label125.TabIndex = 116;
            this.label125.Text = "Multigroup ID";
            this.label125.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtZoneMultiGroupId
            // 
            this.txtZoneMultiGroupId.Enabled = false;
            this.txtZoneMultiGroupId.Location = new System.Drawing.Point(327, 95);
            this.txtZoneMultiGroupId.Margin = new System.Windows.Forms.Padding(4);
            this.txtZoneMultiGroupId.Name = "txtZoneMultiGroupId";
            this.txtZoneMultiGroupId.ReadOnly = true;
            this.txtZoneMultiGroupId.Size = new System.Drawing.Size(132, 22);
            this.txtZoneMultiGroupId.TabIndex = 117;
            this.txtZoneMultiGroupId.TabStop = false;
            // 
            // lblZoneAlias
            // 
            this.lblZoneAlias.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblZoneAlias.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblZoneAlias.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblZoneAlias.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblZoneAlias.Location = new System.Drawing.Point(0, 0);
            this.lblZoneAlias.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblZoneAlias.Name = "lblZoneAlias";
            this.lblZoneAlias.Size = new System.Drawing.Size(963, 31);
            this.lblZoneAlias.TabIndex = 149;
            this.lblZoneAlias.Text = "Zone";
            this.lblZoneAlias.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tabPageZoneContacts
            // 
            this.tabPageZoneContacts.AutoScroll = true;
            this.tabPageZoneContacts.BackColor = System.Drawing.SystemColors.Window;
            this.tabPageZoneContacts.Controls.Add(this.panelContacts);
            this.tabPageZoneContacts.Location = new System.Drawing.Point(4, 25);
            this.tabPageZoneContacts.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageZoneContacts.Name = "tabPageZoneContacts";
            this.tabPageZoneContacts.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageZoneContacts.Size = new System.Drawing.Size(992, 655);
            this.tabPageZoneContacts.TabIndex = 1;
            this.tabPageZoneContacts.Text = "Zone Contacts";
            this.tabPageZoneContacts.UseVisualStyleBackColor = true;
            this.tabPageZoneContacts.Click += new System.EventHandler(this.tabPageZoneContacts_Click);
            // 
            // panelContacts
            // 
            this.panelContacts.AutoScroll = true;
            this.panelContacts.Controls.Add(this.tblContacts);
            this.panelContacts.Controls.Add(this.lblZoneContacts);
            this.panelContacts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContacts.Location = new System.Drawing.Point(4, 4);
            this.panelContacts.Margin = new System.Windows.Forms.Padding(4);
            this.panelContacts.Name = "panelContacts";
            this.panelContacts.Size = new System.Drawing.Size(984, 647);
            this.panelContacts.TabIndex = MAX_TEXT_MESSAGES;
            // 
            // tblContacts
            // 
            this.tblContacts.AutoSize = true;
            this.tblContacts.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tblContacts.BackColor = System.Drawing.Color.Transparent;
            this.tblContacts.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tblContacts.ColumnCount = 1;
            this.tblContacts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblContacts.Location = new System.Drawing.Point(5, 78);
            this.tblContacts.Margin = new System.Windows.Forms.Padding(4);
            this.tblContacts.Name = "tblContacts";
            this.tblContacts.RowCount = 1;
            this.tblContacts.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblContacts.Size = new System.Drawing.Size(2, 2);
            this.tblContacts.TabIndex = 0;
            // 
            // lblZoneContacts
            // 
            this.lblZoneContacts.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblZoneContacts.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblZoneContacts.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblZoneContacts.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblZoneContacts.Location = new System.Drawing.Point(0, 0);
            this.lblZoneContacts.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblZoneContacts.Name = "lblZoneContacts";
            this.lblZoneContacts.Size = new System.Drawing.Size(984, 31);
            this.lblZoneContacts.TabIndex = 2;
            this.lblZoneContacts.Text = "Contacts";
            this.lblZoneContacts.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tabPageZoneKnobPositions
            // 
            this.tabPageZoneKnobPositions.BackColor = System.Drawing.SystemColors.Window;
            this.tabPageZoneKnobPositions.Controls.Add(this.panelKnobPositionsModel);
            this.tabPageZoneKnobPositions.Location = new System.Drawing.Point(4, 25);
            this.tabPageZoneKnobPositions.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageZoneKnobPositions.Name = "tabPageZoneKnobPositions";
            this.tabPageZoneKnobPositions.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageZoneKnobPositions.Size = new System.Drawing.Size(992, 655);
            this.tabPageZoneKnobPositions.TabIndex = 2;
            this.tabPageZoneKnobPositions.Text = "Zone Channel Selections";
            this.tabPageZoneKnobPositions.UseVisualStyleBackColor = true;
            this.tabPageZoneKnobPositions.Click += new System.EventHandler(this.tabPageZoneKnobPositions_Click);
            // 
            // panelKnobPositionsModel
            // 
            this.panelKnobPositionsModel.AutoScroll = true;
            this.panelKnobPositionsModel.Controls.Add(this.tblKnobAssignments);
            this.panelKnobPositionsModel.Controls.Add(this.lblZoneKnobs);
            this.panelKnobPositionsModel.Controls.Add(this.txtZoneKnobPositionsMultiGroupId);
            this.panelKnobPositionsModel.Controls.Add(this.lblMultiGroupId);
            this.panelKnobPositionsModel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelKnobPositionsModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelKnobPositionsModel.Location = new System.Drawing.Point(4, 4);
            this.panelKnobPositionsModel.Margin = new System.Windows.Forms.Padding(4);
            this.panelKnobPositionsModel.Name = "panelKnobPositionsModel";
            this.panelKnobPositionsModel.Size = new System.Drawing.Size(984, 647);
            this.panelKnobPositionsModel.TabIndex = MAX_CHANNELS_PER_SITE;
            // 
            // tblKnobAssignments
            // 
            this.tblKnobAssignments.AutoScroll = true;
            this.tblKnobAssignments.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tblKnobAssignments.ColumnCount = 1;
            this.tblKnobAssignments.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblKnobAssignments.Controls.Add(this.userControlKnobHeadings1, 0, 0);
            this.tblKnobAssignments.Controls.Add(this.userControlKnobPosition1, 0, 1);
            this.tblKnobAssignments.Controls.Add(this.userControlKnobPosition2, 0, 2);
            this.tblKnobAssignments.Controls.Add(this.userControlKnobPosition3, 0, 3);
            this.tblKnobAssignments.Controls.Add(this.userControlKnobPosition4, 0, 4);
            this.tblKnobAssignments.Controls.Add(this.userControlKnobPosition5, 0, 5);
            this.tblKnobAssignments.Controls.Add(this.userControlKnobPosition6, 0, 6);
            this.tblKnobAssignments.Controls.Add(this.userControlKnobPosition7, 0, 7);
            this.tblKnobAssignments.Controls.Add(this.userControlKnobPosition8, 0, 8);
            this.tblKnobAssignments.Controls.Add(this.userControlKnobPosition9, 0, 9);
            this.tblKnobAssignments.Controls.Add(this.userControlKnobPosition10, 0, MAX_TEXT_MESSAGES);
            this.tblKnobAssignments.Controls.Add(this.userControlKnobPosition11, 0, 11);
            this.tblKnobAssignments.Controls.Add(this.userControlKnobPosition12, 0, 12);
            this.tblKnobAssignments.Controls.Add(this.userControlKnobPosition13, 0, 13);
            this.tblKnobAssignments.Controls.Add(this.userControlKnobPosition14, 0, 14);
            this.tblKnobAssignments.Controls.Add(this.userControlKnobPosition15, 0, MAX_CHANNELS_PER_SITE);
            this.tblKnobAssignments.Controls.Add(this.userControlKnobPosition16, 0, 16);
            this.tblKnobAssignments.Location = new System.Drawing.Point(27, 69);
            this.tblKnobAssignments.Margin = new System.Windows.Forms.Padding(4);
            this.tblKnobAssignments.Name = "tblKnobAssignments";
            this.tblKnobAssignments.RowCount = 17;
            this.tblKnobAssignments.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblKnobAssignments.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblKnobAssignments.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblKnobAssignments.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblKnobAssignments.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblKnobAssignments.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblKnobAssignments.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblKnobAssignments.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblKnobAssignments.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblKnobAssignments.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblKnobAssignments.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblKnobAssignments.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblKnobAssignments.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblKnobAssignments.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblKnobAssignments.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblKnobAssignments.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblKnobAssignments.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblKnobAssignments.Size = new System.Drawing.Size(787, 716);
            this.tblKnobAssignments.TabIndex = 55;
            // 
            // lblZoneKnobs
            // 
            this.lblZoneKnobs.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblZoneKnobs.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblZoneKnobs.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblZoneKnobs.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblZoneKnobs.Location = new System.Drawing.Point(0, 0);
            this.lblZoneKnobs.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblZoneKnobs.Name = "lblZoneKnobs";
            this.lblZoneKnobs.Size = new System.Drawing.Size(963, 31);
            this.lblZoneKnobs.TabIndex = 53;
            this.lblZoneKnobs.Text = "Channel Selector Knob";
            this.lblZoneKnobs.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtZoneKnobPositionsMultiGroupId
            // 
            this.txtZoneKnobPositionsMultiGroupId.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.txtZoneKnobPositionsMultiGroupId.Enabled = false;
            this.txtZoneKnobPositionsMultiGroupId.Location = new System.Drawing.Point(28, 38);
            this.txtZoneKnobPositionsMultiGroupId.Margin = new System.Windows.Forms.Padding(4);
            this.txtZoneKnobPositionsMultiGroupId.Name = "txtZoneKnobPositionsMultiGroupId";
            this.txtZoneKnobPositionsMultiGroupId.ReadOnly = true;
            this.txtZoneKnobPositionsMultiGroupId.Size = new System.Drawing.Size(132, 23);
            this.txtZoneKnobPositionsMultiGroupId.TabIndex = 52;
            this.txtZoneKnobPositionsMultiGroupId.TabStop = false;
            // 
            // lblMultiGroupId
            // 
            this.lblMultiGroupId.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblMultiGroupId.AutoSize = true;
            this.lblMultiGroupId.Location = new System.Drawing.Point(-75, 42);
            this.lblMultiGroupId.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblMultiGroupId.Name = "lblMultiGroupId";
            this.lblMultiGroupId.Size = new System.Drawing.Size(91, 17);
            this.lblMultiGroupId.TabIndex = 48;
            this.lblMultiGroupId.Text = "Multigroup ID";
            // 
            // tabPageZoneEmergency
            // 
            this.tabPageZoneEmergency.Controls.Add(this.panelEmergency);
            this.tabPageZoneEmergency.Location = new System.Drawing.Point(4, 25);
            this.tabPageZoneEmergency.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageZoneEmergency.Name = "tabPageZoneEmergency";
            this.tabPageZoneEmergency.Size = new System.Drawing.Size(992, 655);
            this.tabPageZoneEmergency.TabIndex = 3;
            this.tabPageZoneEmergency.Text = "Zone Emergency";
            this.tabPageZoneEmergency.UseVisualStyleBackColor = true;
            this.tabPageZoneEmergency.Click += new System.EventHandler(this.tabPageZoneEmergency_Click);
            // 
            // panelEmergency
            // 
            this.panelEmergency.AutoScroll = true;
            this.panelEmergency.Controls.Add(this.lblZoneEmergency);
            this.panelEmergency.Controls.Add(this.groupErReceive);
            this.panelEmergency.Controls.Add(this.groupErInitiation);
            this.panelEmergency.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEmergency.Location = new System.Drawing.Point(0, 0);
            this.panelEmergency.Margin = new System.Windows.Forms.Padding(4);
            this.panelEmergency.Name = "panelEmergency";
            this.panelEmergency.Size = new System.Drawing.Size(992, 655);
            this.panelEmergency.TabIndex = 2;
            // 
            // lblZoneEmergency
            // 
            this.lblZoneEmergency.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblZoneEmergency.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblZoneEmergency.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblZoneEmergency.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblZoneEmergency.Location = new System.Drawing.Point(0, 0);
            this.lblZoneEmergency.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblZoneEmergency.Name = "lblZoneEmergency";
            this.lblZoneEmergency.Size = new System.Drawing.Size(992, 31);
            this.lblZoneEmergency.TabIndex = 54;
            this.lblZoneEmergency.Text = "Emergency";
            this.lblZoneEmergency.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // groupErReceive
            // 
            this.groupErReceive.Controls.Add(this.chkErCallIndication);
            this.groupErReceive.Controls.Add(this.chkErAlertTone);
            this.groupErReceive.Location = new System.Drawing.Point(35, 420);
            this.groupErReceive.Margin = new System.Windows.Forms.Padding(4);
            this.groupErReceive.Name = "groupErReceive";
            this.groupErReceive.Padding = new System.Windows.Forms.Padding(4);
            this.groupErReceive.Size = new System.Drawing.Size(475, 151);
            this.groupErReceive.TabIndex = 1;
            this.groupErReceive.TabStop = false;
            this.groupErReceive.Text = "Emergency Receive";
            // 
            // chkErCallIndication
            // 
            this.chkErCallIndication.AutoSize = true;
            this.chkErCallIndication.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkErCallIndication.Location = new System.Drawing.Point(121, 90);
            this.chkErCallIndication.Margin = new System.Windows.Forms.Padding(4);
            this.chkErCallIndication.Name = "chkErCallIndication";
            this.chkErCallIndication.Size = new System.Drawing.Size(117, 21);
            this.chkErCallIndication.TabIndex = 6;
            this.chkErCallIndication.Text = "Call Indication";
            this.chkErCallIndication.UseVisualStyleBackColor = true;
            this.chkErCallIndication.CheckedChanged += new System.EventHandler(this.chkErCallIndication_CheckedChanged);
            // 
            // chkErAlertTone
            // 
            this.chkErAlertTone.AutoSize = true;
            this.chkErAlertTone.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkErAlertTone.Location = new System.Drawing.Point(143, 44);
            this.chkErAlertTone.Margin = new System.Windows.Forms.Padding(4);
            this.chkErAlertTone.Name = "chkErAlertTone";
            this.chkErAlertTone.Size = new System.Drawing.Size(96, 21);
            this.chkErAlertTone.TabIndex = 5;
            this.chkErAlertTone.Text = "Alert Tone";
            this.chkErAlertTone.UseVisualStyleBackColor = true;
            this.chkErAlertTone.CheckedChanged += new System.EventHandler(this.chkErAlertTone_CheckedChanged);
            // 
            // groupErInitiation
            // 
            this.groupErInitiation.Controls.Add(this.label48);
            this.groupErInitiation.Controls.Add(this.numErHmDuration);
            this.groupErInitiation.Controls.Add(this.label16);
            this.groupErInitiation.Controls.Add(this.numErAttempts);
            this.groupErInitiation.Controls.Add(this.label15);
            this.groupErInitiation.Controls.Add(this.label4);
            this.groupErInitiation.Controls.Add(this.cbRevertGroup);
            this.groupErInitiation.Controls.Add(this.lblErMode);
            this.groupErInitiation.Controls.Add(this.cbEmergencyMode);
            this.groupErInitiation.Controls.Add(this.lblErType);
            this.groupErInitiation.Controls.Add(this.cbEmergencyType);
            this.groupErInitiation.Location = new System.Drawing.Point(35, 62);
            this.groupErInitiation.Margin = new System.Windows.Forms.Padding(4);
            this.groupErInitiation.Name = "groupErInitiation";
            this.groupErInitiation.Padding = new System.Windows.Forms.Padding(4);
            this.groupErInitiation.Size = new System.Drawing.Size(527, 295);
            this.groupErInitiation.TabIndex = 0;
            this.groupErInitiation.TabStop = false;
            this.groupErInitiation.Text = "Emergency Initiation";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(251, 241);
            this.label48.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(61, 17);
            this.label48.TabIndex = MAX_TEXT_MESSAGES;
            this.label48.Text = "seconds";
            // 
            // numErHmDuration
            // 
            this.numErHmDuration.BackColor = System.Drawing.SystemColors.Window;
            this.numErHmDuration.Location = new System.Drawing.Point(187, 239);
            this.numErHmDuration.Margin = new System.Windows.Forms.Padding(4);
            this.numErHmDuration.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numErHmDuration.Minimum = new decimal(new int[] {
            MAX_TEXT_MESSAGES,
            0,
            0,
            0});
            this.numErHmDuration.Name = "numErHmDuration";
            this.numErHmDuration.Size = new System.Drawing.Size(59, 22);
            this.numErHmDuration.TabIndex = 4;
            this.numErHmDuration.Value = new decimal(new int[] {
            MAX_TEXT_MESSAGES,
            0,
            0,
            0});
            this.numErHmDuration.ValueChanged += new System.EventHandler(this.numErHmDuration_ValueChanged);
            this.numErHmDuration.Validating += new System.ComponentModel.CancelEventHandler(this.numErHmDuration_Validating);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(67, 244);
            this.label16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(113, 17);
            this.label16.TabIndex = 8;
            this.label16.Text = "Hot Mic Duration";
            // 
            // numErAttempts
            // 
            this.numErAttempts.BackColor = System.Drawing.SystemColors.Window;
            this.numErAttempts.Location = new System.Drawing.Point(187, 190);
            this.numErAttempts.Margin = new System.Windows.Forms.Padding(4);
            this.numErAttempts.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numErAttempts.Minimum = new decimal(new int[] {
            MAX_TEXT_MESSAGES,
            0,
            0,
            0});
            this.numErAttempts.Name = "numErAttempts";
            this.numErAttempts.Size = new System.Drawing.Size(57, 22);
            this.numErAttempts.TabIndex = 3;
            this.numErAttempts.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numErAttempts.ValueChanged += new System.EventHandler(this.numErAttempts_ValueChanged);
            this.numErAttempts.Validating += new System.ComponentModel.CancelEventHandler(this.numErAttempts_Validating);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(44, 194);
            this.label15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(138, 17);
            this.label15.TabIndex = 6;
            this.label15.Text = "Emergency Attempts";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(88, 150);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(94, 17);
            this.label4.TabIndex = 5;
            this.label4.Text = "Revert Group";
            // 
            // cbRevertGroup
            // 
            this.cbRevertGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRevertGroup.FormattingEnabled = true;
            this.cbRevertGroup.Items.AddRange(new object[] {
            "Selected Registration Talk Group ID",
            "Default Emergency Revert Group ID"});
            this.cbRevertGroup.Location = new System.Drawing.Point(187, 145);
            this.cbRevertGroup.Margin = new System.Windows.Forms.Padding(4);
            this.cbRevertGroup.Name = "cbRevertGroup";
            this.cbRevertGroup.Size = new System.Drawing.Size(316, 24);
            this.cbRevertGroup.TabIndex = 2;
            this.cbRevertGroup.SelectedIndexChanged += new System.EventHandler(this.cbRevertGroup_SelectedIndexChanged);
            // 
            // lblErMode
            // 
            this.lblErMode.AutoSize = true;
            this.lblErMode.Location = new System.Drawing.Point(137, 101);
            this.lblErMode.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblErMode.Name = "lblErMode";
            this.lblErMode.Size = new System.Drawing.Size(43, 17);
            this.lblErMode.TabIndex = 3;
            this.lblErMode.Text = "Mode";
            // 
            // cbEmergencyMode
            // 
            this.cbEmergencyMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEmergencyMode.DropDownWidth = 164;
            this.cbEmergencyMode.FormattingEnabled = true;
            this.cbEmergencyMode.Items.AddRange(new object[] {
            "Emergency Call",
            "Emergency Call w/ Voice To Follow"});
            this.cbEmergencyMode.Location = new System.Drawing.Point(187, 96);
            this.cbEmergencyMode.Margin = new System.Windows.Forms.Padding(4);
            this.cbEmergencyMode.Name = "cbEmergencyMode";
            this.cbEmergencyMode.Size = new System.Drawing.Size(287, 24);
            this.cbEmergencyMode.TabIndex = 1;
            this.cbEmergencyMode.SelectedIndexChanged += new System.EventHandler(this.cbEmergencyMode_SelectedIndexChanged);
            // 
            // lblErType
            // 
            this.lblErType.AutoSize = true;
            this.lblErType.Location = new System.Drawing.Point(67, 53);
            this.lblErType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblErType.Name = "lblErType";
            this.lblErType.Size = new System.Drawing.Size(115, 17);
            this.lblErType.TabIndex = 1;
            this.lblErType.Text = "Emergency Type";
            // 
            // cbEmergencyType
            // 
            this.cbEmergencyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEmergencyType.DropDownWidth = 164;
            this.cbEmergencyType.FormattingEnabled = true;
            this.cbEmergencyType.Items.AddRange(new object[] {
            "Disabled",
            "Regular",
            "Silent",
            "Silent w/ Voice"});
            this.cbEmergencyType.Location = new System.Drawing.Point(187, 48);
            this.cbEmergencyType.Margin = new System.Windows.Forms.Padding(4);
            this.cbEmergencyType.Name = "cbEmergencyType";
            this.cbEmergencyType.Size = new System.Drawing.Size(287, 24);
            this.cbEmergencyType.TabIndex = 0;
            this.cbEmergencyType.SelectedIndexChanged += new System.EventHandler(this.cbEmergencyType_SelectedIndexChanged);
            // 
            // tabPageZoneScan
            // 
            this.tabPageZoneScan.Controls.Add(this.panelScan);
            this.tabPageZoneScan.Controls.Add(this.lblZoneScan);
            this.tabPageZoneScan.Location = new System.Drawing.Point(4, 25);
            this.tabPageZoneScan.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageZoneScan.Name = "tabPageZoneScan";
            this.tabPageZoneScan.Size = new System.Drawing.Size(992, 655);
            this.tabPageZoneScan.TabIndex = 4;
            this.tabPageZoneScan.Text = "Zone Scan";
            this.tabPageZoneScan.UseVisualStyleBackColor = true;
            this.tabPageZoneScan.Click += new System.EventHandler(this.tabPageZoneScan_Click);
            // 
            // panelScan
            // 
            this.panelScan.AutoScroll = true;
            this.panelScan.Controls.Add(this.listMembers);
            this.panelScan.Controls.Add(this.listAvailable);
            this.panelScan.Controls.Add(this.btnRemove);
            this.panelScan.Controls.Add(this.btnAdd);
            this.panelScan.Controls.Add(this.lblMembers);
            this.panelScan.Controls.Add(this.lblAvailable);
            this.panelScan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelScan.Location = new System.Drawing.Point(0, 31);
            this.panelScan.Margin = new System.Windows.Forms.Padding(4);
            this.panelScan.Name = "panelScan";
            this.panelScan.Size = new System.Drawing.Size(992, 624);
            this.panelScan.TabIndex = 56;
            // 
            // listMembers
            // 
            this.listMembers.Alignment = System.Windows.Forms.ListViewAlignment.Default;
            this.listMembers.BackColor = System.Drawing.Color.White;
            this.listMembers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.memberGroupName,
            this.memberKnobPosition});
            this.listMembers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listMembers.HideSelection = false;
            this.listMembers.Location = new System.Drawing.Point(417, 82);
            this.listMembers.Margin = new System.Windows.Forms.Padding(4);
            this.listMembers.Name = "listMembers";
            this.listMembers.Size = new System.Drawing.Size(221, 398);
            this.listMembers.TabIndex = 7;
            this.listMembers.UseCompatibleStateImageBehavior = false;
            this.listMembers.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listMembers_ItemSelectionChanged);
            // 
            // memberGroupName
            // 
            this.memberGroupName.Width = 220;
            // 
            // memberKnobPosition
            // 
            this.memberKnobPosition.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.memberKnobPosition.Width = 0;
            // 
            // listAvailable
            // 
            this.listAvailable.Alignment = System.Windows.Forms.ListViewAlignment.Default;
            this.listAvailable.BackColor = System.Drawing.Color.White;
            this.listAvailable.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.availableGroupName,
            this.availableKnobPosition});
            this.listAvailable.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listAvailable.HideSelection = false;
            this.listAvailable.Location = new System.Drawing.Point(43, 82);
            this.listAvailable.Margin = new System.Windows.Forms.Padding(4);
            this.listAvailable.Name = "listAvailable";
            this.listAvailable.Size = new System.Drawing.Size(221, 398);
            this.listAvailable.TabIndex = 6;
            this.listAvailable.UseCompatibleStateImageBehavior = false;
            this.listAvailable.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listAvailable_ItemSelectionChanged);
            // 
            // availableGroupName
            // 
            this.availableGroupName.Width = 220;
            // 
            // availableKnobPosition
            // 
            this.availableKnobPosition.Width = 0;
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(293, 288);
            this.btnRemove.Margin = new System.Windows.Forms.Padding(4);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(103, 34);
            this.btnRemove.TabIndex = 4;
            this.btnRemove.Text = "<< Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(293, 231);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(4);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(103, 34);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "Add >>";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lblMembers
            // 
            this.lblMembers.AutoSize = true;
            this.lblMembers.Location = new System.Drawing.Point(499, 63);
            this.lblMembers.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblMembers.Name = "lblMembers";
            this.lblMembers.Size = new System.Drawing.Size(66, 17);
            this.lblMembers.TabIndex = 2;
            this.lblMembers.Text = "Members";
            // 
            // lblAvailable
            // 
            this.lblAvailable.AutoSize = true;
            this.lblAvailable.Location = new System.Drawing.Point(109, 60);
            this.lblAvailable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAvailable.Name = "lblAvailable";
            this.lblAvailable.Size = new System.Drawing.Size(65, 17);
            this.lblAvailable.TabIndex = 1;
            this.lblAvailable.Text = "Available";
            // 
            // lblZoneScan
            // 
            this.lblZoneScan.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblZoneScan.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblZoneScan.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblZoneScan.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblZoneScan.Location = new System.Drawing.Point(0, 0);
            this.lblZoneScan.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblZoneScan.Name = "lblZoneScan";
            this.lblZoneScan.Size = new System.Drawing.Size(992, 31);
            this.lblZoneScan.TabIndex = 55;
            this.lblZoneScan.Text = "Scan";
            this.lblZoneScan.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelNetwork
            // 
            this.panelNetwork.AutoScroll = true;
            this.panelNetwork.Controls.Add(this.label9);
            this.panelNetwork.Controls.Add(this.label8);
            this.panelNetwork.Controls.Add(this.label7);
            this.panelNetwork.Controls.Add(this.numFreqFileBuildVersion);
            this.panelNetwork.Controls.Add(this.numFreqFileMinorVersion);
            this.panelNetwork.Controls.Add(this.numFreqFileMajorVersion);
            this.panelNetwork.Controls.Add(this.txtFreqFileNetworkId);
            this.panelNetwork.Controls.Add(this.label55);
            this.panelNetwork.Controls.Add(this.lblNetwork);
            this.panelNetwork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNetwork.Location = new System.Drawing.Point(0, 0);
            this.panelNetwork.Margin = new System.Windows.Forms.Padding(4);
            this.panelNetwork.Name = "panelNetwork";
            this.panelNetwork.Size = new System.Drawing.Size(1000, 684);
            this.panelNetwork.TabIndex = MAX_CHANNELS_PER_SITE;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(393, 231);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(91, 17);
            this.label9.TabIndex = 7;
            this.label9.Text = "Build Version";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(393, 185);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(95, 17);
            this.label8.TabIndex = 6;
            this.label8.Text = "Minor Version";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(393, 138);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(95, 17);
            this.label7.TabIndex = 5;
            this.label7.Text = "Major Version";
            // 
            // numFreqFileBuildVersion
            // 
            this.numFreqFileBuildVersion.Location = new System.Drawing.Point(493, 228);
            this.numFreqFileBuildVersion.Margin = new System.Windows.Forms.Padding(4);
            this.numFreqFileBuildVersion.Maximum = new decimal(new int[] {
            1023,
            0,
            0,
            0});
            this.numFreqFileBuildVersion.Name = "numFreqFileBuildVersion";
            this.numFreqFileBuildVersion.Size = new System.Drawing.Size(100, 22);
            this.numFreqFileBuildVersion.TabIndex = 2;
            this.numFreqFileBuildVersion.ValueChanged += new System.EventHandler(this.numFreqFileBuildVersion_ValueChanged);
            // 
            // numFreqFileMinorVersion
            // 
            this.numFreqFileMinorVersion.Location = new System.Drawing.Point(493, 181);
            this.numFreqFileMinorVersion.Margin = new System.Windows.Forms.Padding(4);
            this.numFreqFileMinorVersion.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.numFreqFileMinorVersion.Name = "numFreqFileMinorVersion";
            this.numFreqFileMinorVersion.Size = new System.Drawing.Size(100, 22);
            this.numFreqFileMinorVersion.TabIndex = 1;
            this.numFreqFileMinorVersion.ValueChanged += new System.EventHandler(this.numFreqFileMinorVersion_ValueChanged);
            // 
            // numFreqFileMajorVersion
            // 
            this.numFreqFileMajorVersion.Location = new System.Drawing.Point(493, 134);
            this.numFreqFileMajorVersion.Margin = new System.Windows.Forms.Padding(4);
            this.numFreqFileMajorVersion.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.numFreqFileMajorVersion.Name = "numFreqFileMajorVersion";
            this.numFreqFileMajorVersion.Size = new System.Drawing.Size(100, 22);
            this.numFreqFileMajorVersion.TabIndex = 0;
            this.numFreqFileMajorVersion.ValueChanged += new System.EventHandler(this.numFreqFileMajorVersion_ValueChanged);
            // 
            // txtFreqFileNetworkId
            // 
            this.txtFreqFileNetworkId.CausesValidation = false;
            this.txtFreqFileNetworkId.Enabled = false;
            this.txtFreqFileNetworkId.Location = new System.Drawing.Point(493, 87);
            this.txtFreqFileNetworkId.Margin = new System.Windows.Forms.Padding(4);
            this.txtFreqFileNetworkId.Name = "txtFreqFileNetworkId";
            this.txtFreqFileNetworkId.Size = new System.Drawing.Size(99, 22);
            this.txtFreqFileNetworkId.TabIndex = 7;
            this.txtFreqFileNetworkId.TabStop = false;
            this.txtFreqFileNetworkId.TextChanged += new System.EventHandler(this.txtFreqFileNetworkId_TextChanged);
            this.txtFreqFileNetworkId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNumericField_KeyDown);
            this.txtFreqFileNetworkId.Leave += new System.EventHandler(this.txtFreqFileNetworkId_Leave);
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(393, 92);
            this.label55.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(76, 17);
            this.label55.TabIndex = 1;
            this.label55.Text = "Network ID";
            // 
            // lblNetwork
            // 
            this.lblNetwork.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblNetwork.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNetwork.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblNetwork.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblNetwork.Location = new System.Drawing.Point(0, 0);
            this.lblNetwork.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNetwork.Name = "lblNetwork";
            this.lblNetwork.Size = new System.Drawing.Size(1000, 31);
            this.lblNetwork.TabIndex = 0;
            this.lblNetwork.Text = "Network";
            this.lblNetwork.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelContact
            // 
            this.panelContact.AutoScroll = true;
            this.panelContact.Controls.Add(this.numContactId);
            this.panelContact.Controls.Add(this.txtCallType);
            this.panelContact.Controls.Add(this.label40);
            this.panelContact.Controls.Add(this.txtContactName);
            this.panelContact.Controls.Add(this.label39);
            this.panelContact.Controls.Add(this.chContactRcvTone);
            this.panelContact.Controls.Add(this.label134);
            this.panelContact.Controls.Add(this.lblContact);
            this.panelContact.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContact.Location = new System.Drawing.Point(0, 0);
            this.panelContact.Margin = new System.Windows.Forms.Padding(4);
            this.panelContact.Name = "panelContact";
            this.panelContact.Size = new System.Drawing.Size(1000, 684);
            this.panelContact.TabIndex = 4;
            // 
            // numContactId
            // 
            this.numContactId.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.numContactId.Location = new System.Drawing.Point(475, 192);
            this.numContactId.Margin = new System.Windows.Forms.Padding(4);
            this.numContactId.Maximum = new decimal(new int[] {
            SITE_ALL_CALL_VOICE_ID,
            0,
            0,
            0});
            this.numContactId.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numContactId.Name = "numContactId";
            this.numContactId.Size = new System.Drawing.Size(157, 22);
            this.numContactId.TabIndex = 1;
            this.numContactId.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numContactId.ValueChanged += new System.EventHandler(this.numContactId_ValueChanged);
            this.numContactId.Validating += new System.ComponentModel.CancelEventHandler(this.numContactId_Validating);
            // 
            // txtCallType
            // 
            this.txtCallType.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.txtCallType.Enabled = false;
            this.txtCallType.Location = new System.Drawing.Point(475, 140);
            this.txtCallType.Margin = new System.Windows.Forms.Padding(4);
            this.txtCallType.Name = "txtCallType";
            this.txtCallType.ReadOnly = true;
            this.txtCallType.Size = new System.Drawing.Size(156, 22);
            this.txtCallType.TabIndex = 999;
            this.txtCallType.TabStop = false;
            // 
            // label40
            // 
            this.label40.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(367, 95);
            this.label40.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(97, 17);
            this.label40.TabIndex = 7;
            this.label40.Text = "Contact Name";
            // 
            // txtContactName
            // 
            this.txtContactName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.txtContactName.Location = new System.Drawing.Point(473, 91);
            this.txtContactName.Margin = new System.Windows.Forms.Padding(4);
            this.txtContactName.MaxLength = 16;
            this.txtContactName.Name = "txtContactName";
            this.txtContactName.Size = new System.Drawing.Size(156, 22);
            this.txtContactName.TabIndex = 0;
            this.txtContactName.Leave += new System.EventHandler(this.txtContactName_Leave);
            this.txtContactName.Enter += new System.EventHandler(this.txtContactName_Enter);
            // 
            // label39
            // 
            this.label39.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(367, 145);
            this.label39.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(67, 17);
            this.label39.TabIndex = 5;
            this.label39.Text = "Call Type";
            // 
            // chContactRcvTone
            // 
            this.chContactRcvTone.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chContactRcvTone.AutoSize = true;
            this.chContactRcvTone.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chContactRcvTone.Location = new System.Drawing.Point(367, 241);
            this.chContactRcvTone.Margin = new System.Windows.Forms.Padding(4);
            this.chContactRcvTone.Name = "chContactRcvTone";
            this.chContactRcvTone.Size = new System.Drawing.Size(118, 21);
            this.chContactRcvTone.TabIndex = 2;
            this.chContactRcvTone.Text = "Receive Tone";
            this.chContactRcvTone.UseVisualStyleBackColor = true;
            this.chContactRcvTone.CheckedChanged += new System.EventHandler(this.chCallRcvTone_CheckedChanged);
            // 
            // label134
            // 
            this.label134.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label134.AutoSize = true;
            this.label134.Location = new System.Drawing.Point(367, 197);
            this.label134.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label134.Name = "label134";
            this.label134.Size = new System.Drawing.Size(48, 17);
            this.label134.TabIndex = 2;
            this.label134.Text = "Call ID";
            // 
            // lblContact
            // 
            this.lblContact.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblContact.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblContact.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContact.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblContact.Location = new System.Drawing.Point(0, 0);
            this.lblContact.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblContact.Name = "lblContact";
            this.lblContact.Size = new System.Drawing.Size(1000, 38);
            this.lblContact.TabIndex = 0;
            this.lblContact.Text = "Contact";
            this.lblContact.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelTextMessages
            // 
            this.panelTextMessages.AutoScroll = true;
            this.panelTextMessages.Controls.Add(this.tblTextMessages);
            this.panelTextMessages.Controls.Add(this.btnTextMsgDelete);
            this.panelTextMessages.Controls.Add(this.btnTextMsgAdd);
            this.panelTextMessages.Controls.Add(this.lblTextMsgs);
            this.panelTextMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTextMessages.Location = new System.Drawing.Point(0, 0);
            this.panelTextMessages.Margin = new System.Windows.Forms.Padding(4);
            this.panelTextMessages.Name = "panelTextMessages";
            this.panelTextMessages.Size = new System.Drawing.Size(1000, 684);
            this.panelTextMessages.TabIndex = 4;
            // 
            // tblTextMessages
            // 
            this.tblTextMessages.AutoSize = true;
            this.tblTextMessages.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tblTextMessages.BackColor = System.Drawing.SystemColors.Control;
            this.tblTextMessages.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tblTextMessages.ColumnCount = 1;
            this.tblTextMessages.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblTextMessages.Location = new System.Drawing.Point(124, 95);
            this.tblTextMessages.Margin = new System.Windows.Forms.Padding(4);
            this.tblTextMessages.Name = "tblTextMessages";
            this.tblTextMessages.RowCount = 1;
            this.tblTextMessages.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblTextMessages.Size = new System.Drawing.Size(2, 2);
            this.tblTextMessages.TabIndex = 5;
            // 
            // btnTextMsgDelete
            // 
            this.btnTextMsgDelete.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnTextMsgDelete.Enabled = false;
            this.btnTextMsgDelete.Location = new System.Drawing.Point(527, 43);
            this.btnTextMsgDelete.Margin = new System.Windows.Forms.Padding(4);
            this.btnTextMsgDelete.Name = "btnTextMsgDelete";
            this.btnTextMsgDelete.Size = new System.Drawing.Size(100, 28);
            this.btnTextMsgDelete.TabIndex = 1;
            this.btnTextMsgDelete.Text = "Delete";
            this.btnTextMsgDelete.UseVisualStyleBackColor = true;
            this.btnTextMsgDelete.Click += new System.EventHandler(this.btnTextMsgDelete_Click);
            // 
            // btnTextMsgAdd
            // 
            this.btnTextMsgAdd.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnTextMsgAdd.Location = new System.Drawing.Point(417, 43);
            this.btnTextMsgAdd.Margin = new System.Windows.Forms.Padding(4);
            this.btnTextMsgAdd.Name = "btnTextMsgAdd";
            this.btnTextMsgAdd.Size = new System.Drawing.Size(100, 28);
            this.btnTextMsgAdd.TabIndex = 0;
            this.btnTextMsgAdd.Text = "Add";
            this.btnTextMsgAdd.UseVisualStyleBackColor = true;
            this.btnTextMsgAdd.Click += new System.EventHandler(this.btnTextMsgAdd_Click);
            // 
            // lblTextMsgs
            // 
            this.lblTextMsgs.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblTextMsgs.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTextMsgs.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblTextMsgs.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblTextMsgs.Location = new System.Drawing.Point(0, 0);
            this.lblTextMsgs.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTextMsgs.Name = "lblTextMsgs";
            this.lblTextMsgs.Size = new System.Drawing.Size(1000, 31);
            this.lblTextMsgs.TabIndex = 2;
            this.lblTextMsgs.Text = "Text Messages";
            this.lblTextMsgs.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelButtonsPortable
            // 
            this.panelButtonsPortable.AutoScroll = true;
            this.panelButtonsPortable.Controls.Add(this.lblButtonsPortable);
            this.panelButtonsPortable.Controls.Add(this.lblAccPortable);
            this.panelButtonsPortable.Controls.Add(this.lblOneTouch);
            this.panelButtonsPortable.Controls.Add(this.panelOneTouchPortable);
            this.panelButtonsPortable.Controls.Add(this.panelAccPortable);
            this.panelButtonsPortable.Controls.Add(this.panelTopPortable);
            this.panelButtonsPortable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelButtonsPortable.Location = new System.Drawing.Point(0, 0);
            this.panelButtonsPortable.Margin = new System.Windows.Forms.Padding(4);
            this.panelButtonsPortable.Name = "panelButtonsPortable";
            this.panelButtonsPortable.Size = new System.Drawing.Size(1000, 684);
            this.panelButtonsPortable.TabIndex = 3;
            // 
            // lblButtonsPortable
            // 
            this.lblButtonsPortable.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblButtonsPortable.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblButtonsPortable.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblButtonsPortable.Location = new System.Drawing.Point(0, 0);
            this.lblButtonsPortable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblButtonsPortable.Name = "lblButtonsPortable";
            this.lblButtonsPortable.Size = new System.Drawing.Size(999, 31);
            this.lblButtonsPortable.TabIndex = 48;
            this.lblButtonsPortable.Text = "Buttons";
            this.lblButtonsPortable.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblAccPortable
            // 
            this.lblAccPortable.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblAccPortable.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblAccPortable.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblAccPortable.Location = new System.Drawing.Point(0, 309);
            this.lblAccPortable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAccPortable.Name = "lblAccPortable";
            this.lblAccPortable.Size = new System.Drawing.Size(999, 31);
            this.lblAccPortable.TabIndex = 47;
            this.lblAccPortable.Text = "Accessory Buttons";
            this.lblAccPortable.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOneTouch
            // 
            this.lblOneTouch.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblOneTouch.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOneTouch.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblOneTouch.Location = new System.Drawing.Point(1, 500);
            this.lblOneTouch.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblOneTouch.Name = "lblOneTouch";
            this.lblOneTouch.Size = new System.Drawing.Size(999, 31);
            this.lblOneTouch.TabIndex = 49;
            this.lblOneTouch.Text = "One Touch Call";
            this.lblOneTouch.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelOneTouchPortable
            // 
            this.panelOneTouchPortable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelOneTouchPortable.Controls.Add(this.tblOneTouchCallPortable);
            this.panelOneTouchPortable.Location = new System.Drawing.Point(0, 539);
            this.panelOneTouchPortable.Margin = new System.Windows.Forms.Padding(4);
            this.panelOneTouchPortable.Name = "panelOneTouchPortable";
            this.panelOneTouchPortable.Size = new System.Drawing.Size(989, 400);
            this.panelOneTouchPortable.TabIndex = 52;
            // 
            // tblOneTouchCallPortable
            // 
            this.tblOneTouchCallPortable.AutoSize = true;
            this.tblOneTouchCallPortable.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tblOneTouchCallPortable.ColumnCount = 1;
            this.tblOneTouchCallPortable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblOneTouchCallPortable.Location = new System.Drawing.Point(0, 1);
            this.tblOneTouchCallPortable.Margin = new System.Windows.Forms.Padding(4);
            this.tblOneTouchCallPortable.Name = "tblOneTouchCallPortable";
            this.tblOneTouchCallPortable.RowCount = 1;
            this.tblOneTouchCallPortable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 88F));
            this.tblOneTouchCallPortable.Size = new System.Drawing.Size(989, 90);
            this.tblOneTouchCallPortable.TabIndex = 46;
            // 
            // panelAccPortable
            // 
            this.panelAccPortable.Controls.Add(this.label6);
            this.panelAccPortable.Controls.Add(this.label5);
            this.panelAccPortable.Controls.Add(this.lblAccOrangeBtn);
            this.panelAccPortable.Controls.Add(this.label3);
            this.panelAccPortable.Controls.Add(this.label2);
            this.panelAccPortable.Controls.Add(this.label1);
            this.panelAccPortable.Controls.Add(this.cbAccOrangeBtnShort);
            this.panelAccPortable.Controls.Add(this.cbAcc2DotBtnLongPortable);
            this.panelAccPortable.Controls.Add(this.cbAccOrangeBtnLong);
            this.panelAccPortable.Controls.Add(this.cbAcc1DotBtnLongPortable);
            this.panelAccPortable.Controls.Add(this.cbAccNoDotBtnShortPortable);
            this.panelAccPortable.Controls.Add(this.cbAccNoDotBtnLongPortable);
            this.panelAccPortable.Controls.Add(this.cbAcc1DotBtnShortPortable);
            this.panelAccPortable.Controls.Add(this.cbAcc2DotBtnShortPortable);
            this.panelAccPortable.Location = new System.Drawing.Point(0, 340);
            this.panelAccPortable.Margin = new System.Windows.Forms.Padding(4);
            this.panelAccPortable.Name = "panelAccPortable";
            this.panelAccPortable.Size = new System.Drawing.Size(999, 160);
            this.panelAccPortable.TabIndex = 51;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(395, 4);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(82, 17);
            this.label6.TabIndex = 28;
            this.label6.Text = "Short Press";
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(629, 4);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 17);
            this.label5.TabIndex = 29;
            this.label5.Text = "Long Press";
            // 
            // lblAccOrangeBtn
            // 
            this.lblAccOrangeBtn.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblAccOrangeBtn.AutoSize = true;
            this.lblAccOrangeBtn.Location = new System.Drawing.Point(217, 30);
            this.lblAccOrangeBtn.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAccOrangeBtn.Name = "lblAccOrangeBtn";
            this.lblAccOrangeBtn.Size = new System.Drawing.Size(101, 17);
            this.lblAccOrangeBtn.TabIndex = 30;
            this.lblAccOrangeBtn.Text = "Orange Button";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(219, 63);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(97, 17);
            this.label3.TabIndex = 31;
            this.label3.Text = "No Dot Button";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(229, 128);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 17);
            this.label2.TabIndex = 32;
            this.label2.Text = "2-Dot Button";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(229, 95);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 17);
            this.label1.TabIndex = 33;
            this.label1.Text = "1-Dot Button";
            // 
            // cbAccOrangeBtnShort
            // 
            this.cbAccOrangeBtnShort.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbAccOrangeBtnShort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAccOrangeBtnShort.FormattingEnabled = true;
            this.cbAccOrangeBtnShort.Location = new System.Drawing.Point(325, 25);
            this.cbAccOrangeBtnShort.Margin = new System.Windows.Forms.Padding(4);
            this.cbAccOrangeBtnShort.Name = "cbAccOrangeBtnShort";
            this.cbAccOrangeBtnShort.Size = new System.Drawing.Size(219, 24);
            this.cbAccOrangeBtnShort.TabIndex = 13;
            this.cbAccOrangeBtnShort.SelectedIndexChanged += new System.EventHandler(this.cbAccOrangeBtnShort_SelectedIndexChanged);
            // 
            // cbAcc2DotBtnLongPortable
            // 
            this.cbAcc2DotBtnLongPortable.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbAcc2DotBtnLongPortable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        }
    }
}
