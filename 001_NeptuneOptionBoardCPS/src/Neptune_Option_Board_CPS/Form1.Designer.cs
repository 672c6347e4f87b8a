using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Ralvotor;

namespace Neptune_Option_Board_CPS
{
    public partial class Form1 : Form
    {
        private void numErHmDuration_ValueChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone());
            }
            Cp.Zones[selectedZoneIndex].EmergencyHotMicDuration = (byte)numErHmDuration.Value;
        }

        private void chkErAlertTone_CheckedChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone());
            }
            Cp.Zones[selectedZoneIndex].EmergencyAlertTone = chkErAlertTone.Checked;
        }

        private void chkErCallIndication_CheckedChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone());
            }
            Cp.Zones[selectedZoneIndex].EmergencyCallIndication = chkErCallIndication.Checked;
        }

        private void tabPageZoneEmergency_Click(object sender, EventArgs e)
        {
            UpdateZoneEmergency(selectedZoneIndex);

            tabZone.SelectTab(3);
            panelEmergency.Enabled = true;
            panelScan.Enabled = false;
            panelZoneModel.Enabled = false;
            panelContacts.Enabled = false;
            panelKnobPositionsModel.Enabled = false;
        }

        private void tabPageZoneScan_Click(object sender, EventArgs e)
        {
            UpdateZoneScan(selectedZoneIndex);

            tabZone.SelectTab(4);
            panelEmergency.Enabled = false;
            panelScan.Enabled = true;
            panelZoneModel.Enabled = false;
            panelContacts.Enabled = false;
            panelKnobPositionsModel.Enabled = false;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            
            if (listAvailable.SelectedItems.Count > 0)
            {
                foreach (ListViewItem li in listAvailable.SelectedItems)
                {
                    listAvailable.Items.Remove(li);
                    listMembers.Items.Add(li);
                    li.Selected = false;
                    ScanKnobAssignment sl = new ScanKnobAssignment();
                    sl.ScanKnobPosition = Convert.ToByte(li.SubItems[1].Text);
                    Cp.Zones[selectedZoneIndex].ScanList.Add(sl);
                }
                if (listAvailable.SelectedItems.Count == 0)
                {
                    btnAdd.Enabled = false;
                }

            }
                                          
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            int scanRemoveCount = 0;
            if (listMembers.SelectedItems.Count > 0)
            {
                foreach (ListViewItem li in listMembers.SelectedItems)
                {
                    if (li.Tag.ToString() != "Reserved")
                    {
                        listMembers.Items.Remove(li);
                        listAvailable.Items.Add(li);
                        li.Selected = false;
                        foreach (ScanKnobAssignment i in Cp.Zones[selectedZoneIndex].ScanList)
                        {
                            if (i.ScanKnobPosition == Convert.ToByte(li.SubItems[1].Text))
                            {
                                Cp.Zones[selectedZoneIndex].ScanList.Remove(i);
                                break;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(li.Text + " cannot be removed.");
                        li.Selected = false;
                    }
                }
                foreach (ListViewItem li in listMembers.SelectedItems)
                {
                    if (li.Tag.ToString() != "Reserved")
                    {
                        scanRemoveCount++;
                    }
                }
                if (scanRemoveCount == 0)
                {
                    btnRemove.Enabled = false;
                }
                if (listAvailable.SelectedItems.Count > 0)
                {
                    btnAdd.Enabled = true;
                }
                
            }

        }

        private string GetFileName(string str)
        {
            string temp_str = str;
            string[] fileNameArr;
            fileNameArr = temp_str.Split(new string[] { "\\" }, StringSplitOptions.None);
            return fileNameArr[fileNameArr.Length - 1];
        }

        private bool saveCodePlug()
        {
            SaveFileDialog dlgSave = new SaveFileDialog();
            dlgSave.Filter = "Codeplug files (*.cno)|*.cno|All Files (*.*)|*.*";
            dlgSave.FilterIndex = 0;
            dlgSave.RestoreDirectory = true;
            dlgSave.InitialDirectory = @".\";
            dlgSave.FileName = openedCp_filename;

            String decryptedData = "";
            Boolean saveOK = false;
            if (dlgSave.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    if (CheckCodePlugFile())
                    {
                        decryptedData = Cp.ComposeXml();
                        string encryptedData = Cryptography.EncryptString(decryptedData, keyString);

                        using (StreamWriter writer = new StreamWriter(new FileStream(dlgSave.FileName, FileMode.Create)))
                        {
                            writer.Write(encryptedData);
                            writer.Flush();
                            saveOK = true;
                            undoEngine.bAnyChangeCpMade = false;
                        }
                        if (System.Diagnostics.Debugger.IsAttached)  //Create XML file for debug when a debugger is attached.
                        {
                            using (StreamWriter writer = new StreamWriter(new FileStream(dlgSave.FileName.Replace("cno", "xml"), FileMode.Create)))
                            {
                                writer.Write(decryptedData);//write raw data to XML for debug
                                writer.Flush();
                                saveOK = true;
                                undoEngine.bAnyChangeCpMade = false;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("Warning : Site All Call is not allowed as Registration Group when Emergency Revert Group is " +
                                    "configured for Selected Registration Talk Group ID.\n" +
                                    " Please choose a different Registration Group Name.");
                    }
                }
                catch (Exception e)
                {
                    ErrLg.Write("Exception while saving file: " + e.ToString());
                    saveOK = false;
                }
            }
            return saveOK;

        }

        private bool saveFrequencyFile()
        {
            SaveFileDialog dlgSave = new SaveFileDialog();
            Boolean saveOK = false;
            dlgSave.Filter = "Frequency files (*.tfn)|*.tfn|All Files (*.*)|*.*";
            dlgSave.FilterIndex = 0;
            dlgSave.RestoreDirectory = true;
            dlgSave.FileName = string.Format("{0}_ver{1}_{2}_{3}.tfn", FreqFile.NetworkId, FreqFile.MajorVer, FreqFile.MinorVer, FreqFile.BuildVer);
            if (FreqFile.MajorVer != 0 || FreqFile.MinorVer != 0 || FreqFile.BuildVer != 0)
            {
                if (dlgSave.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        if (FreqFile.isVersionDirty || MessageBox.Show("Warning! Frequency File version has not changed. Continue with save?", "Warning!",
                                                                       MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                        {
                            MemoryStream outStream = new MemoryStream();
                            FreqFile.EncodeForOTA(outStream);

                            FileStream fsOut = new FileStream(dlgSave.FileName, FileMode.Create);
                            byte[] data = new byte[outStream.Length];
                            outStream.Position = 0;
                            outStream.Read(data, 0, data.Length);

                            fsOut.Write(data, 0, data.Length);
                            fsOut.Flush();
                            fsOut.Close();
                            FFFILE_OPEN_STATUS = 1;
                            saveOK = true;
                           undoEngine.bAnyChangeFrMade = false;
                        }
                        else
                        {
                            MessageBox.Show("Error: Frequency File version must not be 0.0.0! Please modify the version number and try again.", "Error!");
                            saveOK = false;
                        }
                        FreqFile.ComposeXml();
                    }
                    catch (Exception e)
                    {
                        ErrLg.Write("Exception while saving file: " + e.ToString());
                        saveOK = false;
                    }
                }
            }
            else if(FreqFile.MajorVer == 0 && FreqFile.MinorVer == 0 && FreqFile.BuildVer == 0)
            {
                MessageBox.Show("Error: Frequency File version must not be 0.0.0! Please modify the version number and try again.", "Error!");
                saveOK = false;
            }
            return saveOK;

        }
        private void txtCodeplugNetworkId_TextChanged(object sender, EventArgs e)
        {
            ushort netId = 0;
            if (txtCodeplugNetworkId.Text != string.Empty)
            {
                bool isValid = ushort.TryParse(txtCodeplugNetworkId.Text.Trim(), out netId);
                if (isValid && netId >= 0 && netId <= 4095)
                {
                    if (!undoEngine.PauseEngine)
                    {
                        undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone());
                    }
                    Cp.NetworkId = netId;
                    txtZoneNetworkId.Text = netId.ToString();
                    txtFreqFileNetworkId.Text = txtCodeplugNetworkId.Text;
                }
                else
                {
                    MessageBox.Show("Invalid network ID: range is 0-4095");
                    txtCodeplugNetworkId.Focus();
                }
            }
            else
            {
                txtCodeplugNetworkId.Undo();
            }
        }

        private void txtZoneTblAlias_TextChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone());
            }
        }


        private void txtZoneAlias_TextChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone());
            }
        }

        private void txtContactsTableContactName_TextChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone());
            }
        }

        private void txtContactName_TextChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone());
            }
        }

        private void numPttTimeOutTimer_Leave(object sender, EventArgs e)
        {
            int remainder = 0, quotient = 0;
            fire_count++;
            uint typed;
            if (!uint.TryParse(numPttTimeOutTimer.Text.Trim(), out typed)) typed = (uint)numPttTimeOutTimer.Value;
            if (typed > numPttTimeOutTimer.Maximum) typed = (uint)numPttTimeOutTimer.Maximum;
            if ((typed) < numPttTimeOutTimer.Minimum)
            {
                numPttTimeOutTimer.Value = numPttTimeOutTimer.Minimum;
            }
            else if ((typed) > numPttTimeOutTimer.Minimum)
            {
                if (numPttTimeOutTimer.Value > (typed))
                {
                    remainder = (int)(numPttTimeOutTimer.Value % numPttTimeOutTimer.Increment);
                    quotient = (int)(numPttTimeOutTimer.Value / numPttTimeOutTimer.Increment);
                    if (remainder != 0)
                    { 
                        numPttTimeOutTimer.Value = (ushort)((int)numPttTimeOutTimer.Increment * quotient);
                    }                      
                }
                else if (numPttTimeOutTimer.Value < (typed))
                {
                    remainder = (int)((typed) % numPttTimeOutTimer.Increment);
                    quotient = (int)((typed) / numPttTimeOutTimer.Increment);
                    if (remainder != 0)
                    {
                        numPttTimeOutTimer.Value = (ushort)((int)numPttTimeOutTimer.Increment * quotient);
                    }
                }
                else
                {
                    remainder = (int)(numPttTimeOutTimer.Value % numPttTimeOutTimer.Increment);
                    quotient = (int)(numPttTimeOutTimer.Value / numPttTimeOutTimer.Increment);
                    if (remainder != 0)
                    { 
                        numPttTimeOutTimer.Value = (ushort)((int)numPttTimeOutTimer.Increment * quotient);
                    }                      
                }
            }
            Cp.Zones[selectedZoneIndex].PttTimeoutTime = (ushort)numPttTimeOutTimer.Value;
        }

        private void tabZone_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabZone.SelectedIndex == 0)
            {
                panelZoneModel.Enabled = true;
                panelContacts.Enabled = false;
                panelKnobPositionsModel.Enabled = false;
                panelEmergency.Enabled = false;
                panelScan.Enabled = false;
                tabPageZoneParameters_Click(sender, e);
            }
            else if (tabZone.SelectedIndex == 1)
            {
                panelZoneModel.Enabled = false;
                panelContacts.Enabled = true;
                panelKnobPositionsModel.Enabled = false;
                panelEmergency.Enabled = false;
                panelScan.Enabled = false;
                tabPageZoneContacts_Click(sender, e);
            }
            else if (tabZone.SelectedIndex == 2)
            {
                panelZoneModel.Enabled = false;
                panelContacts.Enabled = false;
                panelKnobPositionsModel.Enabled = true;
                panelEmergency.Enabled = false;
                panelScan.Enabled = false;
                tabPageZoneKnobPositions_Click(sender, e);
            }
            else if (tabZone.SelectedIndex == 3)
            {
                panelZoneModel.Enabled = false;
                panelContacts.Enabled = false;
                panelKnobPositionsModel.Enabled = false;
                panelEmergency.Enabled = true;
                panelScan.Enabled = false;

                tabPageZoneEmergency_Click(sender, e);
            }
            else if (tabZone.SelectedIndex == 4)
            {
                panelZoneModel.Enabled = false;
                panelContacts.Enabled = false;
                panelKnobPositionsModel.Enabled = false;
                panelEmergency.Enabled = false;
                panelScan.Enabled = true;

                tabPageZoneScan_Click(sender, e);
            }
            tabZone.BringToFront();
        }

        private void cbDfltEmerRvrtGrpId_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone());
            }
            // Selected Index got changed, so set new Index
            string[] valueStr = GetStringArr(Cp.DefaultRevertGroupList[cbDfltEmerRvrtGrpId.SelectedIndex].ValueMember, "|", "");
            if (valueStr.Length == 1)
            {
                Cp.RevertZoneIndex = byte.Parse(Cp.DefaultRevertGroupList[cbDfltEmerRvrtGrpId.SelectedIndex].ValueMember);
                Cp.RevertContactIndex = 0;
            }
            else
            {
                Cp.RevertZoneIndex = byte.Parse(valueStr[0]);
                Cp.RevertContactIndex = byte.Parse(valueStr[1]);
            }
           
        }

        private void UpdateCbDfltEmerRvrtGrpId()
        {
            cbDfltEmerRvrtGrpId.Items.Clear();

            // Default entry in list is always "None"
            Cp.DefaultRevertGroupList.Clear();
            DftRevertGroup dftRevGrp = new DftRevertGroup();
            dftRevGrp.DisplayMember = "None";
            dftRevGrp.ValueMember = 0xFF.ToString();
            Cp.DefaultRevertGroupList.Add(dftRevGrp);
            cbDfltEmerRvrtGrpId.Items.Add(dftRevGrp);

            // Next entry in list is always Multigroup
            if (Cp.MultiGroupId != default(uint))
            {
                DftRevertGroup dftRevGrp1 = new DftRevertGroup();
                dftRevGrp1.DisplayMember = "Multigroup";
                dftRevGrp1.ValueMember = REVERT_ZONE_MULTIGROUP.ToString();
                Cp.DefaultRevertGroupList.Add(dftRevGrp1);
                cbDfltEmerRvrtGrpId.Items.Add(dftRevGrp1);
            }

            int rvrtSelIndex = cbDfltEmerRvrtGrpId.Items.Count;

            //Get Rx/Tx talkgroup options 
            int contact_count;
            Contact cont;
            string concat_str;
            string dp_str;

            foreach (Zone z in Cp.Zones)
            {
                for (contact_count = 0; contact_count < z.Contacts.Count; contact_count++)
                {
                    cont = z.Contacts[contact_count];
                    if (cont.CallType == 0)
                    {

                        dp_str = z.ZoneAlias + ", " + cont.ContactName;
                        concat_str = z.ZoneIndex + "|" + contact_count + "|" + cont.CallId;
                        DftRevertGroup newDftRevGrp = new DftRevertGroup();
                        newDftRevGrp.DisplayMember = dp_str;
                        newDftRevGrp.ValueMember = concat_str;
                        Cp.DefaultRevertGroupList.Add(newDftRevGrp);
                        cbDfltEmerRvrtGrpId.Items.Add(newDftRevGrp);
                    }
                }
            }

            cbDfltEmerRvrtGrpId.DisplayMember = "displayMember";
            cbDfltEmerRvrtGrpId.ValueMember = "valueMember";

            if (Cp.RevertZoneIndex == 0xFF)
            {
                cbDfltEmerRvrtGrpId.SelectedIndex = 0;
            }
            else if (Cp.RevertZoneIndex == REVERT_ZONE_MULTIGROUP)
            {
                if (Cp.MultiGroupId != default(uint))
                {
                cbDfltEmerRvrtGrpId.SelectedIndex = 1;
            }
                else
                {
                    cbDfltEmerRvrtGrpId.SelectedIndex = 0;
                    Cp.RevertZoneIndex = 0xFF;
                    Cp.RevertContactIndex = 0;
                }
            }
            else
            {
                int i;
                string[] valueStr;
                for (i = rvrtSelIndex; i < Cp.DefaultRevertGroupList.Count; i++)
                {

                    valueStr = GetStringArr(Cp.DefaultRevertGroupList[i].ValueMember, "|", "");

                    if ((int.Parse(valueStr[0]) == Cp.RevertZoneIndex) && (int.Parse(valueStr[1]) == Cp.RevertContactIndex))
                    {
                        cbDfltEmerRvrtGrpId.SelectedIndex = i;
                        selectedDefaultRevertIndex = (byte)i;
                    }
                }
            }
        }

        /// <summary>
        /// Checks if Call ID is existing
        /// </summary>
        /// <param name="nud"></param>
        /// <returns></returns>
        bool CheckCallId(NumericUpDown nud)
        {
            bool result = true;
            foreach (Contact c in Cp.Zones[selectedZoneIndex].Contacts)
            {
                {
                    if (c.CallType == 2 && c.CallId == (uint)nud.Value)
                    { result = false; }
                }
            }
            return result;
        }

        private string[] GetStringArr(string str, string split_char, string split_char1)
        {
            string[] findSplitArr;
            if (split_char1 == "")
            {
                findSplitArr = str.Split(new string[] { split_char }, StringSplitOptions.None);
            }
            else
            {
                findSplitArr = str.Split(new string[] { split_char, split_char1 }, StringSplitOptions.None);
            }
            return findSplitArr;
        }

        /// <summary>
        /// Check if value is unique for contacts
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private bool CheckMultiGroupID(int val)
        {
            bool unqFlag = true;
            for (int zone_count = 0; zone_count < Cp.Zones.Count; zone_count++)
            {
                foreach (Contact c in Cp.Zones[zone_count].Contacts)
                {
                    if ((c.CallType == 0) && (c.CallId == val))
                    {
                        unqFlag = false;
                    }
                }
            }
            return unqFlag;
        }

        private void TextMessage_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox tb = sender as TextBox;
            UserControlTextMessage ucText = (UserControlTextMessage)tb.Parent;
            if (e.KeyChar == 13)
            {
                e.Handled = true;
            }
        }

        private string CheckMultiGroupAssignment()
        {
            string returnMatch = "";
            for (int zone_count = 0; zone_count < Cp.Zones.Count; zone_count++)
            {
                UpdateZoneEmergency((byte)zone_count);

                foreach (Contact c in Cp.Zones[zone_count].Contacts)
                {
                    if ((c.CallType == 2))
                    {
                        returnMatch = "con";
                        break;
                    }
                }

                foreach (KnobAssignment k in Cp.Zones[zone_count].KnobAssignments)
                {
                    if ((k.ContactCallType == 2))
                    {
                        returnMatch += "knob";
                        break;
                    }
                }

                if (Cp.RevertZoneIndex == REVERT_ZONE_MULTIGROUP)
                {
                    returnMatch += "revert";
                    break;
                }
            }
            return returnMatch;
        }

        private int CountOTASettings()
        {
            int maxOTAConfig = 0;
            for (int zone_count = 0; zone_count < Cp.Zones.Count; zone_count++)
            {
                if (Cp.Zones[zone_count].EnableOtaFileTransfer)
                {
                    maxOTAConfig = 1;
                    break;
                }
            }
            return maxOTAConfig;
        }

        private bool CheckAssignRevertGroup()
        {
            bool result = false;

            if (Cp.RevertZoneIndex != 255)
            {
                //Check Multigroup
                foreach (Contact a in Cp.Zones[selectedZoneIndex].Contacts)
                {
                    if (a.ContactName == treeViewCodeplug.SelectedNode.Text)
                    {
                        if ((a.CallType == 2) && (Cp.RevertZoneIndex == REVERT_ZONE_MULTIGROUP))
                        {
                            result = true;
                            break;
                        }
                        if ((a.CallType == 0) && (Cp.RevertContactIndex == a.ContactIndex)
                            && (Cp.RevertZoneIndex == selectedZoneIndex))
                        {
                            result = true;
                            break;
                        }


                    }
                }
            }
            return result;
        }

        private bool CheckZoneAssignRevert()
        {
            bool result = true;

            if (Cp.RevertZoneIndex != 255)
            {
                foreach (Zone z in Cp.Zones)
                {
                    if (z.ZoneAlias == treeViewCodeplug.SelectedNode.Text)
                    {
                        if ((z.ZoneAlias == treeViewCodeplug.SelectedNode.Text) && (Cp.RevertZoneIndex == Cp.Zones.IndexOf(z)))
                        {
                            result = false; //Revert to that specific Zone is Not Allowed, but revert to Multigroup is allowed
                            break;
                        }
                    }
                }
            }
            return result;
        }

        private bool CheckCodePlugFile()
        {
            bool result = true;

            if (Cp.Zones.Count > 0)
            {
                foreach (Zone z in Cp.Zones)
                {
                    foreach (KnobAssignment k in z.KnobAssignments)
                    {
                        foreach (Contact c in z.Contacts)
                        {
                            if (k.RegistrationGroupCallId == c.CallId && z.EmergencyRevertGroup == 0 && c.CallType == 4 && z.EmergencyType != 0)
                            {
                                result = false;
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }

        private void cbBandWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (actOnBandWidthChange)
            {
                DialogResult result = MessageBox.Show("If you change the band, the frequencies for this site are lost." +
               "\nDo you want to continue?", "CPCPS", MessageBoxButtons.YesNoCancel);
                if (result.Equals(DialogResult.Yes))
                {
                    FreqFile.Sites[selectedSiteIndex].Channels.Clear();
                    for (int i = 1; i <= MAX_CHANNELS_PER_SITE; i++)
                    {
                        Channel c = new Channel();
                        c.ChannelIndex = (byte)(i - 1);
                        if (cbBandWidth.SelectedIndex == cbBandWidth.Items.IndexOf("800MHz"))
                        {
                            c.TxFreq = 806000000;
                            c.RxFreq = 851000000;
                        }
                        else
                        {
                            c.TxFreq = 896000000;
                            c.RxFreq = 935000000;
                        }
                        FreqFile.Sites[selectedSiteIndex].Channels.Add(c);

                    }

                    if (cbBandWidth.SelectedIndex == cbBandWidth.Items.IndexOf("800MHz"))
                    {
                        FreqFile.Sites[selectedSiteIndex].BandWidth = FrequencyFile.Bandwidth.DUAL_BAND_800;
                    }
                    else if (cbBandWidth.SelectedIndex == cbBandWidth.Items.IndexOf("900MHz"))
                    {
                        FreqFile.Sites[selectedSiteIndex].BandWidth = FrequencyFile.Bandwidth.DUAL_BAND_900;
                    }
                    else
                    {
                        cbBandWidth.SelectedIndex = cbBandWidth.Items.IndexOf("800MHz");
                        FreqFile.Sites[selectedSiteIndex].BandWidth = FrequencyFile.Bandwidth.DUAL_BAND_800;
                    }
                }
                else
                {
                    actOnBandWidthChange = false;
                    if (FreqFile.Sites[selectedSiteIndex].BandWidth == FrequencyFile.Bandwidth.DUAL_BAND_800)
                    {
                        cbBandWidth.SelectedIndex = cbBandWidth.Items.IndexOf("800MHz");
                    }
                    else if (FreqFile.Sites[selectedSiteIndex].BandWidth == FrequencyFile.Bandwidth.DUAL_BAND_900)
                    {
                        cbBandWidth.SelectedIndex = cbBandWidth.Items.IndexOf("900MHz");
                    }
                    else
                    {
                        cbBandWidth.SelectedIndex = cbBandWidth.Items.IndexOf("800MHz");
                        FreqFile.Sites[selectedSiteIndex].BandWidth = FrequencyFile.Bandwidth.DUAL_BAND_800;
                    }
                    actOnBandWidthChange = true;
                }
            }
        }
        private bool CheckAssignRegistrationGroup()
        {
            bool result = false;
            
            foreach (Contact a in Cp.Zones[selectedZoneIndex].Contacts)
            {
                if (a.ContactName == treeViewCodeplug.SelectedNode.Text)
                {
                    foreach (KnobAssignment k in Cp.Zones[selectedZoneIndex].KnobAssignments)
                    {
                        if (k.ContactCallType == 1 && k.RegistrationGroupCallId == a.CallId)
                        {
                            result = true;
                            break;
                        }
                        
                    }                
                }
            }
            
            return result;
        }
        private void chkScan_CheckedChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone());
            }
            Cp.MenuScan = chkScan.Checked;
        }

        private void chkEditList_CheckedChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone());
            }
            Cp.MenuEditList = chkEditList.Checked;
        }

        private void MemberListDisplay(byte zoneIndex)
        {
            listMembers.BeginUpdate();
            listMembers.Items.Clear();
            ListViewItem item = new ListViewItem();
            item.Text = "Selected";
            item.Tag = "Reserved";
            ListViewItem.ListViewSubItem subitem = new ListViewItem.ListViewSubItem();
            subitem.Text = "0";
            item.SubItems.Add(subitem);
            listMembers.Items.Add(item);
            item = new ListViewItem();
            item.Text = "Site All Call";
            item.Tag = "Reserved";

            subitem = new ListViewItem.ListViewSubItem();
            subitem.Text = "1";
            item.SubItems.Add(subitem);
            listMembers.Items.Add(item);
            if (numMultiGroupId.Value > 0)
            {
                item = new ListViewItem();
                item.Text = "Multigroup";
                item.Tag = "Reserved";
                subitem = new ListViewItem.ListViewSubItem();
                subitem.Text = "2";
                item.SubItems.Add(subitem);
                listMembers.Items.Add(item);
            }
            for (int i = 0; i < Cp.Zones[zoneIndex].ScanList.Count; i++)
            {
                for (int j = 0; j < 16; j++) //Scan 
                {
                    if (Cp.Zones[zoneIndex].KnobAssignments[j].ContactIndex != 255 
                        && Cp.Zones[zoneIndex].KnobAssignments[j].ContactCallType == 0
                        && Cp.Zones[zoneIndex].ScanList[i].ScanKnobPosition == j)
                    {
                        item = new ListViewItem();
                        item.Text = Cp.Zones[zoneIndex].KnobAssignments[j].ContactName;
                        item.Tag = "Non-reserved";

                        subitem = new ListViewItem.ListViewSubItem();
                        subitem.Text = j.ToString();
                        item.SubItems.Add(subitem);
                        listMembers.Items.Add(item);

                    }
                }
            }

            listMembers.EndUpdate();
            listMembers.View = View.Details;
            if (listMembers.SelectedItems.Count > 0)
            {
                btnRemove.Enabled = true;
            }
            else
            {
                btnRemove.Enabled = false;
            }
        }

        private void AvailableListDisplay(byte zoneIndex)
        {
            listAvailable.BeginUpdate();
            listAvailable.Items.Clear();
            ListViewItem item;
            ListViewItem.ListViewSubItem subitem;
            for (int j = 0; j < 16; j++) //Scan 
            {
                if (Cp.Zones[zoneIndex].KnobAssignments[j].ContactIndex != 255
                         && Cp.Zones[zoneIndex].KnobAssignments[j].ContactCallType == 0)
                {
                    ListViewItem r = listMembers.FindItemWithText(Cp.Zones[zoneIndex].KnobAssignments[j].ContactName, false, 0, false);
                    
                    if (r == null || r.Tag.ToString()=="Reserved")
                    {
                        if (listAvailable.Items.Count == 0 || listAvailable.FindItemWithText(Cp.Zones[zoneIndex].KnobAssignments[j].ContactName, false, 0, false) == null)
                        {
                            item = new ListViewItem();
                            item.Text = Cp.Zones[zoneIndex].KnobAssignments[j].ContactName;
                            item.Tag = "Non-reserved";

                            subitem = new ListViewItem.ListViewSubItem();
                            subitem.Text = j.ToString();
                            item.SubItems.Add(subitem);
                            listAvailable.Items.Add(item);
                        }
                    }

                }
            }
            listAvailable.EndUpdate();
            listAvailable.View = View.Details;
            if (listAvailable.SelectedItems.Count > 0)
            {
                btnAdd.Enabled = true;
            }
            else
            {
                btnAdd.Enabled = false;
            }
        }
    }
}
