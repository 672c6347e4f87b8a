/*
 * Manages the contacts of each zone, zone deletion, knob (channel selection) assignments, the
 * multigroup ID, a progress bar and the text message list, all stored in the codeplug held in Cp.
 * Most handlers that change data first record an undo snapshot of Cp, the tree and the selected
 * node name, unless undoEngine.PauseEngine is set. They then change Cp and refresh the tree view
 * or the tables. Records refer to each other by index, name or call ID: selectedZoneIndex,
 * RevertZoneIndex, one-touch call zone and contact indexes, and knob contact and registration
 * group fields. After a removal or rename these are patched so the references still line up, and
 * cleared references are reset to 255 or 0. The flags ignoreContactNameUpdates and
 * ignoreKnobWrnMsg stop handlers from reacting while code changes controls itself. The progress
 * methods re-post themselves onto the UI thread with BeginInvoke.
 */
using System;
using System.Timers;
using System.Drawing;
using System.Xml.Serialization;
using System.Deployment.Application;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;


namespace Neptune_Option_Board_CPS
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Adds a contact of the given call type to the zone at selectedZoneIndex, up to
        /// MAX_CONTACTS, and appends a matching node to the tree. All-call contacts get
        /// ALL_CALL_ID. Multigroup contacts take Cp.MultiGroupId and are discarded when that ID is
        /// zero. Site-all-call text contacts get a fixed ID. Other types keep the CallId that the
        /// Contact constructor gives them.
        /// </summary>
        private void AddNewContact(UInt16 callType, bool rcvTone)
        {
            // The limit is counted per zone, so each zone can hold up to MAX_CONTACTS contacts of
            // its own.
            if (Cp.Zones[selectedZoneIndex].Contacts.Count < MAX_CONTACTS)
            {
                // The snapshot is taken before the list changes, so undoing restores the zone as
                // it was before the add.
                if (!undoEngine.PauseEngine)
                    undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone() as TreeNode, treeViewCodeplug.SelectedNode.Name.Clone() as string);
                Contact contact = new Contact(GetDefaultContactName(), callType, rcvTone);
                if (callType == Codeplug.GRP_CALL_TYPE_ALL)
                {
                    contact.CallId = Codeplug.ALL_CALL_ID;
                    // Knob positions whose registration group ID is 16777215 take the new
                    // contact's name, so their shown registration group follows the all-call
                    // contact that was just added.
                    foreach (KnobAssignment knobAssignment in Cp.Zones[selectedZoneIndex].KnobAssignments)
                    {
                        if (knobAssignment.RegistrationGroupCallId == 16777215)
                        {
                            knobAssignment.RegistrationGroupName = contact.ContactName;
                        }
                    }
                }
                else if (callType == (UInt16)Codeplug.ContactCallType.GROUPCALL_MULTIGROUP)
                {
                    uint mgid = Cp.MultiGroupId;
                    // A zero multigroup ID cannot be used. The message is shown here, and the
                    // check further down then drops the contact.
                    if (mgid == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Error: please change multigroup ID in General Settings first.");
                    }
                    else
                    {
                        contact.CallId = Cp.MultiGroupId;
                    }
                }
                else if (callType == Codeplug.GRP_CALL_TYPE_SAC_TXT)
                {
                    contact.CallId = 16776415u;
                }
                // This is the same condition as the error branch above. A multigroup contact is
                // added only when Cp.MultiGroupId is nonzero; every other call type is always
                // added.
                if (!(callType == (UInt16)Codeplug.ContactCallType.GROUPCALL_MULTIGROUP && Cp.MultiGroupId.Equals(0u)))
                {
                    Cp.Zones[selectedZoneIndex].Contacts.Add(contact);

                    // Find the current zone node in the treeview
                    TreeNode[] foundNodes = treeViewCodeplug.Nodes.Find(treeViewCodeplug.SelectedNode.Name, true);
                    // The new node becomes a child of the first node whose Name matches the
                    // selected node's Name.
                    TreeNodeCollection contacts = foundNodes[0].Nodes;

                    // Each contact node gets its own context menu wired to the cut, copy and
                    // delete handlers.
                    TreeNode lastNode = new TreeNode(contact.ContactName);
                    lastNode.ContextMenu = new ContextMenu();
                    lastNode.ContextMenu.MenuItems.Add("Cut", new EventHandler(contactCut_OnClick));
                    lastNode.ContextMenu.MenuItems.Add("Copy", new EventHandler(contactCopy_OnClick));
                    lastNode.ContextMenu.MenuItems.Add("Delete", new EventHandler(contactDelete_OnClick));
                    contacts.Add(lastNode);
                    // The name is set after Add because Parent is null until the node is in a
                    // collection. The name joins the parent's name and the node's text, so parent
                    // "Z1Contacts" and text "Group 1" give "Z1ContactsGroup 1".
                    lastNode.Name = lastNode.Parent.Name + lastNode.Text;
                    // The contacts table is rebuilt from Cp, so the new row appears there too.
                    UpdateContactsTable(selectedZoneIndex);
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Maximum number of contacts has been reached.");
            }
        }

        /// <summary>
        /// Only Yes deletes; No and Cancel do nothing. For codeplug versions from
        /// CodeplugVersion10A on, CheckZoneAssignRevert must return true first; older versions
        /// delete without that check.
        /// </summary>
        void zoneDelete_OnClick(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to delete this zone?", "Warning!", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
            {
                if (Cp.CodeplugVersion >= Cp.CodeplugVersion10A)
                {
                    if (CheckZoneAssignRevert())
                    {
                        DeleteZone();
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Error: Cannot delete.\nThis zone contains the contact assigned as Default Emergency Revert Group.");
                    }
                }
                else
                {
                    DeleteZone();
                }
            }
        }

        /// <summary>
        /// Removes the selected zone, found by matching its alias to the tree node text, then
        /// shifts every stored zone index that pointed past it. The order matters:
        /// selectedZoneIndex is resolved first, because the revert and one-touch adjustments
        /// compare against it.
        /// </summary>
        private void DeleteZone()
        {
            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone() as TreeNode, treeViewCodeplug.SelectedNode.Name.Clone() as string);
            // Find the current zone index
            foreach (Zone zone in Cp.Zones)
            {
                // The first zone whose alias equals the node text wins. If none matches,
                // selectedZoneIndex keeps its earlier value.
                if (zone.ZoneAlias == this.treeViewCodeplug.SelectedNode.Text)
                {
                    selectedZoneIndex = (byte)Cp.Zones.IndexOf(zone);
                    break;
                }
            }

            if (Cp.CodeplugVersion >= Cp.CodeplugVersion10A)
            {
                // A revert zone after the removed one moves down by one; for example, deleting
                // zone 2 while the revert zone is 4 makes it 3. The values 255 and
                // REVERT_ZONE_MULTIGROUP are not zone positions, so they are left alone.
                if ((Cp.RevertZoneIndex != 255) &&
                    (Cp.RevertZoneIndex != REVERT_ZONE_MULTIGROUP) &&
                    (Cp.RevertZoneIndex > selectedZoneIndex))
                {
                    Cp.RevertZoneIndex -= 1;
                    // Refreshes the default emergency revert combo box so it shows the shifted
                    // index.
                    UpdateCbDfltEmerRvrtGrpId();
                }
            }

            // Remove the zone from the array of zones
            Cp.Zones.RemoveAt(selectedZoneIndex);
            
            //Update the indices of all the zones.
            foreach (OneTouchCall oneTouchCall in Cp.OneTouchCalls)
            {
                // One-touch calls aimed at the deleted zone are cleared to 255 and 0. Those aimed
                // at later zones move down by one. The != 255 test keeps cleared entries from
                // being decremented to 254.
                if (oneTouchCall.OneTouchCallZoneIndex == selectedZoneIndex)
                {
                    oneTouchCall.OneTouchCallZoneIndex = 255;
                    oneTouchCall.OneTouchCallContactIndex = 255;
                    oneTouchCall.OneTouchCallCallType = 255;
                    oneTouchCall.OneTouchCallTextMessageIndex = 255;
                    oneTouchCall.OneTouchCallContactType = 255;
                    oneTouchCall.OneTouchCallContactCallId = 0;
                    
                }
                else if(oneTouchCall.OneTouchCallZoneIndex > selectedZoneIndex && oneTouchCall.OneTouchCallZoneIndex != 255)
                {
                    // For example, a one-touch call in zone 5 becomes zone 4 after zone 3 is
                    // deleted.
                    oneTouchCall.OneTouchCallZoneIndex -= 1;
                }
            }

            for (byte i = 0; i < Cp.Zones.Count; i++)
            {
                // Each zone's ZoneIndex is renumbered to match its new list position.
                Cp.Zones[i].ZoneIndex = i;
            }

            // Remove the zone from the treeview
            treeViewCodeplug.SelectedNode.Remove();
            // After removal, selectedZoneIndex is reset to 0 instead of pointing at the removed
            // position.
            selectedZoneIndex = 0;

            //// Select the [Zones] node
            TreeNode[] nodes = treeViewCodeplug.Nodes.Find("NodeZones", true);
            // Selects the Zones parent node, found by the name "NodeZones", so the tree no longer
            // shows the removed zone.
            treeViewCodeplug.SelectedNode = nodes[0];

            //// Update the Zones table and show the Zones model
            UpdateZonesTable();
            // Shows the zones panel and disables the editors tied to a single zone, since no zone
            // is selected any more.
            this.LimitTabStops(this.tblZones);
            panelZones.BringToFront();
            panelZones.Enabled = true;
            panelZoneModel.Enabled = false;
            panelContacts.Enabled = false;
            panelKnobPositionsModel.Enabled = false;
        }

        void contactDelete_OnClick(object sender, EventArgs e)
        {
            // The checks run again in the else branch to choose the message. When both conditions
            // hold, both messages are shown one after the other.
            if (MessageBox.Show("Are you sure you want to delete this contact?", "Warning!", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
            {
                //check if it is assigned to default revert group or in case of private call if it is assigned as registration group
                if (!CheckAssignRevertGroup() && !CheckAssignRegistrationGroup())
                {
                    // Reached only when the contact is neither the default emergency revert group
                    // nor a registration group for a private call.
                    DeleteContact();
                }
                else
                {
                    if (CheckAssignRevertGroup())
                    {
                        System.Windows.Forms.MessageBox.Show("Error: Cannot delete.\nThis contact is assigned as Default Emergency Revert Group.");
                    }
                    if (CheckAssignRegistrationGroup())
                    {
                        System.Windows.Forms.MessageBox.Show("Error: Cannot delete.\nThis contact is assigned as Registration Group for a private call.");
                    }
                }
            }
        }

        /// <summary>
        /// Removes the selected contact, matched by name, from the current zone and cleans up what
        /// pointed at it. One-touch calls to it are cleared, and knob positions using it become
        /// "Unassigned". Knob positions that used it only as a registration group fall back to the
        /// zone's all-call contact. The revert contact index and the one-touch contact indexes are
        /// then worked out again, because list positions have shifted.
        /// </summary>
        private void DeleteContact()
        {
            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone() as TreeNode, treeViewCodeplug.SelectedNode.Name.Clone() as string);
            // Walk the contacts for this zone and look for the current selected contact.
            // Then, once found delete it.
            string delContactName = "";
            uint delContactCallId = 0;
            string allCallContactName = "";
            string revertContactName = "";
            // The revert contact's name is saved before removal, so its new index can be found by
            // name after the list shifts.
            if (Cp.RevertZoneIndex == selectedZoneIndex)
            {
                Contact revertContact = Cp.Zones[selectedZoneIndex].Contacts[Cp.RevertContactIndex];
                revertContactName = revertContact.ContactName;
            }
            foreach (Contact contact in Cp.Zones[selectedZoneIndex].Contacts)
            {
                if (contact.ContactName == this.treeViewCodeplug.SelectedNode.Text)
                {
                    delContactName = contact.ContactName;
                    delContactCallId = contact.CallId;
                    
                    // Six one-touch call slots are checked. A slot is cleared only when its zone,
                    // call ID, contact type and contact index all match the deleted contact.
                    for (int i = 0; i < 6; i++)
                    {
                        if (Cp.OneTouchCalls[i].OneTouchCallZoneIndex == selectedZoneIndex && 
                            Cp.OneTouchCalls[i].OneTouchCallContactCallId == contact.CallId &&
                            Cp.OneTouchCalls[i].OneTouchCallContactType == contact.CallType &&
                            Cp.OneTouchCalls[i].OneTouchCallContactIndex == contact.ContactIndex)
                        {
                            Cp.OneTouchCalls[i].OneTouchCallZoneIndex = 255;
                            Cp.OneTouchCalls[i].OneTouchCallContactIndex = 255;
                            Cp.OneTouchCalls[i].OneTouchCallCallType = 255;
                            Cp.OneTouchCalls[i].OneTouchCallTextMessageIndex = 255;
                            Cp.OneTouchCalls[i].OneTouchCallContactType = 255;
                            Cp.OneTouchCalls[i].OneTouchCallContactCallId = 0;
                        }
                    }
                    // Remove is followed at once by break, so the foreach enumerator never
                    // advances over a changed list. Advancing would throw
                    // InvalidOperationException.
                    Cp.Zones[selectedZoneIndex].Contacts.Remove(contact);
                    break;
                }
            }

            // If the zone has several all-call contacts, the last one wins. If it has none, the
            // name stays empty.
            foreach (Contact contact in Cp.Zones[selectedZoneIndex].Contacts)
            {
                if (contact.CallType == Codeplug.GRP_CALL_TYPE_ALL)
                {
                    allCallContactName = contact.ContactName;
                }
            }

            // Update the contacts table and the treeview
            UpdateContactsTable(selectedZoneIndex);
            // The selected node is still the deleted contact's node, so removing it takes the
            // contact out of the tree.
            treeViewCodeplug.SelectedNode.Remove();

            //Also for any knobs assigned to a deleted private user, set that knob position back 
            //to unassigned and remove the registration group.
            foreach (KnobAssignment knobAssignment in Cp.Zones[selectedZoneIndex].KnobAssignments)
            {
                if (knobAssignment.ContactName == delContactName)
                {
                    knobAssignment.ContactName = "Unassigned";
                    knobAssignment.ContactCallId = 0;
                    knobAssignment.ContactCallType = 255;
                    knobAssignment.RegistrationGroupName = "";
                    knobAssignment.RegistrationGroupCallId = 0;
                    knobAssignment.RxOnly = false;
                }
                else if (knobAssignment.RegistrationGroupCallId == delContactCallId && knobAssignment.RegistrationGroupCallId!= knobAssignment.ContactCallId)
                {
                    // If the zone has no all-call contact, the name becomes empty while the ID is
                    // still set to ALL_CALL_ID.
                    knobAssignment.RegistrationGroupName = allCallContactName;
                    knobAssignment.RegistrationGroupCallId = Codeplug.ALL_CALL_ID;
                }
            }

            if (revertContactName != "")
            {
                Contact contact2 = Cp.Zones[selectedZoneIndex].GetContact(revertContactName);
                // Looks up the surviving revert contact's position again by name, since removing
                // an earlier contact moves it down by one.
                Cp.RevertContactIndex = (byte)Cp.Zones[selectedZoneIndex].Contacts.IndexOf(contact2);
            }

            // Copies each remaining contact's ContactIndex into any assigned one-touch call in
            // this zone that matches it by contact type and call ID.
            foreach (Contact contact in Cp.Zones[selectedZoneIndex].Contacts)
            {
                for(int i = 0; i < 6; i++)
                {
                    if (Cp.OneTouchCalls[i].OneTouchCallZoneIndex != 255 && 
                        Cp.OneTouchCalls[i].OneTouchCallZoneIndex == selectedZoneIndex && 
                        Cp.OneTouchCalls[i].OneTouchCallContactType == contact.CallType &&
                        Cp.OneTouchCalls[i].OneTouchCallContactCallId == contact.CallId)
                    {
                        Cp.OneTouchCalls[i].OneTouchCallContactIndex = (byte)contact.ContactIndex;
                    }
                }
            }

        }

        private void contactRename_OnClick(object sender, EventArgs e)
        {
            // Turns on label editing and starts the edit; the new name is checked and applied in
            // treeViewCodeplug_AfterLabelEdit.
            treeViewCodeplug.LabelEdit = true;
            treeViewCodeplug.SelectedNode.BeginEdit(); // this will generate the NodeLabelEditEventArgs which is handled in the method below
        }

        

        /// <summary>
        /// Applies a tree label edit as a contact rename, but only for nodes under a "Contacts"
        /// parent and only when the new label is not null. The contact is renamed in Cp, and the
        /// change is carried to the knob assignments that refer to the contact by name in their
        /// contact or registration group field.
        /// </summary>
        private void treeViewCodeplug_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // initialize a flag to ignore the afterlabel edit event method calls to
            // knob assignment controls and other controls
            if (!this.ignoreContactNameUpdates)
            {
                string oldContactName = e.Node.Text;
                string newContactName = e.Label;
                bool contactNameFound = false;

                // Check both for the correct node type (contact) and for a correct value
                if (e.Label != null && this.treeViewCodeplug.SelectedNode.Parent.Text == "Contacts")
                {
                    // Conduct a search in the nodes of the current zones contact collection 
                    // to look for whether the changed contact name already exists
                    TreeNodeCollection contacts = this.treeViewCodeplug.SelectedNode.Parent.Nodes;

                    // A sibling with the same text at a different index rejects the edit.
                    // CancelEdit keeps the old label, and no undo event or data change follows.
                    foreach (TreeNode contact in contacts)
                    {
                        if (contact.Text == newContactName)
                        {
                            if (contact.Index != e.Node.Index)
                            {
                                e.CancelEdit = true;
                                System.Windows.Forms.MessageBox.Show(newContactName + " already exists.");
                                contactNameFound = true;
                                break;
                            }
                        }
                    }

                    // If contact with new value does not already exist, then...
                    if (contactNameFound == false)
                    {
                        if (!undoEngine.PauseEngine)
                            undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone() as TreeNode, treeViewCodeplug.SelectedNode.Name.Clone() as string);

                        // Walk the contacts for this zone and look for the current selected contact.
                        // Then, once found, change the name.
                        foreach (Contact contact in Cp.Zones[selectedZoneIndex].Contacts)
                        {
                            // Only the first contact with the old name is renamed.
                            if (contact.ContactName == oldContactName)
                            {
                                contact.ContactName = newContactName;
                                break;
                            }
                        }
                        //show the new name in the contact name text box
                        txtContactName.Text = e.Label;

                        //rename the contact in the knob assignments that use it
                        foreach (KnobAssignment knobAssignment in Cp.Zones[selectedZoneIndex].KnobAssignments)
                        {
                            // The two checks are independent. A knob that uses the same contact as
                            // both its contact and its registration group gets both names changed.
                            if (knobAssignment.ContactName == oldContactName)
                            {
                                knobAssignment.ContactName = newContactName;
                            }
                            if (knobAssignment.RegistrationGroupName == oldContactName)
                            {
                                knobAssignment.RegistrationGroupName = newContactName;
                            }
                        }
                    }
                }
                // Reached for accepted, rejected and non-contact edits alike, and ends the label
                // edit.
                this.treeViewCodeplug.SelectedNode.EndEdit(false);
            }
        }

        private void groupCallToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Normal group call contacts are created with the rcvTone flag off.
            AddNewContact((UInt16)Codeplug.ContactCallType.GROUPCALL_NORMAL, false);
        }

        private void privateCallToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Private call contacts are created with the rcvTone flag on.
            AddNewContact((UInt16)Codeplug.ContactCallType.PRIVATECALL, true);
        }

        private void multiGroupCallToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Refuses when the multigroup ID is zero, or when the zone already has a multigroup
            // contact. It also does nothing when there are no zones.
            bool done = false;
            if (Cp.MultiGroupId == 0)
            {
                System.Windows.Forms.MessageBox.Show("Unable to add.  Multigroup call contacts require nonzero Multigroup ID.");
                return;
            }
            if (Cp.Zones.Count > 0)
            {
                foreach (Contact contact in Cp.Zones[selectedZoneIndex].Contacts)
                {
                    if (contact.CallType == (UInt16)Codeplug.ContactCallType.GROUPCALL_MULTIGROUP)
                    {
                        System.Windows.Forms.MessageBox.Show("Unable to add.  Maximum of one Multigroup call per zone is allowed.");
                        done = true;
                        break;
                    }
                }
                if (!done)
                {
                    // The call type passed here is the literal 2, not the named enum value used
                    // elsewhere.
                    AddNewContact(2, true);
                }  
            }
        }

        private void siteAllCallVoiceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // At most one Site All Call Voice contact is allowed per zone. The existing contacts
            // are scanned before adding, and nothing happens when there are no zones.
            bool done = false;
            if (Cp.Zones.Count > 0)
            {
                foreach (Contact contact in Cp.Zones[selectedZoneIndex].Contacts)
                {
                    if (contact.CallType == Codeplug.GRP_CALL_TYPE_SAC_VOICE)
                    {
                        System.Windows.Forms.MessageBox.Show("Unable to add.  Maximum of one Site All Call Voice per zone is allowed.");
                        done = true;
                        break;
                    }
                }
                if (!done)
                {
                    AddNewContact(Codeplug.GRP_CALL_TYPE_SAC_VOICE, true);
                }
            }
        }

        private void siteAllCallTextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The same one-per-zone rule as voice, applied to Site All Call Text. Text contacts
            // are created with rcvTone off.
            bool done = false;
            if (Cp.Zones.Count > 0)
            {
                foreach (Contact contact in Cp.Zones[selectedZoneIndex].Contacts)
                {
                    if (contact.CallType == Codeplug.GRP_CALL_TYPE_SAC_TXT)
                    {
                        System.Windows.Forms.MessageBox.Show("Unable to add.  Maximum of one Site All Call Text per zone is allowed.");
                        done = true;
                        break;
                    }
                }
                if (!done)
                {
                    AddNewContact(Codeplug.GRP_CALL_TYPE_SAC_TXT, false);
                }
            }
        }

        private void dispatchCallToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Dispatch contacts are created with rcvTone off and no special call ID handling.
            AddNewContact((UInt16)Codeplug.ContactCallType.DISPATCH, false);
        }

        private void ShowMultiGroupIdWarning()
        {
            // Called through BeginInvoke from numMultiGroupId_ValueChanged, so the note appears
            // after that handler returns.
            System.Windows.Forms.MessageBox.Show("NOTE: Multigroup call contacts require nonzero Multigroup ID");
        }

        /// <summary>
        /// Changes the multigroup ID. Setting it to zero while ignoreErrorMsg is set is refused
        /// when CheckMultiGroupAssignment reports a use; the control is then set back to
        /// Cp.MultiGroupId, which raises this handler again with the old value. Any accepted value
        /// must pass CheckMultiGroupID and is then copied into every multigroup contact and knob
        /// assignment. The "Multigroup" entry at position 1 of the default emergency revert combo
        /// box is removed when the ID becomes zero and added when it leaves zero.
        /// </summary>
        private void numMultiGroupId_ValueChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone() as TreeNode, treeViewCodeplug.SelectedNode.Name.Clone() as string);
            string rtnMsgStr ="";
            DftRevertGroup dftRevertGroup;

            // When ignoreErrorMsg is false, no usage check runs and rtnMsgStr stays empty, so the
            // update below goes ahead.
            if (numMultiGroupId.Value == 0 && ignoreErrorMsg)
            {
                rtnMsgStr = CheckMultiGroupAssignment();

                // Each known code names where the multigroup is still used. Any code not listed
                // leaves rtnMsgStr nonempty, so no message is shown and the update below is
                // skipped.
                switch (rtnMsgStr)
                {
                    case ("conknob"):
                        System.Windows.Forms.MessageBox.Show("Error: Multigroup is assigned to a contact and channel selection.\n Please change those assignments first.");
                        numMultiGroupId.Value = Cp.MultiGroupId;
                        break;
                    case ("con"):
                        System.Windows.Forms.MessageBox.Show("Error : Multigroup is assigned to a contact in one or more zones.\n Please change contact assignment(s) first.");
                        numMultiGroupId.Value = Cp.MultiGroupId;
                        break;
                    case ("knob"):
                        System.Windows.Forms.MessageBox.Show("Error: Multigroup is assigned to a channel selection.\n Please change channel selection assignment first.");
                        numMultiGroupId.Value = Cp.MultiGroupId;
                        break;
                    case ("conrevert"):
                        System.Windows.Forms.MessageBox.Show("Error: Multigroup is assigned to a contact and emergency revert group.\n Please change those assignments first.");
                        numMultiGroupId.Value = Cp.MultiGroupId;
                        break;
                    case ("conknobrevert"):
                        System.Windows.Forms.MessageBox.Show("Error: Multigroup is assigned to a contact, channel selection and emergency revert group.\n Please change those assignments first.");
                        numMultiGroupId.Value = Cp.MultiGroupId;
                        break;
                    case ("revert"):
                        System.Windows.Forms.MessageBox.Show("Error: Multigroup is assigned to default emergency revert group.\n Please change that assignment first.");
                        numMultiGroupId.Value = Cp.MultiGroupId;
                        break;
                    case (""):
                        // An empty code means nothing uses the multigroup, so zero is accepted and
                        // only a note is posted.
                        this.BeginInvoke((MethodInvoker)delegate { ShowMultiGroupIdWarning(); });
                        break;
                }
            }
            // A nonempty code means the change was refused and the control already restored, so
            // nothing is updated.
            if (rtnMsgStr.Equals(""))
            {
                if (numMultiGroupId.Value == 0)
                {
                    // A revert group that pointed at the multigroup falls back to 255 and the
                    // first combo entry before that entry is removed.
                    if (Cp.RevertZoneIndex == REVERT_ZONE_MULTIGROUP)
                    {
                        Cp.RevertZoneIndex = 255;
                        cbDfltEmerRvrtGrpId.SelectedIndex = 0;
                    }
                    // Removes the item at position 1, which is where the Multigroup entry is
                    // inserted below.
                    cbDfltEmerRvrtGrpId.Items.RemoveAt(1);
                    cbDfltEmerRvrtGrpId.Refresh();
                }
                // The message below shows that CheckMultiGroupID rejects an ID equal to a group
                // call ID.
                if (CheckMultiGroupID((int)numMultiGroupId.Value))
                {
                    // The entry is added only when the ID changes from zero to nonzero. It goes
                    // both into Cp.DefaultRevertGroupList and into the combo box at position 1,
                    // with REVERT_ZONE_MULTIGROUP stored as text in ValueMember.
                    if (Cp.MultiGroupId == 0 && numMultiGroupId.Value != 0)
                    {
                        dftRevertGroup = new DftRevertGroup();

                        dftRevertGroup.DisplayMember = "Multigroup";
                        dftRevertGroup.ValueMember = REVERT_ZONE_MULTIGROUP.ToString();

                        Cp.DefaultRevertGroupList.Add(dftRevertGroup);
                        cbDfltEmerRvrtGrpId.Items.Insert(1, dftRevertGroup);
                        cbDfltEmerRvrtGrpId.Refresh();
                    }
                    // Stores the new ID and shows it in the two zone views' text boxes.
                    Cp.MultiGroupId = (uint)numMultiGroupId.Value;
                    this.txtZoneMultiGroupId.Text = Cp.MultiGroupId.ToString();
                    this.txtZoneKnobPositionsMultiGroupId.Text = Cp.MultiGroupId.ToString();
                    // Covers every zone. For example, changing the ID from 5 to 9 changes each
                    // multigroup contact, knob contact and knob registration group ID from 5 to 9.
                    for (int i = 0; i < Cp.Zones.Count; i++)
                    {
                        foreach (Contact contact in Cp.Zones[i].Contacts)
                        {
                            if (contact.CallType == (UInt16)Codeplug.ContactCallType.GROUPCALL_MULTIGROUP)
                            {
                                contact.CallId = Cp.MultiGroupId;
                            }
                        }
                        foreach (KnobAssignment knobAssignment in Cp.Zones[i].KnobAssignments)
                        {
                            if (knobAssignment.ContactCallType == (UInt16)Codeplug.ContactCallType.GROUPCALL_MULTIGROUP)
                            {
                                knobAssignment.ContactCallId = Cp.MultiGroupId;
                            }
                            if (knobAssignment.RegistrationGroupCallType == (UInt16)Codeplug.ContactCallType.GROUPCALL_MULTIGROUP)
                            {
                                knobAssignment.RegistrationGroupCallId = Cp.MultiGroupId;
                            }
                        }
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Error: Multi Group Call ID must not be same as any Group Call ID.", "Error!");
                    // Resetting the control raises this handler again with the old value.
                    numMultiGroupId.Value = Cp.MultiGroupId;
                }
            }
        }

        // SelectedIndexChangedEventHandler
        public void KnobContactName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // If the selection is being changed programmatically, do not do anything here.
            // Otherwise keep going.
            if (!this.ignoreContactNameUpdates)
            {
                // Handles a new contact choice on a knob position. It sets the knob control and
                // Cp's knob assignment to match: contact, registration group list, registration
                // group and RxOnly, and it updates the zone's scan list entry for the previous
                // contact. Skipped entirely while ignoreContactNameUpdates is set.
                if (!undoEngine.PauseEngine)
                    undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone() as TreeNode, treeViewCodeplug.SelectedNode.Name.Clone() as string);
                Contact contact = null;
                ComboBox cb = sender as ComboBox;
                System.Collections.Generic.List<string> registrationGroups = new System.Collections.Generic.List<string>();
                string allCallContactName = "";
                int knobRegistGrpType = Convert.ToInt32(Codeplug.ContactCallType.GROUPCALL_ALL);
                // The knob control is the combo box's parent. KnobPosition is 1-based, which is
                // why knobPos - 1 indexes KnobAssignments.
                UserControlKnobPosition knob = (UserControlKnobPosition)cb.Parent;
                int knobPos = knob.KnobPosition();
                // If the contact is Unassigned the callID should be changed to Unassigned. Also the remaining
                //labels should be set Unassigned and checkbox should be unckecked.
                if (cb.SelectedIndex == 0)
                {
                    // Index 0 is the unassigned choice, so the knob's call ID, registration group
                    // and RxOnly are cleared.
                    knob.ContactCallId(0);
                    knob.RegistrationGroupName("");
                    knob.RegistrationGroupCallId(0);
                    knob.RxOnly(false);
                    contact = null;
                }
                else
                {
                    // The contact is looked up by the text shown in the combo box.
                    contact = Cp.Zones[selectedZoneIndex].GetContact(cb.Text);
                    knob.ContactCallId(contact.CallId);
                }

                // Registration group choices are normal group, multigroup and Site All Call Voice
                // contacts. The last Site All Call Voice name found is kept as allCallContactName.
                foreach (Contact cont in Cp.Zones[selectedZoneIndex].Contacts)
                {
                    if (cont.CallType == (UInt16)Codeplug.ContactCallType.GROUPCALL_NORMAL ||
                        cont.CallType == (UInt16)Codeplug.ContactCallType.GROUPCALL_MULTIGROUP ||
                        cont.CallType == Codeplug.GRP_CALL_TYPE_SAC_VOICE)
                    {
                        registrationGroups.Add(cont.ContactName);

                        if(cont.CallType == Codeplug.GRP_CALL_TYPE_SAC_VOICE)
                        {
                            allCallContactName = cont.ContactName;
                        }
                    }
                }
                knob.RegistrationGroupsItemList(registrationGroups);


                // Once we have a contact for the knob, we should set its registration group too..
                // if contact is Unassigned, the earlier code takes care of setting registration groups as Unassigned.
                if (contact != null)
                {
                    // Group and multigroup contacts register on themselves. Private and Site All
                    // Call Voice contacts register on the zone's Site All Call Voice contact with
                    // ID 16777215. Other types leave the knob's registration fields as they were,
                    // and the type stays the GROUPCALL_ALL default.
                    if (contact.CallType == (UInt16)Codeplug.ContactCallType.GROUPCALL_NORMAL ||
                        contact.CallType == (UInt16)Codeplug.ContactCallType.GROUPCALL_MULTIGROUP)
                    {
                        knob.RegistrationGroupName(contact.ContactName, (uint)contact.CallType);
                        knob.RegistrationGroupCallId(contact.CallId);
                        knobRegistGrpType = contact.CallType;
                    }
                    else
                    {
                        if (contact.CallType == (UInt16)Codeplug.ContactCallType.PRIVATECALL ||
                           contact.CallType == Codeplug.GRP_CALL_TYPE_SAC_VOICE)
                        {
                            //Add warning if Site All call Voice is cho as registration group when Site All call text is 
                            //configured as Emergency Revert Group
                            ignoreKnobWrnMsg = true;
                            // ignoreKnobWrnMsg is set around this call so the registration group
                            // handler shows no warning. A warning is shown below instead when the
                            // zone's emergency type is nonzero and its revert group is 0.
                            knob.RegistrationGroupName(allCallContactName, Codeplug.GRP_CALL_TYPE_SAC_VOICE);
                            ignoreKnobWrnMsg = false;
                            knob.RegistrationGroupCallId(16777215);
                            knobRegistGrpType = Codeplug.GRP_CALL_TYPE_SAC_VOICE;

                            if (Cp.Zones[selectedZoneIndex].EmergencyType != 0
                                && Cp.Zones[selectedZoneIndex].EmergencyRevertGroup == 0)
                            {
                                System.Windows.Forms.MessageBox.Show("Warning : Site All Call is not allowed as Registration Group when Emergency Revert Group is configured for Selected Registration Talk Group ID.\n Please choose a different Registration Group Name.");
                                EnableDeviceMenu();
                            }
                        }
                    }

                }

                // RxOnly is cleared on every contact change, whatever contact was picked.
                knob.RxOnly(false);
                // We need to save the callID in the knob up class in the codeplug..
                // find the index of knob position
                Contact regContact = null;

                // If the group contact previously assigned to this knob is no longer used by any
                // other knob, remove it from the ScanList; otherwise point the ScanList entry at
                // the first other knob that still uses it.
                string crntKnobCtName = Cp.Zones[selectedZoneIndex].KnobAssignments[knobPos - 1].ContactName;

                // Only a previous normal group call contact affects the scan list. Other types and
                // unassigned knobs skip this block.
                if (crntKnobCtName != null)
                {
                    regContact = Cp.Zones[selectedZoneIndex].GetContact(crntKnobCtName);
                    if (regContact.ContactName != null && regContact.CallType == (UInt16)Codeplug.ContactCallType.GROUPCALL_NORMAL)
                    {
                        bool knoboccurred = false;
                        int firstocknobindx = 0;

                        // Searches the 16 knob positions for the first other knob that still uses
                        // the previous contact.
                        for (var k = 0; k < 16; k++)
                        {
                            if ((Cp.Zones[selectedZoneIndex].KnobAssignments[k].ContactName == crntKnobCtName) & (k != (knobPos - 1)))
                            {
                                knoboccurred = true;
                                firstocknobindx = k;
                                break;
                            }
                        }

                        // A placeholder with position 255 stands for "no scan entry for this
                        // knob". Its value fails the <= 16 test below, so Remove is not attempted.
                        var scanKnbAsgn = new ScanKnobAssignment();
                        scanKnbAsgn.ScanKnobPosition = 255;
                        foreach (ScanKnobAssignment sknbasgn in Cp.Zones[selectedZoneIndex].ScanList)
                        {
                            if (sknbasgn.ScanKnobPosition == (knobPos - 1))
                            {
                                scanKnbAsgn = sknbasgn;
                                break ;
                            }
                        }

                        if (knoboccurred != true)
                        {                        
                            if(scanKnbAsgn.ScanKnobPosition <= 16)
                            {
                                Cp.Zones[selectedZoneIndex].ScanList.Remove(scanKnbAsgn);
                            }

                        }
                        else
                        {
                            // For example, when knob 3 changes and the old contact is still on
                            // knob 7 (index 6), the scan entry moves from position 2 to 6.
                            scanKnbAsgn.ScanKnobPosition = (byte)firstocknobindx;
                        }
                    }
                }
                // The registration group is written from the knob control's current values, which
                // were set above.
                Cp.Zones[selectedZoneIndex].KnobAssignments[knobPos - 1].RegistrationGroupCallType = (uint)knobRegistGrpType;
                Cp.Zones[selectedZoneIndex].KnobAssignments[knobPos - 1].RegistrationGroupCallId = knob.RegistrationGroupCallId();
                Cp.Zones[selectedZoneIndex].KnobAssignments[knobPos - 1].RegistrationGroupName = knob.RegistrationGroupName();
                if (contact != null)
                {
                    // Stores the chosen contact's name, call ID, call type and index in the knob
                    // assignment.
                    Cp.Zones[selectedZoneIndex].KnobAssignments[knobPos - 1].ContactName = contact.ContactName;
                    Cp.Zones[selectedZoneIndex].KnobAssignments[knobPos - 1].ContactCallId = contact.CallId;
                    Cp.Zones[selectedZoneIndex].KnobAssignments[knobPos - 1].ContactCallType = contact.CallType;
                    Cp.Zones[selectedZoneIndex].KnobAssignments[knobPos - 1].ContactIndex = (byte)contact.ContactIndex;
                }
                else {
                    // These are the unassigned values, matching those DeleteContact writes when a
                    // knob's contact is removed.
                    Cp.Zones[selectedZoneIndex].KnobAssignments[knobPos - 1].ContactName = "Unassigned";
                    Cp.Zones[selectedZoneIndex].KnobAssignments[knobPos - 1].ContactCallId = 0;
                    Cp.Zones[selectedZoneIndex].KnobAssignments[knobPos - 1].ContactCallType = 255;
                    Cp.Zones[selectedZoneIndex].KnobAssignments[knobPos - 1].ContactIndex = 255;
                }
            }
        }

        // SelectedIndexChangedEventHandler
        public void KnobRegGroupName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Applies a registration group choice to the knob. When the zone's revert group combo
            // is at 0 and its emergency type is not, Site All Call contacts are refused. The
            // warning is shown unless ignoreKnobWrnMsg is set, the combo text is set back to the
            // contact matching the knob's stored ID, and the method returns without changing Cp.
            ComboBox cb1 = sender as ComboBox;
            UserControlKnobPosition knob = (UserControlKnobPosition)cb1.Parent;
            int knobPos = knob.KnobPosition();

            // The contact is found by the registration group name the knob control currently
            // shows.
            Contact contact = Cp.Zones[selectedZoneIndex].GetContact(knob.RegistrationGroupName());
            if (cbRevertGroup.SelectedIndex == 0 && cbEmergencyType.SelectedIndex != 0)
            {
                if (contact.CallType == Codeplug.GRP_CALL_TYPE_SAC_TXT || contact.CallType == Codeplug.GRP_CALL_TYPE_SAC_VOICE)
                {
                    if (!ignoreKnobWrnMsg)
                    {
                        System.Windows.Forms.MessageBox.Show("Warning : Site All Call is not allowed as Registration Group when Emergency Revert Group is configured for Selected Registration Talk Group ID.\n Please choose a different Registration Group Name.");
                        EnableDeviceMenu();

                        if (knob.RegistrationGroupCallId() > 0)
                        {
                            Contact contactt = Cp.Zones[selectedZoneIndex].GetContact(knob.RegistrationGroupCallId());
                            // The flag keeps the restored text, which raises this handler again,
                            // from showing a second warning.
                            ignoreKnobWrnMsg = true;
                            ((ComboBox)sender).Text = contactt.ContactName;
                            ignoreKnobWrnMsg = false;
                        }
                    }

                    return;
                }
            }
            // The undo snapshot is recorded only after the Site All Call check, so a refused
            // choice leaves no undo entry.
            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone() as TreeNode, treeViewCodeplug.SelectedNode.Name.Clone() as string);
            // The knob assignment and the knob control both take the chosen contact's name, call
            // type and ID.
            Cp.Zones[selectedZoneIndex].KnobAssignments[knobPos - 1].RegistrationGroupName = contact.ContactName;
            Cp.Zones[selectedZoneIndex].KnobAssignments[knobPos - 1].RegistrationGroupCallType = contact.CallType;
            Cp.Zones[selectedZoneIndex].KnobAssignments[knobPos - 1].RegistrationGroupCallId = contact.CallId;
            knob.RegistrationGroupCallId(contact.CallId);
            knob.RegistrationGroupName(contact.ContactName);
        }

        public void KnobRxOnly_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone() as TreeNode, treeViewCodeplug.SelectedNode.Name.Clone() as string);
            CheckBox cb = sender as CheckBox;
            UserControlKnobPosition knob = (UserControlKnobPosition)cb.Parent;
            int knobPos = knob.KnobPosition();
            Contact contact = Cp.Zones[selectedZoneIndex].GetContact(knob.ContactName());

            // Copies the checkbox state into the knob assignment for this position, using the same
            // 1-based position as the other knob handlers.
            Cp.Zones[selectedZoneIndex].KnobAssignments[knobPos - 1].RxOnly = knob.RxOnly();
        }

        // Creates a progress bar that appears on the tab
        public void StartProgress()
        {
            try
            {
                // Called off the UI thread, the method re-posts itself with BeginInvoke and
                // returns. Exceptions are shown in a message box instead of being rethrown.
                if (progress.InvokeRequired)
                {
                    progress.BeginInvoke((MethodInvoker)delegate { StartProgress(); });
                }
                else
                {
                    // The bar runs from 1 to xnlEngine.blockCount at a fixed spot on the form, and
                    // starts at 1.
                    progress.Location = new System.Drawing.Point(188, 252);
                    progress.Maximum = (int)xnlEngine.blockCount;
                    progress.Visible = true;
                    progress.Minimum = 1;
                    progress.Value = 1;
                    progress.BringToFront();
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("StartProgress exception: " + ex.ToString());
            }
        }

        // Updates the progress bar
        public void UpdateProgress()
        {
            try
            {
                if (progress.InvokeRequired)
                {
                    progress.BeginInvoke((MethodInvoker)delegate { UpdateProgress(); });
                }
                else
                {
                    // Each call adds one until the maximum, and the next call hides the bar. With
                    // blockCount 4, three calls take the value from 1 to 4 and a fourth call hides
                    // it.
                    if (progress.Value < progress.Maximum)
                    {
                        progress.Value++;
                    }
                    else
                    {
                        progress.Enabled = false;
                        progress.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("UpdateProgress exception: " + ex.ToString());
            }
        }

        // Removes the progress bar from the status strip
        public void RemoveProgress()
        {
            try
            {
                if (progress.InvokeRequired)
                {
                    // Like the other progress methods, it re-posts itself when called from another
                    // thread, then hides and disables the bar.
                    progress.BeginInvoke((MethodInvoker)delegate { RemoveProgress(); });
                }
                else
                {
                    progress.Enabled = false;
                    progress.Visible = false;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("RemoveProgress exception: " + ex.ToString());
            }
        }

        private void chkTextMessage_CheckedChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
                undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone() as TreeNode, treeViewCodeplug.SelectedNode.Name.Clone() as string);
            // Stores the menu text message setting in Cp after recording undo.
            Cp.MenuTextMessage = chkTextMessage.Checked;
        }

        // This subroutine created the UserControltextMessage table.  The table has up to 10 rows with the 
        // text message and a check box to select the text message.   The first row of this table is the 
        // fixed column headings.
        private void UpdateTextMessagesTable(int selectRowNum)
        {
            // Rebuilds the text message table from Cp.TextMessages: a heading row, then one row
            // per message, with the 1-based row selectRowNum focused. Layout is suspended during
            // the rebuild. Controls are disposed from the end, since disposing takes a control out
            // of the collection.
            tblTextMessages.SuspendLayout();

            // Dispose all of the existing controls
            for (int i = tblTextMessages.Controls.Count - 1; i >= 0; i--)
                tblTextMessages.Controls[i].Dispose();

            // Add the fixed column headings
            UserControlTextMessageHeadings heading = new UserControlTextMessageHeadings();
            heading.TabStop = false;
            tblTextMessages.Controls.Add(heading);

            // Add the list of text messages
            int rows = 0;
            // The add and delete buttons take tab indexes 0 and 1. Message rows follow from 2,
            // because each row's TabIndex is its 1-based number plus one.
            this.btnTextMsgAdd.TabIndex = 0;
            this.btnTextMsgAdd.TabStop = true;
            this.btnTextMsgDelete.TabIndex = 1;
            this.btnTextMsgDelete.TabStop = true;

            if (Cp.TextMessageCount > rows)
            {
                UserControlTextMessage textMsg;
                // The loop variable is not used; each row reads Cp.TextMessages by the running row
                // count.
                foreach (string dummyTypeVar in Cp.TextMessages)
                {
                    rows++;
                    textMsg = new UserControlTextMessage();
                    // MsgIndex is 1-based, and TextMessage_Leave writes back to
                    // TextMessages[MsgIndex - 1].
                    textMsg.MsgIndex = rows;
                    textMsg.TextMessage(Cp.TextMessages[rows - 1]);
                    textMsg.TabIndex = rows + 1;
                    textMsg.TabStop = true;
                    textMsg.AddTextMessageEventHandlers(new EventHandler(TextMessage_Leave), new EventHandler(TextMessage_Click), new EventHandler(UserControlTextMessage_Click), new KeyPressEventHandler(TextMessage_KeyPress));
                    tblTextMessages.Controls.Add(textMsg);
                    // For example, after a third message is added, selectRowNum is 3, so the new
                    // third row gets focus and becomes selectedTextMessage.
                    if (rows == selectRowNum)
                    {
                        textMsg.Focus();
                        selectedTextMessage = textMsg;
                    }
                }
                // Delete is enabled only when there are messages. This method never disables it
                // when the list is empty.
                this.btnTextMsgDelete.Enabled = true;
            }
            tblTextMessages.ResumeLayout();
        }

        /// <summary>
        /// Writes the edited text back into Cp when a row's text box loses focus. An undo event is
        /// recorded only when the text box reports a change.
        /// </summary>
        private void TextMessage_Leave(Object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            UserControlTextMessage textMsg = (UserControlTextMessage)tb.Parent;

            if (Cp.TextMessages.Count > 0)
            {
                if (!undoEngine.PauseEngine && tb.Modified)
                    undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone() as TreeNode, treeViewCodeplug.SelectedNode.Name.Clone() as string);
                // The row's 1-based MsgIndex picks which message in Cp is replaced.
                Cp.TextMessages[textMsg.MsgIndex - 1] = tb.Text;
            }
        }

        private void btnTextMsgAdd_Click(System.Object sender, System.EventArgs e)
        {
            // Delete is enabled even when the add is refused, because at the limit there are
            // messages to delete.
            this.btnTextMsgDelete.Enabled = true;
            // The message text below shows that MAX_TEXT_MESSAGES allows 10. The new message
            // starts empty, and passing the new count selects its row in the rebuilt table.
            if (Cp.TextMessageCount < MAX_TEXT_MESSAGES)
            {
                if (!undoEngine.PauseEngine)
                    undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone() as TreeNode, treeViewCodeplug.SelectedNode.Name.Clone() as string);
                string msg = "";
                Cp.TextMessages.Add(msg);

                UpdateTextMessagesTable(Cp.TextMessages.Count);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Unable to add.  Maximum of 10 is allowed.");
            }
        }
    }
}
