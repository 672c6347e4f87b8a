/*
 * Copies data between parts of the loaded codeplug (Cp) and the frequency file (FreqFile). It
 * pastes cloned contacts and zones, drags contacts between zones and repeater channels between
 * sites, and writes the loaded codeplug or frequency file to a second radio. It also keeps the
 * per-zone emergency and scan panels in step with the data. Each paste and drop changes both the
 * data model and the matching tree view, and several edits first take an undo snapshot through
 * undoEngine unless it is paused. The drag handlers share form state: ItemDrag records dragNode,
 * dragNodeType, CurrentEffect and the source indexes, and the later DragOver and DragDrop events
 * read them. Most zone handlers act on selectedZoneIndex, which DropContact and DropAllContacts
 * also overwrite.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;


namespace Neptune_Option_Board_CPS
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Pastes a clone of existingContact into the zone at selectedZoneIndex, both in Cp and
        /// under the tree node that is currently selected. That node is expected to be the zone's
        /// Contacts node, because the new node goes straight into its children. The capacity test
        /// runs first, so a full zone gets only the message box, with no clone and no undo
        /// snapshot.
        /// </summary>
        private void ReplicateContact(Contact existingContact)
        {
            bool addContact = true;

            if (Cp.Zones[selectedZoneIndex].ContactCount >= MAX_CONTACTS)
            {
                MessageBox.Show("Maximum number of contacts has been reached.");
                addContact = false;
            }

            if (addContact)
            {
                // Only the clone is renamed and added below, so existingContact itself is never
                // modified by this method and the same clipboard object can be pasted again.
                Contact contactObject = (Contact)existingContact.Clone();    // Deep Copy constructor

                // The lookup covers only the selected zone, so a name used in another zone is kept
                // as is. A duplicate within this zone gets the name from GetDefaultContactName
                // instead.
                if (ContactNameInUse(existingContact.ContactName) == true)     // If the contact name has been used before, change it
                {
                   contactObject.ContactName = GetDefaultContactName();
                }


                // The snapshot holds Cp, a clone of the whole tree from its root and the selected
                // node's name. It is taken before the list changes, so undoing returns to the
                // state before the paste.
                if (undoEngine.PauseEngine == false)
                {
                    undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone());
                }
                Cp.Zones[selectedZoneIndex].Contacts.Add(contactObject);			//Add the Contacts to selected Zone's Contacts List


                TreeNode[] nodeArray;
                TreeNodeCollection zonesCollection;
                TreeNode addZoneNode;

                // Find searches the whole tree recursively by key and the first hit is used; the
                // key is the selected node's own Name, so this resolves to the selected node or to
                // an earlier node with the same Name.
                nodeArray = treeViewCodeplug.Nodes.Find(treeViewCodeplug.SelectedNode.Name, true);               
                zonesCollection = nodeArray[0].Nodes;																			//Get the node collection of Contacts Node


                addZoneNode = new TreeNode(contactObject.ContactName);
                addZoneNode.ContextMenu = new ContextMenu();
                addZoneNode.ContextMenu.MenuItems.Add("Cut", new EventHandler(contactCut_OnClick));
                addZoneNode.ContextMenu.MenuItems.Add("Copy", new EventHandler(contactCopy_OnClick));
                addZoneNode.ContextMenu.MenuItems.Add("Delete", new EventHandler(contactDelete_OnClick));
                // The key is built from the possibly renamed contact, e.g. a clone renamed to a
                // default name gets Node followed by that default name, so later lookups by key
                // follow the displayed text.
                addZoneNode.Name = "Node" + contactObject.ContactName ;



                zonesCollection.Add(addZoneNode);													//Add "Contacts" Node to node collection
               
                // The table is refreshed for the same zone index the contact was added to, so the
                // new row appears there.
                UpdateContactsTable(selectedZoneIndex);		//Update contacts table

            }
        }

        // search for the contact name in the list
        private bool ContactNameInUse(string existingName)
        {
            // Exact, case-sensitive comparison over the selected zone's contacts only. It stops at
            // the first match and returns false for an empty zone.
            bool NameInUse = false;

            // Search all the contacts in the list.
            foreach (Contact contactItem in Cp.Zones[selectedZoneIndex].Contacts)
            {         
                if (contactItem.ContactName == existingName)
                {
                    NameInUse = true;
                    break;
                }
                else
                {
                    continue;
                }
            }        
            return NameInUse;
        }

        private void zoneCut_OnClick(object sender, EventArgs e)
        {

            pasteToolStripMenuItem.Enabled = true;
            pre_do = "zone";
            // Cut is copy followed by delete. The copy must run first so zoneEditObject holds a
            // clone before zoneDelete_OnClick removes the zone.
            zoneCopy_OnClick(sender, e);
            zoneDelete_OnClick(sender, e);
        }

        private void zoneCopy_OnClick(object sender, EventArgs e)
        {

            // The zone is found by comparing each alias with the selected node's text, and the
            // first match is cloned. If none matches, zoneEditObject keeps whatever it held
            // before, while paste is still enabled below.
            foreach (Zone zoneItem in Cp.Zones)
            {

                if (zoneItem.ZoneAlias == treeViewCodeplug.SelectedNode.Text)
                {

                    // Stored as a clone, so later edits to the zone's own fields do not reach what
                    // is pasted.
                    zoneEditObject = (Zone)zoneItem.Clone();
                    break;
                }
            }

            pasteToolStripMenuItem.Enabled = true;
            // pre_do records that the last copy was a zone; cut sets the same value before it
            // copies.
            pre_do = "zone";
            zonePasteToolStripMenuItem.Enabled = true;
        }

        private void zonePaste_OnClick(object sender, EventArgs e)
        {
            // zoneEditObject is set only by a zone copy or cut. ReplicateZone clones it again, so
            // one copied zone can be pasted several times.
            ReplicateZone(zoneEditObject);
        }

        private void ReplicateZone(Zone existingZone)
        {
            // Capacity is checked against the number of zones in Cp, not in the tree. When full,
            // nothing changes and only the message in the else branch is shown.
            if (Cp.Zones.Count < maxZonesPerNetwork)
            {
                Zone zoneObject;
                bool NameInUse;

                zoneObject = (Zone)existingZone.Clone();    // Deep Copy constructor

                TreeNode[] nodeArray;
                nodeArray = treeViewCodeplug.Nodes.Find("NodeZones", true);
                TreeNodeCollection zonesCollection = nodeArray[0].Nodes;                  
                // The new index equals the number of zone nodes already under NodeZones, e.g.
                // three existing zones give index 3. It is used below in the keys of the child
                // nodes, such as NodeContacts3.
                zoneObject.ZoneIndex = (byte)zonesCollection.Count;

                // The source zone's alias is tested against every zone. A clash gives a default
                // name; otherwise the alias is copied to the clone explicitly.
                NameInUse = ZoneNameInUse(existingZone.ZoneAlias);
                if (NameInUse == true)     // If the zone name has been used before, change it
                {
                    zoneObject.ZoneAlias = GetDefaultZoneName();
                }
                else
                {
                    zoneObject.ZoneAlias = existingZone.ZoneAlias;
                }


                // The snapshot precedes Cp.Zones.Add, so undo returns the list without the pasted
                // zone.
                if (undoEngine.PauseEngine == false)
                {
                    undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone());
                }
                Cp.Zones.Add(zoneObject);			//Add the newly created zone to Codeplug Datastructure list of zones
                 
                UpdateZonesTable();		            // Update Zones

                #region Build TreeNode for Zone
                TreeNode[] nodesArray;
                TreeNodeCollection collection;
                TreeNode addZoneNode;
                TreeNode addContactsNode;
               

                // This is the same NodeZones node whose child count set ZoneIndex, so the new zone
                // node is appended at position ZoneIndex in this collection.
                nodesArray = treeViewCodeplug.Nodes.Find("NodeZones", true);
                collection = nodesArray[0].Nodes;

                addZoneNode = new TreeNode(zoneObject.ZoneAlias);

                addZoneNode.ContextMenu = new ContextMenu();
                addZoneNode.ContextMenu.MenuItems.Add("Cut", new EventHandler(zoneCut_OnClick));
                addZoneNode.ContextMenu.MenuItems.Add("Copy", new EventHandler(zoneCopy_OnClick));
                addZoneNode.ContextMenu.MenuItems.Add("Delete", new EventHandler(zoneDelete_OnClick));


                // The Contacts node is added first, so it becomes the zone node's FirstNode;
                // DropAllContacts relies on this when it drops onto destinationNode.FirstNode. Its
                // key carries the zone index, and it uses the shared contextMenuStripContacts
                // menu.
                addContactsNode = new TreeNode();
                addContactsNode.Text = "Contacts";
                addContactsNode.Name = "NodeContacts" + zoneObject.ZoneIndex.ToString();
                addContactsNode.ContextMenuStrip = contextMenuStripContacts;
                addZoneNode.Nodes.Add(addContactsNode);

    		    TreeNode subNode;
                // One child per contact of the cloned zone, with the same Cut, Copy and Delete
                // menu that ReplicateContact builds. These child nodes get no Name key.
                foreach (Contact contactItem in zoneObject.Contacts)
                {
                    subNode = new TreeNode();
                    subNode.Text = contactItem.ContactName;

                    subNode.ContextMenu = new ContextMenu();
                    subNode.ContextMenu.MenuItems.Add("Cut", new EventHandler(contactCut_OnClick));
                    subNode.ContextMenu.MenuItems.Add("Copy", new EventHandler(contactCopy_OnClick));
                    subNode.ContextMenu.MenuItems.Add("Delete", new EventHandler(contactDelete_OnClick));
                    addContactsNode.Nodes.Add(subNode);
                }


                TreeNode addKnobPositionsNode;

                // The remaining sections follow in fixed order, Channel Selections, Emergency and
                // Scan, each keyed with its prefix plus the zone index.
                addKnobPositionsNode = new TreeNode();
                addKnobPositionsNode.Text = "Channel Selections";
                addKnobPositionsNode.Name = "NodeKnobPositions" + zoneObject.ZoneIndex.ToString();
                addZoneNode.Nodes.Add(addKnobPositionsNode);

                TreeNode addEmergencyNode;
                addEmergencyNode = new TreeNode();
                addEmergencyNode.Text = "Emergency";
                addEmergencyNode.Name = "NodeEmergency" + zoneObject.ZoneIndex.ToString();
                addZoneNode.Nodes.Add(addEmergencyNode);


                TreeNode addScanNode;
                addScanNode = new TreeNode();
                addScanNode.Text = "Scan";
                addScanNode.Name = "NodeScan" + zoneObject.ZoneIndex.ToString();
                addZoneNode.Nodes.Add(addScanNode);

                // The zone node is attached only after all its children exist, so it appears in
                // the tree complete.
                collection.Add(addZoneNode);

                #endregion

            }
            else
            {
                MessageBox.Show("Maximum number of zones has been reached.");
            }
        }



        // search for the Zone name in the list
        private bool ZoneNameInUse(string existingName)
        {
            // Exact, case-sensitive alias match across every zone in Cp. An empty zone list yields
            // false.
            bool NameInUse = false;

                // Search all the Zones in the list.
                foreach (Zone zoneItem in Cp.Zones)
                {
                    if (zoneItem.ZoneAlias == existingName)
                    {
                        NameInUse = true;
                        break;
                    }
                }
            return NameInUse;
        }



        /// <summary>
        /// Writes the loaded codeplug to a different radio of the same model family. The steps run
        /// in order: zone-group validation, connecting if needed, reading the radio's model and
        /// serial number, user confirmation, the compatibility checks, then one of three write
        /// paths. Once validation passes the device menu is disabled. Every branch that stops early
        /// re-enables it, while branches that reach WriteCodeplug leave it disabled here.
        /// </summary>
        private void cloneCodeplugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(ValidateZoneGroups())
            {
                DisableDeviceMenu();
                // A reconnect is tried when the handshake state is not DONE or the socket is down.
                // A failed try shows a message and re-enables the menu, and the rest runs only if
                // conMgmtState reads DONE afterwards.
                if (xnlEngine.conMgmtState != XnlEngine.ConMgmtState.DONE || xnlEngine.IsSockConnected == false)
                {
                    Console.WriteLine("Trying to connect...");
                    if (xnlEngine.TryConnect() != XnlEngine.ConMgmtState.DONE)
                    {
                        System.Windows.Forms.MessageBox.Show("Unable to connect to the radio.");
                        EnableDeviceMenu();
                    }
                }
    
                if (xnlEngine.conMgmtState == XnlEngine.ConMgmtState.DONE)
                {
                    // ReadModelNumber only starts the request. The answers are read from
                    // ConnectedRadioModelNumber and ConnectedRadioSerialNumber after the wait
                    // below.
                    xnlEngine.ReadModelNumber();    // allow cloning to a radio with the same radio model number and a different serial number

                    // Wait 1 second for the serial number and model number to come back
                    DateTime time;
                    time = DateTime.Now;

                    // Busy-waits about 1000 ms while Application.DoEvents keeps pumping window
                    // messages, so the form stays responsive. Whatever values the two fields hold
                    // after the wait are shown in the dialog.
                    while (DateTime.Now.Subtract(time).TotalMilliseconds <= 1000)
                    {
                        System.Windows.Forms.Application.DoEvents();
                    }

                    DialogResult result = System.Windows.Forms.MessageBox.Show(String.Format("Model Number: {0}, Serial Number: {1}", ConnectedRadioModelNumber, ConnectedRadioSerialNumber), "GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.OKCancel);
                    // Cancel only re-enables the menu; OK continues to the checks.
                    if (result == DialogResult.OK)
                    {
                        // Condense the model names (TFKD, THKD, AFKB, AHKB -> MA)
                        CondenseModelFamilies();

                       
                        // allow cloning to a radio with the same radio model number and a different serial number
                        if (ConnectedRadioModelFamily == CpRadioModelFamily && ConnectedRadioSerialNumber == Cp.RadioSerialNumber)
                        {
                            // Reached when both the family and the serial match the radio the
                            // codeplug came from, e.g. writing back to that same radio.
                            System.Windows.Forms.MessageBox.Show("Unable to clone.  Can not clone codeplug to radio that codeplug was read from.");
                            EnableDeviceMenu();
                            return;
                        }
                       

                       
                        // Model Compatibility check (Model Name must be the same; serial number must be different)
                        if (ConnectedRadioModelFamily != CpRadioModelFamily)
                        {
                            // Tested after the serial check, so a different family gives this
                            // message whatever the serial is. Only the same family with a
                            // different serial passes both tests.
                            System.Windows.Forms.MessageBox.Show("Unable to clone.  Model Number must be the same and Serial Number must be different.");
                            EnableDeviceMenu();
                            return;
                        }	

                        int otaSettingCount;
                        // A positive count sends the write through the warning path, which writes
                        // without the version upgrade offered in the else branch.
                        otaSettingCount = CountOTASettings();
                        if (otaSettingCount > 0)
                        {
                            DialogResult warningResult = System.Windows.Forms.MessageBox.Show("Cloning will not copy the OTA settings.  Do you wish to continue?", "WARNING!", MessageBoxButtons.YesNo);
                            if (warningResult == DialogResult.Yes)
                            {     
                                 // CheckCodePlugFile gates each of the three writes. When it
                                 // returns false, the same Site All Call warning is shown and
                                 // nothing is written.
                                 if(CheckCodePlugFile())
                                    {
                                       xnlEngine.WriteCodeplug(Cp, true);
                                    }
                                   else
                                            {
                                                MessageBox.Show("Warning : Site All Call is not allowed as Registration Group when Emergency Revert Group is configured for Selected Registration Talk Group ID.\n Please choose a different Registration Group Name.");
                                                EnableDeviceMenu();
                                            }
                            }
                            else
                            {
                                EnableDeviceMenu();
                            }
                        }
                        else
                        {
                            // Check for System Min Firmware Version and current Codeplug Version
                            if (Cp.FirmwareVersion >= MIN_1_0A_FIRMWARE_VERSION && Cp.CodeplugVersion < Cp.CodeplugVersion10A)
                            {
                                // update the codeplug
                                result = System.Windows.Forms.MessageBox.Show("Warning!  Writing this codeplug will upgrade it to the latest version.  Do you wish to continue?", "WARNING!", MessageBoxButtons.YesNo);
                                // An upgrade is offered only when the codeplug's firmware is at
                                // least MIN_1_0A_FIRMWARE_VERSION and its version is below
                                // CodeplugVersion10A. Declining cancels the clone rather than
                                // writing the old version.
                                if (result == DialogResult.Yes)
                                {
                                    if (CheckCodePlugFile())
                                    {
                                        // update the codeplug version
                                        Cp.CodeplugVersion = Cp.CodeplugVersionNewest;

                                        // Maintenance (major) release version number
                                        UInt16 major;
                                        // The version word packs three fields. For example, 0x2405
                                        // gives major 1 (0x2000 >> 13), minor 1 (0x0400 >> 10) and
                                        // micro 5, shown as 1.1.5.
                                        major = (UInt16)((Cp.CodeplugVersion & 0xE000) >> 13);   // bits 15..13
                                        // Significance (minor) release version number
                                        UInt16 minor;
                                        minor = (UInt16)((Cp.CodeplugVersion & 0x1C00) >> 10);   // bits 12..10
                                        // Micro(patch) release version number
                                        UInt16 micro;
                                        micro = (UInt16)((Cp.CodeplugVersion & 0x03FF));         // bits 9..0

                                        // Need the codeplug version in the GUI to be in sync with the current codeplug version.
                                        txtCpVer.Text = major.ToString() + "." + minor.ToString() + "." + micro.ToString();

                                        // The write happens after the version field and the text
                                        // box are updated, so the radio receives the newest
                                        // version number.
                                        xnlEngine.WriteCodeplug(Cp, true);
                                    }
                                   else
                                            {
                                                MessageBox.Show("Warning : Site All Call is not allowed as Registration Group when Emergency Revert Group is configured for Selected Registration Talk Group ID.\n Please choose a different Registration Group Name.");
                                                EnableDeviceMenu();
                                            }
                                }
                                else
                                {
                                    EnableDeviceMenu();
                                }
                            }
                            // Keep the current codeplug version; Just write it the same as it was.
                            else
                            {
                                // With no OTA settings and no upgrade needed, the codeplug is
                                // written with its version unchanged.
                                if(CheckCodePlugFile())
                                    {
                                        xnlEngine.WriteCodeplug(Cp, true);
                                    }
                                   else
                                            {
                                                MessageBox.Show("Warning : Site All Call is not allowed as Registration Group when Emergency Revert Group is configured for Selected Registration Talk Group ID.\n Please choose a different Registration Group Name.");
                                                EnableDeviceMenu();
                                            }
                            }
                        }
                    }
                    else
                    {
                        EnableDeviceMenu();
                    }
                }
            }
        }

        /// <summary>
        /// Writes the loaded frequency file to another radio, using the same connect, wait, confirm
        /// and model/serial checks as the codeplug clone. It has no zone validation and only one
        /// write path. The checks still compare against the codeplug's CpRadioModelFamily and
        /// Cp.RadioSerialNumber.
        /// </summary>
        private void cloneFrequenciesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DisableDeviceMenu();
            if (xnlEngine.conMgmtState != XnlEngine.ConMgmtState.DONE || xnlEngine.IsSockConnected == false)
            {
                Console.WriteLine("Trying to connect...");
                if (xnlEngine.TryConnect() != XnlEngine.ConMgmtState.DONE)
                {
                    System.Windows.Forms.MessageBox.Show("Unable to connect to the radio.");
                    EnableDeviceMenu();
                }
            }


            if (xnlEngine.conMgmtState == XnlEngine.ConMgmtState.DONE)
            {
                xnlEngine.ReadModelNumber();    // allow cloning to a radio with the same radio model number and a different serial number

                // 1-second delay between retrieving the model number and the serial number.  
                DateTime time;
                time = DateTime.Now;

                // Same one-second message-pumping wait as the codeplug clone, before the numbers
                // are displayed.
                while (DateTime.Now.Subtract(time).TotalMilliseconds <= 1000)
                {
                    System.Windows.Forms.Application.DoEvents();
                }

                DialogResult result = System.Windows.Forms.MessageBox.Show(String.Format("Model Number: {0}, Serial Number: {1}", ConnectedRadioModelNumber, ConnectedRadioSerialNumber), "Connected Device", MessageBoxButtons.OKCancel);
                if (result == DialogResult.OK)
                {
                    // Runs before the family comparisons below, which read
                    // ConnectedRadioModelFamily and CpRadioModelFamily.
                    CondenseModelFamilies();


                   
                    // allow cloning to a radio with the same radio model number and a different serial number

                    if (ConnectedRadioModelFamily == CpRadioModelFamily && ConnectedRadioSerialNumber == Cp.RadioSerialNumber)
                    {
                        System.Windows.Forms.MessageBox.Show("Unable to clone.  Can not clone frequency to radio that frequency was read from.");
                        EnableDeviceMenu();
                        return;
                    }
                   

                    // Model Compatibility check (Model Name must be the same; serial number must be different)
                    if (ConnectedRadioModelFamily != CpRadioModelFamily)
                    {
                        System.Windows.Forms.MessageBox.Show("Unable to clone.  Model Number must be the same and Serial Number must be different.");
                        EnableDeviceMenu();
                        return;
                    }	


                    // Only FreqFile is sent; Cp is not written here, and the device menu stays
                    // disabled on this path.
                    xnlEngine.WriteFrequencyFile(FreqFile);
                    
                }
                else
                {
                    EnableDeviceMenu();
                }

            }
        }

        /// <summary>
        /// Starts a drag in the codeplug tree. The undo snapshot is taken on every ItemDrag, before
        /// the node type is known, so even a node that cannot be dragged adds an undo entry.
        /// </summary>
        private void treeViewCodeplug_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            if (undoEngine.PauseEngine == false)
            {
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone());
            }
            DragDropInProgress = true;
            dragNode = (TreeNode)e.Item;

            // A right-button drag copies and any other button moves. CurrentEffect is kept in a
            // field so DragEnter, DragOver and DropContact use the same effect.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
                CurrentEffect = System.Windows.Forms.DragDropEffects.Copy;
            else
                CurrentEffect = DragDropEffects.Move;

            // Level 0 is excluded first because a root node has no Parent. A contact node sits
            // under its zone's Contacts node, so the grandparent's index is the zone; e.g. a
            // contact in the third zone gives prevZoneIndex 2.
            if ((dragNode.Level != 0) && (dragNode.Parent.Text == "Contacts"))
            {
                dragNodeType = 0;			// Contacts Node
                prevZoneIndex = (byte)(dragNode.Parent.Parent.Index);
                DoDragDrop(e.Item, CurrentEffect);
            }
            else if (dragNode.Text == "Contacts")
            {
                // Dragging the Contacts node itself carries every contact of its zone; its parent
                // is the zone node.
                dragNodeType = 1;			// Contacts Tag
                prevZoneIndex = (byte)dragNode.Parent.Index;
                DoDragDrop(e.Item, CurrentEffect);
            }
            else
            {
                // Other nodes get type 4 and DoDragDrop is not called, so no drag starts for them.
                dragNodeType = 4; // ZonesNode,GroupLists,LogicalChannel
            }
        }

        private void treeViewCodeplug_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            DragDropInProgress = false;
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false) == true)
            {
                Contact tmpCnct;

                TreeNode sourceNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");

                TreeView tv = ((TreeView)sender);
                // Drop coordinates are in screen space, so they are converted to tree client
                // coordinates before GetNodeAt finds the node under the cursor.
                Point pt = tv.PointToClient(new Point(e.X, e.Y));
                
                TreeNode destinationNode = ((TreeView)sender).GetNodeAt(pt);

                // Zones are compared by text. A whole-Contacts drag compares the target zone node
                // with the source's parent zone. A single contact compares the target's parent
                // zone with the source's grandparent zone. So a drop back into the source zone
                // does nothing.
                if ((dragNodeType == 1) ? (destinationNode.Text != sourceNode.Parent.Text) : (destinationNode.Parent.Text != sourceNode.Parent.Parent.Text))       // Do not allow dropping a contact in the same zone
                {                    
                    // The zone dropped on; a drop on another kind of node may give an index past
                    // the zones, and the branches below then leave it alone.
                    int destinationZoneIndex = (dragNodeType == 1) ? destinationNode.Index : destinationNode.Parent.Index;
                    // The capacity test applies to the destination zone; a full zone gets the
                    // message in the else branch and nothing changes.
                    if (destinationZoneIndex >= Cp.Zones.Count || Cp.Zones[destinationZoneIndex].Contacts.Count < MAX_CONTACTS)
                    {
                        // Contact being dragged
                        if ((destinationNode.Text == "Contacts") && (dragNodeType == 0))
                        {
                            // The dragged contact is fetched by name from the source zone. Call
                            // types 2, 4 and 5 may each appear once per zone, so if the
                            // destination already holds that type, the drop is aborted with a
                            // message.
                            tmpCnct = Cp.Zones[prevZoneIndex].GetContact(sourceNode.Text);
                            if ((tmpCnct.CallType == 2) && (ValidateCallTypeUnique(2, destinationNode.Parent.Index) == false))       // if multigroup call type
                            {
                                System.Windows.Forms.MessageBox.Show("Unable to copy or move.  Maximum of one Multigroup call per zone is allowed.");
                                return;
                            }
                            else if ((tmpCnct.CallType == 4) && (ValidateCallTypeUnique(4, destinationNode.Parent.Index) == false))       // if Site All Call voice call type
                            {
                                System.Windows.Forms.MessageBox.Show("Unable to copy or move.  Maximum of one Site All Call Voice per zone is allowed.");
                                return;
                            }
                            else if ((tmpCnct.CallType == 5) && (ValidateCallTypeUnique(5, destinationNode.Parent.Index) == false))       // if Site All Call text call type
                            {
                                System.Windows.Forms.MessageBox.Show("Unable to copy or move.  Maximum of one Site All Call Text per zone is allowed.");
                                return;
                            }
                            // After a successful drop the destination Contacts node becomes
                            // selected.
                            DropContact(sourceNode, destinationNode);
                            treeViewCodeplug.SelectedNode = destinationNode;


                        }
                        // All Contacts being dragged & dropped
                        else if ((destinationNode.Parent.Text == "Zones") && (dragNodeType == 1))
                        {
                            bool moveOk;
                            moveOk = true;
                            // Every contact of the source zone is checked against the destination
                            // before anything moves, so a conflict leaves both zones unchanged.
                            // The first conflicting contact ends the loop.
                            foreach (Contact contact in Cp.Zones[prevZoneIndex].Contacts)
                            {
                                tmpCnct = Cp.Zones[prevZoneIndex].GetContact(contact.ContactName);
                                if ((tmpCnct.CallType == 2) && (ValidateCallTypeUnique(2, destinationNode.Index) == false))       // if multigroup call type
                                {
                                    System.Windows.Forms.MessageBox.Show("Unable to copy or move.  Maximum of one Multigroup call per zone is allowed.");
                                    moveOk = false;
                                    break;
                                }
                                else if ((tmpCnct.CallType == 4) && (ValidateCallTypeUnique(4, destinationNode.Index) == false))       // if Site All Call voice call type
                                {
                                    System.Windows.Forms.MessageBox.Show("Unable to copy or move.  Maximum of one Site All Call Voice per zone is allowed.");
                                    moveOk = false;
                                    break;
                                }
                                else if ((tmpCnct.CallType == 5) && (ValidateCallTypeUnique(5, destinationNode.Index) == false))       // if Site All Call text call type
                                {
                                    System.Windows.Forms.MessageBox.Show("Unable to copy or move.  Maximum of one Site All Call Text per zone is allowed.");
                                    moveOk = false;
                                    break;
                                }
                            }
                            if (moveOk == true)
                            {
                                DropAllContacts(sourceNode, destinationNode);
                            }
                            // The zone node is selected whether or not the contacts were moved.
                            treeViewCodeplug.SelectedNode = destinationNode;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Maximum number of contacts has been reached.");
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when the given zone already holds a contact with this call type, and true
        /// otherwise. When Cp has no zones it returns true without indexing; otherwise zone must be
        /// a valid index into Cp.Zones.
        /// </summary>
        private bool ValidateCallTypeUnique(UInt16 callType, int zone)
        {
            bool Unique;
            Unique = true;

            if (Cp.Zones.Count > 0)
            {
                foreach (Contact contact in Cp.Zones[zone].Contacts)
                {
                    if (contact.CallType == callType)
                    {
                        Unique = false;
                        break;
                    }
                }
            }
            return Unique;
        }

        /// <summary>
        /// Moves or copies one contact into the zone that owns destinationNode. That node must be a
        /// zone's Contacts node, because its parent's index is taken as the zone. As a side effect,
        /// selectedZoneIndex switches to that zone.
        /// </summary>
        private void DropContact(TreeNode sourceNode, TreeNode destinationNode)
        {

            TreeNodeCollection destinationCollection;
            destinationCollection = destinationNode.Nodes;

            int destinationZoneIndex;
            destinationZoneIndex = destinationNode.Parent.Index;
            selectedZoneIndex = (byte)destinationZoneIndex;

            Contact tmpContact;
            // The contact is looked up in the source zone by the tree node's text, so node text
            // and contact name must match.
            tmpContact = Cp.Zones[prevZoneIndex].GetContact(sourceNode.Text);

            if (CurrentEffect == System.Windows.Forms.DragDropEffects.Move)
            {
               // In a move, the contact leaves the source list before it is renamed and added.
               // Copy adds a separate clone to the destination zone.
               Cp.Zones[prevZoneIndex].Contacts.Remove(tmpContact);     // Remove the contact from the master list if we are moving it
            }
            else
            {
               tmpContact = (Contact)tmpContact.Clone();
            }
            Contact tmpContact1;
            // This lookup runs after a move has removed the source contact. The code treats a
            // non-null ContactName on the result as the name being taken in the destination, and
            // then gives the moved or copied contact a default name.
            tmpContact1 = Cp.Zones[destinationZoneIndex].GetContact(sourceNode.Text);            
            if (tmpContact1.ContactName != null)
            {
              tmpContact.ContactName = GetDefaultContactName();
            }

            int prevContactIndex = tmpContact.ContactIndex;
            // ContactIndex becomes the position the contact takes at the end of the destination
            // list, e.g. 4 when the zone already holds four contacts.
            tmpContact.ContactIndex = (byte)Cp.Zones[destinationZoneIndex].Contacts.Count;

            Cp.Zones[destinationZoneIndex].Contacts.Add(tmpContact); 

            TreeNode Node;
            Node = new TreeNode(tmpContact.ContactName);

            Node.ContextMenu = new ContextMenu();
            Node.ContextMenu.MenuItems.Add("Cut", new EventHandler(contactCut_OnClick));
            Node.ContextMenu.MenuItems.Add("Copy", new EventHandler(contactCopy_OnClick));
            Node.ContextMenu.MenuItems.Add("Delete", new EventHandler(contactDelete_OnClick));

            // The node is appended after the list add, so its position under the Contacts node
            // matches the contact's index when tree and list were in step.
            destinationCollection.Add(Node);

            UpdateContactsTable((byte)destinationZoneIndex);
            destinationNode.Expand();

            // Only single-contact moves remove the source node and redirect references. With
            // dragNodeType 1 the source nodes stay in place, and DropAllContacts handles the
            // source zone afterwards.
            if ((CurrentEffect == System.Windows.Forms.DragDropEffects.Move) && (dragNodeType == 0))
            {
                sourceNode.Remove();

                // Remove the contact from the Channel Selections and update the call id's
                foreach (KnobAssignment knobIndex in Cp.Zones[prevZoneIndex].KnobAssignments)
                {
                    // sourceNode.Text is still readable after Remove. Every knob assignment in the
                    // source zone that named this contact is reset to the unassigned values below,
                    // including its registration group and RxOnly flag.
                    if (knobIndex.ContactName == sourceNode.Text)
                    {
                        knobIndex.ContactName = "Unassigned";
                        knobIndex.ContactCallId = 0;
                        knobIndex.ContactCallType = 0xFF;
                        knobIndex.RegistrationGroupName = "";
                        knobIndex.RegistrationGroupCallId = 0;
                        knobIndex.RxOnly = false;
                    }
                }

                // Update the One-Touch Call settings referring to this zone
                foreach (OneTouchCall otc in Cp.OneTouchCalls)
                {
                    // A one-touch call that pointed at the old zone and old contact index is
                    // redirected to the destination zone. Its contact index becomes the last child
                    // of the destination Contacts node, the node just added; e.g. four children
                    // after the add give index 3.
                    if (otc.OneTouchCallZoneIndex == prevZoneIndex && otc.OneTouchCallContactIndex == prevContactIndex)
                    {
                        otc.OneTouchCallZoneIndex = (byte)destinationZoneIndex;
                        otc.OneTouchCallContactIndex = (byte)(destinationNode.Nodes.Count - 1);
                    }
                }
            }
        }

        /// <summary>
        /// Moves or copies every contact of the source zone into the zone node destinationNode,
        /// dropping each onto that zone's first child, its Contacts node. Because dragNodeType is 1
        /// here, DropContact never removes source tree nodes, so iterating sourceNode.Nodes is not
        /// disturbed while the contacts leave the source list.
        /// </summary>
        private void DropAllContacts(TreeNode sourceNode, TreeNode destinationNode)
        {


            int destinationZoneIndex;
            destinationZoneIndex = destinationNode.Index;
            selectedZoneIndex = (byte)destinationZoneIndex;            

            TreeNodeCollection sourceCollection;
            sourceCollection = sourceNode.Nodes;           

            foreach (TreeNode node in sourceCollection)
            {
                DropContact(node, destinationNode.FirstNode); 
            }           

            UpdateContactsNodes(prevZoneIndex); // update the source node contacts collection           
            destinationNode.Expand();
        }

        private void treeViewCodeplug_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Entering the tree offers whatever effect ItemDrag chose; DragOver then narrows it
            // per target.
            e.Effect = CurrentEffect;
        }

        private void treeViewCodeplug_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false) == true)
            {

                TreeView tv = ((TreeView)sender);
                Point pt = tv.PointToClient(new Point(e.X, e.Y));
                TreeNode destinationNode = ((TreeView)sender).GetNodeAt(pt);

                // Individual contacts may be dropped on a Contacts node, all contacts on a zone
                if (destinationNode == null)
                {
                    // Over empty space there is no node, so the drop is refused.
                    e.Effect = DragDropEffects.None;
                }
                else if ((destinationNode.Text == "Contacts" && dragNodeType == 0) || (destinationNode.Parent != null && destinationNode.Parent.Text == "Zones" && dragNodeType == 1))
                {
                    // The Parent null check keeps root nodes from being dereferenced. Anything not
                    // accepted gets None, so Windows Forms raises no DragDrop over it.
                    e.Effect = CurrentEffect;
                }
                else
                    e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Frequency-tree counterpart of the codeplug drag, snapshotting FreqFile and its tree.
        /// Only a channel node under a Repeaters node starts a drag. Its grandparent's index is the
        /// site and its own index the channel, e.g. the second channel of the first site gives
        /// prevSiteIndex 0 and prevChanIndex 1.
        /// </summary>
        private void treeViewFrequencies_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            if (undoEngine.PauseEngine == false)
            {
                undoEngine.AddUndoEvent(FreqFile, treeViewFrequencies.Nodes[0].Clone(), treeViewFrequencies.SelectedNode.Name.Clone());
            }
            DragDropInProgress = true;
            dragNode = (TreeNode)e.Item;

            if ((dragNode.Level != 0) && (dragNode.Parent.Text == "Repeaters"))
            {
                dragNodeType = 2;			// Repeaters Node
                prevSiteIndex = (byte)(dragNode.Parent.Parent.Index);
                prevChanIndex = (byte)(dragNode.Index);
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    CurrentEffect = System.Windows.Forms.DragDropEffects.Copy;
                    DoDragDrop(e.Item, System.Windows.Forms.DragDropEffects.Copy);
                }
                else
                {
                    CurrentEffect = DragDropEffects.Move;
                    DoDragDrop(e.Item, DragDropEffects.Move);
                }
            }
            else
            {
                dragNodeType = 4;     // Frequency Node
            }
        }

        private void treeViewFrequencies_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            DragDropInProgress = false;
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false) == true)
            {

                TreeView tv = ((TreeView)sender);
                Point pt = tv.PointToClient(new Point(e.X, e.Y));
                TreeNode destinationNode = ((TreeView)sender).GetNodeAt(pt);

                // Copies a repeater channel's frequencies, color code and IsCc flag onto the
                // channel dropped on, which may be in another site. The destination site and
                // channel come from that node's grandparent index and its own index.
                if (destinationNode.Parent.Text == "Repeaters" && dragNodeType == 2)
                {
                    int destSiteIndex = destinationNode.Parent.Parent.Index; // find the site of the channel we're at
                    int destChanIndex = destinationNode.Index;

                    //if dragging to an empty channel, default the frequency by model band
                    if ((destChanIndex == 0) && (FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].TxFreq == 0) && (destChanIndex == 0) && (FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].RxFreq == 0))
                    {
                        // Defaults apply only when the target is the first channel of its site and
                        // the dragged channel has both frequencies at 0. The band is picked by the
                        // fourth character of model, e.g. 'T' sets both to 450 MHz; for any other
                        // character the target frequencies are left as they were.
                        if (model[3] == 'Q')
                        {
                            FreqFile.Sites[destSiteIndex].Channels[destChanIndex].TxFreq = 403.0e6;
                            FreqFile.Sites[destSiteIndex].Channels[destChanIndex].RxFreq = 403.0e6;
                        }
                        else if (model[3] == 'T')
                        {
                            FreqFile.Sites[destSiteIndex].Channels[destChanIndex].TxFreq = 450.0e6;
                            FreqFile.Sites[destSiteIndex].Channels[destChanIndex].RxFreq = 450.0e6;
                        }
                        else if (model[3] == 'J')
                        {
                            FreqFile.Sites[destSiteIndex].Channels[destChanIndex].TxFreq = 136.0e6;
                            FreqFile.Sites[destSiteIndex].Channels[destChanIndex].RxFreq = 136.0e6;
                        }
                        else if (model[3] == 'X') // FRS model defaults to 450Mhz
                        {
                            FreqFile.Sites[destSiteIndex].Channels[destChanIndex].TxFreq = 450.0e6;
                            FreqFile.Sites[destSiteIndex].Channels[destChanIndex].RxFreq = 450.0e6;
                        }
                    }
                    else // otherwise use the frequencies of what we dragged
                    {
                        FreqFile.Sites[destSiteIndex].Channels[destChanIndex].TxFreq = FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].TxFreq;
                        FreqFile.Sites[destSiteIndex].Channels[destChanIndex].RxFreq = FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].RxFreq;
                    }
                    // Color code and IsCc are copied in every case, the defaulted one included.
                    FreqFile.Sites[destSiteIndex].Channels[destChanIndex].ColorCode = FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].ColorCode;
                    FreqFile.Sites[destSiteIndex].Channels[destChanIndex].IsCc = FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].IsCc;

                    // A move then clears the source channel to zero frequencies, color code 0 and
                    // IsCc false; a copy leaves the source as it was.
                    if (CurrentEffect == System.Windows.Forms.DragDropEffects.Move)
                    {
                        FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].TxFreq = 0;
                        FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].RxFreq = 0;
                        FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].ColorCode = 0;
                        FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].IsCc = false;
                    }

                    treeViewFrequencies.SelectedNode = destinationNode;
                }
            }
        }

        private void treeViewFrequencies_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            e.Effect = CurrentEffect;
        }

        private void treeViewFrequencies_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false) == true)
            {
                TreeView tv = ((TreeView)sender);
                Point pt = tv.PointToClient(new Point(e.X, e.Y));
                TreeNode destinationNode = ((TreeView)sender).GetNodeAt(pt);

                // Accepts only channel nodes under Repeaters while a repeater drag (type 2) is
                // active. The null checks cover empty space and root nodes.
                if (destinationNode != null && destinationNode.Parent != null && destinationNode.Parent.Text == "Repeaters" && dragNodeType == 2)
                {
                    e.Effect = CurrentEffect;
                }
                else
                    e.Effect = DragDropEffects.None;
            }
        }

        #region Emergency Section

        /// <summary>
        /// Enables the dependent emergency controls for any type other than index 0, and always
        /// stores the index as the selected zone's EmergencyType. Unlike the revert-group and
        /// attempts handlers, it records no undo event.
        /// </summary>
        private void cbEmergencyType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Check to see if the Emergency Type is Disabled
            if (cbEmergencyType.SelectedIndex == 0)
            {
                // Turn off the additional options
                cbEmergencyMode.Enabled = false;
                cbRevertGroup.Enabled = false;
                numErAttempts.Enabled = false;
                numErHmDuration.Enabled = false;
            }
            else // The Emergency Type is on one of the On options
            {
                // Turn on the additional options that can be configured
                cbEmergencyMode.Enabled = true;
                cbRevertGroup.Enabled = true;
                numErAttempts.Enabled = true;

                // Check for Instant Hot Mic; It will turn off the Hot Mic timer
                if (cbEmergencyMode.SelectedIndex == 1)
                {
                    numErHmDuration.Enabled = true;
                }
                else
                {
                    numErHmDuration.Enabled = false;
                }

                // With emergency on and revert group index 0, each knob assignment of the zone is
                // scanned. The first one whose registration group call ID is 16777215 produces a
                // single warning, and the emergency type is still stored.
                if (Cp.Zones[selectedZoneIndex].EmergencyRevertGroup == 0)
                {
                    foreach (KnobAssignment knobAssignment in Cp.Zones[selectedZoneIndex].KnobAssignments)
                    {
                        if (knobAssignment.RegistrationGroupCallId == 16777215)
                        {
                            MessageBox.Show("Warning : Site All Call is not allowed as Registration Group when Emergency Revert Group is configured for Selected Registration Talk Group ID.\n Please choose a different Registration Group Name.");
                            EnableDeviceMenu();
                            break;  // break at first instance
                        }
                    }
                }  
            }
            // Set the emergency type
            Cp.Zones[selectedZoneIndex].EmergencyType = Convert.ToByte(cbEmergencyType.SelectedIndex.ToString());
        }


        /// <summary>
        /// Every nonzero mode enables the hot mic duration here, while the emergency type handler
        /// enables it only for mode index 1, so whichever handler runs last decides. The index goes
        /// through its string form into Convert.ToByte, so it must lie in 0..255.
        /// </summary>
        private void cbEmergencyMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Check for Disabled Emergency
            if (cbEmergencyMode.SelectedIndex == 0)
            {
                // Turn off the Hot Mic option
                numErHmDuration.Enabled = false;
            }
            else
            {
                // Turn on the Hot Mic option
                numErHmDuration.Enabled = true;
            }
            // Set the emergency type
            Cp.Zones[selectedZoneIndex].EmergencyMode = Convert.ToByte(cbEmergencyMode.SelectedIndex.ToString());
        }


        /// <summary>
        /// ErShortPressDuration is a codeplug-wide value on Cp, not a per-zone one. The snapshot
        /// precedes the write, and the decimal value is cast to UInt16, dropping any fraction.
        /// </summary>
        private void numErShortPressDuration_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown numUpDownControl = sender as NumericUpDown;
            if (undoEngine.PauseEngine == false)
            {
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone());
            }
            Cp.ErShortPressDuration = (UInt16)numUpDownControl.Value;
        }

        /// <summary>
        /// Fills the emergency panel from zone zoneIndex. Setting SelectedIndex or Value raises the
        /// change handlers in this file, which write into Cp.Zones[selectedZoneIndex] and may add
        /// undo events unless the engine is paused. So selectedZoneIndex should already equal
        /// zoneIndex when this runs.
        /// </summary>
        private void UpdateZoneEmergency(byte zoneIndex)
        {
            lblZoneEmergency.Text = Cp.Zones[zoneIndex].ZoneAlias + " Emergency";

            // Model names with the first two prefixes disable the receive group and the next two
            // enable it; any other model leaves the group as it was.
            if (modelName.StartsWith("XPR43") || modelName.StartsWith("XPR63"))
            {
                // Disable Receive Emergency Group
                groupErReceive.Enabled = false;
            }
            else if (modelName.StartsWith("XPR45") || modelName.StartsWith("XPR65"))
            {
                // Enable Receive Emergency Group
                groupErReceive.Enabled = true;
            }

            // Update the GUI for Emergency settings that were read from the codeplug
            cbEmergencyType.SelectedIndex = Cp.Zones[zoneIndex].EmergencyType;

            cbEmergencyMode.SelectedIndex = Cp.Zones[zoneIndex].EmergencyMode;

            cbRevertGroup.SelectedIndex = Cp.Zones[zoneIndex].EmergencyRevertGroup;

            // NumericUpDown.Value throws ArgumentOutOfRangeException for a value outside the
            // control's Minimum and Maximum, so stored values must fit the control ranges.
            numErAttempts.Value = (decimal)Cp.Zones[zoneIndex].EmergencyAttempts;

            numErHmDuration.Value = (decimal)Cp.Zones[zoneIndex].EmergencyHotMicDuration;

            chkErAlertTone.Checked = Cp.Zones[zoneIndex].EmergencyAlertTone;

            chkErCallIndication.Checked = Cp.Zones[zoneIndex].EmergencyCallIndication;

        }


        #endregion

        #region Scan Section

        /// <summary>
        /// Fills the scan panel for zone zoneIndex. Both lists are emptied first, so
        /// MemberListDisplay and AvailableListDisplay start from empty lists.
        /// </summary>
        private void UpdateZoneScan(byte zoneIndex)
        {
            lblZoneScan.Text = Cp.Zones[zoneIndex].ZoneAlias + " Scan";

            // Update the member and available lists on the scan tab
            listAvailable.Items.Clear();
            listMembers.Items.Clear();

            // Update Member List on GUI
            MemberListDisplay(zoneIndex);
            // Update Available List on GUI
            AvailableListDisplay(zoneIndex);
        }


        #endregion
        /// <summary>
        /// Stores the revert group index for the selected zone after an undo snapshot. It then
        /// repeats the emergency type handler's check: with the emergency type nonzero and revert
        /// group 0, the first knob assignment with registration group call ID 16777215 triggers one
        /// warning. The new value is kept either way.
        /// </summary>
        private void cbRevertGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (undoEngine.PauseEngine == false)
            {
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone());
            }
            Cp.Zones[selectedZoneIndex].EmergencyRevertGroup = Convert.ToByte(cbRevertGroup.SelectedIndex.ToString());
            if (Cp.Zones[selectedZoneIndex].EmergencyType != 0 && Cp.Zones[selectedZoneIndex].EmergencyRevertGroup == 0)
            {
                foreach (KnobAssignment knobAssignment in Cp.Zones[selectedZoneIndex].KnobAssignments)
                {
                    if (knobAssignment.RegistrationGroupCallId == 16777215)
                    {
                        MessageBox.Show("Warning : Site All Call is not allowed as Registration Group when Emergency Revert Group is configured for Selected Registration Talk Group ID.\n Please choose a different Registration Group Name.");
                        EnableDeviceMenu();
                        break;          // break at first instance
                    }
                }
            }
        }

        /// <summary>
        /// After the undo snapshot, the control's decimal value is cast to byte, dropping any
        /// fraction, and stored as the selected zone's attempt count.
        /// </summary>
        private void numErAttempts_ValueChanged(object sender, EventArgs e)
        {
            if (undoEngine.PauseEngine == false)
            {
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode.Name.Clone());
            }
            Cp.Zones[selectedZoneIndex].EmergencyAttempts = (byte)numErAttempts.Value;
        }
    }
}
