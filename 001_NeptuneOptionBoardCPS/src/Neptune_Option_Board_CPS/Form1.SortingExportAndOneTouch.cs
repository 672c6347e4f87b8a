/*
 * Handles a group of Form1 editing events: the accessory dot-button pairs, sorting of contact and
 * zone tree nodes, the OTA frequency-file export, the save prompt on close, the site ID, the
 * one-touch call rows and their linked combo boxes, the frequency-file version and network ID, and
 * cutting, copying and pasting contacts. The handlers share Cp, FreqFile, undoEngine,
 * selectedZoneIndex and contactEditObject. Most of them first record an undo snapshot unless
 * undoEngine.PauseEngine is set, and only then change the model, so one undo step restores the
 * state from before the edit. In the one-touch code, 255 in the codeplug means "not set", and
 * combo index 0 means "None", so every stored index is the combo index minus one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Neptune_Option_Board_CPS
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Keeps the short and long presses of accessory 1's single-dot button consistent. Choosing
        /// EmergencyOn for one press forces EmergencyOff on the other, and the reverse. Setting the
        /// partner's SelectedItem runs the partner's handler, which then tries to select the value
        /// this box already holds. Choosing any other value resets the partner to "Unassigned"
        /// once. ignore1DotButtonsChanged stops the partner's handler from resetting this box in
        /// turn. Trace: short=EmergencyOn, long=EmergencyOff, flag false; the user picks another
        /// value for short, so the flag becomes true and long becomes Unassigned; long's handler
        /// sees the flag and leaves short alone.
        /// </summary>
        private void cbAcc1DotBtnShortMobile_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                // The snapshot is the cloned tree root plus the selected node's name, taken before
                // anything changes, so undo restores the value from before the edit; SelectedNode
                // must be non-null here.
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone());
            }

            if (cbAcc1DotBtnShortMobile.SelectedItem.Equals("EmergencyOn"))
            {
                cbAcc1DotBtnLongMobile.SelectedItem = "EmergencyOff";
                // Clearing the flag after an Emergency choice lets the next non-emergency choice
                // reset the partner again.
                ignore1DotButtonsChanged = false;
            }
            else if (cbAcc1DotBtnShortMobile.SelectedItem.Equals("EmergencyOff"))
            {
                cbAcc1DotBtnLongMobile.SelectedItem = "EmergencyOn";
                ignore1DotButtonsChanged = false;
            }
            else if (!ignore1DotButtonsChanged)
            {
                ignore1DotButtonsChanged = true;
                cbAcc1DotBtnLongMobile.SelectedItem = "Unassigned";
            }

            // The item text is parsed as a Codeplug.ButtonItemIndex name, so every combo item must
            // be an enum member name; the enum value must also fit in a byte, or Convert.ToByte
            // throws.
            Cp.Accessory1DotButtonShortPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbAcc1DotBtnShortMobile.SelectedItem.ToString()));
        }

        /// <summary>
        /// The long-press side of accessory 1, with the same coupling as the short-press handler
        /// and the same shared flag, so whichever box the user changes drives the other.
        /// </summary>
        private void cbAcc1DotBtnLongMobile_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone());
            }

            if (cbAcc1DotBtnLongMobile.SelectedItem.Equals("EmergencyOn"))
            {
                cbAcc1DotBtnShortMobile.SelectedItem = "EmergencyOff";
                ignore1DotButtonsChanged = false;
            }
            else if (cbAcc1DotBtnLongMobile.SelectedItem.Equals("EmergencyOff"))
            {
                cbAcc1DotBtnShortMobile.SelectedItem = "EmergencyOn";
                ignore1DotButtonsChanged = false;
            }
            else if (!ignore1DotButtonsChanged)
            {
                ignore1DotButtonsChanged = true;
                cbAcc1DotBtnShortMobile.SelectedItem = "Unassigned";
            }

            Cp.Accessory1DotButtonLongPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbAcc1DotBtnLongMobile.SelectedItem.ToString()));
        }

        /// <summary>
        /// The short-press handler for accessory 2. It follows the accessory 1 logic, but guards
        /// with its own flag, ignore2DotButtonsChanged, so the two accessories never block each
        /// other.
        /// </summary>
        private void cbAcc2DotBtnShortMobile_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone());
            }

            if (cbAcc2DotBtnShortMobile.SelectedItem.Equals("EmergencyOn"))
            {
                cbAcc2DotBtnLongMobile.SelectedItem = "EmergencyOff";
                ignore2DotButtonsChanged = false;
            }
            else if (cbAcc2DotBtnShortMobile.SelectedItem.Equals("EmergencyOff"))
            {
                cbAcc2DotBtnLongMobile.SelectedItem = "EmergencyOn";
                ignore2DotButtonsChanged = false;
            }
            else if (!ignore2DotButtonsChanged)
            {
                ignore2DotButtonsChanged = true;
                cbAcc2DotBtnLongMobile.SelectedItem = "Unassigned";
            }

            Cp.Accessory2DotButtonShortPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbAcc2DotBtnShortMobile.SelectedItem.ToString()));
        }

        /// <summary>
        /// The long-press handler for accessory 2. It mirrors its short-press partner through
        /// ignore2DotButtonsChanged.
        /// </summary>
        private void cbAcc2DotBtnLongMobile_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone());
            }

            if (cbAcc2DotBtnLongMobile.SelectedItem.Equals("EmergencyOn"))
            {
                cbAcc2DotBtnShortMobile.SelectedItem = "EmergencyOff";
                ignore2DotButtonsChanged = false;
            }
            else if (cbAcc2DotBtnLongMobile.SelectedItem.Equals("EmergencyOff"))
            {
                cbAcc2DotBtnShortMobile.SelectedItem = "EmergencyOn";
                ignore2DotButtonsChanged = false;
            }
            else if (!ignore2DotButtonsChanged)
            {
                ignore2DotButtonsChanged = true;
                cbAcc2DotBtnShortMobile.SelectedItem = "Unassigned";
            }

            Cp.Accessory2DotButtonLongPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbAcc2DotBtnLongMobile.SelectedItem.ToString()));
        }

        /// <summary>
        /// Rebuilds the selected contact list in the tree in call-type order 3, 0, 2, 1, 5, 4,
        /// keeping the codeplug order within each type. Example: contacts A(1), B(3), C(1) become
        /// B, A, C. Contacts whose CallType is none of these six values get no node. Only the tree
        /// is reordered; Cp.Zones[selectedZoneIndex].Contacts keeps its order.
        /// </summary>
        private void contactNodesSortByTypeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<string> type3Names = new List<string>();
            List<string> type0Names = new List<string>();
            List<string> type2Names = new List<string>();
            List<string> type1Names = new List<string>();
            List<string> type5Names = new List<string>();
            List<string> type4Names = new List<string>();

            foreach (Contact contact in Cp.Zones[selectedZoneIndex].Contacts)
            {
                switch (contact.CallType)
                {
                    case 3:
                        type3Names.Add(contact.ContactName);
                        break;
                    case 0:
                        type0Names.Add(contact.ContactName);
                        break;
                    case 2:
                        type2Names.Add(contact.ContactName);
                        break;
                    case 1:
                        type1Names.Add(contact.ContactName);
                        break;
                    case 5:
                        type5Names.Add(contact.ContactName);
                        break;
                    case 4:
                        type4Names.Add(contact.ContactName);
                        break;
                }
            }

            // Takes the first node anywhere in the tree whose Name equals the selected node's
            // Name, and uses its children as the contact nodes.
            TreeNode[] foundNodes = treeViewCodeplug.Nodes.Find(treeViewCodeplug.SelectedNode.Name, true);
            TreeNodeCollection contactNodes = foundNodes[0].Nodes;
            // The old nodes are cleared and new ones are made through addContactNode, so each
            // rebuilt node gets the Cut/Copy/Delete menu again.
            contactNodes.Clear();

            foreach (string name in type3Names)
            {
                addContactNode(name, contactNodes);
            }
            foreach (string name in type0Names)
            {
                addContactNode(name, contactNodes);
            }
            foreach (string name in type2Names)
            {
                addContactNode(name, contactNodes);
            }
            foreach (string name in type1Names)
            {
                addContactNode(name, contactNodes);
            }
            foreach (string name in type5Names)
            {
                addContactNode(name, contactNodes);
            }
            foreach (string name in type4Names)
            {
                addContactNode(name, contactNodes);
            }
        }

        /// <summary>
        /// Sorts the selected node's children by their text with the default string comparison.
        /// Duplicate names are kept. Only the tree changes; the codeplug contact order does not.
        /// </summary>
        private void contactNodesSortByNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode[] foundNodes = treeViewCodeplug.Nodes.Find(treeViewCodeplug.SelectedNode.Name, true);
            TreeNodeCollection contactNodes = foundNodes[0].Nodes;
            List<string> names = new List<string>(contactNodes.Count);

            foreach (TreeNode node in contactNodes)
            {
                names.Add(node.Text);
            }

            // The names are collected before Clear, because clearing drops the nodes the texts are
            // read from.
            names.Sort();
            contactNodes.Clear();

            foreach (string name in names)
            {
                addContactNode(name, contactNodes);
            }
        }

        /// <summary>
        /// Reorders only the zone nodes in the tree; this handler does not touch Cp.Zones.
        /// </summary>
        private void zonesSortByNameMenuItem_Click(object sender, EventArgs e)
        {
            SortZoneNodes();
        }

        /// <summary>
        /// Replaces the contents of Cp.Zones with clones of its zones, ordered by a comparer built
        /// with "ZoneAlias". After this runs, Cp.Zones holds only the clones, so any Zone object
        /// kept from before is no longer part of the codeplug.
        /// </summary>
        private void SortZoneCodeplug()
        {
            Zone[] zones = Cp.Zones.ToArray();
            ArrayList sortedZones = new ArrayList();

            foreach (Zone zone in zones)
            {
                sortedZones.Add(zone.Clone());
            }

            sortedZones.Sort(new Ralvotor.SCComparer("ZoneAlias"));
            Cp.Zones.Clear();

            foreach (Zone zone in sortedZones)
            {
                Cp.Zones.Add(zone);
            }
        }

        /// <summary>
        /// Reorders the children of the "NodeZones" node with a comparer built with "Text". Cloning
        /// copies each node with its subtree. After Clear only the clones remain in the tree, so
        /// old node references, such as a previously selected node, no longer point into it. Throws
        /// if no node named "NodeZones" exists.
        /// </summary>
        private void SortZoneNodes()
        {
            TreeNode[] foundNodes = treeViewCodeplug.Nodes.Find("NodeZones", true);
            TreeNodeCollection zoneNodes = foundNodes[0].Nodes;
            ArrayList sortedNodes = new ArrayList();

            foreach (TreeNode node in zoneNodes)
            {
                sortedNodes.Add(node.Clone());
            }

            sortedNodes.Sort(new Ralvotor.SCComparer("Text"));
            zoneNodes.Clear();

            foreach (TreeNode node in sortedNodes)
            {
                zoneNodes.Add(node);
            }
        }

        /// <summary>
        /// Only Text is set, so the node's Name stays empty, and a lookup by Name cannot find the
        /// node. The menu offers Cut, Copy and Delete, but not Paste.
        /// </summary>
        private void addContactNode(string name, TreeNodeCollection conNodeColl)
        {
            TreeNode node = new TreeNode();
            node.Text = name;
            node.ContextMenu = new ContextMenu();
            node.ContextMenu.MenuItems.Add("Cut", new EventHandler(contactCut_OnClick));
            node.ContextMenu.MenuItems.Add("Copy", new EventHandler(contactCopy_OnClick));
            node.ContextMenu.MenuItems.Add("Delete", new EventHandler(contactDelete_OnClick));
            conNodeColl.Add(node);
        }

        /// <summary>
        /// Exports the frequency file in OTA form, and writes a second CRC-format file next to it.
        /// The version word holds the major version in bits 15-13, the minor version in bits 12-10
        /// and the build in bits 9-0. Example: 0x2C05 gives major 1, minor 3 and build 5, so the
        /// suggested name is "OTA FILE - &lt;NetworkId&gt;_ver1_3_5". UpdateFreqFileVersion packs
        /// the word the same way.
        /// </summary>
        private void oTAFrequencyFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveDialog = new SaveFileDialog();
            int majorVersion = (FreqFile.Version & 0xE000) >> 13;
            int minorVersion = (FreqFile.Version & 0x1C00) >> 10;
            int buildVersion = FreqFile.Version & 0x3FF;

            saveDialog.FileName = string.Format("OTA FILE - {0}_ver{1}_{2}_{3}", FreqFile.NetworkId, majorVersion, minorVersion, buildVersion);
            saveDialog.Filter = "Network Frequency File (*.tfn)|*.tfn|All Files (*.*)|*.*";
            saveDialog.RestoreDirectory = true;

            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The OTA bytes are built in memory first, written to disk, and then decoded
                    // back into FreqFile from those same bytes. That decode happens before
                    // EncodeForOtaCRC, so the CRC file is built from FreqFile as it stands after
                    // the decode.
                    MemoryStream otaStream = new MemoryStream();
                    FreqFile.EncodeForOTA(otaStream);

                    // FileMode.Create overwrites an existing file of the same name.
                    FileStream otaFile = new FileStream(saveDialog.FileName, FileMode.Create);
                    byte[] otaBytes = otaStream.ToArray();
                    otaFile.Write(otaBytes, 0, otaBytes.Length);
                    otaFile.Flush();
                    otaFile.Close();

                    MemoryStream savedOtaStream = new MemoryStream(otaBytes);
                    FreqFile.DecodeFromSavedOTA(savedOtaStream);

                    // The companion file name is derived from the chosen path; if the user removes
                    // the "OTA FILE - " prefix, the CRC prefix is put before the chosen file name
                    // instead, so the OTA file just written is kept.
                    string crcPath = saveDialog.FileName.Replace("OTA FILE - ", "OTA CRC FORMAT - ");
                    if (crcPath == saveDialog.FileName)
                    {
                        crcPath = Path.Combine(Path.GetDirectoryName(saveDialog.FileName), "OTA CRC FORMAT - " + Path.GetFileName(saveDialog.FileName));
                    }
                    // The CRC file is also created with FileMode.Create, so an existing file at
                    // crcPath is replaced.
                    FileStream crcFile = new FileStream(crcPath, FileMode.Create);
                    MemoryStream crcStream = FreqFile.EncodeForOtaCRC();
                    byte[] crcBytes = crcStream.ToArray();
                    crcFile.Write(crcBytes, 0, crcBytes.Length);
                    crcFile.Flush();
                    crcFile.Close();
                }
                catch (Exception ex)
                {
                    // Any failure in the export is written to the error log only; the user sees no
                    // message.
                    Ralvotor.ErrLg.Write("Exception while exporting file: " + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Asks whether to save before the form closes. There is one prompt for the codeplug, for
        /// the frequency file, or for both, chosen by the undo engine's change flags. Yes saves the
        /// changed files, No closes without saving, and Cancel sets e.Cancel. A failed save also
        /// cancels the close. With no changes, the form closes without a prompt.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult result;

            // The frequency-file name is always rebuilt from FreqFile's network ID and version
            // fields, so the prompt names the file as its current values would.
            openedFr_filename = string.Format("{0}_ver{1}_{2}_{3}.tfn", FreqFile.NetworkId, FreqFile.MajorVer, FreqFile.MinorVer, FreqFile.BuildVer);

            if (openedFr_filename == "")
            {
                openedFr_filename = string.Format("{0}_ver{1}_{2}_{3}.tfn",
                    txtFreqFileNetworkId.Text,
                    numFreqFileMajorVersion.Value.ToString(),
                    numFreqFileMinorVersion.Value.ToString(),
                    numFreqFileBuildVersion.Value.ToString());
            }

            // An unnamed codeplug gets the next "UntitledN.cno" name for the prompt, and the
            // counter moves on each time one is used.
            if (openedCp_filename == "")
            {
                openedCp_filename = "Untitled" + untitle_count.ToString() + ".cno";
                untitle_count++;
            }

            if (undoEngine.bAnyChangeCpMade && undoEngine.bAnyChangeFrMade)
            {
                result = MessageBox.Show("Save changes to " + openedCp_filename + " and " + openedFr_filename + " ?", "GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Yes)
                {
                    // Because of the short-circuit, the frequency file is not saved when the
                    // codeplug save fails, and the close is cancelled.
                    if (!saveCodePlug() || !saveFrequencyFile())
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (undoEngine.bAnyChangeCpMade && !undoEngine.bAnyChangeFrMade)
            {
                result = MessageBox.Show("Save changes to " + openedCp_filename + " ?", "GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Yes)
                {
                    if (!saveCodePlug())
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (!undoEngine.bAnyChangeCpMade && undoEngine.bAnyChangeFrMade)
            {
                result = MessageBox.Show("Save changes to " + openedFr_filename + "?", "GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Yes)
                {
                    if (!saveFrequencyFile())
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Shows the given text in the status bar label.
        /// </summary>
        public void UpdateStatusBar(string s)
        {
            tssLblStatus.Text = s;
        }

        /// <summary>
        /// Applies a new site ID to the site whose position in FreqFile.Sites equals the selected
        /// tree node's index, so the node order must match the Sites order. ignoreSiteIdChange lets
        /// other code change the combo without running this handler. The combo text must parse as a
        /// byte, or Convert.ToByte throws.
        /// </summary>
        private void cbSiteId_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!ignoreSiteIdChange)
            {
                if (!undoEngine.PauseEngine)
                {
                    undoEngine.AddUndoEvent(FreqFile, treeViewFrequencies.Nodes[0].Clone(), treeViewFrequencies.SelectedNode.Name.Clone());
                }

                FreqFile.Sites[treeViewFrequencies.SelectedNode.Index].SiteId = Convert.ToByte(cbSiteId.Text);
                FreqFile.Sites[treeViewFrequencies.SelectedNode.Index].SiteName = "Site " + cbSiteId.Text;
                treeViewFrequencies.SelectedNode.Text = "Site " + cbSiteId.Text;
                lblSite.Text = "Site " + cbSiteId.Text;
                // Setting Name equal to the new Text keeps later lookups by name in step with the
                // shown label.
                treeViewFrequencies.SelectedNode.Name = treeViewFrequencies.SelectedNode.Text;
            }
        }

        /// <summary>
        /// Rebuilds the one-touch call table: a heading row, then a row for each of the six calls
        /// in Cp.OneTouchCalls. A null entry gets no row. Each row's combo boxes are filled and
        /// selected from the stored call. The zone, contact, call type and text message boxes are
        /// enabled only as far as the chain is set. Layout is suspended until all rows are added.
        /// </summary>
        private void UpdateOneTouchButtonControls(TableLayoutPanel table)
        {
            table.SuspendLayout();

            // Disposing a control removes it from table.Controls, so the loop runs backwards to
            // keep the remaining indices valid.
            for (int i = table.Controls.Count - 1; i >= 0; i--)
            {
                table.Controls[i].Dispose();
            }

            UserControlOneTouchCallHeadings headings = new UserControlOneTouchCallHeadings();
            headings.TabStop = false;
            table.Controls.Add(headings);

            // Cp.OneTouchCalls must have at least six entries, or the indexer throws.
            for (int callNumber = 1; callNumber <= 6; callNumber++)
            {
                UserControlOneTouchCall otcControl = new UserControlOneTouchCall();
                Zone zone = null;
                otcControl.TabStop = true;

                OneTouchCall otc = Cp.OneTouchCalls[callNumber - 1];
                if (otc == null)
                {
                    continue;
                }

                otcControl.oneTouchIndex = callNumber - 1;
                otcControl.OneTouchCallNumber = callNumber.ToString();

                List<string> items = new List<string>();
                items.Add("None");
                foreach (Zone z in Cp.Zones)
                {
                    items.Add(z.ZoneAlias);
                }
                otcControl.ZoneNamesItemList(items);

                // A stored contact of type 4 is reset to "unset" in the codeplug itself. Type 4
                // contacts are also left out of the contact lists below, so they can never be
                // shown as a choice. This change is not recorded as an undo event.
                if (otc.OneTouchCallContactType == 4)
                {
                    otc.OneTouchCallZoneIndex = 255;
                    otc.OneTouchCallContactIndex = 255;
                    otc.OneTouchCallCallType = 255;
                    otc.OneTouchCallTextMessageIndex = 255;
                    otc.OneTouchCallContactType = 255;
                    otc.OneTouchCallContactCallId = 0u;
                }

                if (otc.OneTouchCallZoneIndex == 255)
                {
                    otcControl.OneTouchCallZoneIndex = 0;
                    otcControl.OtcContactsEnable(false);
                    otcControl.OtcCallTypesEnable(false);
                    otcControl.OtcTextMsgsEnable(false);
                }
                else
                {
                    // Combo index 0 is "None", so stored zone index 2 is shown as combo index 3.
                    otcControl.OneTouchCallZoneIndex = (byte)(otc.OneTouchCallZoneIndex + 1);
                    otcControl.OtcContactsEnable(true);
                }

                items.Clear();
                items.Add("None");
                if (otc.OneTouchCallZoneIndex != 255)
                {
                    zone = Cp.Zones[otc.OneTouchCallZoneIndex];
                    foreach (Contact contact in zone.Contacts)
                    {
                        if (contact.CallType != 4)
                        {
                            items.Add(contact.ContactName);
                        }
                    }
                }
                otcControl.ContactNamesItemList(items);

                int contactIndex = otc.OneTouchCallContactIndex;
                if (contactIndex == 255)
                {
                    otcControl.OneTouchCallContactIndex = 0;
                    otcControl.OtcCallTypesEnable(false);
                    otcControl.OtcTextMsgsEnable(false);
                }
                else
                {
                    // The stored contact index refers to the zone's full Contacts list, including
                    // type 4 contacts. The combo list leaves those out, so the entry is selected
                    // by name and not by position.
                    Contact contact = Cp.Zones[zone.ZoneIndex].Contacts[contactIndex];
                    otcControl.ContactNamesSelItem(contact.ContactName);
                    otcControl.OtcCallTypesEnable(true);
                }

                items.Clear();
                items.Add("None");
                items.Add("Text Message");
                // "Private Call" and "Call Alert" are offered only for contact type 1. The stored
                // call type is the combo index minus one, so Text Message=0, Private Call=1 and
                // Call Alert=2.
                if (otc.OneTouchCallContactType == 1)
                {
                    items.Add("Private Call");
                    items.Add("Call Alert");
                }
                otcControl.CallTypesItemList(items);

                if (otc.OneTouchCallCallType == 255)
                {
                    otcControl.OneTouchCallTypeIndex = 0;
                }
                else
                {
                    otcControl.OneTouchCallTypeIndex = (byte)(otc.OneTouchCallCallType + 1);
                }

                // Combo index 1 is "Text Message", the only call type that enables the message
                // box.
                if (otcControl.OneTouchCallTypeIndex == 1)
                {
                    otcControl.OtcTextMsgsEnable(true);
                }
                else
                {
                    otcControl.OtcTextMsgsEnable(false);
                }

                items.Clear();
                items.Add("None");
                foreach (string textMessage in Cp.TextMessages)
                {
                    items.Add(textMessage);
                }
                otcControl.TextMessagesItemList(items);

                if (otc.OneTouchCallTextMessageIndex == 255)
                {
                    otcControl.OneTouchTextMessageIndex = 0;
                }
                else
                {
                    otcControl.OneTouchTextMessageIndex = (byte)(otc.OneTouchCallTextMessageIndex + 1);
                }

                // The handlers are supplied only after all initial indexes are set, so the setup
                // assignments above happen before the row has them.
                otcControl.AddOtcEventHandlers(
                    new EventHandler(cbOneTouchCallZoneName_SelectedIndexChanged),
                    new EventHandler(cbOneTouchCallContactName_SelectedIndexChanged),
                    new EventHandler(cbOneTouchCallType_SelectedIndexChanged),
                    new EventHandler(cbOneTouchTextMessageIndex_SelectedIndexChanged));
                // The heading row takes no tab stop, so the six call rows take tab indexes 2 to 7
                // in call order.
                otcControl.TabIndex = callNumber + 1;
                otcControl.TabStop = true;
                table.Controls.Add(otcControl);
            }

            table.ResumeLayout();
        }

        /// <summary>
        /// Handles a zone change in a one-touch row. The sender's direct parent must be the row
        /// control, or the cast throws. Choosing "None" clears every stored field of that call to
        /// 255, or 0 for the call ID, and disables the boxes that depend on it. Any other choice
        /// refills the contact list for that zone, without type 4 contacts, and stores the zone
        /// index.
        /// </summary>
        private void cbOneTouchCallZoneName_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            UserControlOneTouchCall otcControl = (UserControlOneTouchCall)comboBox.Parent;

            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone());
            }

            if (comboBox.SelectedIndex == 0)
            {
                otcControl.OneTouchCallContactIndex = 0;
                otcControl.OneTouchCallTypeIndex = 0;
                otcControl.OneTouchTextMessageIndex = 0;
                otcControl.OtcContactsEnable(false);
                otcControl.OtcCallTypesEnable(false);
                otcControl.OtcTextMsgsEnable(false);
                Cp.OneTouchCalls[otcControl.oneTouchIndex].OneTouchCallZoneIndex = 255;
                Cp.OneTouchCalls[otcControl.oneTouchIndex].OneTouchCallContactIndex = 255;
                Cp.OneTouchCalls[otcControl.oneTouchIndex].OneTouchCallContactType = 255;
                Cp.OneTouchCalls[otcControl.oneTouchIndex].OneTouchCallCallType = 255;
                Cp.OneTouchCalls[otcControl.oneTouchIndex].OneTouchCallContactCallId = 0u;
                Cp.OneTouchCalls[otcControl.oneTouchIndex].OneTouchCallTextMessageIndex = 255;
                return;
            }

            List<string> contactNames = new List<string>();
            contactNames.Add("None");
            Zone zone = Cp.Zones[comboBox.SelectedIndex - 1];
            foreach (Contact contact in zone.Contacts)
            {
                if (contact.CallType != 4)
                {
                    contactNames.Add(contact.ContactName);
                }
            }

            otcControl.ContactNamesItemList(contactNames);
            otcControl.OneTouchCallContactIndex = 0;
            otcControl.OtcContactsEnable(true);
            otcControl.OtcCallTypesEnable(false);
            otcControl.OtcTextMsgsEnable(false);
            // Combo index 3 is stored as zone index 2.
            Cp.OneTouchCalls[otcControl.oneTouchIndex].OneTouchCallZoneIndex = (byte)(comboBox.SelectedIndex - 1);
        }

        /// <summary>
        /// Handles a contact change in a one-touch row. "None" clears the contact, contact type,
        /// call type and message, and keeps the zone. Otherwise the contact is looked up by name in
        /// the row's zone. The stored index is its position in the zone's full Contacts list.
        /// Example: contacts A(type 0), B(type 4), C(type 1) give the list None, A, C. Picking C
        /// stores index 2 and type 1, which adds "Private Call" and "Call Alert".
        /// </summary>
        private void cbOneTouchCallContactName_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            UserControlOneTouchCall otcControl = (UserControlOneTouchCall)comboBox.Parent;

            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone());
            }

            if (comboBox.Text == "None")
            {
                otcControl.OtcCallTypesEnable(false);
                otcControl.OtcTextMsgsEnable(false);
                Cp.OneTouchCalls[otcControl.oneTouchIndex].OneTouchCallContactIndex = 255;
                Cp.OneTouchCalls[otcControl.oneTouchIndex].OneTouchCallContactType = 255;
                Cp.OneTouchCalls[otcControl.oneTouchIndex].OneTouchCallCallType = 255;
                Cp.OneTouchCalls[otcControl.oneTouchIndex].OneTouchCallContactCallId = 0u;
                Cp.OneTouchCalls[otcControl.oneTouchIndex].OneTouchCallTextMessageIndex = 255;
                return;
            }

            List<string> callTypes = new List<string>();
            callTypes.Add("None");
            callTypes.Add("Text Message");

            // The row's zone combo index minus one is the zone's index in Cp.Zones.
            int zoneIndex = otcControl.OneTouchCallZoneIndex - 1;
            Contact contact = Cp.Zones[zoneIndex].GetContact(comboBox.Text);
            if (contact.CallType == 1)
            {
                callTypes.Add("Private Call");
                callTypes.Add("Call Alert");
            }

            otcControl.CallTypesItemList(callTypes);
            otcControl.OneTouchCallTypeIndex = 0;
            otcControl.OtcCallTypesEnable(true);
            otcControl.OtcTextMsgsEnable(false);
            Cp.OneTouchCalls[otcControl.oneTouchIndex].OneTouchCallContactIndex = (byte)Cp.Zones[zoneIndex].Contacts.IndexOf(contact);
            Cp.OneTouchCalls[otcControl.oneTouchIndex].OneTouchCallContactType = (byte)contact.CallType;
            Cp.OneTouchCalls[otcControl.oneTouchIndex].OneTouchCallCallType = 0;
            // The contact's call ID is copied into the one-touch entry, so the call keeps its own
            // copy of the ID.
            Cp.OneTouchCalls[otcControl.oneTouchIndex].OneTouchCallContactCallId = contact.CallId;
        }

        /// <summary>
        /// Handles a call-type change in a one-touch row. Choosing "Text Message" (index 1) fills
        /// the message list and preselects the first message if any exist. Any other choice empties
        /// the list down to "None" and disables it.
        /// </summary>
        private void cbOneTouchCallType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            UserControlOneTouchCall otcControl = (UserControlOneTouchCall)comboBox.Parent;
            List<string> textMessages = new List<string>();
            textMessages.Add("None");

            if (comboBox.SelectedIndex == 1)
            {
                foreach (string textMessage in Cp.TextMessages)
                {
                    textMessages.Add(textMessage);
                }
                otcControl.TextMessagesItemList(textMessages);

                if (textMessages.Count > 1)
                {
                    otcControl.OneTouchTextMessageIndex = 1;
                }
                else
                {
                    otcControl.OneTouchTextMessageIndex = 0;
                }
                otcControl.OtcTextMsgsEnable(true);
            }
            else
            {
                otcControl.TextMessagesItemList(textMessages);
                otcControl.OneTouchTextMessageIndex = 0;
                otcControl.OtcTextMsgsEnable(false);
            }

            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone());
            }

            // The unchecked cast turns "None" (index 0) into (byte)(-1) = 255, the "unset" marker.
            // Text Message (index 1) is stored as 0.
            Cp.OneTouchCalls[otcControl.oneTouchIndex].OneTouchCallCallType = (byte)(comboBox.SelectedIndex - 1);
        }

        /// <summary>
        /// Stores the chosen text message as its position in Cp.TextMessages. "None" stores 255.
        /// Example: combo index 3 is stored as 2.
        /// </summary>
        private void cbOneTouchTextMessageIndex_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            UserControlOneTouchCall otcControl = (UserControlOneTouchCall)comboBox.Parent;

            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone());
            }

            if (comboBox.SelectedIndex == 0)
            {
                Cp.OneTouchCalls[otcControl.oneTouchIndex].OneTouchCallTextMessageIndex = 255;
                return;
            }

            Cp.OneTouchCalls[otcControl.oneTouchIndex].OneTouchCallTextMessageIndex = (byte)(comboBox.SelectedIndex - 1);
        }

        /// <summary>
        /// Each version box stores its value in FreqFile and then repacks the combined version word
        /// through UpdateFreqFileVersion.
        /// </summary>
        private void numFreqFileMajorVersion_ValueChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(FreqFile, treeViewFrequencies.Nodes[0].Clone(), treeViewFrequencies.SelectedNode.Name.Clone());
            }

            NumericUpDown numeric = sender as NumericUpDown;
            FreqFile.MajorVer = (int)numeric.Value;
            UpdateFreqFileVersion();
        }

        private void numFreqFileMinorVersion_ValueChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(FreqFile, treeViewFrequencies.Nodes[0].Clone(), treeViewFrequencies.SelectedNode.Name.Clone());
            }

            NumericUpDown numeric = sender as NumericUpDown;
            FreqFile.MinorVer = (int)numeric.Value;
            UpdateFreqFileVersion();
        }

        private void numFreqFileBuildVersion_ValueChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(FreqFile, treeViewFrequencies.Nodes[0].Clone(), treeViewFrequencies.SelectedNode.Name.Clone());
            }

            NumericUpDown numeric = sender as NumericUpDown;
            FreqFile.BuildVer = (int)numeric.Value;
            UpdateFreqFileVersion();
        }

        private void UpdateFreqFileVersion()
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(FreqFile, treeViewFrequencies.Nodes[0].Clone(), treeViewFrequencies.SelectedNode.Name.Clone());
            }

            // Packs the version word: the build takes bits 0-9, the minor version bits 10-12 and
            // the major version bits 13-15. Values that do not fit are masked, so a major version
            // of 9 is stored as 1. Example: major 1, minor 3 and build 5 give 0x2000 | 0x0C00 |
            // 0x0005 = 0x2C05.
            ushort version = (ushort)(FreqFile.BuildVer & 0x3FF);
            version |= (ushort)((FreqFile.MinorVer & 7) << 10);
            version |= (ushort)((FreqFile.MajorVer & 7) << 13);
            FreqFile.Version = version;
        }

        /// <summary>
        /// Accepts the network ID only when the trimmed text parses as a ushort no greater than
        /// 4095, the range of 12 bits. Any other text leaves the previous NetworkId in place and
        /// records no undo event.
        /// </summary>
        private void txtFreqFileNetworkId_TextChanged(object sender, EventArgs e)
        {
            ushort networkId = 0;
            if (txtFreqFileNetworkId.Text != string.Empty && ushort.TryParse(txtFreqFileNetworkId.Text.Trim(), out networkId) && networkId <= 4095)
            {
                if (!undoEngine.PauseEngine)
                {
                    undoEngine.AddUndoEvent(FreqFile, treeViewFrequencies.Nodes[0].Clone(), treeViewFrequencies.SelectedNode.Name.Clone());
                }
                FreqFile.NetworkId = networkId;
            }
        }

        /// <summary>
        /// Cut is done as a copy followed by a delete, both run with the same sender. The contact
        /// is therefore held in contactEditObject before it is removed.
        /// </summary>
        private void contactCut_OnClick(object sender, EventArgs e)
        {
            pasteToolStripMenuItem.Enabled = true;
            pre_do = "contact";
            contactCopy_OnClick(sender, e);
            contactDelete_OnClick(sender, e);
        }

        /// <summary>
        /// Clones the first contact in the selected zone whose name matches the selected node's
        /// text. If none matches, contactEditObject keeps whatever it held before.
        /// </summary>
        private void contactCopy_OnClick(object sender, EventArgs e)
        {
            pasteToolStripMenuItem.Enabled = true;
            pre_do = "contact";

            foreach (Contact contact in Cp.Zones[selectedZoneIndex].Contacts)
            {
                if (contact.ContactName == treeViewCodeplug.SelectedNode.Text)
                {
                    contactEditObject = (Contact)contact.Clone();
                    break;
                }
            }

            contactPasteToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Pastes the held contact into the selected zone. Call types 2, 4 and 5 are allowed at
        /// most once per zone, so a paste that would add a second one is refused with a message.
        /// contactEditObject must already have been set by a copy or cut.
        /// </summary>
        private void contactPaste_OnClick(object sender, EventArgs e)
        {
            if (contactEditObject.CallType == 2 && !ValidateCallTypeUnique(2, selectedZoneIndex))
            {
                MessageBox.Show("Unable to move.  Maximum of one Multigroup call per zone is allowed.");
                return;
            }

            if (contactEditObject.CallType == 4 && !ValidateCallTypeUnique(4, selectedZoneIndex))
            {
                MessageBox.Show("Unable to move.  Maximum of one Site All Call Voice per zone is allowed.");
                return;
            }

            if (contactEditObject.CallType == 5 && !ValidateCallTypeUnique(5, selectedZoneIndex))
            {
                MessageBox.Show("Unable to move.  Maximum of one Site All Call Text per zone is allowed.");
                return;
            }

            ReplicateContact(contactEditObject);
        }
    }
}
