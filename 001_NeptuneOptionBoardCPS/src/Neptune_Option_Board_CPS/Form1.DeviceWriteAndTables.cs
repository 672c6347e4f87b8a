/*
 * Form handlers that send the loaded codeplug or frequency file to a connected radio, and that
 * rebuild and edit the zone, contact and knob tables from the in-memory codeplug Cp and frequency
 * file FreqFile. Both write paths connect first if needed, re-read the radio's model number, and
 * refuse to write unless the model family and serial number match the loaded data. The edit
 * handlers record an undo snapshot of the whole model plus the selected tree node's name before
 * changing a value. A change is then pushed to every place that copies it: contacts, knob
 * assignments matched by name, one-touch calls matched by zone and contact index, and tree node
 * text. State is shared through the fields selectedZoneIndex, selectedContactIndex and
 * previousContactName and the ignore flags. UpdateContactsTable renumbers each contact's
 * ContactIndex, and later lookups that treat ContactNum() - 1 or ContactIndex as a list position
 * depend on that.
 */
#pragma warning disable CS0618 // Type or member is obsolete
#pragma warning disable CS0169 // Field is never used

using Ralvotor;
using System;
using System.IO;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Windows.Forms;
using System.ComponentModel;
using System.Deployment.Application;
using System.Collections.Generic;

