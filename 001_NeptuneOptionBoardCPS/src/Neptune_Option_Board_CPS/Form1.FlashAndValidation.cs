/*
 * Loads the newest option-board firmware, boot-code and hex files into the XNL engine and starts a
 * flash. It also keeps numeric fields from being left blank and keeps the two member lists from
 * both holding a selection. It handles the two save-as menu items and reduces model numbers to
 * family strings. It clamps every channel's Tx and Rx frequency to the band that the model number
 * selects. GetNewestObFiles must succeed before FlashCPOB is called, because it fills
 * hexDataPayloads, binData, bootData, FirmwareVersion and BootcodeVersion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;

namespace Neptune_Option_Board_CPS
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Picks the newest .hex, .tfo and .tbf file by last write time from the OptionBoard\1.0B
        /// folder next to the common app-data path, then reads each one. If any of the three kinds
        /// is missing, indexing an empty array throws, the outer catch logs it, and false is
        /// returned. Each of the three reads has its own catch, so one failed read still lets the
        /// other two run, but the result is false.
        /// </summary>
        private bool GetNewestObFiles()
        {

            bool BinaryRead = true;
            FileInfo ObHexFileInfo;
            FileInfo ObTfoFileInfo;
            FileInfo ObTbfFileInfo;
            FileInfo[] Files = null;
            FileInfo[] TfoFiles = null;
            FileInfo[] TbfFiles = null;

            try
            {

                //find the latest firmware, tfo and tbf files
                string directoryInfo = Path.GetDirectoryName(Application.CommonAppDataPath);
                DirectoryInfo directory = new DirectoryInfo(directoryInfo + "\\OptionBoard\\1.0B");
                Files = directory.GetFiles("*.hex");
                TfoFiles = directory.GetFiles("*.tfo");
                TbfFiles = directory.GetFiles("*.tbf");

                ObHexFileInfo = Files[0];
                foreach (FileInfo file in Files)
                {
                    if (file.LastWriteTime > ObHexFileInfo.LastWriteTime)
                    {
                        ObHexFileInfo = file;
                    }
                }


                ObTfoFileInfo = TfoFiles[0];
                foreach (FileInfo file in TfoFiles)
                {
                    if (file.LastWriteTime > ObTfoFileInfo.LastWriteTime)
                    {
                        ObTfoFileInfo = file;
                    }
                }

                ObTbfFileInfo = TbfFiles[0];
                foreach (FileInfo file in TbfFiles)
                {
                    if (file.LastWriteTime > ObTbfFileInfo.LastWriteTime)
                    {
                        ObTbfFileInfo = file;
                    }
                }



                // Cleared first, so payloads from an earlier call are not mixed with this file's
                // chunks.
                xnlEngine.hexDataPayloads.Clear();


                #region read the firmware file
                // A failure inside any one of the three file reads is logged, and the method
                // then returns false.
                try
                {

                    StreamReader sr = new StreamReader(new FileStream(ObHexFileInfo.FullName, FileMode.Open));

                    string s1 = "";
                    string s2 = "";
                    bool keepGoing = true;
                    int k;

                    string appFileString;
                    byte[] appBytes;
                    using (sr)
                    {
                        // Joins the text lines into chunks of MAX_TEXT_MESSAGES lines and adds
                        // each chunk to hexDataPayloads as one byte array. When ReadLine returns
                        // null, the current chunk is still added, and then the loop stops. So a
                        // file whose line count is an exact multiple of the chunk size ends with
                        // an empty payload.
                        while (keepGoing)
                        {
                            s1 = "";

                            for (k = 0; k < MAX_TEXT_MESSAGES; k++)
                            {
                                s2 = sr.ReadLine();
                                if (s2 != null)
                                {
                                    s1 = s1 + s2;
                                }
                                else
                                {
                                    keepGoing = false;
                                }
                            }
                            appFileString = s1;
                            appBytes = new byte[appFileString.Length];
                            appBytes = SupportClass.ToByteArray(appFileString);
                            //append the byte array to the arraylist
                            xnlEngine.hexDataPayloads.Add(appBytes);

                        }
                    }

                }

                catch (Exception ex)
                {
                    Ralvotor.ErrLg.Write("Exception in init app file read: " + ex.ToString());
                    BinaryRead = false;

                }

                #endregion
                #region open file and store in firmware array
                try
                {


                    BinaryReader br = new BinaryReader(new FileStream(ObTfoFileInfo.FullName, FileMode.Open));


                    using (br)
                    {

                        // The header is 9 bytes: 1 skipped byte, 2 version bytes, 2 build bytes
                        // and 4 skipped bytes. What remains after it is the flash image.
                        int FlashSize = ((int)br.BaseStream.Length) - 9;

                        //skip over first byte in file
                        br.ReadByte();
                        //read the version bytes

                        ushort v1 = br.ReadByte();
                        ushort v2 = br.ReadByte();
                        byte[] xnlBuildVersionBytes = br.ReadBytes(2);
                        br.ReadBytes(4);
                        // The two build bytes are joined as decimal text, not as a 16-bit value.
                        // For example, bytes 1 and 23 give "123", which is 123. A pair such as 255
                        // and 255 gives "255255", which is too big for ushort. Convert then
                        // throws, and the catch turns that into a false result.
                        ushort fullVersion = Convert.ToUInt16(xnlBuildVersionBytes[0].ToString() + xnlBuildVersionBytes[1].ToString());
                        // Packs the version into 16 bits: the low 10 bits of the build number,
                        // then the low 3 bits of v2 at bits 10-12, then the low 3 bits of v1 at
                        // bits 13-15. With v1=1, v2=2 and build 123, the result is 123 + 2048 +
                        // 8192 = 10363.
                        ushort xnlPatchVersion = (ushort)(fullVersion & (ushort)0x3ff);
                        xnlPatchVersion |= (ushort)((v2 & 0x7) << 0xa);
                        xnlPatchVersion |= (ushort)((v1 & 0x7) << 13);
                        FirmwareVersion = xnlPatchVersion;

                        //save new bytes of next file into array
                        xnlEngine.binData = br.ReadBytes(FlashSize);

                    }
                }

                catch (Exception ex)
                {
                    Ralvotor.ErrLg.Write("Exception in file open: " + ex.ToString());
                    BinaryRead = false;
                }

                try
                {
                    // Same layout and version packing as the .tfo read above, but the result goes
                    // to BootcodeVersion and bootData.
                    BinaryReader sr = new BinaryReader(new FileStream(ObTbfFileInfo.FullName, FileMode.Open));

                    using (sr)
                    {

                        int FlashSize = ((int)sr.BaseStream.Length) - 9;

                        //skip over first byte in file
                        sr.ReadByte();
                        //read the version bytes

                        ushort v1 = sr.ReadByte();
                        ushort v2 = sr.ReadByte();
                        byte[] xnlBuildVersionBytes = sr.ReadBytes(2);
                        sr.ReadBytes(4);
                        ushort fullVersion = Convert.ToUInt16(xnlBuildVersionBytes[0].ToString() + xnlBuildVersionBytes[1].ToString());
                        ushort xnlPatchVersion = (ushort)(fullVersion & (ushort)0x3ff);
                        xnlPatchVersion |= (ushort)((v2 & 0x7) << 0xa);
                        xnlPatchVersion |= (ushort)((v1 & 0x7) << 13);
                        BootcodeVersion = xnlPatchVersion;

                        //save new bytes of next file into array
                        xnlEngine.bootData = sr.ReadBytes(FlashSize);

                    }
                }

                catch (Exception ex)
                {
                    Ralvotor.ErrLg.Write("Exception in file open: " + ex.ToString());
                    BinaryRead = false;
                }
                #endregion
            }
            catch (Exception ex)
            {
                Ralvotor.ErrLg.Write("Exception in GetNewestObFiles: " + ex.ToString());
                BinaryRead = false;

            }

            return BinaryRead;
        }

        /// <summary>
        /// The device menu is disabled while files are read. If the read fails or the warning is
        /// cancelled, the menu is enabled again. Once the user confirms and FlashCPOB is called,
        /// the menu is left disabled here.
        /// </summary>
        private void flashConnectPlusOptionBoardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DisableDeviceMenu();
            UpdateStatusBar("Reading files...");
            if (!GetNewestObFiles())
            {
                MessageBox.Show("Unable to access boot code and firmware files");
                UpdateStatusBar("");
                EnableDeviceMenu();
            }
            else
            {
                UpdateStatusBar("");
                DialogResult result = MessageBox.Show("Do not power down or disconnect the device during flash!", "WARNING!", MessageBoxButtons.OKCancel);
                if (result == DialogResult.OK)
                {
                    UpdateStatusBar("Please wait...");
                    xnlEngine.FlashCPOB();
                }
                else
                {
                    EnableDeviceMenu();
                }
            }
        }

        private void numMenuHangTime_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            NoBlanks(sender, e);
        }

        private void numZonePreferredSiteId_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            NoBlanks(sender, e);
        }

        private void numRssiPreferred_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            NoBlanks(sender, e);
        }

        private void numRssiMinimum_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            NoBlanks(sender, e);
        }

        private void numErHmDuration_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            NoBlanks(sender, e);
        }

        private void numErAttempts_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            NoBlanks(sender, e);
        }

        /// <summary>
        /// Shared by the numeric fields' Validating handlers. If the user clears the text, the text
        /// is set back from Value, so the field shows its current value and not a blank. The event
        /// is never cancelled.
        /// </summary>
        private void NoBlanks(object sender, System.ComponentModel.CancelEventArgs e)
        {
            NumericUpDown num = sender as NumericUpDown;

            if (num.Text == "")
            {
                num.Text = num.Value.ToString();

            }
        }



        /// <summary>
        /// Selecting in the available list clears the members list's selection. The ignore flag
        /// stops the members handler, which that Clear fires, from clearing this list's new
        /// selection in turn. The Add button is enabled only while something here is selected.
        /// </summary>
        private void listAvailable_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (!ignorelistAvailableChange)
            {
                ignorelistMembersChange = true;
                listMembers.SelectedItems.Clear();
                ignorelistMembersChange = false;
            }
            if (listAvailable.SelectedItems.Count > 0)
            {
                btnAdd.Enabled = true;
            }
            else
            {
                btnAdd.Enabled = false;
            }




        }

        /// <summary>
        /// Mirror of the available-list handler: a selection here clears the available list,
        /// guarded by ignorelistAvailableChange. Remove is enabled only while a member is selected.
        /// </summary>
        private void listMembers_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (!ignorelistMembersChange)
            {
                ignorelistAvailableChange = true;
                listAvailable.SelectedItems.Clear();
                ignorelistAvailableChange = false;
            }

            if (listMembers.SelectedItems.Count > 0)
            {
                btnRemove.Enabled = true;
            }
            else
            {
                btnRemove.Enabled = false;
            }

        }

        /// <summary>
        /// ignoreSaveAsCodeplug is set false only for the length of the save-as call and then set
        /// back to true.
        /// </summary>
        private void saveAsMaintainVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ignoreSaveAsCodeplug = false;
            saveAsCodeplugToolStripMenuItem1_Click(sender, e);
            ignoreSaveAsCodeplug = true;
        }



        private void saveAsUpgradeVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Switches the codeplug to the 10A version before the same save path runs, so the file
            // is written in that version.
            Cp.CodeplugVersion = Cp.CodeplugVersion10A;
            saveAsMaintainVersionToolStripMenuItem_Click(sender, e);

        }
        /// <summary>
        /// Shows and enables both save-as variants together, and sets ignoreSaveAsCodeplug to the
        /// same value.
        /// </summary>
        private void EnableSaveAsMenuItems(bool enable)
        {
            saveAsMaintainVersionToolStripMenuItem.Enabled = enable;
            saveAsMaintainVersionToolStripMenuItem.Visible = enable;
            saveAsUpgradeVersionToolStripMenuItem.Enabled = enable;
            saveAsUpgradeVersionToolStripMenuItem.Visible = enable;

            ignoreSaveAsCodeplug = enable;
        }

        private void treeViewCodeplug_MouseUp(object sender, MouseEventArgs e)
        {
            // Any mouse release in the tree ends the drag-drop state.
            DragDropInProgress = false;
        }
        /// <summary>
        /// Reduces both model numbers to a family string. Only the first comma-separated part of
        /// the codeplug model is used, and any "LA" or "MD" prefix is dropped from it. The
        /// connected model number gets no split or prefix strip. Both strings need at least 12
        /// characters, or Remove throws.
        /// </summary>
        private void CondenseModelFamilies()
        {
            string reee = Cp.RadioModelNumber;

            string[] strArray1 = reee.Split(new char[] { ',' });

            if (strArray1[0].StartsWith("LA") || strArray1[0].StartsWith("MD"))
            {
                strArray1[0] = strArray1[0].Remove(0, 2);
            }
            // Characters are removed from the highest index down, so each removal leaves the lower
            // indexes where they were. Indexes 11, 10, 9, 8, 7, 6 and 4 go, and 0-3, 5 and 12
            // onward stay. For example, "ABCDEFGHIJKLMN" becomes "ABCDFMN".
            CpRadioModelFamily = strArray1[0].Remove(11, 1);
            CpRadioModelFamily = CpRadioModelFamily.Remove(0xa, 1);
            CpRadioModelFamily = CpRadioModelFamily.Remove(9, 1);
            CpRadioModelFamily = CpRadioModelFamily.Remove(8, 1);
            CpRadioModelFamily = CpRadioModelFamily.Remove(7, 1);
            CpRadioModelFamily = CpRadioModelFamily.Remove(6, 1);
            CpRadioModelFamily = CpRadioModelFamily.Remove(4, 1);

            ConnectedRadioModelFamily = ConnectedRadioModelNumber.Remove(11, 1);
            ConnectedRadioModelFamily = ConnectedRadioModelFamily.Remove(0xa, 1);
            ConnectedRadioModelFamily = ConnectedRadioModelFamily.Remove(9, 1);
            ConnectedRadioModelFamily = ConnectedRadioModelFamily.Remove(8, 1);
            ConnectedRadioModelFamily = ConnectedRadioModelFamily.Remove(7, 1);
            ConnectedRadioModelFamily = ConnectedRadioModelFamily.Remove(6, 1);
            ConnectedRadioModelFamily = ConnectedRadioModelFamily.Remove(4, 1);
        }
        /// <summary>
        /// The fourth character of txtModelNum selects the band. T and X give 450-527, Q gives
        /// 403-470 and J gives 136-174 MHz for both Tx and Rx, and then all channels are clamped. U
        /// leaves the limits to LimitFreqRangeonUBand, which sets them per site.
        /// ignoreFreqValueChange is raised while the Minimum and Maximum values change.
        /// </summary>
        private void LimitFreqRanges()
        {
            // Changing Minimum or Maximum can change the controls' values. This flag lets the
            // value-change handlers tell that apart from a user edit.
            ignoreFreqValueChange = true;

            if (txtModelName.TextLength > 3)
            {
                switch (txtModelNum.Text.Substring(3, 1))
                {
                    case "T":
                    case "X":

                        numTxFreq.Minimum = numRxFreq.Minimum = 450;
                        numTxFreq.Maximum = numRxFreq.Maximum = 527;
                        LimitFreqRangeonBand();
                        ignoreFreqValueChange = false;
                        return;

                    case "U":
                        LimitFreqRangeonUBand();
                        break;

                    case "Q":
                        numTxFreq.Minimum = numRxFreq.Minimum = 403;
                        numTxFreq.Maximum = numRxFreq.Maximum = 470;
                        LimitFreqRangeonBand();
                        ignoreFreqValueChange = false;
                        return;

                    case "J":
                        numTxFreq.Minimum = numRxFreq.Minimum = 136;
                        numTxFreq.Maximum = numRxFreq.Maximum = 174;
                        LimitFreqRangeonBand();
                        ignoreFreqValueChange = false;

                        return;
                }
            }

        }

        /// <summary>
        /// Clamps each channel of each site into the current Tx and Rx limits. The limits are in
        /// MHz and are multiplied by 1,000,000 because channel frequencies are stored in Hz. For
        /// example, a 440 MHz Tx on the T band becomes 450,000,000. A value inside the range is
        /// left as it is.
        /// </summary>
        private void LimitFreqRangeonBand()
        {
            foreach (Site site1 in FreqFile.Sites)
            {
                for (int i = 0; i < MAX_CHANNELS_PER_SITE; i++)
                {
                    if (site1.Channels[i].TxFreq < (double)(numTxFreq.Minimum * 1000000))
                    {
                        site1.Channels[i].TxFreq = (double)(numTxFreq.Minimum * 1000000);
                    }
                    if (site1.Channels[i].TxFreq >
                        (double)(numTxFreq.Maximum * 1000000))
                    {
                        site1.Channels[i].TxFreq = (double)(numTxFreq.Maximum * 1000000);
                    }

                    if (site1.Channels[i].RxFreq < (double)(numRxFreq.Minimum * 1000000))
                    {
                        site1.Channels[i].RxFreq = (double)(numRxFreq.Minimum * 1000000);
                    }

                    if (site1.Channels[i].RxFreq >
                        (double)(numRxFreq.Maximum * 1000000))
                    {
                        site1.Channels[i].RxFreq = (double)(numRxFreq.Maximum * 1000000);
                    }
                }


            }
        }
        /// <summary>
        /// For each site, BandWidth 0 sets limits of Tx 806-870 and Rx 851-870 MHz, and
        /// DUAL_BAND_900 sets Tx 896-941 and Rx 935-941 MHz. Any other bandwidth keeps the limits
        /// from the previous site, or from before the call. That site's channels are then clamped
        /// as in LimitFreqRangeonBand. After the loop, the controls hold the last site's limits.
        /// </summary>
        private void LimitFreqRangeonUBand()
        {
            foreach (Site site1 in FreqFile.Sites)
            {
                // IndexOf finds site1 in the same list, so this reads the bandwidth of the site
                // being processed.
                if (FreqFile.Sites[FreqFile.Sites.IndexOf(site1)].BandWidth == 0)
                {
                    ignoreFreqValueChange = true;
                    numTxFreq.Minimum = 806;
                    numRxFreq.Minimum = 851;
                    numTxFreq.Maximum = 870;
                    numRxFreq.Maximum = 870;
                    ignoreFreqValueChange = false;
                }
                else if (FreqFile.Sites[FreqFile.Sites.IndexOf(site1)].BandWidth == FrequencyFile.Bandwidth.DUAL_BAND_900)
                {
                    ignoreFreqValueChange = true;
                    numTxFreq.Minimum = 896;
                    numRxFreq.Minimum = 935;
                    numTxFreq.Maximum = 941;
                    numRxFreq.Maximum = 941;
                    ignoreFreqValueChange = false;
                }
                for (int i = 0; i < MAX_CHANNELS_PER_SITE; i++)
                {
                    if (site1.Channels[i].TxFreq < (double)(numTxFreq.Minimum * 1000000))
                    {
                        site1.Channels[i].TxFreq = (double)(numTxFreq.Minimum * 1000000);
                    }
                    if (site1.Channels[i].TxFreq >
                        (double)(numTxFreq.Maximum * 1000000))
                    {
                        site1.Channels[i].TxFreq = (double)(numTxFreq.Maximum * 1000000);
                    }

                    if (site1.Channels[i].RxFreq < (double)(numRxFreq.Minimum * 1000000))
                    {
                        site1.Channels[i].RxFreq = (double)(numRxFreq.Minimum * 1000000);
                    }

                    if (site1.Channels[i].RxFreq >
                        (double)(numRxFreq.Maximum * 1000000))
                    {
                        site1.Channels[i].RxFreq = (double)(numRxFreq.Maximum * 1000000);
                    }
                }


            }
        }

        /// <summary>
        /// Disposes the designer's component container, if there is one, only on an explicit
        /// dispose. The base form then releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }


}
