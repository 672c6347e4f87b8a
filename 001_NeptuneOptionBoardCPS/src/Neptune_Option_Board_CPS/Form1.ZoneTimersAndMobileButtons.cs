/*
 * Writes zone settings and mobile button assignments from the form's controls into the codeplug
 * object Cp, and computes a CRC-32 over a byte array. Each zone value can be edited from two
 * places: the detail panel, which targets the zone at selectedZoneIndex, and a row control in the
 * zone table, which targets the zone at its own ZonePosition minus one. Nearly every handler
 * records an undo snapshot through undoEngine first, unless PauseEngine is set, and only then
 * writes Cp, so the snapshot holds the state before the edit. Several handlers change a partner
 * control from inside their own change event, and flags such as ignoreValueChanged and the
 * ignoreFrontButton flags stop those cascades from bouncing back. Invalid values are either
 * rounded or reverted, and the user is told through a message box.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Deployment.Application;

namespace Neptune_Option_Board_CPS {
    public partial class Form1 : Form {

#region Button and knob event handlers       

        /// <summary>
        /// Detail-panel edit of the BSI wait time for the zone at selectedZoneIndex.
        /// </summary>
        private void numBsiWaitTimer_ValueChanged(object sender, EventArgs e) {
            // The snapshot is a clone of the whole codeplug tree's root node plus the selected
            // node's name. It is taken before Cp changes so that undo brings back the old value.
            // While PauseEngine is set, no event is recorded.
            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

            // The decimal control value is narrowed to a byte.
            Cp.Zones[selectedZoneIndex].BsiWaitTime = (byte)numBsiWaitTimer.Value;

        }

        /// <summary>
        /// Zone-table counterpart. The sending control's parent must be the row's UserControlZone,
        /// otherwise the cast throws InvalidCastException. ZonePosition is one-based, so position 1
        /// writes Cp.Zones[0].
        /// </summary>
        private void numZoneTblBsiChange(object sender, EventArgs e) {
            NumericUpDown ud = sender as NumericUpDown;
            UserControlZone zone = (UserControlZone)ud.Parent;

            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

            Cp.Zones[zone.ZonePosition - 1].BsiWaitTime = (byte)ud.Value;
        }

        /// <summary>
        /// On leaving the field, snaps the remote monitor duration down to a multiple of the
        /// control's Increment, warns, and stores the result. Example: Increment 5 and Value 17
        /// give number 3 (17 / 5 = 3.4, truncated). Since 15 differs from 17, realValue becomes 15,
        /// the box reports rounding down to 15, and the control shows 15.
        /// </summary>
        private void numRemoteMonitorDurationTime_Leave(object sender, EventArgs e) {
            
            // Held for the whole method so that assigning ud.Value below does not also run the
            // ValueChanged handler's check, message and undo recording. It is cleared at the end.
            ignoreValueChanged = true;

            NumericUpDown ud = sender as NumericUpDown;

            // When the value is already a multiple, this direct cast is what gets stored. For
            // example, Increment 5 and Value 20 give number 4, and 20 equals 20, so there is no
            // rounding and no message.
            byte realValue = (byte)ud.Value;
            // The decimal quotient is cast to int, which drops the fraction, so number counts
            // whole increments.
            int number = (int)(ud.Value / ud.Increment);

            if ((ud.Increment * number) != ud.Value) {
                realValue = (byte)(ud.Increment * number);
                MessageBox.Show(ud.Value.ToString() + " is invalid: rounding down to " + realValue.ToString());
                ud.Value = realValue;
            }

            // Recorded after any rounding of the control but before Cp is written, so undo
            // restores the zone's previous stored duration.
            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

            // Stores the snapped byte, not the raw control value.
            Cp.Zones[this.selectedZoneIndex].RemoteMonitorDurationTime = realValue;
       
            ignoreValueChanged = false;
        
        }
        /// <summary>
        /// Runs on every value change unless the Leave handler has set ignoreValueChanged. A value
        /// that is not a multiple of Increment only triggers a generic warning here, and the stored
        /// value is still rounded down below.
        /// </summary>
        private void numRemoteMonitorDurationTime_ValueChanged(object sender, EventArgs e) {
         
            if (!ignoreValueChanged) {

                NumericUpDown ud = sender as NumericUpDown;

                byte realValue = (byte)ud.Value;
                int number = (int)(ud.Value / ud.Increment);

                if ((ud.Increment * number) != ud.Value) {
                    MessageBox.Show("invalid value");
                }

                // Compares the control's Text with the default string form of its Value. When they
                // differ, this call writes nothing to Cp and records no undo event. Example:
                // Increment 5 and Value 12 give number 2 and a warning; if Text reads "12", then
                // 10 is stored.
                if (ud.Value.ToString() == ud.Text) {
                    if (!undoEngine.PauseEngine)
                        undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

                    // Chained assignment: the rounded byte goes into the zone, and the same value
                    // is written back into the control so that the display and the codeplug match.
                    ud.Value = Cp.Zones[this.selectedZoneIndex].RemoteMonitorDurationTime = (byte)(ud.Increment * number);
                }
                

            }
        }
        
        /// <summary>
        /// Zone-table version of the remote monitor duration. It writes the raw value with no
        /// rounding to Increment.
        /// </summary>
        private void numZoneTblRemoteMonChange(object sender, EventArgs e) {
            NumericUpDown ud = sender as NumericUpDown;
            UserControlZone zone = (UserControlZone)ud.Parent;

            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

            Cp.Zones[zone.ZonePosition - 1].RemoteMonitorDurationTime = (byte)ud.Value;
        }

        /// <summary>
        /// Detail-panel unconfirmed file transfer dwell time for the selected zone, stored as a
        /// byte.
        /// </summary>
        private void numUnconfirmedFileXferDwellTimer_ValueChanged(object sender, EventArgs e) {
            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

            Cp.Zones[selectedZoneIndex].UnconfirmedFileXferDwellTime = (byte)numUnconfirmedFileXferDwellTimer.Value;
        }

        /// <summary>
        /// Row counterpart of the dwell time, indexed by that row's ZonePosition minus one.
        /// </summary>
        private void numZoneTblUnconfChange(object sender, EventArgs e) {
            NumericUpDown ud = sender as NumericUpDown;
            UserControlZone zone = (UserControlZone)ud.Parent;

            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

            Cp.Zones[zone.ZonePosition - 1].UnconfirmedFileXferDwellTime = (byte)ud.Value;
        }

        /// <summary>
        /// File transfer attempt interval for the selected zone, stored as a byte.
        /// </summary>
        private void numFileTransferAttemptIntervalTimer_ValueChanged(object sender, EventArgs e) {
            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

            Cp.Zones[selectedZoneIndex].FileTransferAttemptIntervalTime = (byte)numFileTransferAttemptIntervalTimer.Value;
        }

        /// <summary>
        /// Row counterpart of the attempt interval.
        /// </summary>
        private void numZoneTblFileXferChange(object sender, EventArgs e) {
            NumericUpDown ud = sender as NumericUpDown;
            UserControlZone zone = (UserControlZone)ud.Parent;

            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

            Cp.Zones[zone.ZonePosition - 1].FileTransferAttemptIntervalTime = (byte)ud.Value;
        }

        /// <summary>
        /// Shows a message box on the form's UI thread. When called from a worker thread,
        /// InvokeRequired is true and the call is reposted with BeginInvoke, which returns without
        /// waiting. On the UI thread, messageShown stops a second box from opening while one is
        /// already up, because the modal box's message loop can run other queued calls. Such a call
        /// is dropped, not delayed.
        /// </summary>
        private void ShowMessageBoxOnThread(Object s) {
            if (this.InvokeRequired) {
                ShowMessageHandler w = new ShowMessageHandler(ShowMessageBoxOnThread);
                this.BeginInvoke(w, new object[] { s });
                return;
            }

            if (!messageShown) {
                messageShown = true;
                MessageBox.Show(this, (String)s);
                messageShown = false;
            }
            
        }
        /// <summary>
        /// RSSI Minimum must stay strictly below RSSI Preferred for the zone. The check uses the
        /// stored RssiMinimum in Cp, not the minimum control. Example: with a stored minimum of
        /// -90, a new preferred value of -90 fails (-90 &gt;= -90). The control is reset to the
        /// stored preferred value, and nothing is recorded or written.
        /// </summary>
        private void numRssiPreferred_ValueChanged(object sender, EventArgs e) {
            if (Cp.Zones[this.selectedZoneIndex].RssiMinimum >= numRssiPreferred.Value) {
                numRssiPreferred.Value = Cp.Zones[this.selectedZoneIndex].RssiPreferred;
                // The warning goes through a new thread that posts back to the UI thread, so the
                // box opens from the message loop and not inside this change event.
                Thread newThread = new Thread(ShowMessageBoxOnThread);
                newThread.Start("RSSI Minimum must be more negative than RSSI Preferred");
                return;
            }

            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

            Cp.Zones[this.selectedZoneIndex].RssiPreferred = (int)numRssiPreferred.Value;
        }

        /// <summary>
        /// Row counterpart of the preferred check, using that row's zone in Cp. A rejected control
        /// is reset to that zone's stored preferred value.
        /// </summary>
        private void numZoneTblRssiPrefChange(object sender, EventArgs e) {
            NumericUpDown ud = sender as NumericUpDown;
            UserControlZone zone = (UserControlZone)ud.Parent;
            if (Cp.Zones[zone.ZonePosition - 1].RssiMinimum >= ud.Value) {
                ud.Value = Cp.Zones[zone.ZonePosition - 1].RssiPreferred;
                Thread newThread = new Thread(ShowMessageBoxOnThread);
                newThread.Start("RSSI Minimum must be more negative than RSSI Preferred");
                return;
            }

            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

            Cp.Zones[zone.ZonePosition - 1].RssiPreferred = (int)ud.Value;
        }

        /// <summary>
        /// Same rule seen from the other side: a minimum equal to or above the stored preferred
        /// value is rejected. Example: with preferred -80, a new minimum of -75 gives -75 &gt;=
        /// -80, so the control returns to the stored minimum.
        /// </summary>
        private void numRssiMinimum_ValueChanged(object sender, EventArgs e) {
            if (numRssiMinimum.Value >= Cp.Zones[this.selectedZoneIndex].RssiPreferred) {
                numRssiMinimum.Value = Cp.Zones[this.selectedZoneIndex].RssiMinimum;
                Thread newThread = new Thread(ShowMessageBoxOnThread);
                newThread.Start("RSSI Minimum must be more negative than RSSI Preferred");
                return;
            }

            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

            Cp.Zones[this.selectedZoneIndex].RssiMinimum = (int)numRssiMinimum.Value;
        }

        /// <summary>
        /// Row counterpart of the minimum check, comparing against that row's stored RssiPreferred.
        /// </summary>
        private void numZoneTblRssiMinChange(object sender, EventArgs e) {
            NumericUpDown ud = sender as NumericUpDown;
            UserControlZone zone = (UserControlZone)ud.Parent;
            if (ud.Value >= Cp.Zones[zone.ZonePosition - 1].RssiPreferred) {
                ud.Value = Cp.Zones[zone.ZonePosition - 1].RssiMinimum;
                Thread newThread = new Thread(ShowMessageBoxOnThread);
                newThread.Start("RSSI Minimum must be more negative than RSSI Preferred");
                return;
            }
            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

            Cp.Zones[zone.ZonePosition - 1].RssiMinimum = (int)ud.Value;
        }

        /// <summary>
        /// The roam delay is stored as UInt16, so unlike the byte timers it can hold values up to
        /// 65535.
        /// </summary>
        private void numRssiDelayTime_ValueChanged(object sender, EventArgs e) {
            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

            Cp.Zones[selectedZoneIndex].RssiRoamDelayTime = (UInt16)numRssiDelayTime.Value;
        }

        /// <summary>
        /// Row counterpart of the roam delay, also stored as UInt16.
        /// </summary>
        private void numZoneTblRssiDelayChange(object sender, EventArgs e) {
            NumericUpDown ud = sender as NumericUpDown;
            UserControlZone zone = (UserControlZone)ud.Parent;

            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

            Cp.Zones[zone.ZonePosition - 1].RssiRoamDelayTime = (UInt16)ud.Value;
        }

        /// <summary>
        /// Checking the box asks for confirmation, and answering No clears it again. Clearing it
        /// raises this handler once more with Checked false, which skips the dialog. The final
        /// Checked state is stored and the dependent controls follow it. While
        /// ignoreEnableOtaUpdates is set, the handler does nothing: no dialog, no undo, no write.
        /// </summary>
        private void chkEnableOtaFileTransfer_CheckedChanged(object sender, EventArgs e) {
            if (!ignoreEnableOtaUpdates) {

                if (this.chkEnableOtaFileXfer.Checked) {
                    DialogResult dr = MessageBox.Show(transferEnableText, transferCaptionText, MessageBoxButtons.YesNo);
                    if (dr == DialogResult.No) {
                        this.chkEnableOtaFileXfer.Checked = false;
                    }
                }
                if (!undoEngine.PauseEngine)
                    undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

                Cp.Zones[selectedZoneIndex].EnableOtaFileTransfer = this.chkEnableOtaFileXfer.Checked;
                // These five controls are enabled exactly when OTA file transfer is checked.
                this.chkOtaUpdateOnCompletion.Enabled = this.chkEnableOtaFileXfer.Checked;
                this.lblUnconfirmedFileXferDwellTimer.Enabled = this.chkEnableOtaFileXfer.Checked;
                this.numUnconfirmedFileXferDwellTimer.Enabled = this.chkEnableOtaFileXfer.Checked;
                this.lblFileTransferAttemptIntervalTimer.Enabled = this.chkEnableOtaFileXfer.Checked;
                this.numFileTransferAttemptIntervalTimer.Enabled = this.chkEnableOtaFileXfer.Checked;
            }
        }
        /// <summary>
        /// Row counterpart. The same confirmation runs for that row. The row's own
        /// OtaSettingsEnable receives the final state, in place of the detail-panel controls.
        /// </summary>
        private void chkZoneTblEnableOtaFileTransfer(object sender, EventArgs e) {
            if (!ignoreEnableOtaUpdates) {

                CheckBox chk = sender as CheckBox;
                UserControlZone zone = (UserControlZone)chk.Parent;
                if (chk.Checked) {
                    DialogResult dr = MessageBox.Show(transferEnableText, transferCaptionText, MessageBoxButtons.YesNo);
                    if (dr == DialogResult.No) {
                        chk.Checked = false;
                    }
                }
                if (!undoEngine.PauseEngine)
                    undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

                Cp.Zones[zone.ZonePosition - 1].EnableOtaFileTransfer = chk.Checked;
                // Called after the Cp write, with the possibly cleared Checked value, so the row's
                // settings match what was stored.
                zone.OtaSettingsEnable(chk.Checked);
            }

        }

        /// <summary>
        /// Same confirm-or-clear pattern for updating on completion, guarded by ignoreOtaUpdates.
        /// Unlike the transfer checkbox, it enables or disables no other controls.
        /// </summary>
        private void chkOtaUpdateOnCompletion_CheckedChanged(object sender, EventArgs e) {
            if (!ignoreOtaUpdates) {

                if (this.chkOtaUpdateOnCompletion.Checked) {
                    DialogResult dr = MessageBox.Show(completionEnableText, completionCaptionText, MessageBoxButtons.YesNo);
                    if (dr == DialogResult.No) {
                        this.chkOtaUpdateOnCompletion.Checked = false;
                    }
                }
                if (!undoEngine.PauseEngine)
                    undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

                // Stores the state left after the dialog, so a No answer stores false.
                Cp.Zones[selectedZoneIndex].OtaUpdateOnCompletion = this.chkOtaUpdateOnCompletion.Checked;
            }
        }

        /// <summary>
        /// Row counterpart of the on-completion option, with the same confirmation and guard.
        /// </summary>
        private void chkZoneTblOtaUpdateChange(object sender, EventArgs e) {
            if (!ignoreOtaUpdates) {

                CheckBox chk = sender as CheckBox;
                UserControlZone zone = (UserControlZone)chk.Parent;
                if (chk.Checked) {
                    DialogResult dr = MessageBox.Show(completionEnableText, completionCaptionText, MessageBoxButtons.YesNo);
                    if (dr == DialogResult.No) {
                        chk.Checked = false;
                    }
                }
                if (!undoEngine.PauseEngine)
                    undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

                Cp.Zones[zone.ZonePosition - 1].OtaUpdateOnCompletion = chk.Checked;
            }
        }

        /// <summary>
        /// Checked stores HighPower true for the selected zone; unchecked stores false.
        /// </summary>
        private void chkPowerLevel_CheckedChanged(object sender, EventArgs e) {
            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

            Cp.Zones[selectedZoneIndex].HighPower = this.chkPowerLevel.Checked;
        }

        /// <summary>
        /// Row counterpart of the power level, indexed by ZonePosition minus one.
        /// </summary>
        private void chkZoneTblPowerLevelChange(object sender, EventArgs e) {
            CheckBox chk = sender as CheckBox;
            UserControlZone zone = (UserControlZone)chk.Parent;

            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

            Cp.Zones[zone.ZonePosition - 1].HighPower = chk.Checked;
        }

        /// <summary>
        /// Routes a click on the zone tab control to the handler for the currently selected page,
        /// by index 0 to 4. Any other index skips routing.
        /// </summary>
        private void tabControlZone_Click(object sender, EventArgs e) {
            if (tabZone.SelectedIndex == 0) {
                tabPageZoneParameters_Click(sender, e);
            }
            else if (tabZone.SelectedIndex == 1) {
                tabPageZoneContacts_Click(sender, e);
            }
            else if (tabZone.SelectedIndex == 2) {
                tabPageZoneKnobPositions_Click(sender, e);
            }
            else if (tabZone.SelectedIndex == 3) {
                tabPageZoneEmergency_Click(sender, e);
            }
            else if (tabZone.SelectedIndex == 4) {
                tabPageZoneScan_Click(sender, e);
            }
            // Runs after routing for every index, including unrouted ones.
            tabZone.BringToFront();
        }

        /// <summary>
        /// Reloads the zone panel for selectedZoneIndex before showing the page. It then enables
        /// only panelZoneModel, so the panels of the other pages take no input or focus.
        /// </summary>
        private void tabPageZoneParameters_Click(object sender, EventArgs e) {
            UpdateZonePanel(this.selectedZoneIndex);
            tabZone.SelectTab(0);
            panelZoneModel.Enabled = true;
            panelContacts.Enabled = false;
            panelKnobPositionsModel.Enabled = false;
            panelEmergency.Enabled = false;
            panelScan.Enabled = false;
        }

        /// <summary>
        /// Reloads the contacts table for the selected zone, then enables only panelContacts.
        /// </summary>
        private void tabPageZoneContacts_Click(object sender, EventArgs e) {
            UpdateContactsTable(this.selectedZoneIndex);
            tabZone.SelectTab(1);
            panelZoneModel.Enabled = false;
            panelContacts.Enabled = true;
            panelKnobPositionsModel.Enabled = false;
            panelEmergency.Enabled = false;
            panelScan.Enabled = false;
        }

        /// <summary>
        /// Reloads the knob positions table and enables its panel last. Only then does it restrict
        /// the panel's tab stops with LimitTabStops, since that call follows the enable step.
        /// </summary>
        private void tabPageZoneKnobPositions_Click(object sender, EventArgs e) {
            UpdateKnobPositionsTable(this.selectedZoneIndex);
            tabZone.SelectTab(2);
            panelEmergency.Enabled = false;
            panelScan.Enabled = false;
            panelZoneModel.Enabled = false;
            panelContacts.Enabled = false;
            panelKnobPositionsModel.Enabled = true;
            LimitTabStops(panelKnobPositionsModel);
            tabZone.SelectTab(2);   // Little hack to force tab stop update
        }

#endregion
 
        //********************************************* Codeplug serialization section ********************************

#region Codeplug serialization
        public static UInt32 GetCrc32(byte[] bytes) {
            // Computes a CRC-32 with polynomial 0x04C11DB7, most significant bit first, starting
            // from 0 and with no final inversion, so the result differs from the common zlib
            // CRC-32 of the same bytes. Bytes are fed in pairs with each pair swapped, that is, as
            // little-endian 16-bit words read high byte first. An odd last byte is fed alone, and
            // an empty array returns 0.
            long poly = 0x04C11DB7;

            // crc is held in a long and masked to 32 bits after every bit step, so bits shifted
            // above bit 31 never reach the result.
            long crc = 0;
            long dataIn = 0;
            long lastData = 0;

            bool needLastData = false;
            for (int i = 0; i < bytes.Length; i++) {
                // The first byte of a pair is only held; nothing is fed yet.
                if (!needLastData) {
                    lastData = bytes[i];
                    needLastData = true;
                }
                else {
                    // The second byte of the pair is fed first, then the held byte, so {0x12,
                    // 0x34} is processed as 0x34 then 0x12.
                    dataIn = bytes[i];
                    needLastData = false;
                    for (int bit = 0; bit < 8; bit++) {
                        // One bit step: if the top bit of crc differs from the current data bit,
                        // the shifted register is XORed with the polynomial. Example: starting
                        // from crc 0 with the byte 0x01, the first seven bits are 0 and leave crc
                        // at 0. The last bit is 1, so crc becomes 0x04C11DB7.
                        bool dataMsb = ((dataIn >> (7 - bit)) & 1) == 1;
                        bool crcMsb = (crc >> 31 & 1) == 1;
                        crc <<= 1;
                        if (crcMsb ^ dataMsb)
                            crc ^= poly;
                        crc &= 0xFFFFFFFF;
                    }
                    for (int bit = 0; bit < 8; bit++) {
                        bool dataMsb = ((lastData >> (7 - bit)) & 1) == 1;
                        bool crcMsb = (crc >> 31 & 1) == 1;
                        crc <<= 1;
                        if (crcMsb ^ dataMsb)
                            crc ^= poly;
                        crc &= 0xFFFFFFFF;
                    }
                }
            }
            // A trailing unpaired byte is fed on its own. So {0x01} returns 0x04C11DB7, and so
            // does {0x01, 0x00}, because its swapped 0x00 is fed first and leaves the zero
            // register unchanged.
            if (needLastData) {
                for (int bit = 0; bit < 8; bit++) {
                    bool dataMsb = ((lastData >> (7 - bit)) & 1) == 1;
                    bool crcMsb = (crc >> 31 & 1) == 1;
                    crc <<= 1;
                    if (crcMsb ^ dataMsb)
                        crc ^= poly;
                    crc &= 0xFFFFFFFF;
                }
            }
            return (uint)(crc & 0xFFFFFFFF);

        }

#endregion

        /// <summary>
        /// Keeps the short and long press of front button 1 consistent. EmergencyOn on one forces
        /// EmergencyOff on the other, and the reverse. Any other choice sets the partner to
        /// "Unassigned", but only while ignoreFrontButton1Changed is false. The flag is then set,
        /// so the partner's change event, raised by that assignment, stores its value without
        /// resetting this combo. An emergency choice clears the flag again.
        /// </summary>
        private void cbFrontBtn1ShortMobile_SelectedIndexChanged(object sender, EventArgs e) {
            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

            // Example: short set to EmergencyOn makes long EmergencyOff. The long handler then
            // sets short to EmergencyOn, which it already is, so the selected index does not
            // change and the chain ends.
            if (cbFrontBtn1ShortMobile.SelectedItem.Equals("EmergencyOn")) {
                cbFrontBtn1LongMobile.SelectedItem = "EmergencyOff";
                ignoreFrontButton1Changed = false;
            } else if (cbFrontBtn1ShortMobile.SelectedItem.Equals("EmergencyOff")) {
                cbFrontBtn1LongMobile.SelectedItem = "EmergencyOn";
                ignoreFrontButton1Changed = false;
            }
            else {
                if (!ignoreFrontButton1Changed) {
                    ignoreFrontButton1Changed = true;
                    cbFrontBtn1LongMobile.SelectedItem = "Unassigned";
                }
            }
            // The item text must be a member name of Codeplug.ButtonItemIndex, or Enum.Parse
            // throws ArgumentException. The member's numeric value is stored as the byte.
            Cp.FrontButton1ShortPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbFrontBtn1ShortMobile.SelectedItem.ToString()));

        }

        /// <summary>
        /// Long-press side of button 1. It applies the same rules in the other direction and shares
        /// ignoreFrontButton1Changed with the short-press handler.
        /// </summary>
        private void cbFrontBtn1LongMobile_SelectedIndexChanged(object sender, EventArgs e) {
            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

            if (cbFrontBtn1LongMobile.SelectedItem.Equals("EmergencyOn")) {
                cbFrontBtn1ShortMobile.SelectedItem = "EmergencyOff";
                ignoreFrontButton1Changed = false;
            }
            else if (cbFrontBtn1LongMobile.SelectedItem.Equals("EmergencyOff")) {
                cbFrontBtn1ShortMobile.SelectedItem = "EmergencyOn";
                ignoreFrontButton1Changed = false;
            }
            else {
                // Trace: with the flag false, picking a non-emergency long press sets the flag and
                // changes short to "Unassigned". The short handler sees the flag set, leaves long
                // alone, and stores Unassigned. Then this handler stores the long value.
                if (!ignoreFrontButton1Changed) {
                    ignoreFrontButton1Changed = true;
                    cbFrontBtn1ShortMobile.SelectedItem = "Unassigned";
                }
            }
            Cp.FrontButton1LongPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbFrontBtn1LongMobile.SelectedItem.ToString()));

        }

        /// <summary>
        /// Button 2 pair, with the same emergency pairing and "Unassigned" reset, guarded by
        /// ignoreFrontButton2Changed.
        /// </summary>
        private void cbFrontBtn2ShortMobile_SelectedIndexChanged(object sender, EventArgs e) {
            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

            if (cbFrontBtn2ShortMobile.SelectedItem.Equals("EmergencyOn")) {
                cbFrontBtn2LongMobile.SelectedItem = "EmergencyOff";
                ignoreFrontButton2Changed = false;
            }
            else if (cbFrontBtn2ShortMobile.SelectedItem.Equals("EmergencyOff")) {
                cbFrontBtn2LongMobile.SelectedItem = "EmergencyOn";
                ignoreFrontButton2Changed = false;
            }
            else {
                if (!ignoreFrontButton2Changed) {
                    ignoreFrontButton2Changed = true;
                    cbFrontBtn2LongMobile.SelectedItem = "Unassigned";
                }
            }
            Cp.FrontButton2ShortPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbFrontBtn2ShortMobile.SelectedItem.ToString()));

        }

        /// <summary>
        /// Long-press side of button 2, sharing ignoreFrontButton2Changed with the short-press
        /// handler.
        /// </summary>
        private void cbFrontBtn2LongMobile_SelectedIndexChanged(object sender, EventArgs e) {
            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

            if (cbFrontBtn2LongMobile.SelectedItem.Equals("EmergencyOn")) {
                cbFrontBtn2ShortMobile.SelectedItem = "EmergencyOff";
                ignoreFrontButton2Changed = false;
            }
            else if (cbFrontBtn2LongMobile.SelectedItem.Equals("EmergencyOff")) {
                cbFrontBtn2ShortMobile.SelectedItem = "EmergencyOn";
                ignoreFrontButton2Changed = false;
            }
            else {
                if (!ignoreFrontButton2Changed) {
                    ignoreFrontButton2Changed = true;
                    cbFrontBtn2ShortMobile.SelectedItem = "Unassigned";
                }
            }
            Cp.FrontButton2LongPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbFrontBtn2LongMobile.SelectedItem.ToString()));

        }

        /// <summary>
        /// Button 3 pair, with the same rules, guarded by ignoreFrontButton3Changed.
        /// </summary>
        private void cbFrontBtn3ShortMobile_SelectedIndexChanged(object sender, EventArgs e) {
            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

            if (cbFrontBtn3ShortMobile.SelectedItem.Equals("EmergencyOn")) {
                cbFrontBtn3LongMobile.SelectedItem = "EmergencyOff";
                ignoreFrontButton3Changed = false;
            }
            else if (cbFrontBtn3ShortMobile.SelectedItem.Equals("EmergencyOff")) {
                cbFrontBtn3LongMobile.SelectedItem = "EmergencyOn";
                ignoreFrontButton3Changed = false;
            }
            else {
                if (!ignoreFrontButton3Changed) {
                    ignoreFrontButton3Changed = true;
                    cbFrontBtn3LongMobile.SelectedItem = "Unassigned";
                }
            }
            Cp.FrontButton3ShortPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbFrontBtn3ShortMobile.SelectedItem.ToString()));

        }

        /// <summary>
        /// Long-press side of button 3, sharing ignoreFrontButton3Changed.
        /// </summary>
        private void cbFrontBtn3LongMobile_SelectedIndexChanged(object sender, EventArgs e) {
            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

            if (cbFrontBtn3LongMobile.SelectedItem.Equals("EmergencyOn")) {
                cbFrontBtn3ShortMobile.SelectedItem = "EmergencyOff";
                ignoreFrontButton3Changed = false;
            }
            else if (cbFrontBtn3LongMobile.SelectedItem.Equals("EmergencyOff")) {
                cbFrontBtn3ShortMobile.SelectedItem = "EmergencyOn";
                ignoreFrontButton3Changed = false;
            }
            else {
                if (!ignoreFrontButton3Changed) {
                    ignoreFrontButton3Changed = true;
                    cbFrontBtn3ShortMobile.SelectedItem = "Unassigned";
                }
            }
            Cp.FrontButton3LongPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbFrontBtn3LongMobile.SelectedItem.ToString()));

        }

        /// <summary>
        /// Button 4 pair, with the same rules, guarded by ignoreFrontButton4Changed.
        /// </summary>
        private void cbFrontBtn4ShortMobile_SelectedIndexChanged(object sender, EventArgs e) {
            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

            if (cbFrontBtn4ShortMobile.SelectedItem.Equals("EmergencyOn")) {
                cbFrontBtn4LongMobile.SelectedItem = "EmergencyOff";
                ignoreFrontButton4Changed = false;
            }
            else if (cbFrontBtn4ShortMobile.SelectedItem.Equals("EmergencyOff")) {
                cbFrontBtn4LongMobile.SelectedItem = "EmergencyOn";
                ignoreFrontButton4Changed = false;
            }
            else {
                if (!ignoreFrontButton4Changed) {
                    ignoreFrontButton4Changed = true;
                    cbFrontBtn4LongMobile.SelectedItem = "Unassigned";
                }
            }
            Cp.FrontButton4ShortPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbFrontBtn4ShortMobile.SelectedItem.ToString()));

        }

        /// <summary>
        /// Long-press side of button 4, sharing ignoreFrontButton4Changed.
        /// </summary>
        private void cbFrontBtn4LongMobile_SelectedIndexChanged(object sender, EventArgs e) {
            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

            if (cbFrontBtn4LongMobile.SelectedItem.Equals("EmergencyOn")) {
                cbFrontBtn4ShortMobile.SelectedItem = "EmergencyOff";
                ignoreFrontButton4Changed = false;
            }
            else if (cbFrontBtn4LongMobile.SelectedItem.Equals("EmergencyOff")) {
                cbFrontBtn4ShortMobile.SelectedItem = "EmergencyOn";
                ignoreFrontButton4Changed = false;
            }
            else {
                if (!ignoreFrontButton4Changed) {
                    ignoreFrontButton4Changed = true;
                    cbFrontBtn4ShortMobile.SelectedItem = "Unassigned";
                }
            }
            Cp.FrontButton4LongPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbFrontBtn4LongMobile.SelectedItem.ToString()));

        }

        /// <summary>
        /// Accessory no-dot button pair, with the same emergency pairing, guarded by
        /// ignoreNoDotButtonChanged.
        /// </summary>
        private void cbAccNoDotBtnShortMobile_SelectedIndexChanged(object sender, EventArgs e) {
            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

            if (cbAccNoDotBtnShortMobile.SelectedItem.Equals("EmergencyOn")) {
                cbAccNoDotBtnLongMobile.SelectedItem = "EmergencyOff";
                ignoreNoDotButtonChanged = false;
            }
            else if (cbAccNoDotBtnShortMobile.SelectedItem.Equals("EmergencyOff")) {
                cbAccNoDotBtnLongMobile.SelectedItem = "EmergencyOn";
                ignoreNoDotButtonChanged = false;
            }
            else {
                // The flag stays set after the first non-emergency pick. Later non-emergency picks
                // on either combo leave the partner unchanged until an emergency selection clears
                // the flag.
                if(!ignoreNoDotButtonChanged) {
                    ignoreNoDotButtonChanged = true;
                    cbAccNoDotBtnLongMobile.SelectedItem = "Unassigned";
                }
            }
            Cp.AccessoryNoDotButtonShortPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbAccNoDotBtnShortMobile.SelectedItem.ToString()));

        }

        /// <summary>
        /// Long-press side of the accessory no-dot button, sharing ignoreNoDotButtonChanged with
        /// the short-press handler.
        /// </summary>
        private void cbAccNoDotBtnLongMobile_SelectedIndexChanged(object sender, EventArgs e) {
            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone() as string);

            if (cbAccNoDotBtnLongMobile.SelectedItem.Equals("EmergencyOn")) {
                cbAccNoDotBtnShortMobile.SelectedItem = "EmergencyOff";
                ignoreNoDotButtonChanged = false;
            }
            else if (cbAccNoDotBtnLongMobile.SelectedItem.Equals("EmergencyOff")) {
                cbAccNoDotBtnShortMobile.SelectedItem = "EmergencyOn";
                ignoreNoDotButtonChanged = false;
            }
            else {
                if (!ignoreNoDotButtonChanged) {
                    ignoreNoDotButtonChanged = true;
                    cbAccNoDotBtnShortMobile.SelectedItem = "Unassigned";
                }
            }
            // Stored only after any partner cascade has finished, so the partner's value is
            // already written by its own handler.
            Cp.AccessoryNoDotButtonLongPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbAccNoDotBtnLongMobile.SelectedItem.ToString()));

        }
    }
}