namespace Neptune_Option_Board_CPS
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Writes the codeplug only after zone groups validate, a connection exists, the model
        /// family and serial number match, and CheckCodePlugFile passes. Each refusal shows a
        /// message and re-enables the device menu. When WriteCodeplug is started, this method does
        /// not re-enable the menu itself.
        /// </summary>
        private void writeCodeplugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ValidateZoneGroups())
            {

                // The menu is disabled before any connection attempt so a second write cannot be
                // started while this one is in progress.
                DisableDeviceMenu();
                // if there is no connection, try to connect.
                if ((xnlEngine.conMgmtState != XnlEngine.ConMgmtState.DONE) ||
                    (xnlEngine.IsSockConnected == false))
                {
                    Console.WriteLine("Trying to connect...");
                    // A failed TryConnect re-enables the menu here. The DONE check below then
                    // skips the write, so nothing more happens on that path.
                    if (xnlEngine.TryConnect() != XnlEngine.ConMgmtState.DONE)
                    {
                        MessageBox.Show("Unable to connect to the radio.");
                        EnableDeviceMenu();
                    }
                }

                // if connected, write the codeplug to radio.
                if (xnlEngine.conMgmtState == XnlEngine.ConMgmtState.DONE)
                {
                    xnlEngine.ReadModelNumber();

                    // This delay was added to wait for model number to be read since ReadModelNumber is async.
                    DateTime start = new DateTime();
                    start = DateTime.Now;
                    // Busy-waits about one second while pumping the message loop with DoEvents.
                    // The UI stays responsive, but user input can still be handled during the
                    // wait. The model number read is asynchronous, so the fixed wait is all that
                    // separates the request from the comparison below.
                    while (DateTime.Now.Subtract(start).TotalMilliseconds <= 1000)
                    {
                        Application.DoEvents();
                    }

                    // Model families are reduced before comparing, so two distinct model numbers
                    // in the same family still count as a match.
                    CondenseModelFamilies();

                    // Make sure the model number matches.
                    if (ConnectedRadioModelFamily != CpRadioModelFamily)
                    {
                        MessageBox.Show("Unable to write.  Model numbers must be the same.");
                        EnableDeviceMenu();
                        return;
                    }

                    // Make sure the serial number matches.
                    if (ConnectedRadioSerialNumber != Cp.RadioSerialNumber)
                    {
                        MessageBox.Show("Serial numbers do not match; please use Clone feature.");
                        EnableDeviceMenu();
                        return;
                    }

                    // Newer firmware paired with an older codeplug layout means the write will
                    // convert the codeplug. The user must confirm before the version is raised.
                    if ((Cp.FirmwareVersion >= MIN_1_0A_FIRMWARE_VERSION) &&
                        (Cp.CodeplugVersion < Cp.CodeplugVersion10A))
                    {
                        DialogResult dr = MessageBox.Show("Warning!  Writing this codeplug will upgrade it to the latest version.  Do you wish to continue?", "WARNING!", MessageBoxButtons.YesNo);
                        if (dr == DialogResult.No)
                        {
                            EnableDeviceMenu();
                            return;
                        }

                        // Cp.CodeplugVersion is only raised when CheckCodePlugFile passes, so a
                        // declined or failed check leaves the stored version untouched.
                        if (CheckCodePlugFile())
                        {
                            Cp.CodeplugVersion = Cp.CodeplugVersionNewest;
                            // The version word packs major into bits 13-15, minor into bits 10-12
                            // and build into bits 0-9. For example, 0x2405 gives major 1
                            // (0x2000>>13), minor 1 (0x0400>>10) and build 5, shown as "1.1.5".
                            ushort major = (ushort)(((Cp.CodeplugVersion) & 0xE000) >> 13);
                            ushort minor = (ushort)(((Cp.CodeplugVersion) & 0x1C00) >> 10);
                            ushort build = (ushort)((Cp.CodeplugVersion) & 0x03FF);
                            txtCpVer.Text = major + "." + minor + "." + build;
                            xnlEngine.WriteCodeplug(Cp, false);
                        }
                        else
                        {
                            // CheckCodePlugFile returning false is reported as a conflict: Site
                            // All Call is chosen as registration group while an emergency revert
                            // group is configured. Nothing is written.
                            MessageBox.Show("Warning : Site All Call is not allowed as Registration Group when Emergency Revert Group is configured for Selected Registration Talk Group ID.\n Please choose a different Registration Group Name.");
                            EnableDeviceMenu();
                        }
                    }

                    else
                    {
                        if (CheckCodePlugFile())
                        {
                            xnlEngine.WriteCodeplug(Cp, false);
                        }
                        else
                        {
                            MessageBox.Show("Warning : Site All Call is not allowed as Registration Group when Emergency Revert Group is configured for Selected Registration Talk Group ID.\n Please choose a different Registration Group Name.");
                            EnableDeviceMenu();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same connect-and-verify sequence as the codeplug write, but it sends FreqFile. A 0.0.0
        /// version is rejected before the radio is queried.
        /// </summary>
        private void writeFrequenciesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DisableDeviceMenu();

            // if there is no connection, try to connect.
            if ((xnlEngine.conMgmtState != XnlEngine.ConMgmtState.DONE) || (xnlEngine.IsSockConnected == false))
            {
                Console.WriteLine("Trying to connect...");
                if (xnlEngine.TryConnect() != XnlEngine.ConMgmtState.DONE)
                {
                    MessageBox.Show("Unable to connect to the radio.");
                    EnableDeviceMenu();
                }
            }

            // if connected, write the frequency file to radio.
            if (xnlEngine.conMgmtState == XnlEngine.ConMgmtState.DONE)
            {
                // check if freq file version is valid
                if (FreqFile.MajorVer == 0 && FreqFile.MinorVer == 0 && FreqFile.BuildVer == 0)
                {
                    MessageBox.Show("Error: Frequency File version must not be 0.0.0! Please modify the version number and try again.", "Error!");
                    EnableDeviceMenu();
                    return;
                }

                // Same one-second message-pumping wait as the codeplug write, so the
                // asynchronously read model number can arrive before the comparison.
                xnlEngine.ReadModelNumber();

                // This delay was added to wait for model number to be read since ReadModelNumber is async.
                DateTime start = new DateTime();
                start = DateTime.Now;
                while (DateTime.Now.Subtract(start).TotalMilliseconds <= 1000)
                {
                    Application.DoEvents();
                }

                CondenseModelFamilies();

                // Make sure the model number matches.
                if (ConnectedRadioModelFamily != CpRadioModelFamily)
                {
                    MessageBox.Show("Unable to write.  Model numbers must be the same.");
                    EnableDeviceMenu();
                    return;
                }

                // Make sure the serial number matches.
                if (ConnectedRadioSerialNumber != Cp.RadioSerialNumber)
                {
                    MessageBox.Show("Serial numbers do not match; please use Clone feature.");
                    EnableDeviceMenu();
                    return;
                }

                xnlEngine.WriteFrequencyFile(FreqFile);
            }
        }

        /// <summary>
        /// Shows the debug text box and appends fixed sample lines, including one 128-character
        /// digit row.
        /// </summary>
        private void debugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            textDebug.Enabled = true;
            textDebug.Show();
            textDebug.AppendText("Some text 1" + Environment.NewLine);
            textDebug.AppendText("Some text 2" + Environment.NewLine);
            textDebug.AppendText("01234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567" + Environment.NewLine);
        }

        /// <summary>
        /// Accepts the top-row digits, the keypad digits, Backspace, Left and Right, and rejects
        /// every other key code. Modifier keys are not examined, so Shift+1 still reports Keys.D1
        /// as numeric.
        /// </summary>
        public bool IsNumericInput(Keys k)
        {
            bool isNumeric = false;
            if (((k < Keys.D0) || (k > Keys.D9)) && 
                ((k < Keys.NumPad0) || (k > Keys.NumPad9)) && 
                (k != Keys.Back) && 
                (k != Keys.Left) && 
                (k != Keys.Right))
            {
                isNumeric = false;
            }
            else
            {
                isNumeric = true;
            }

            return isNumeric;
        }

        /// <summary>
        /// Commits the network ID only when the text parses as an unsigned 16-bit value no greater
        /// than 4095. Empty text leaves FreqFile.NetworkId unchanged.
        /// </summary>
        private void txtFreqFileNetworkId_Leave(object sender, EventArgs e)
        {
            ushort testId = 0;
            if (txtFreqFileNetworkId.Text != string.Empty)
            {
                // TryParse fails on negative numbers, letters and values above 65535. The 4095
                // check narrows the accepted range to 0-4095. For example, "4096" parses but is
                // rejected.
                if ((!ushort.TryParse(txtFreqFileNetworkId.Text.Trim(), out testId)) || (testId < 0) || (testId > 4095))
                {
                    MessageBox.Show("Invalid network ID: range is 0-4095");
                    // Focus goes back to the box so the invalid text must be corrected before
                    // moving on.
                    txtFreqFileNetworkId.Focus();
                }
                else
                {
                    // The snapshot is taken before NetworkId is assigned, so undoing restores the
                    // previous ID.
                    if (!undoEngine.PauseEngine)
                    {
                        undoEngine.AddUndoEvent(FreqFile, treeViewFrequencies.Nodes[0].Clone(),
                            treeViewFrequencies.SelectedNode.Name.Clone());
                    }
                    FreqFile.NetworkId = testId;
                }
            }
        }

        /// <summary>
        /// The site is chosen by the selected tree node's Index. The order of nodes under their
        /// parent must therefore match the order of FreqFile.Sites.
        /// </summary>
        private void numSiteId_ValueChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(FreqFile, treeViewFrequencies.Nodes[0].Clone(),
                    treeViewFrequencies.SelectedNode.Name.Clone());
            }

            NumericUpDown nudSiteId = sender as NumericUpDown;
            // The control's decimal value is narrowed to a byte, so the control's range is what
            // keeps the site ID within 0-255.
            FreqFile.Sites[treeViewFrequencies.SelectedNode.Index].SiteId = (Byte)nudSiteId.Value;
        }

        /// <summary>
        /// Setting SuppressKeyPress stops the key from reaching the text box, so only the keys
        /// IsNumericInput accepts can edit it.
        /// </summary>
        public void txtNumericField_KeyDown(object sender, KeyEventArgs e)
        {
            e.SuppressKeyPress = !(IsNumericInput(e.KeyCode));
        }

        /// <summary>
        /// Replaces the connection engine with a new instance bound to this form. Later connect and
        /// write calls then start from the new engine's initial state.
        /// </summary>
        private void switchRadiosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            xnlEngine = new XnlEngine(this);
        }

        /// <summary>
        /// Fills the 16 knob position controls for one zone with its contacts, registration group
        /// choices and current assignments, then wires their change handlers. Nothing happens when
        /// the codeplug has no zones.
        /// </summary>
        private void UpdateKnobPositionsTable(Byte zoneIndex)
        {
            if (Cp.Zones.Count > 0)
            {
                lblZoneKnobs.Text = Cp.Zones[zoneIndex].ZoneAlias + " Channel Selections";

                txtZoneKnobPositionsMultiGroupId.Text = Cp.MultiGroupId.ToString();

                // "Unassigned" is always the first contact choice, ahead of the zone's own
                // contacts.
                List<string> contactNames = new List<string>();
                contactNames.Add("Unassigned");
                List<string> regGroupNames = new List<string>();

                // Example: contacts "Grp A" (type 0), "Unit 7" (type 5) and "Listen" (type 3) give
                // contact choices "Unassigned, Grp A" and registration choices "Grp A" only.
                foreach (Contact c in Cp.Zones[zoneIndex].Contacts)
                {
                    // can't select single call or receive only
                    if (c.CallType != 5 /*SINGLE_CALL*/ &&
                        c.CallType != 3 /*RECEIVE_ONLY*/)
                    {
                        contactNames.Add(c.ContactName);
                    }
                    // only group, multigroup, all calls can be selected for reg groups
                    if (c.CallType == 0 /*GROUP_CALL*/ ||
                        c.CallType == 2 /*MULTIGROUP_CALL*/ ||
                        c.CallType == 4 /*ALL_CALL*/)
                    {
                        regGroupNames.Add(c.ContactName);
                    }
                }

                // Channels run 1 to 16. Assignment index is chanNum - 1, but the table control
                // index is chanNum, so the control at index 0 is never treated as a knob position.
                for (Byte chanNum = 1; chanNum <= 16; chanNum++)
                {
                    KnobAssignment ka = Cp.Zones[zoneIndex].KnobAssignments[chanNum - 1];
                    UserControlKnobPosition ucPos = (UserControlKnobPosition)tblKnobAssignments.Controls[chanNum];

                    ucPos.lblKnobPosition.Text = chanNum.ToString();
                    ucPos.ContactNamesItemList(contactNames);
                    // The flag is raised while the selection is set in code, so
                    // KnobContactName_SelectedIndexChanged can tell it apart from a user change.
                    // It is cleared right after.
                    ignoreContactNameUpdates = true;
                    ucPos.ContactName(ka.ContactName);
                    ignoreContactNameUpdates = false;
                    ucPos.ContactCallId(ka.ContactCallId);
                    ucPos.RegistrationGroupsItemList(regGroupNames);
                    // ignoreKnobWrnMsg is set around the programmatic registration group
                    // selection, so a warning is not shown while existing data is loaded.
                    ignoreKnobWrnMsg = true;
                    ucPos.RegistrationGroupName(ka.RegistrationGroupName, ka.ContactCallType);
                    ignoreKnobWrnMsg = false;
                    ucPos.RegistrationGroupCallId(ka.RegistrationGroupCallId);
                    ucPos.RxOnly(ka.RxOnly);

                    ucPos.AddKnobPositionEventHandlers(new EventHandler(KnobContactName_SelectedIndexChanged),
                                                       new EventHandler(KnobRegGroupName_SelectedIndexChanged),
                                                       new EventHandler(KnobRxOnly_CheckedChanged));
                }
            }
        }

        /// <summary>
        /// Rebuilds the zone table from scratch: a heading row, then one row per zone in codeplug
        /// order, each with its handlers attached.
        /// </summary>
        private void UpdateZonesTable()
        {
            tblZones.SuspendLayout();
            // Controls are disposed from the last index down. Disposing a child removes it from
            // the collection, and counting upward would skip every other control.
            for (int j = tblZones.Controls.Count - 1; j >= 0; j--)
                tblZones.Controls[j].Dispose();

            // add headings.
            UserControlZoneHeadings ucZoneHeading = new UserControlZoneHeadings();
            ucZoneHeading.TabStop = false;
            // The heading is added first, so zone i ends up at control index i + 1.
            tblZones.Controls.Add(ucZoneHeading);

            // add zones.
            for (Byte i = 0; i < Cp.Zones.Count; i++)
            {
                UserControlZone ucZone = new UserControlZone();
                Zone z = Cp.Zones[i];
                // ZonePosition is 1-based for display, while the alias call receives the 0-based
                // index.
                ucZone.ZonePosition = (Byte)(i + 1);
                ucZone.ZoneAlias(z.ZoneAlias, i);
                ucZone.PreferredSiteId(z.PreferredSiteId);
                ucZone.PreferLastRegistered(z.PreferLastRegistered);
                ucZone.DisableRoam(z.DisableRoam);
                ucZone.CsbkRoamDelayTime(z.CsbkRoamDelayTime);
                ucZone.RoamDwellTime(z.RoamDwellTime);
                ucZone.ReacquireTime(z.ReacquireTime);
                ucZone.PttTimeoutTime(z.PttTimeoutTime);
                ucZone.BsiWaitTime(z.BsiWaitTime);
                ucZone.RemoteMonitorDurationTime(z.RemoteMonitorDurationTime);
                ucZone.UnconfirmedFileXferDwellTime(z.UnconfirmedFileXferDwellTime);
                ucZone.FileTransferAttemptIntervalTime(z.FileTransferAttemptIntervalTime);
                // The cast reads the stored RSSI value as signed. For example, a stored 181
                // becomes -75.
                ucZone.RssiPreferred((sbyte)z.RssiPreferred);
                ucZone.RssiMinimum((sbyte)z.RssiMinimum);
                ucZone.RssiRoamDelayTime(z.RssiRoamDelayTime);
                ucZone.EnableOtaFileTransfer(z.EnableOtaFileTransfer);
                ucZone.OtaUpdateOnCompletion(z.OtaUpdateOnCompletion);
                ucZone.HighPower(z.HighPower);
                // The OTA settings row is enabled from the same flag as EnableOtaFileTransfer, so
                // its dependent controls start greyed out when OTA transfer is off.
                ucZone.OtaSettingsEnable(z.EnableOtaFileTransfer);

                // associate the event handlers.
                ucZone.AddZoneTableEventHandlers(new EventHandler(txtZoneTblAlias_Enter),
                                                 new EventHandler(txtZoneTblAlias_Leave),
                                                 new EventHandler(numZoneTblPrefSiteIdChange),
                                                 new EventHandler(chkZoneTblPrefLastChange),
                                                 new EventHandler(chkZoneTblDisRoamChange),
                                                 new EventHandler(numZoneTblRoamDelayChange),
                                                 new EventHandler(numZoneTblRoamDwellChange),
                                                 new EventHandler(numZoneTblReacquireChange),
                                                 new EventHandler(numZoneTblPttTimeOutChange),
                                                 new EventHandler(numZoneTblBsiChange),
                                                 new EventHandler(numZoneTblRemoteMonChange),
                                                 new EventHandler(numZoneTblUnconfChange),
                                                 new EventHandler(numZoneTblFileXferChange),
                                                 new EventHandler(numZoneTblRssiPrefChange),
                                                 new EventHandler(numZoneTblRssiMinChange),
                                                 new EventHandler(numZoneTblRssiDelayChange),
                                                 new EventHandler(chkZoneTblEnableOtaFileTransfer),
                                                 new EventHandler(chkZoneTblOtaUpdateChange),
                                                 new EventHandler(chkZoneTblPowerLevelChange),
                                                 new EventHandler(txtZoneTblAlias_TextChanged));

                tblZones.Controls.Add(ucZone);
            }
            tblZones.ResumeLayout();
        }

        /// <summary>
        /// Copies one zone's settings, plus the codeplug-wide network and multigroup IDs, into the
        /// single-zone editing panel. The parameter is local, and the field of the same name is not
        /// changed.
        /// </summary>
        private void UpdateZonePanel(Byte selectedZoneIndex)
        {
            // If we deleted the last zone, make sure we don't crash.
            if (selectedZoneIndex >= Cp.Zones.Count)
            {
                // An index past the end falls back to the first zone. The codeplug must still hold
                // at least one zone, or the reads below fail.
                selectedZoneIndex = 0;
            }

            lblZoneAlias.Text = Cp.Zones[selectedZoneIndex].ZoneAlias;
            txtZoneAlias.Text = Cp.Zones[selectedZoneIndex].ZoneAlias;
            txtZoneNetworkId.Text = Cp.NetworkId.ToString();
            txtZoneMultiGroupId.Text = Cp.MultiGroupId.ToString();
            // Assigning NumericUpDown.Value outside the control's Minimum and Maximum throws, so
            // each stored value must lie within its control's range.
            numZonePreferredSiteId.Value = Cp.Zones[selectedZoneIndex].PreferredSiteId;
            chkPreferLastRegistered.Checked = Cp.Zones[selectedZoneIndex].PreferLastRegistered;
            chkDisableRoam.Checked = Cp.Zones[selectedZoneIndex].DisableRoam;
            numRoamDelayTime.Value = Cp.Zones[selectedZoneIndex].CsbkRoamDelayTime;
            numRoamDwellTime.Value = Cp.Zones[selectedZoneIndex].RoamDwellTime;
            numReacquireTime.Value = Cp.Zones[selectedZoneIndex].ReacquireTime;
            numPttTimeOutTimer.Value = Cp.Zones[selectedZoneIndex].PttTimeoutTime;
            numBsiWaitTimer.Value = Cp.Zones[selectedZoneIndex].BsiWaitTime;
            numRemoteMonitorDurationTime.Value = Cp.Zones[selectedZoneIndex].RemoteMonitorDurationTime;
            numUnconfirmedFileXferDwellTimer.Value = Cp.Zones[selectedZoneIndex].UnconfirmedFileXferDwellTime;
            numFileTransferAttemptIntervalTimer.Value = Cp.Zones[selectedZoneIndex].FileTransferAttemptIntervalTime;
            // As in the zone table, the RSSI fields are shown as signed values through the sbyte
            // cast.
            numRssiPreferred.Value = (sbyte)Cp.Zones[selectedZoneIndex].RssiPreferred;
            numRssiMinimum.Value = (sbyte)Cp.Zones[selectedZoneIndex].RssiMinimum;
            numRssiDelayTime.Value = Cp.Zones[selectedZoneIndex].RssiRoamDelayTime;
            chkEnableOtaFileXfer.Checked = Cp.Zones[selectedZoneIndex].EnableOtaFileTransfer;
            chkOtaUpdateOnCompletion.Checked = Cp.Zones[selectedZoneIndex].OtaUpdateOnCompletion;
            chkPowerLevel.Checked = Cp.Zones[selectedZoneIndex].HighPower;

            // The OTA-related controls follow the transfer checkbox, so they are editable only
            // when OTA file transfer is on.
            chkOtaUpdateOnCompletion.Enabled = chkEnableOtaFileXfer.Checked;
            lblUnconfirmedFileXferDwellTimer.Enabled = chkEnableOtaFileXfer.Checked;
            numUnconfirmedFileXferDwellTimer.Enabled = chkEnableOtaFileXfer.Checked;
            lblFileTransferAttemptIntervalTimer.Enabled = chkEnableOtaFileXfer.Checked;
            numFileTransferAttemptIntervalTimer.Enabled = chkEnableOtaFileXfer.Checked;
        }

        /// <summary>
        /// Rebuilds the contact table for one zone. It sets each row's name, type, call ID, ID
        /// limit, editability and receive tone, and renumbers each contact's ContactIndex to its
        /// list position.
        /// </summary>
        private void UpdateContactsTable(Byte zoneIndex)
        {
            if (Cp.Zones.Count > 0)
            {
                lblZoneContacts.Text = Cp.Zones[zoneIndex].ZoneAlias + " Contacts";
                tblContacts.SuspendLayout();
                // Children are disposed from the end for the same reason as in UpdateZonesTable.
                for (int j = tblContacts.Controls.Count - 1; j >= 0; j--)
                    tblContacts.Controls[j].Dispose();

                // add headings.
                UserControlContactHeadings ucCallHeading = new UserControlContactHeadings();
                ucCallHeading.TabStop = false;
                tblContacts.Controls.Add(ucCallHeading);

                // add contacts.
                for (Byte callNum = 0; callNum < Cp.Zones[zoneIndex].ContactCount; callNum++)
                {
                    UserControlContact ucCall = new UserControlContact();
                    Contact c = Cp.Zones[zoneIndex].Contacts[callNum];
                    ucCall.ContactName(c.ContactName, callNum);
                    // callTypeText is indexed directly by the numeric call type, so every stored
                    // CallType must be a valid index into it.
                    ucCall.CallType(callTypeText[c.CallType]);
                    // A zero call ID is not written to the row. For a multigroup contact it raises
                    // a message box during the rebuild, once for each such contact.
                    if(c.CallId > 0)
                    {
                        ucCall.ContactCallId(c.CallId, callNum);
                    }
                    else if (c.CallType == (int)CallType.MULTIGROUP_CALL)
                    {
                        MessageBox.Show("Zero call ID is invalid for Multigroup calls");
                    }

                    // Upper limits on the ID control: all call 16777215, single call 16776415,
                    // every other type 16776351.
                    if (c.CallType == (int)CallType.ALL_CALL)
                    {
                        ucCall.ContactCallIdMax(16777215u);
                    }
                    else if (c.CallType == (int)CallType.SINGLE_CALL)
                    {
                        ucCall.ContactCallIdMax(16776415u);
                    }
                    else
                    {
                        ucCall.ContactCallIdMax(16776351u);
                    }

                    // All-call, single-call and multigroup contacts get a read-only ID field.
                    // Their IDs can therefore only change through code, not in this table.
                    if (c.CallType == (int)CallType.ALL_CALL ||
                        c.CallType == (int)CallType.SINGLE_CALL ||
                        c.CallType == (int)CallType.MULTIGROUP_CALL)
                    {
                        // disable editing call ID for all call, single call and multi-group
                        ucCall.ContactCallIdEnable(false);
                    }
                    else
                    {
                        ucCall.ContactCallIdEnable(true);
                    }

                    if (c.CallType == (int)CallType.ALL_CALL)
                    {
                        ucCall.RcvTone(c.CallReceiveTone, callNum);
                        ucCall.RcvToneEnable(true);
                    }
                    else if (c.CallType == (int)CallType.RECEIVE_ONLY)
                    {
                        // receive only must always have Receive Tone off
                        ucCall.RcvTone(false, callNum);
                        ucCall.RcvToneEnable(false);
                    }
                    else
                    {
                        // always allow Receive Tone to be changed on other types of calls
                        ucCall.RcvTone(c.CallReceiveTone, callNum);
                        ucCall.RcvToneEnable(true);
                    }

                    // ContactIndex is rewritten to match the list position. The display number is
                    // that index plus one, and handlers convert it back with ContactNum() - 1.
                    c.ContactIndex = callNum;
                    ucCall.ContactNum(c.ContactIndex + 1);

                    // associate the event handlers.
                    ucCall.AddContactEventHandlers(new EventHandler(txtContactsTableContactName_Enter),
                                                   new EventHandler(txtContactsTableContactName_Leave),
                                                   new CancelEventHandler(numContactsTableContactId_Validating),
                                                   new EventHandler(numContactsTableContactId_ValueChanged),
                                                   new EventHandler(chContactsTableRcvTone_CheckedChanged),
                                                   new EventHandler(txtContactsTableContactName_TextChanged));
                    tblContacts.Controls.Add(ucCall);
                }
                tblContacts.ResumeLayout();
            }
        }

        /// <summary>
        /// Returns the first "CallN" name, counting from 1, that no contact in the selected zone
        /// uses. An empty zone gives "Call1", and an empty codeplug gives null.
        /// </summary>
        private string GetDefaultContactName()
        {
            bool contactFound = false;
            string testContactName = null;
            int i = 1;

            if (Cp.Zones.Count > 0)
            {
                // determine the contact name: "CallX"
                while (!contactFound)
                {
                    testContactName = "Call" + i;
                    if (Cp.Zones[selectedZoneIndex].Contacts.Count > 0)
                    {
                        // The scan restarts from the first contact after each clash. The search
                        // ends only on reaching the contact whose ContactIndex + 1 equals the
                        // count, so ContactIndex must match list positions as UpdateContactsTable
                        // sets them. Example: "Call1", "Call2", "Talk" yields "Call3".
                        foreach (Contact c in Cp.Zones[selectedZoneIndex].Contacts)
                        {
                            if (c.ContactName == testContactName)
                            {
                                ++i;
                                break;
                            }
                            else if (c.ContactIndex + 1 == Cp.Zones[selectedZoneIndex].Contacts.Count)
                            {
                                contactFound = true;
                            }
                        }
                    }
                    else
                        break;
                }
            }
            return testContactName;
        }

        /// <summary>
        /// Returns the lowest unused "ZoneN" alias, starting at Zone1. With no zones it returns
        /// "Zone1" directly. Example: Zone1 and Zone3 exist, so Zone2 is returned.
        /// </summary>
        private string GetDefaultZoneName()
        {
            bool zoneFound = true;
            // start at Zone1
            string testZoneName = "Zone1";
            int i = 1;

            if (Cp.Zones.Count > 0)
            {
                do
                {
                    // zoneFound means the candidate name is free. It is reset to true at the start
                    // of each pass and cleared when a zone already uses the name.
                    zoneFound = true;
                    testZoneName = "Zone" + i;

                    // check if ZoneX exists
                    foreach (Zone z in Cp.Zones)
                    {
                        if (z.ZoneAlias == testZoneName)
                        {
                            zoneFound = false;
                            break;
                        }
                    }
                    if (zoneFound)
                    {
                        break;
                    }
                    else
                    {
                        ++i;
                    }
                } while (!zoneFound);
            }
            return testZoneName;
        }

        /// <summary>
        /// Handles the receive tone checkbox in a contact table row. The row's 1-based number
        /// locates the contact in the selected zone.
        /// </summary>
        private void chContactsTableRcvTone_CheckedChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(),
                    treeViewCodeplug.SelectedNode.Name.Clone());
            }

            CheckBox chk = sender as CheckBox;
            // The checkbox's parent is the row's UserControlContact, which holds the contact
            // number.
            UserControlContact ucc = (UserControlContact)chk.Parent;
            
            int contactNum = ucc.ContactNum() - 1;
            Cp.Zones[selectedZoneIndex].Contacts[contactNum].CallReceiveTone = chk.Checked;
        }

        /// <summary>
        /// Handles the single-contact receive tone checkbox. If selectedContactIndex is past the
        /// end of the selected zone's contacts, nothing is recorded or changed.
        /// </summary>
        private void chCallRcvTone_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            if (Cp.Zones[selectedZoneIndex].Contacts.Count > selectedContactIndex)
            {
                if (!undoEngine.PauseEngine)
                {
                    undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(),
                        treeViewCodeplug.SelectedNode.Name.Clone());
                }
                Cp.Zones[selectedZoneIndex].Contacts[selectedContactIndex].CallReceiveTone = chk.Checked;
            }
        }

        /// <summary>
        /// If the user clears the box, the text is reset to the current Value so it is not left
        /// blank. The EventArgs parameter lets this method be wrapped in the CancelEventHandler
        /// passed by UpdateContactsTable, since CancelEventArgs derives from EventArgs.
        /// </summary>
        private void numContactsTableContactId_Validating(object sender, EventArgs e)
        {
            NumericUpDown numContactId = sender as NumericUpDown;
            if (numContactId.Text == "")
            {
                numContactId.Text = numContactId.Value.ToString();
            }
        }

        /// <summary>
        /// Commits a call ID edited in the contact table and copies it to the knob assignments and
        /// one-touch calls that reference the contact. An ID rejected by CheckCallId is reverted
        /// instead.
        /// </summary>
        private void numContactsTableContactId_ValueChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(),
                    treeViewCodeplug.SelectedNode.Name.Clone());
            }

            NumericUpDown numContactId = sender as NumericUpDown;
            UserControlContact ucc = (UserControlContact)numContactId.Parent;
            int contactNum = ucc.ContactNum() - 1;
            string contactName = "";
            if (CheckCallId(numContactId))
            {
                Cp.Zones[selectedZoneIndex].Contacts[contactNum].CallId = (uint)numContactId.Value;
                contactName = Cp.Zones[selectedZoneIndex].Contacts[contactNum].ContactName;

                CallType ct = (CallType)Cp.Zones[selectedZoneIndex].Contacts[contactNum].CallType;

                // Knob assignments refer to contacts by name, so every knob showing this contact
                // gets the new ID. Group and multigroup contacts also update the registration
                // group ID.
                foreach (KnobAssignment KA in Cp.Zones[selectedZoneIndex].KnobAssignments)
                {
                    if (contactName == KA.ContactName)
                    {
                        KA.ContactCallId = (uint)numContactId.Value;

                        if ((ct == CallType.GROUP_CALL) || (ct == CallType.MULTIGROUP_CALL))
                        {
                            KA.RegistrationGroupCallId = (uint)numContactId.Value;
                        }
                    }
                }

                // need to update the one touch call associated with this contact
                foreach (OneTouchCall OTC in Cp.OneTouchCalls)
                {
                    if ((OTC.OneTouchCallZoneIndex == selectedZoneIndex) &&
                        (OTC.OneTouchCallContactIndex == (contactNum)))
                    {
                        OTC.OneTouchCallContactCallId = (uint)numContactId.Value;
                    }
                }
            }
            else
            {
                MessageBox.Show("Error: Call ID must not be same as Multi Group Call ID.", "Error!");
                // Putting the stored ID back changes Value, which raises this handler again with
                // the stored ID.
                numContactId.Value = Cp.Zones[selectedZoneIndex].Contacts[contactNum].CallId;
            }
        }

        /// <summary>
        /// Same blank-text restore as the table version, for the single-contact call ID control.
        /// </summary>
        private void numContactId_Validating(object sender, CancelEventArgs e)
        {
            NumericUpDown numContactId = sender as NumericUpDown;
            if (numContactId.Text == "")
            {
                numContactId.Text = numContactId.Value.ToString();
            }
        }

        /// <summary>
        /// Commits a call ID edited in the single-contact view. It is skipped while
        /// ignoreCallIdUpdates is set, which lets code load a value without recording or
        /// propagating it.
        /// </summary>
        private void numContactId_ValueChanged(object sender, EventArgs e)
        {
            if (ignoreCallIdUpdates == false)
            {
                if (!undoEngine.PauseEngine)
                {
                    undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(),
                        treeViewCodeplug.SelectedNode.Name.Clone());
                }

                NumericUpDown numContactId = sender as NumericUpDown;
                // The contact is looked up by the selected tree node's text, which must equal the
                // contact's name.
                Contact c = Cp.Zones[selectedZoneIndex].GetContact(treeViewCodeplug.SelectedNode.Text);
                if (CheckCallId(numContactId))
                {
                    Cp.Zones[selectedZoneIndex].Contacts[c.ContactIndex].CallId = (uint)numContactId.Value;
                    // The name and call type are read through selectedContactIndex. It must point
                    // at the same contact as the tree lookup above, or another contact's knobs and
                    // one-touch calls would be updated.
                    string contactName = Cp.Zones[selectedZoneIndex].Contacts[selectedContactIndex].ContactName;
                    CallType ct = (CallType)Cp.Zones[selectedZoneIndex].Contacts[selectedContactIndex].CallType;

                    foreach (KnobAssignment KA in Cp.Zones[selectedZoneIndex].KnobAssignments)
                    {
                        if (contactName == KA.ContactName)
                        {
                            KA.ContactCallId = (uint)numContactId.Value;

                            if ((ct == CallType.GROUP_CALL) || (ct == CallType.MULTIGROUP_CALL))
                            {
                                KA.RegistrationGroupCallId = (uint)numContactId.Value;
                            }
                        }
                    }

                    // need to update the one touch call associated with this contact
                    foreach (OneTouchCall OTC in Cp.OneTouchCalls)
                    {
                        if ((OTC.OneTouchCallZoneIndex == selectedZoneIndex) && (OTC.OneTouchCallContactIndex == selectedContactIndex))
                        {
                            OTC.OneTouchCallContactCallId = (uint)numContactId.Value;
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Error: Call ID is not able to be same as Multi Group Call ID.", "Error!");
                    numContactId.Value = Cp.Zones[selectedZoneIndex].Contacts[c.ContactIndex].CallId;
                }
            }
        }

        /// <summary>
        /// Records the name shown when editing starts. The Leave handler compares against it, and
        /// the validators use it as the old name.
        /// </summary>
        private void txtContactName_Enter(object sender, EventArgs e)
        {
            TextBox tbContactName = sender as TextBox;
            previousContactName = tbContactName.Text;
        }

        private void txtContactName_Leave(object sender, EventArgs e)
        {
            TextBox tbContactName = sender as TextBox;
            // Validation runs only when the text actually changed, so focusing and leaving without
            // editing never triggers a duplicate or length warning.
            if (tbContactName.Text != previousContactName)
            {
                ValidateContactName(tbContactName, false);
            }
        }

        private void txtContactsTableContactName_Enter(object sender, EventArgs e)
        {
            TextBox tbContactName = sender as TextBox;
            previousContactName = tbContactName.Text;
        }

        /// <summary>
        /// The old name is copied before validation because the validators may reset the text box.
        /// Edits made while ignoreContactNameUpdates is set are ignored.
        /// </summary>
        private void txtContactsTableContactName_Leave(object sender, EventArgs e)
        {
            string oldContactName = previousContactName;

            if (ignoreContactNameUpdates == false)
            {
                TextBox tbContactName = sender as TextBox;

                if (tbContactName.Text != oldContactName)
                {
                    // The validator renames the tree node and knob references but not the contact
                    // itself. The contact is found by its old name and renamed here afterwards.
                    if (ValidateContactsTableContactName(tbContactName, true))
                    {
                        Contact c = Cp.Zones[selectedZoneIndex].GetContact(oldContactName);
                        c.ContactName = tbContactName.Text;
                    }
                }
            }
        }

        /// <summary>
        /// Checks a new contact name from the table: 1-16 characters, not blank after trimming, and
        /// unused in the selected zone. On success it records undo and renames the matching tree
        /// node and knob references. It returns true only on success.
        /// </summary>
        private bool ValidateContactsTableContactName(TextBox tb, bool updateOnTable)
        {
            string oldContactName = previousContactName;
            bool validatedSuccess = false;
            bool matchingContactFound = false;
            string testContactName = tb.Text;


            if ((tb.Text.Trim().Length == 0) || (tb.Text.Length > 16))
            {
                // Undo reverts the text box's last edit, so the box shows its earlier text when
                // the message appears.
                tb.Undo();
                MessageBox.Show("Unable to rename.  Alias must be 1 to 16 characters.");
            }
            else
            {
                // make sure contact name doesn't already exist
                foreach (Contact c in Cp.Zones[selectedZoneIndex].Contacts)
                {
                    if (c.ContactName == testContactName)
                    {
                        MessageBox.Show((tb.Text + " already exists."));
                        tb.Text = oldContactName;
                        matchingContactFound = true;
                        break;
                    }
                }

                if (!matchingContactFound)
                {
                    if (!undoEngine.PauseEngine)
                    {
                        undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(),
                            treeViewCodeplug.SelectedNode.Name.Clone());
                    }

                    if (!updateOnTable)
                    {
                        treeViewCodeplug.SelectedNode.Text = testContactName;
                    }
                    else
                    {
                        // The selected node is searched by Name across the whole tree. Its child
                        // whose text is the old name gets the new text, because node names are
                        // index-based and cannot be used to find the contact.
                        TreeNode[] tn = treeViewCodeplug.Nodes.Find(treeViewCodeplug.SelectedNode.Name, true);
                        TreeNodeCollection contactsNodes = tn[0].Nodes;
                        // name of the node is based on index, so below is needed to set updated name
                        foreach (TreeNode node in contactsNodes)
                        {
                            if (node.Text == oldContactName)
                            {
                                node.Text = testContactName;
                                break;
                            }
                        }
                    }

                    // A knob can use the contact both as its contact and as its registration
                    // group, so both fields are checked independently. Example: renaming "Call2"
                    // to "Ops" updates every knob field that held "Call2".
                    foreach (KnobAssignment KA in Cp.Zones[selectedZoneIndex].KnobAssignments)
                    {
                        if (KA.ContactName == oldContactName)
                        {
                            KA.ContactName = tb.Text;
                        }
                        if (KA.RegistrationGroupName == oldContactName)
                        {
                            KA.RegistrationGroupName = tb.Text;
                        }
                    }

                    validatedSuccess = true;
                }
            }

            return validatedSuccess;
        }

        /// <summary>
        /// Renames a contact from the single-contact view. It applies the same 1-16 character rule,
        /// then renames the contact itself along with its tree node and knob references, and
        /// returns true on success.
        /// </summary>
        private bool ValidateContactName(TextBox tb, bool updateOnTable)
        {
            bool validatedSuccess = false;
            bool matchingContactFound = false;
            string oldContactName = "";
            string testContactName = tb.Text;

            if ((tb.Text.Trim().Length == 0) || (tb.Text.Length > 16))
            {
                tb.Undo();
                MessageBox.Show("Unable to rename.  Alias must be 1 to 16 characters.");
            }
            else
            {
                // The scan records the old name when it meets the contact named
                // previousContactName. It stops early if the new name equals that name, or reports
                // a duplicate when another contact already uses the new name.
                foreach (Contact c in Cp.Zones[selectedZoneIndex].Contacts)
                {
                    if (c.ContactName == previousContactName)
                    {
                        oldContactName = c.ContactName;
                    }
                    if (testContactName == oldContactName)
                    {
                        break;
                    }
                    else if (c.ContactName == testContactName)
                    {
                        MessageBox.Show(tb.Text + " already exists.");
                        tb.Text = previousContactName;
                        matchingContactFound = true;
                        break;
                    }
                }

                if (!matchingContactFound)
                {
                    if (!undoEngine.PauseEngine)
                    {
                        undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(),
                            treeViewCodeplug.SelectedNode.Name.Clone());
                    }

                    // Only the first contact still carrying the previous name is renamed.
                    foreach (Contact c in Cp.Zones[selectedZoneIndex].Contacts)
                    {
                        if (c.ContactName == previousContactName)
                        {
                            c.ContactName = tb.Text;
                            break;
                        }
                    }

                    // With updateOnTable false the selected node is assumed to be the contact
                    // itself, so its text is replaced directly.
                    if (!updateOnTable)
                    {
                        treeViewCodeplug.SelectedNode.Text = testContactName;
                    }
                    else
                    {
                        TreeNode[] tn = treeViewCodeplug.Nodes.Find(treeViewCodeplug.SelectedNode.Name, true);
                        TreeNodeCollection contactsNodes = tn[0].Nodes;
                        // name of the node is based on index, so below is needed to set updated name
                        foreach (TreeNode node in contactsNodes)
                        {
                            if (node.Text == oldContactName)
                            {
                                node.Text = testContactName;
                                break;
                            }
                        }
                    }

                    // Knob references are renamed using the old name found during the scan,
                    // matching both the contact and registration group fields.
                    foreach (KnobAssignment KA in Cp.Zones[selectedZoneIndex].KnobAssignments)
                    {
                        if (KA.ContactName == oldContactName)
                        {
                            KA.ContactName = tb.Text;
                        }
                        if (KA.RegistrationGroupName == oldContactName)
                        {
                            KA.RegistrationGroupName = tb.Text;
                        }
                    }
                    validatedSuccess = true;
                }
            }
            return validatedSuccess;
        }
    }
}
