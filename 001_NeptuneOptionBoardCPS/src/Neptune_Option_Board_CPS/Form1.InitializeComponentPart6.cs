/*
 * Configures labels, tables and knob rows, attaches the form's top-level controls, then resumes
 * layout and ends numeric initialization.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Neptune_Option_Board_CPS
{
    public partial class Form1 : Form
    {
        private void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(-2337, 4);
            this.label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(79, 17);
            this.label19.TabIndex = 1;
            this.label19.Text = "Description";
            // 
            // label20
            // 
            this.label20.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(-2248, 4);
            this.label20.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(47, 17);
            this.label20.TabIndex = 2;
            this.label20.Text = "Action";
            // 
            // label22
            // 
            this.label22.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(-2066, 4);
            this.label22.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(90, 17);
            this.label22.TabIndex = 4;
            this.label22.Text = "Call Contacts";
            // 
            // label23
            // 
            this.label23.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(-1964, 4);
            this.label23.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(77, 17);
            this.label23.TabIndex = 5;
            this.label23.Text = "Target VIO";
            // 
            // label24
            // 
            this.label24.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(-1876, 4);
            this.label24.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(96, 17);
            this.label24.TabIndex = 6;
            this.label24.Text = "Text Message";
            // 
            // label25
            // 
            this.label25.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(-303, 32);
            this.label25.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(1, 17);
            this.label25.TabIndex = 7;
            this.label25.Text = "Telemetry Button 1";
            // 
            // label21
            // 
            this.label21.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(-2184, 1);
            this.label21.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(82, 23);
            this.label21.TabIndex = 3;
            this.label21.Text = "Pulse Time (ms)";
            // 
            // lblTelemetry
            // 
            this.lblTelemetry.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblTelemetry.AutoSize = true;
            this.lblTelemetry.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblTelemetry.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblTelemetry.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblTelemetry.Location = new System.Drawing.Point(4971, 0);
            this.lblTelemetry.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTelemetry.Name = "lblTelemetry";
            this.lblTelemetry.Size = new System.Drawing.Size(99, 25);
            this.lblTelemetry.TabIndex = 2;
            this.lblTelemetry.Text = "Telemetry";
            // 
            // textDebug
            // 
            this.textDebug.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textDebug.Location = new System.Drawing.Point(0, 0);
            this.textDebug.Margin = new System.Windows.Forms.Padding(4);
            this.textDebug.Multiline = true;
            this.textDebug.Name = "textDebug";
            this.textDebug.ReadOnly = true;
            this.textDebug.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textDebug.Size = new System.Drawing.Size(148, 44);
            this.textDebug.TabIndex = 0;
            // 
            // progBar
            // 
            this.progBar.Location = new System.Drawing.Point(408, 31);
            this.progBar.Margin = new System.Windows.Forms.Padding(4);
            this.progBar.Maximum = 1000;
            this.progBar.Name = "progBar";
            this.progBar.Size = new System.Drawing.Size(424, 28);
            this.progBar.TabIndex = 5;
            this.progBar.Value = 1;
            this.progBar.Visible = false;
            // 
            // label17
            // 
            this.label17.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label17.Location = new System.Drawing.Point(175, 350);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(235, 25);
            this.label17.TabIndex = 3;
            this.label17.Text = "Codeplug Memory Usage";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.Location = new System.Drawing.Point(178, 272);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(96, 13);
            this.label32.TabIndex = 27;
            this.label32.Text = "Bootloader Version";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label35.Location = new System.Drawing.Point(112, 298);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(162, 13);
            this.label35.TabIndex = 29;
            this.label35.Text = "Last Programmed Date and Time";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.Window;
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Controls.Add(this.label36, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // label36
            // 
            this.label36.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label36.Location = new System.Drawing.Point(4, 33);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(54, 34);
            this.label36.TabIndex = 0;
            this.label36.Text = "Description";
            // 
            // label37
            // 
            this.label37.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label37.Location = new System.Drawing.Point(126, 3);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(72, 13);
            this.label37.TabIndex = 1;
            this.label37.Text = "Percentage";
            // 
            // pnlBlank
            // 
            this.pnlBlank.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBlank.Location = new System.Drawing.Point(0, 0);
            this.pnlBlank.Margin = new System.Windows.Forms.Padding(4);
            this.pnlBlank.Name = "pnlBlank";
            this.pnlBlank.Size = new System.Drawing.Size(1323, 743);
            this.pnlBlank.TabIndex = 7;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tableLayoutPanel2.AutoScroll = true;
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tableLayoutPanel3.AutoScroll = true;
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // userControlKnobHeadings1
            // 
            this.userControlKnobHeadings1.Location = new System.Drawing.Point(6, 6);
            this.userControlKnobHeadings1.Margin = new System.Windows.Forms.Padding(5);
            this.userControlKnobHeadings1.Name = "userControlKnobHeadings1";
            this.userControlKnobHeadings1.Size = new System.Drawing.Size(733, 27);
            this.userControlKnobHeadings1.TabIndex = 0;
            this.userControlKnobHeadings1.TabStop = false;
            // 
            // userControlKnobPosition1
            // 
            this.userControlKnobPosition1.Location = new System.Drawing.Point(6, 44);
            this.userControlKnobPosition1.Margin = new System.Windows.Forms.Padding(5);
            this.userControlKnobPosition1.Name = "userControlKnobPosition1";
            this.userControlKnobPosition1.Size = new System.Drawing.Size(733, 31);
            this.userControlKnobPosition1.TabIndex = 1;
            // 
            // userControlKnobPosition2
            // 
            this.userControlKnobPosition2.Location = new System.Drawing.Point(6, 86);
            this.userControlKnobPosition2.Margin = new System.Windows.Forms.Padding(5);
            this.userControlKnobPosition2.Name = "userControlKnobPosition2";
            this.userControlKnobPosition2.Size = new System.Drawing.Size(733, 31);
            this.userControlKnobPosition2.TabIndex = 2;
            // 
            // userControlKnobPosition3
            // 
            this.userControlKnobPosition3.Location = new System.Drawing.Point(6, 128);
            this.userControlKnobPosition3.Margin = new System.Windows.Forms.Padding(5);
            this.userControlKnobPosition3.Name = "userControlKnobPosition3";
            this.userControlKnobPosition3.Size = new System.Drawing.Size(733, 31);
            this.userControlKnobPosition3.TabIndex = 3;
            // 
            // userControlKnobPosition4
            // 
            this.userControlKnobPosition4.Location = new System.Drawing.Point(6, 170);
            this.userControlKnobPosition4.Margin = new System.Windows.Forms.Padding(5);
            this.userControlKnobPosition4.Name = "userControlKnobPosition4";
            this.userControlKnobPosition4.Size = new System.Drawing.Size(733, 31);
            this.userControlKnobPosition4.TabIndex = 4;
            // 
            // userControlKnobPosition5
            // 
            this.userControlKnobPosition5.Location = new System.Drawing.Point(6, 212);
            this.userControlKnobPosition5.Margin = new System.Windows.Forms.Padding(5);
            this.userControlKnobPosition5.Name = "userControlKnobPosition5";
            this.userControlKnobPosition5.Size = new System.Drawing.Size(733, 31);
            this.userControlKnobPosition5.TabIndex = 5;
            // 
            // userControlKnobPosition6
            // 
            this.userControlKnobPosition6.Location = new System.Drawing.Point(6, 254);
            this.userControlKnobPosition6.Margin = new System.Windows.Forms.Padding(5);
            this.userControlKnobPosition6.Name = "userControlKnobPosition6";
            this.userControlKnobPosition6.Size = new System.Drawing.Size(733, 31);
            this.userControlKnobPosition6.TabIndex = 6;
            // 
            // userControlKnobPosition7
            // 
            this.userControlKnobPosition7.Location = new System.Drawing.Point(6, 296);
            this.userControlKnobPosition7.Margin = new System.Windows.Forms.Padding(5);
            this.userControlKnobPosition7.Name = "userControlKnobPosition7";
            this.userControlKnobPosition7.Size = new System.Drawing.Size(733, 31);
            this.userControlKnobPosition7.TabIndex = 7;
            // 
            // userControlKnobPosition8
            // 
            this.userControlKnobPosition8.Location = new System.Drawing.Point(6, 338);
            this.userControlKnobPosition8.Margin = new System.Windows.Forms.Padding(5);
            this.userControlKnobPosition8.Name = "userControlKnobPosition8";
            this.userControlKnobPosition8.Size = new System.Drawing.Size(733, 31);
            this.userControlKnobPosition8.TabIndex = 8;
            // 
            // userControlKnobPosition9
            // 
            this.userControlKnobPosition9.Location = new System.Drawing.Point(6, 380);
            this.userControlKnobPosition9.Margin = new System.Windows.Forms.Padding(5);
            this.userControlKnobPosition9.Name = "userControlKnobPosition9";
            this.userControlKnobPosition9.Size = new System.Drawing.Size(733, 31);
            this.userControlKnobPosition9.TabIndex = 9;
            // 
            // userControlKnobPosition10
            // 
            this.userControlKnobPosition10.Location = new System.Drawing.Point(6, 422);
            this.userControlKnobPosition10.Margin = new System.Windows.Forms.Padding(5);
            this.userControlKnobPosition10.Name = "userControlKnobPosition10";
            this.userControlKnobPosition10.Size = new System.Drawing.Size(733, 31);
            this.userControlKnobPosition10.TabIndex = 10;
            // 
            // userControlKnobPosition11
            // 
            this.userControlKnobPosition11.Location = new System.Drawing.Point(6, 464);
            this.userControlKnobPosition11.Margin = new System.Windows.Forms.Padding(5);
            this.userControlKnobPosition11.Name = "userControlKnobPosition11";
            this.userControlKnobPosition11.Size = new System.Drawing.Size(733, 31);
            this.userControlKnobPosition11.TabIndex = 11;
            // 
            // userControlKnobPosition12
            // 
            this.userControlKnobPosition12.Location = new System.Drawing.Point(6, 506);
            this.userControlKnobPosition12.Margin = new System.Windows.Forms.Padding(5);
            this.userControlKnobPosition12.Name = "userControlKnobPosition12";
            this.userControlKnobPosition12.Size = new System.Drawing.Size(733, 31);
            this.userControlKnobPosition12.TabIndex = 12;
            // 
            // userControlKnobPosition13
            // 
            this.userControlKnobPosition13.Location = new System.Drawing.Point(6, 548);
            this.userControlKnobPosition13.Margin = new System.Windows.Forms.Padding(5);
            this.userControlKnobPosition13.Name = "userControlKnobPosition13";
            this.userControlKnobPosition13.Size = new System.Drawing.Size(733, 31);
            this.userControlKnobPosition13.TabIndex = 13;
            // 
            // userControlKnobPosition14
            // 
            this.userControlKnobPosition14.Location = new System.Drawing.Point(6, 590);
            this.userControlKnobPosition14.Margin = new System.Windows.Forms.Padding(5);
            this.userControlKnobPosition14.Name = "userControlKnobPosition14";
            this.userControlKnobPosition14.Size = new System.Drawing.Size(733, 31);
            this.userControlKnobPosition14.TabIndex = 14;
            // 
            // userControlKnobPosition15
            // 
            this.userControlKnobPosition15.Location = new System.Drawing.Point(6, 632);
            this.userControlKnobPosition15.Margin = new System.Windows.Forms.Padding(5);
            this.userControlKnobPosition15.Name = "userControlKnobPosition15";
            this.userControlKnobPosition15.Size = new System.Drawing.Size(733, 31);
            this.userControlKnobPosition15.TabIndex = 15;
            // 
            // userControlKnobPosition16
            // 
            this.userControlKnobPosition16.Location = new System.Drawing.Point(6, 674);
            this.userControlKnobPosition16.Margin = new System.Windows.Forms.Padding(5);
            this.userControlKnobPosition16.Name = "userControlKnobPosition16";
            this.userControlKnobPosition16.Size = new System.Drawing.Size(733, 31);
            this.userControlKnobPosition16.TabIndex = 16;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1323, 743);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.progBar);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.pnlBlank);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Form1";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GARLEVIK™ Connect Plus Option Board CPS";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.contextMenuStripContacts.ResumeLayout(false);
            this.contextMenuStripZones.ResumeLayout(false);
            this.contextMenuStripSites.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.panelNOB.ResumeLayout(false);
            this.panel14.ResumeLayout(false);
            this.panel14.PerformLayout();
            this.panelGeneral.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMultiGroupId)).EndInit();
            this.tabZone.ResumeLayout(false);
            this.tabPageZoneParameters.ResumeLayout(false);
            this.panelZoneModel.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRssiDelayTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRssiMinimum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRoamDelayTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBsiWaitTimer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRssiPreferred)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRoamDwellTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numReacquireTime)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUnconfirmedFileXferDwellTimer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFileTransferAttemptIntervalTimer)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPttTimeOutTimer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRemoteMonitorDurationTime)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numZonePreferredSiteId)).EndInit();
            this.tabPageZoneContacts.ResumeLayout(false);
            this.panelContacts.ResumeLayout(false);
            this.panelContacts.PerformLayout();
            this.tabPageZoneKnobPositions.ResumeLayout(false);
            this.panelKnobPositionsModel.ResumeLayout(false);
            this.panelKnobPositionsModel.PerformLayout();
            this.tblKnobAssignments.ResumeLayout(false);
            this.tabPageZoneEmergency.ResumeLayout(false);
            this.panelEmergency.ResumeLayout(false);
            this.groupErReceive.ResumeLayout(false);
            this.groupErReceive.PerformLayout();
            this.groupErInitiation.ResumeLayout(false);
            this.groupErInitiation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numErHmDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numErAttempts)).EndInit();
            this.tabPageZoneScan.ResumeLayout(false);
            this.panelScan.ResumeLayout(false);
            this.panelScan.PerformLayout();
            this.panelNetwork.ResumeLayout(false);
            this.panelNetwork.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFreqFileBuildVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFreqFileMinorVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFreqFileMajorVersion)).EndInit();
            this.panelContact.ResumeLayout(false);
            this.panelContact.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numContactId)).EndInit();
            this.panelTextMessages.ResumeLayout(false);
            this.panelTextMessages.PerformLayout();
            this.panelButtonsPortable.ResumeLayout(false);
            this.panelButtonsPortable.PerformLayout();
            this.panelOneTouchPortable.ResumeLayout(false);
            this.panelOneTouchPortable.PerformLayout();
            this.panelAccPortable.ResumeLayout(false);
            this.panelAccPortable.PerformLayout();
            this.panelTopPortable.ResumeLayout(false);
            this.panelTopPortable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numErShortPressDurationPortable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLongPressDurationPortable)).EndInit();
            this.panelButtonsMobile.ResumeLayout(false);
            this.panelButtonsMobile.PerformLayout();
            this.panelOtcMobile.ResumeLayout(false);
            this.panelOtcMobile.PerformLayout();
            this.panelAccMobile.ResumeLayout(false);
            this.panelAccMobile.PerformLayout();
            this.panelTopMobile.ResumeLayout(false);
            this.panelTopMobile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numErShortPressDurationMobile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLongPressDurationMobile)).EndInit();
            this.panelMenu.ResumeLayout(false);
            this.panelMenu.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMenuHangTime)).EndInit();
            this.panelZones.ResumeLayout(false);
            this.panelZones.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panelSiteModel.ResumeLayout(false);
            this.panelSiteModel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSiteId)).EndInit();
            this.panelRepeaters.ResumeLayout(false);
            this.panelRepeaters.PerformLayout();
            this.panelRepeaterModel.ResumeLayout(false);
            this.panelRepeaterModel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRxFreq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTxFreq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDcc)).EndInit();
            this.panelRoam.ResumeLayout(false);
            this.panelRoam.PerformLayout();
            this.panelRoamListModel.ResumeLayout(false);
            this.panelRoamListModel.PerformLayout();
            this.panelRxGroupLists.ResumeLayout(false);
            this.panelRxGroupLists.PerformLayout();
            this.panelRxGroupListModel.ResumeLayout(false);
            this.panelTelemetry.ResumeLayout(false);
            this.panelTelemetry.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
