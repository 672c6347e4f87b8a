/*
 * Handles the main form's Edit, View, Help and Device menu commands. Redo takes a saved state from
 * undoEngine and pushes the current state back as an undo entry. It then restores tree expansion
 * and selection by walking the current tree beside the saved clone. Cut, copy and paste share the
 * pre_do field, which records whether the last cut or copy held a zone or a contact and so picks
 * the paste handler. The sort commands rebuild a zone's Contacts node from contact names. The
 * device read commands connect through xnlEngine, offer to save any unsaved changes undoEngine
 * reports, and then start a read; ValidateZoneGroups checks that each zone has a group or
 * multigroup call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Reflection;

namespace Neptune_Option_Board_CPS
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// GetRedoEvent returns an array of three values: the saved document (a Codeplug or a
        /// FrequencyFile), a cloned root TreeNode that carries the old expansion state, and the
        /// name of the node that was selected. When the first element is null there is nothing to
        /// redo and the handler does nothing, so neither undo flag is touched.
        /// </summary>
        private void redoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            object[] result = undoEngine.GetRedoEvent();

            if (result[0] != null)
            {
                // Both undo flags are raised before the current state is pushed as an undo entry
                // and stay raised through the restore. They are cleared together at the end of the
                // method. Any early exit between here and there would leave them set.
                undoEngine.PauseEngine = true;
                undoEngine.OverrideRedoClear = true;

                if (result[0] is Codeplug)
                {
                    // The current codeplug, tree layout and selection are pushed onto the undo
                    // stack before being replaced, so undo can return to them. With no node
                    // selected, a null name is saved and no node is reselected.
                    undoEngine.AddUndoEvent(Cp, treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode != null ? treeViewCodeplug.SelectedNode.Name.Clone() : null);

                    Cp = (Codeplug)result[0];
                    // PauseEngine is set again on both sides of UpdateCodeplugControls. It is
                    // therefore true when that call starts and when the tree walk starts, whatever
                    // the call leaves it as.
                    undoEngine.PauseEngine = true;
                    UpdateCodeplugControls();
                    undoEngine.PauseEngine = true;

                    // The walk covers up to six levels of the tree as it stands after
                    // UpdateCodeplugControls. A node is expanded when the node at the same index
                    // path in the saved clone trn was expanded. A node is selected when its Name
                    // equals the saved name. Matching is by position, so the current tree must
                    // have at least the saved tree's shape at every index the loops visit, or
                    // trn.Nodes[...] is out of range.
                    TreeNode node = null;
                    TreeNode trn = (TreeNode)result[1];

                    // trn is the clone of Nodes[0], so its own IsExpanded decides only the first
                    // root. Deeper levels read the clone's children by index.
                    if(trn.IsExpanded)
                        treeViewCodeplug.Nodes[0].Expand();

                    for (int i = 0; i < treeViewCodeplug.Nodes.Count; i++) //Root nodes
                    {
                        node = treeViewCodeplug.Nodes[i];
                        // A node's Name is never null, so when the saved name is null no
                        // comparison matches and nothing is selected. When several nodes share the
                        // saved name, the last one visited in this depth-first order ends up
                        // selected.
                        if (node.Name == (string)result[2])
                            treeViewCodeplug.SelectedNode = node;

                        for (int j = 0; j < treeViewCodeplug.Nodes[i].Nodes.Count; j++) //Root -> Root nodes
                        {
                            if (trn.Nodes[j].IsExpanded)
                                treeViewCodeplug.Nodes[i].Nodes[j].Expand();

                            node = treeViewCodeplug.Nodes[i].Nodes[j];
                            if (node.Name == (string)result[2])
                                treeViewCodeplug.SelectedNode = node;

                            for (int k = 0; k < treeViewCodeplug.Nodes[i].Nodes[j].Nodes.Count; k++) //Root -> Root -> Root nodes
                            {
                                if (trn.Nodes[j].Nodes[k].IsExpanded)
                                    treeViewCodeplug.Nodes[i].Nodes[j].Nodes[k].Expand();

                                node = treeViewCodeplug.Nodes[i].Nodes[j].Nodes[k];
                                if (node.Name == (string)result[2])
                                    treeViewCodeplug.SelectedNode = node;

                                for (int l = 0; l < treeViewCodeplug.Nodes[i].Nodes[j].Nodes[k].Nodes.Count; l++) //Root -> Root -> Root -> Root nodes
                                {
                                    if (trn.Nodes[j].Nodes[k].Nodes[l].IsExpanded)
                                        treeViewCodeplug.Nodes[i].Nodes[j].Nodes[k].Nodes[l].Expand();
                                    
                                    node = treeViewCodeplug.Nodes[i].Nodes[j].Nodes[k].Nodes[l];
                                    if (node.Name == (string)result[2])
                                        treeViewCodeplug.SelectedNode = node;

                                    for (int m = 0; m < treeViewCodeplug.Nodes[i].Nodes[j].Nodes[k].Nodes[l].Nodes.Count; m++) //Root -> Root -> Root -> Root -> Root nodes
                                    {
                                        if (trn.Nodes[j].Nodes[k].Nodes[l].Nodes[m].IsExpanded)
                                            treeViewCodeplug.Nodes[i].Nodes[j].Nodes[k].Nodes[l].Nodes[m].Expand();

                                        node = treeViewCodeplug.Nodes[i].Nodes[j].Nodes[k].Nodes[l].Nodes[m];
                                         if (node.Name == (string)result[2])
                                            treeViewCodeplug.SelectedNode = node;

                                        for (int n = 0; n < treeViewCodeplug.Nodes[i].Nodes[j].Nodes[k].Nodes[l].Nodes[m].Nodes.Count; n++) //Root -> Root -> Root -> Root -> Root -> Root nodes
                                        {
                                            if (trn.Nodes[j].Nodes[k].Nodes[l].Nodes[m].Nodes[n].IsExpanded)
                                                treeViewCodeplug.Nodes[i].Nodes[j].Nodes[k].Nodes[l].Nodes[m].Nodes[n].Expand();

                                            node = treeViewCodeplug.Nodes[i].Nodes[j].Nodes[k].Nodes[l].Nodes[m].Nodes[n];
                                            if (node.Name == (string)result[2])
                                                treeViewCodeplug.SelectedNode = node;
                                        }                                        
                                    }
                                }
                            }
                        }
                    }
                }
                else if (result[0] is FrequencyFile)
                {
                    // The frequency file takes the same steps against treeViewFrequencies.
                    // PauseEngine is already true from above, and UpdateFrequencyFileControls is
                    // not bracketed by further PauseEngine sets.
                    undoEngine.AddUndoEvent(FreqFile, treeViewFrequencies.Nodes[0].Clone(), treeViewFrequencies.SelectedNode != null ? treeViewFrequencies.SelectedNode.Name.Clone() : null);

                    FreqFile = (FrequencyFile)result[0];
                    UpdateFrequencyFileControls();

                    TreeNode node = null;
                    TreeNode trn = (TreeNode)result[1];

                    if (trn.IsExpanded)
                        treeViewFrequencies.Nodes[0].Expand();
                    
                    // Same six-level walk as for the codeplug: expansion is copied by index path
                    // from trn, and the node whose Name equals the saved name becomes selected.
                    for (int i = 0; i < treeViewFrequencies.Nodes.Count; i++) //Root nodes
                    {
                        node = treeViewFrequencies.Nodes[i];
                        if (node.Name == (string)result[2])
                            treeViewFrequencies.SelectedNode = node;

                        for (int j = 0; j < treeViewFrequencies.Nodes[i].Nodes.Count; j++) //Root -> Root nodes
                        {
                            if (trn.Nodes[j].IsExpanded)
                                treeViewFrequencies.Nodes[i].Nodes[j].Expand();

                            node = treeViewFrequencies.Nodes[i].Nodes[j];
                            if (node.Name == (string)result[2])
                                treeViewFrequencies.SelectedNode = node;

                            for (int k = 0; k < treeViewFrequencies.Nodes[i].Nodes[j].Nodes.Count; k++) //Root -> Root -> Root nodes
                            {
                                if (trn.Nodes[j].Nodes[k].IsExpanded)
                                    treeViewFrequencies.Nodes[i].Nodes[j].Nodes[k].Expand();

                                node = treeViewFrequencies.Nodes[i].Nodes[j].Nodes[k];
                                if (node.Name == (string)result[2])
                                    treeViewFrequencies.SelectedNode = node;

                                for (int l = 0; l < treeViewFrequencies.Nodes[i].Nodes[j].Nodes[k].Nodes.Count; l++) //Root -> Root -> Root -> Root nodes
                                {
                                    if (trn.Nodes[j].Nodes[k].Nodes[l].IsExpanded)
                                        treeViewFrequencies.Nodes[i].Nodes[j].Nodes[k].Nodes[l].Expand();

                                    node = treeViewFrequencies.Nodes[i].Nodes[j].Nodes[k].Nodes[l];
                                    if (node.Name == (string)result[2])
                                        treeViewFrequencies.SelectedNode = node;

                                    for (int m = 0; m < treeViewFrequencies.Nodes[i].Nodes[j].Nodes[k].Nodes[l].Nodes.Count; m++) //Root -> Root -> Root -> Root -> Root nodes 
                                    {
                                        if (trn.Nodes[j].Nodes[k].Nodes[l].Nodes[m].IsExpanded)
                                            treeViewFrequencies.Nodes[i].Nodes[j].Nodes[k].Nodes[l].Nodes[m].Expand();

                                        node = treeViewFrequencies.Nodes[i].Nodes[j].Nodes[k].Nodes[l].Nodes[m];
                                        if (node.Name == (string)result[2])
                                            treeViewFrequencies.SelectedNode = node;

                                        for (int n = 0; n < treeViewFrequencies.Nodes[i].Nodes[j].Nodes[k].Nodes[l].Nodes[m].Nodes.Count; n++) //Root -> Root -> Root -> Root -> Root -> Root nodes
                                        {
                                            if (trn.Nodes[j].Nodes[k].Nodes[l].Nodes[m].Nodes[n].IsExpanded)
                                                treeViewFrequencies.Nodes[i].Nodes[j].Nodes[k].Nodes[l].Nodes[m].Nodes[n].Expand();

                                            node = treeViewFrequencies.Nodes[i].Nodes[j].Nodes[k].Nodes[l].Nodes[m].Nodes[n];
                                            if (node.Name == (string)result[2])
                                                treeViewFrequencies.SelectedNode = node;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Both flags are cleared only after the tree state is restored, so the expansions
                // and selection changes above happen while the engine is paused.
                undoEngine.OverrideRedoClear = false;
                undoEngine.PauseEngine = false;
            }
        }

        private void addToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The zone count is checked against maxZonesPerNetwork before anything is created, so a
        /// full codeplug gets only the message box. The new zone's index is the count before it is
        /// added. For example, with three zones it gets index 3, and its child nodes are named
        /// NodeContacts3 and NodeKnobPositions3. Those names are what the contact commands and the
        /// sort commands look up later.
        /// </summary>
        private void zoneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Cp.Zones.Count < maxZonesPerNetwork)
            {
                Zone zone = new Zone();
                zone.ZoneIndex = (byte)Cp.Zones.Count;
                zone.ZoneAlias = GetDefaultZoneName();
                Cp.Zones.Add(zone);
                UpdateZonesTable();

                //Add zone node
                TreeNode zoneNode = new TreeNode(zone.ZoneAlias);
                // Find with true searches every level. The first match is used, so a node named
                // NodeZones must exist or zonesNode[0] is out of range.
                TreeNode[] zonesNode = treeViewCodeplug.Nodes.Find("NodeZones", true);
                zonesNode[0].Nodes.Add(zoneNode);

                // The new zone node must be selected here, because the Contacts and Channel
                // Selections nodes below are added through SelectedNode rather than through
                // zoneNode.
                treeViewCodeplug.SelectedNode = zoneNode;

                //Add Context menu for zone
                zoneNode.ContextMenu = new ContextMenu();
                zoneNode.ContextMenu.MenuItems.Add("Cut", new EventHandler(zoneCut_OnClick));
                zoneNode.ContextMenu.MenuItems.Add("Copy", new EventHandler(zoneCopy_OnClick));
                zoneNode.ContextMenu.MenuItems.Add("Delete", new EventHandler(zoneDelete_OnClick));

                //Add contact list node
                TreeNode contactsNode = new TreeNode();
                contactsNode.Text = "Contacts";
                contactsNode.Name = "NodeContacts" + zone.ZoneIndex.ToString();
                contactsNode.ContextMenuStrip = contextMenuStripContacts;
                treeViewCodeplug.SelectedNode.Nodes.Add(contactsNode);

                //Add knob assignments node
                TreeNode knobPositionNode = new TreeNode();
                knobPositionNode.Text = "Channel Selections";
                knobPositionNode.Name = "NodeKnobPositions" + zone.ZoneIndex.ToString();
                treeViewCodeplug.SelectedNode.Nodes.Add(knobPositionNode);

                //Enable editing
                panelZoneModel.Enabled = true;
                panelContacts.Enabled = false;
                panelKnobPositionsModel.Enabled = false;
            }
            else
            {
               // Nothing is added to Cp or the tree in this case.
               MessageBox.Show("Maximum number of zones has been reached.");
            }
        }

        private void knobAssignmentToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void contactToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void addGroupCallMenuItem_Click(object sender, EventArgs e)
        {
            // Contact menu items work only while a node named NodeContacts… is selected. The first
            // argument to AddNewContact picks the call type and the second a flag; the multigroup
            // and site all call items go through the right-click handlers' one-per-zone checks.
            if (treeViewCodeplug.SelectedNode.Name.StartsWith("NodeContacts"))
            {
                AddNewContact(0, false);
            }
        }

        private void addMultiGroupCallMenuItem_Click(object sender, EventArgs e)
        {
            if (treeViewCodeplug.SelectedNode.Name.StartsWith("NodeContacts"))
            {
                multiGroupCallToolStripMenuItem_Click(sender, e);
            }
        }

        private void addDispatchCallMenuItem_Click(object sender, EventArgs e)
        {
            if (treeViewCodeplug.SelectedNode.Name.StartsWith("NodeContacts"))
            {
                AddNewContact(3, false);
            }
        }

        private void addSiteAllCallVoiceMenuItem_Click(object sender, EventArgs e)
        {
            if (treeViewCodeplug.SelectedNode.Name.StartsWith("NodeContacts"))
            {
                siteAllCallVoiceToolStripMenuItem_Click(sender, e);
            }
        }

        private void addSiteAllCallTextMenuItem_Click(object sender, EventArgs e)
        {
            if (treeViewCodeplug.SelectedNode.Name.StartsWith("NodeContacts"))
            {
                siteAllCallTextToolStripMenuItem_Click(sender, e);
            }
        }

        private void addPrivateCallMenuItem_Click(object sender, EventArgs e)
        {
            if (treeViewCodeplug.SelectedNode.Name.StartsWith("NodeContacts"))
            {
                AddNewContact(1, true);
            }
        }

        /// <summary>
        /// The NodeNetworkId node is selected first, so AddNewSite runs with the network node as
        /// the current selection. If no node has that name, networkNode[0] is out of range.
        /// </summary>
        private void siteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode[] networkNode = treeViewFrequencies.Nodes.Find("NodeNetworkId", true);
            treeViewFrequencies.SelectedNode = networkNode[0];

            AddNewSite();
        }

        private void repeaterToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The selected node is classified by its Text. The "Zones" folder does nothing. Any text
        /// whose first four characters are "Zone" is treated as a zone, and every other text except
        /// "Contacts" is treated as a contact. The Length test guards Substring(0, 4): a text such
        /// as "Abc" would otherwise throw. The copy runs before the delete, so the copy handler
        /// still sees the selected item.
        /// </summary>
        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeViewCodeplug.SelectedNode.Text != "Zones")
            {
                if (treeViewCodeplug.SelectedNode.Text.Length >= "Zone".Length && treeViewCodeplug.SelectedNode.Text.Substring(0, 4) == "Zone")
                {
                    // pre_do records the kind of the last cut or copy.
                    // pasteToolStripMenuItem_Click reads it to decide which paste handler may run.
                    pre_do = "zone";
                    zoneCopy_OnClick(sender, e);
                    DeleteZone();
                    pasteToolStripMenuItem.Enabled = true;
                }
                else if (treeViewCodeplug.SelectedNode.Text != "Contacts")
                {
                    pre_do = "contact";
                    // For a contact, paste is enabled before contactDelete_OnClick runs, so it
                    // stays enabled even if the delete changes the selection.
                    contactCopy_OnClick(sender, e);
                    pasteToolStripMenuItem.Enabled = true;
                    contactDelete_OnClick(sender, e);                    
                }
            }
            pasteToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Copy classifies the node exactly as cut does, but deletes nothing.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeViewCodeplug.SelectedNode.Text != "Zones")
            {
                if (treeViewCodeplug.SelectedNode.Text.Length >= "Zone".Length && treeViewCodeplug.SelectedNode.Text.Substring(0, 4) == "Zone")
                {
                    pre_do = "zone";
                    zoneCopy_OnClick(sender, e);
                    pasteToolStripMenuItem.Enabled = true;
                }
                else if (treeViewCodeplug.SelectedNode.Text != "Contacts")
                {
                    pre_do = "contact";
                    contactCopy_OnClick(sender, e);
                    pasteToolStripMenuItem.Enabled = true;
                }
            }
        }

        #region Core Features
        /*
         * Feature Description: 
         *      This feature provides the paste menu function of Neptune Codeplug Manager.
         * Inputs:
         *      Any. Select "Edit->Paste" to activate this feature.
         * Outputs:
         *      Any. 
         * Constraint:
         *      NA.
         * Reference to Requirements:
         *      NA.
         */

        #region Description
        /*
         * Feature Description: 
         *      If the last cut/copy event was a Zone event and the selected item is the zone folder, "Zones",
         *      the copied zone is pasted there.
         *      If the selected item is not a zone folder, "Zones", error message is provided.
         *      
         *      If the last cut/copy was a contact event and the selected item is a "Contacts"
         *      folder, the copied contact is pasted there.
         *      If the selected item is not a "Contacts" folder, error message is provided.
         */
        #endregion
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Paste zone in the right destination
            if (pre_do == "zone")
            {
                // The destination is matched by Text, so a zone pastes only onto the "Zones"
                // folder. When pre_do holds neither "zone" nor "contact" (no cut or copy yet),
                // neither branch runs and the click does nothing.
                if (treeViewCodeplug.SelectedNode.Text == "Zones")
                    zonePaste_OnClick(sender, e);
                else
                    MessageBox.Show("Error: cannot paste to selected destination", "Error!");
            }
            //Paste contact in the right destination
            else if (pre_do == "contact")
            {
                // A contact pastes only onto a node whose Text is "Contacts". Which zone receives
                // it is left to contactPaste_OnClick.
                if (treeViewCodeplug.SelectedNode.Text == "Contacts")
                    contactPaste_OnClick(sender, e);
                else
                    MessageBox.Show("Error: cannot paste to selected destination", "Error!");
            }
        }
        #endregion

        /*
         * Feature Description: 
         *      This feature provides the sorting function of Neptune Codeplug Manager.
         * Inputs:
         *      Sorting by name or position.
         * Outputs:
         *      Any. 
         * Constraint:
         *      NA.
         * Reference to Requirements:
         *      NA.
         */
        private void byNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The handler does nothing while the menu item is disabled. Only a selected "Contacts"
            // or "Zones" node is sorted; any other selection is ignored.
            if (byNameToolStripMenuItem.Enabled)
            {
                if (treeViewCodeplug.SelectedNode.Text == "Contacts")
                {
                    // The Contacts node is found by the name built from selectedZoneIndex rather
                    // than taken from the selection. For example, index 2 looks for NodeContacts2.
                    TreeNode[] contactsNode = treeViewCodeplug.Nodes.Find("NodeContacts" + selectedZoneIndex.ToString(), true);

                    TreeNodeCollection contactNodes = contactsNode[0].Nodes;

                    // Only each node's Text is kept. The nodes are recreated by addContactNode
                    // after the clear, and the Contacts list in Cp is not reordered here, so only
                    // the tree shows the new order.
                    List<String> sortedlist = new List<String>(contactNodes.Count);
                    foreach (TreeNode n in contactNodes)
                    {
                        sortedlist.Add(n.Text);
                    }

                    // Sort all of the treeview nodes in the treeview.
                    sortedlist.Sort();

                    contactNodes.Clear();
                    // Add back all the sorted nodes.
                    foreach (string text in sortedlist)
                    {
                        addContactNode(text, contactNodes);
                    }
                }
                else if (treeViewCodeplug.SelectedNode.Text == "Zones")
                {
                    // Zone sorting is left entirely to SortZoneNodes.
                    SortZoneNodes();
                }
            }
        }

        /// <summary>
        /// Unlike sorting by name, this handler checks neither the menu item's state nor the
        /// selected node. It always rebuilds the Contacts node of the zone at selectedZoneIndex.
        /// </summary>
        private void byPositionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Sort the contacts in the zone by position and add it to the tree view.
            //Check the tree view for the contacts node.
            //Clear the nodes in the contacts node of the tree view.
            // Sort all the contacts in the zone by call type.

            List<String> dispatchContactsSortedlist = new List<String>();
            List<String> groupContactsSortedlist = new List<String>();
            List<String> multiGroupContactsSortedlist = new List<String>();
            List<String> privateContactsSortedlist = new List<String>();
            List<String> siteAllCallVoiceContactsSortedlist = new List<String>();
            List<String> siteAllCallTextContactsSortedlist = new List<String>();

            // Contacts are grouped by CallType only. Within each type the names keep their order
            // in the zone's Contacts list; the lists are never sorted. A CallType outside the six
            // cases goes into no list and so is not re-added to the tree below.
            int type;
            //Split the contacts by type and add it to the respective list.
            foreach (Contact n in Cp.Zones[selectedZoneIndex].Contacts)
            {
                type = n.CallType;
                switch (type)
                {
                    case (byte)Contact.Type.GROUP_CALL:
                        groupContactsSortedlist.Add(n.ContactName);
                        break;
                    case (byte)Contact.Type.PRIVATE_CALL:
                        privateContactsSortedlist.Add(n.ContactName);
                        break;
                    case (byte)Contact.Type.MULTI_GROUP_CALL:
                        multiGroupContactsSortedlist.Add(n.ContactName);
                        break;
                    case (byte)Contact.Type.DISPATCH_CALL:
                        dispatchContactsSortedlist.Add(n.ContactName);
                        break;
                    case (byte)Contact.Type.SITE_ALL_CALL_TEXT:
                        siteAllCallTextContactsSortedlist.Add(n.ContactName);
                        break;
                    case (byte)Contact.Type.SITE_ALL_CALL_VOICE:
                        siteAllCallVoiceContactsSortedlist.Add(n.ContactName);
                        break;
                    default:
                        break;
                }
            }

            //From tree view
            TreeNode[] contactsNode = treeViewCodeplug.Nodes.Find("NodeContacts" + selectedZoneIndex.ToString(), true);

            TreeNodeCollection contactNodes = contactsNode[0].Nodes;
            contactNodes.Clear();

            //Put in the order of dispatch, group, multi-group, private, site all call text, site all call voice.
            foreach (string text in dispatchContactsSortedlist)
            {
                addContactNode(text, contactNodes);
            }

            foreach (string text in groupContactsSortedlist)
            {
                addContactNode(text, contactNodes);
            }

            foreach (string text in multiGroupContactsSortedlist)
            {
                addContactNode(text, contactNodes);
            }

            foreach (string text in privateContactsSortedlist)
            {
                addContactNode(text, contactNodes);
            }

            foreach (string text in siteAllCallTextContactsSortedlist)
            {
                addContactNode(text, contactNodes);
            }

            foreach (string text in siteAllCallVoiceContactsSortedlist)
            {
                addContactNode(text, contactNodes);
            }

        }

        private void toolBarToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void statusBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The status strip's visibility simply follows the menu item's Checked state, so the
            // item must toggle its own check mark for this to change anything.
            statusStrip1.Visible = statusBarToolStripMenuItem.Checked;
        }

        private void helpPaneToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void updateToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void recoverToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void cascadeToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void tileToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void contentsAndIndexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The help page is looked for in the folder of the running assembly. Process.Start
            // opens it with whatever program the shell associates with .htm files, and it throws
            // if the file cannot be opened.
            Process.Start(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Connect Plus CPS Help File_ver1.0a_JDA_MMO1.htm");
        }

        private void aboutNeptuneOptionBoardCPSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox1 abox = new AboutBox1();
            // ShowDialog keeps the about box modal, so the main form is blocked until it closes.
            abox.ShowDialog();
        }

        private void tblZones_Paint(object sender, PaintEventArgs e)
        {

        }

        private void readToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The method returns at once unless the connection state is DONE; callers have already
        /// connected or tried to. It reads the model number and then waits about 1000 ms. The wait
        /// calls Application.DoEvents, so the UI thread keeps handling messages instead of
        /// blocking. Only after that does it start the codeplug read.
        /// </summary>
        private void BeginCpReadAndCloseFiles()                  //this subroutine is to make program can read cp file
        {
            if (xnlEngine.conMgmtState != XnlEngine.ConMgmtState.DONE)
            {
                return;
            }
            xnlEngine.ReadModelNumber();

            DateTime t_time;
            t_time = DateTime.Now;
            while (DateTime.Now.Subtract(t_time).TotalMilliseconds <= 1000)
                Application.DoEvents();

            xnlEngine.ReadCodeplug();
            // The read goes on in the engine, and CpUploadCompleteEvent shows the codeplug it reads.
            // An enabled codeplug tree means a file is open: only then are the current files
            // closed and the open flags and menus reset.
            if (treeViewCodeplug.Enabled == true)
            {
                // CODEFILE_OPEN_STATUS is set to 1 right after CloseFile. The frequency file is
                // closed only when FFFILE_OPEN_STATUS says one is open.
                CloseFile();
                CODEFILE_OPEN_STATUS = 1;
                if (FFFILE_OPEN_STATUS == 1)
                    CloseFrequenciesFile();
                editToolStripMenuItem.Enabled = true;
                cloneCodeplugToolStripMenuItem.Enabled = true;
                readFrequenciesToolStripMenuItem.Enabled = true;
                allow_open_newCpfile = true;
                allow_open_newFrfile = true;
            }
        }

        /// <summary>
        /// The device menu is disabled first. The branches that end without starting a read (failed
        /// connect, failed save, Cancel) re-enable it themselves. A connection is attempted when
        /// the state is not DONE or the socket is down, and go_flag records whether a connection is
        /// in place.
        /// </summary>
        private void readCodeplugToolStripMenuItem_Click(object sender, EventArgs e)                //this subroutine is to make program wther can Read Codeplug file
        {
            bool go_flag = false;

            DisableDeviceMenu();
            if (xnlEngine.conMgmtState != XnlEngine.ConMgmtState.DONE
                || xnlEngine.IsSockConnected == false)
            {
                Console.WriteLine("Trying to connect...");
                if (xnlEngine.TryConnect() != XnlEngine.ConMgmtState.DONE)
                {
                    MessageBox.Show("Unable to connect to the radio.");
                    EnableDeviceMenu();
                }
                else
                {
                    go_flag = true;
                }
            }
            else
                go_flag = true;

            // The frequency file name is built from FreqFile's fields. For example, network id 12
            // and version 1, 0, 3 give "12_ver1_0_3.tfn". This name and the codeplug name are only
            // used in the save prompts below.
            openedFr_filename = string.Format("{0}_ver{1}_{2}_{3}.tfn", FreqFile.NetworkId, FreqFile.MajorVer, FreqFile.MinorVer, FreqFile.BuildVer);
            if (openedFr_filename == "")
                openedFr_filename = string.Format("{0}_ver{1}_{2}_{3}.tfn", txtFreqFileNetworkId.Text, numFreqFileMajorVersion.Value.ToString(), numFreqFileMinorVersion.Value.ToString(), numFreqFileBuildVersion.Value.ToString());
            // An empty codeplug name gets the next untitled name. With untitle_count at 2 this is
            // "Untitled2.cno", and the counter moves to 3 so the next untitled name differs.
            if (openedCp_filename == "")
            {
                openedCp_filename = "Untitled" + untitle_count.ToString() + ".cno";
                untitle_count++;
            }
            if (go_flag == true)
            {
                // The two dirty flags from undoEngine pick one of four cases. Each of the three
                // prompting cases names only the files that changed, and the fourth reads at once.
                if (undoEngine.bAnyChangeCpMade == true && undoEngine.bAnyChangeFrMade == true)
                {
                    DialogResult dialog_r = MessageBox.Show("Save changes to " + openedCp_filename + " and " + openedFr_filename + " ?", "GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNoCancel);
                    if (dialog_r.Equals(DialogResult.Yes))
                    {
                        // The read starts only when every needed save reports success. The &&
                        // stops at the first failure, so a failed codeplug save skips the
                        // frequency save.
                        if (saveCodePlug() == true && saveFrequencyFile() == true)
                        {
                            BeginCpReadAndCloseFiles();
                        }
                        else
                        {
                            // After a failed save, both allow flags are cleared and the menu
                            // re-enabled. The connection is left open, whereas Cancel below also
                            // calls TcpDisconnect.
                            allow_open_newCpfile = false;
                            allow_open_newFrfile = false;
                            EnableDeviceMenu();
                        }
                    }
                    else if (dialog_r.Equals(DialogResult.No))
                    {
                        BeginCpReadAndCloseFiles();
                    }
                    else if (dialog_r.Equals(DialogResult.Cancel))
                    {
                        allow_open_newCpfile = false;
                        allow_open_newFrfile = false;
                        // Cancel drops the TCP connection made or kept for this read before
                        // re-enabling the menu.
                        xnlEngine.TcpDisconnect();
                        EnableDeviceMenu();
                    }
                }
                else if (undoEngine.bAnyChangeCpMade == true && undoEngine.bAnyChangeFrMade == false)
                {
                    // Only the codeplug changed, so only saveCodePlug decides whether the read
                    // goes ahead.
                    DialogResult dialog_r = MessageBox.Show("Save changes to " + openedCp_filename + " ?", "GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNoCancel);
                    if (dialog_r.Equals(DialogResult.Yes))
                    {
                        if (saveCodePlug() == true)
                        {
                            BeginCpReadAndCloseFiles();
                        }
                        else
                        {
                            allow_open_newCpfile = false;
                            allow_open_newFrfile = false;
                            EnableDeviceMenu();
                        }
                    }
                    else if (dialog_r.Equals(DialogResult.No))
                    {
                        BeginCpReadAndCloseFiles();
                    }
                    else if (dialog_r.Equals(DialogResult.Cancel))
                    {
                        allow_open_newCpfile = false;
                        allow_open_newFrfile = false;
                        xnlEngine.TcpDisconnect();
                        EnableDeviceMenu();
                    }
                }
                else if (undoEngine.bAnyChangeCpMade == false && undoEngine.bAnyChangeFrMade == true)
                {
                    // Only the frequency file changed, so a successful saveFrequencyFile is enough
                    // for the codeplug read to start.
                    DialogResult dialog_r = MessageBox.Show("Save changes to " + openedFr_filename + "?", "GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNoCancel);
                    if (dialog_r.Equals(DialogResult.Yes))
                    {
                        if (saveFrequencyFile() == true)
                        {
                            BeginCpReadAndCloseFiles();
                        }
                        else
                        {
                            allow_open_newCpfile = false;
                            allow_open_newFrfile = false;
                            EnableDeviceMenu();
                        }
                    }
                    else if (dialog_r.Equals(DialogResult.No))
                    {
                        BeginCpReadAndCloseFiles();
                    }
                    else if (dialog_r.Equals(DialogResult.Cancel))
                    {
                        allow_open_newCpfile = false;
                        allow_open_newFrfile = false;
                        xnlEngine.TcpDisconnect();
                        EnableDeviceMenu();
                    }
                }
                else
                {
                    // With no unsaved changes in either document, the read starts without a
                    // prompt.
                    BeginCpReadAndCloseFiles();
                }
                
            }
        }

        /// <summary>
        /// Follows the same connect-then-prompt pattern as the codeplug read, but only the
        /// frequency dirty flag is consulted. Only allow_open_newFrfile is changed.
        /// </summary>
        private void readFrequenciesToolStripMenuItem_Click(object sender, EventArgs e)                     //this subroutine is to make program can read frequency file
        {
            bool go_flag = false;

            DisableDeviceMenu();
            if (xnlEngine.conMgmtState != XnlEngine.ConMgmtState.DONE
                || xnlEngine.IsSockConnected == false)
            {
                Console.WriteLine("Trying to connect...");
                if (xnlEngine.TryConnect() != XnlEngine.ConMgmtState.DONE)
                {
                    MessageBox.Show("Unable to connect to the radio.");
                    EnableDeviceMenu();
                }
                else
                {
                    go_flag = true;
                }
            }
            else
                go_flag = true;

            openedFr_filename = string.Format("{0}_ver{1}_{2}_{3}.tfn", FreqFile.NetworkId, FreqFile.MajorVer, FreqFile.MinorVer, FreqFile.BuildVer);
            if (openedFr_filename == "")
                openedFr_filename = string.Format("{0}_ver{1}_{2}_{3}.tfn", txtFreqFileNetworkId.Text, numFreqFileMajorVersion.Value.ToString(), numFreqFileMinorVersion.Value.ToString(), numFreqFileBuildVersion.Value.ToString());
            if (go_flag == true)
            {
                if (undoEngine.bAnyChangeFrMade == true)
                {
                    DialogResult dialog_r = MessageBox.Show("Save changes to " + openedFr_filename + "?", "GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNoCancel);
                    if (dialog_r.Equals(DialogResult.Yes))
                    {
                        if (saveFrequencyFile() == true)
                        {
                            // The connection state is checked again before reading. If the save
                            // succeeded but the state is no longer DONE, nothing is read and the
                            // menu is not re-enabled here.
                            if (xnlEngine.conMgmtState == XnlEngine.ConMgmtState.DONE)
                            {
                                xnlEngine.ReadFrequencyFile();
                                // After a read starts, the file is marked open and the clone and
                                // write frequency commands become available.
                                FileOpenStatus(true);
                                cloneFrequenciesToolStripMenuItem.Enabled = true;
                                writeFrequenciesToolStripMenuItem.Enabled = true;
                                allow_open_newFrfile = true;
                            }
                        }
                        else
                        {
                            allow_open_newFrfile = false;
                            EnableDeviceMenu();
                        }
                    }
                    else if (dialog_r.Equals(DialogResult.No))
                    {
                        if (xnlEngine.conMgmtState == XnlEngine.ConMgmtState.DONE)
                        {
                            xnlEngine.ReadFrequencyFile();
                            FileOpenStatus(true);
                            cloneFrequenciesToolStripMenuItem.Enabled = true;
                            writeFrequenciesToolStripMenuItem.Enabled = true;
                            allow_open_newFrfile = true;
                        }
                    }
                    else if (dialog_r.Equals(DialogResult.Cancel))
                    {
                        // Cancel disconnects and clears only the frequency allow flag; the
                        // codeplug flag is left as it was.
                        allow_open_newFrfile = false;
                        xnlEngine.TcpDisconnect();
                        EnableDeviceMenu();
                    }
                }
                else if (xnlEngine.conMgmtState == XnlEngine.ConMgmtState.DONE)
                {
                    // With no unsaved frequency changes, the read starts at once, provided the
                    // connection state is DONE.
                    xnlEngine.ReadFrequencyFile();
                    FileOpenStatus(true);
                    cloneFrequenciesToolStripMenuItem.Enabled = true;
                    writeFrequenciesToolStripMenuItem.Enabled = true;
                    allow_open_newFrfile = true;
                }
            }
        }
        #region Description
        /*
         * Feature Description: 
         *      To warn user if any zone has no group call assigned to it.
         */
        #endregion
        private bool ValidateZoneGroups()
        {
            // Returns true only when there is at least one zone and every zone holds a contact
            // whose CallType is GROUP_CALL or MULTI_GROUP_CALL. With no zones it shows a message
            // and returns false.
            bool bResult = false;

            if (Cp.Zones.Count > 0)
            {
                foreach (Zone z in Cp.Zones)
                {
                    // bResult is reset for each zone, so a group call in an earlier zone cannot
                    // satisfy a later one.
                    bResult = false;
                    foreach (Contact c in z.Contacts)
                    {
                        if (c.CallType == (byte)Contact.Type.GROUP_CALL || c.CallType == (byte)Contact.Type.MULTI_GROUP_CALL)
                        {
                            bResult = true;
                            break;
                        }
                    }

                    // The check stops at the first zone without a group call, names that zone in
                    // the message and returns false. For example, zones A (one group call), B
                    // (only private calls) and C give a message naming B, and C is never examined.
                    if (bResult == false)
                    {
                        MessageBox.Show(String.Format("You must configure at least one group call for zone \"{0}\".", z.ZoneAlias));
                        break;
                    }
                }
            }
            else
            {
                MessageBox.Show("You must configure at least one group call.");
            }

            return bResult;
        }
    }
}
