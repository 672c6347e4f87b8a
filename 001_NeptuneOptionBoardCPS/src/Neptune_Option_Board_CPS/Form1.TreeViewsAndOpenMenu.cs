/*
 * Chooses, fills and enables the editor panel that matches the node selected in one of two tree
 * views, and sets the Edit menu items to suit that node. The codeplug tree is matched by fixed
 * node labels at the top level, and by depth inside the zone subtree. The frequency tree is
 * matched by depth alone: network, site, repeater list, repeater channel. Both handlers pause the
 * undo engine while controls are loaded and restore its earlier state. They record the selection
 * in the shared fields selectedZoneIndex, selectedContactIndex and selectedSiteIndex, and the
 * AfterSelect handlers forward to the click handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Deployment.Application;
using System.IO.Ports;
using System.Resources;
using System.Security.Principal;
using System.Windows.Forms;
using System.Xml.Serialization;
using Ralvotor;

namespace Neptune_Option_Board_CPS
{
    public partial class Form1 : Form
    {
        #region TreeView

        /// <summary>
        /// Works from SelectedNode, not from the click position, so the AfterSelect handler can
        /// reuse it and pass TreeViewEventArgs. The root is tested by Name and every other node by
        /// Text, so the root check does not depend on the root's label. Nodes outside the zone
        /// subtree that match no case change nothing: the previous panel stays on screen.
        /// </summary>
        private void treeViewCodeplug_MouseClick(object sender, EventArgs e)
        {
            // The undo engine is paused while panels are loaded from the codeplug, so that filling
            // the controls is not recorded as a user edit. Every path falls through to the single
            // resume at the end, so an early return added inside the body would leave the engine
            // paused. The resume restores the state found here, so a selection made while the
            // controls are being filled (UpdateCodeplugControls) does not end that pause.
            bool wasPaused = undoEngine.PauseEngine;
            undoEngine.PauseEngine = true;

            // While a drag-and-drop is in progress the whole body is skipped, so the selection
            // changes it causes neither swap panels nor reload controls. Only the undo pause and
            // restore run.
            if (!DragDropInProgress)
            {
                // Each tree handler gives the tab stop to its own tree and takes it from the
                // other; the frequency handler below does the reverse of these two lines.
                treeViewFrequencies.TabStop = false;
                treeViewCodeplug.TabStop = true;

                // Root selection shows the option-board panel with Cut, Copy and Paste off. Unlike
                // every case in the else branch, it leaves the Contact, Sort and By Name items as
                // the previous selection set them.
                if (treeViewCodeplug.SelectedNode.Name == "NodeRoot")
                {
                    LimitTabStops(null);
                    panelNOB.Enabled = true;

                    copyToolStripMenuItem.Enabled = false;
                    cutToolStripMenuItem.Enabled = false;
                    pasteToolStripMenuItem.Enabled = false;
                    panelNOB.BringToFront();
                }
                else
                {
                    // Reset before the switch: Contact, Sort and By Name are disabled and By
                    // Position is hidden. Only the Zones case and the zone Contacts case below
                    // turn them back on, so every other node leaves them off.
                    contactToolStripMenuItem.Enabled = false;
                    sortToolStripMenuItem.Enabled = false;
                    byNameToolStripMenuItem.Enabled = false;
                    byPositionToolStripMenuItem.Visible = false;

                    switch (treeViewCodeplug.SelectedNode.Text)
                    {
                        // Same handling as the root node, reached when the node is matched by this
                        // label instead of by the root's Name.
                        case "Connect Plus Option Board":
                            LimitTabStops(null);
                            panelNOB.Enabled = true;
                            copyToolStripMenuItem.Enabled = false;
                            cutToolStripMenuItem.Enabled = false;
                            pasteToolStripMenuItem.Enabled = false;
                            panelNOB.BringToFront();
                            break;

                        case "General Settings":

                            // UpdateCbDfltEmerRvrtGrpId runs before the panel is brought to the
                            // front, so the combo it fills is current when General Settings
                            // appears. No clipboard action applies to this page.
                            LimitTabStops(panelGeneral);
                            UpdateCbDfltEmerRvrtGrpId();

                            copyToolStripMenuItem.Enabled = false;
                            cutToolStripMenuItem.Enabled = false;
                            pasteToolStripMenuItem.Enabled = false;

                            // BringToFront only changes the stacking order, so each case also sets
                            // Enabled on the panels. Its own panel ends up enabled and the hidden
                            // ones stop taking input or focus.
                            panelMenu.Enabled = false;
                            panelButtonsMobile.Enabled = false;
                            panelButtonsPortable.Enabled = false;
                            panelTextMessages.Enabled = false;
                            panelNetwork.Enabled = false;
                            panelSiteModel.Enabled = false;
                            panelRepeaters.Enabled = false;
                            panelRepeaterModel.Enabled = false;
                            panelNOB.Enabled = false;
                            panelZones.Enabled = false;
                            panelContact.Enabled = false;
                            panelRxGroupLists.Enabled = false;
                            panelTelemetry.Enabled = false;
                            panelRoam.Enabled = false;
                            panelRoamListModel.Enabled = false;
                            panelZoneModel.Enabled = false;
                            panelContacts.Enabled = false;
                            panelKnobPositionsModel.Enabled = false;
                            panelGeneral.Enabled = true;
                            panelGeneral.BringToFront();
                            break;

                        case "Buttons":

                            // The model name prefix picks the button layout. A name starting with
                            // "XPR6", or an empty name, gets the portable panel, and "XPR4" gets
                            // the mobile panel. A name matching neither leaves the current panel
                            // shown. Example: "XPR6550" starts with both "XPR6" and "XPR65", so
                            // the portable panel shows front buttons 1 and 2. "XPR6350" gets the
                            // portable panel with those labels and four combos hidden and
                            // disabled.
                            if (modelName.StartsWith("XPR6") || modelName == "")
                            {
                                lblFrontBtn1.Visible = modelName.StartsWith("XPR65");
                                lblFrontBtn2.Visible = modelName.StartsWith("XPR65");
                                cbFrontBtn1ShortPortable.Enabled = modelName.StartsWith("XPR65");
                                cbFrontBtn1ShortPortable.Visible = modelName.StartsWith("XPR65");
                                cbFrontBtn1LongPortable.Enabled = modelName.StartsWith("XPR65");
                                cbFrontBtn1LongPortable.Visible = modelName.StartsWith("XPR65");
                                cbFrontBtn2ShortPortable.Enabled = modelName.StartsWith("XPR65");
                                cbFrontBtn2ShortPortable.Visible = modelName.StartsWith("XPR65");
                                cbFrontBtn2LongPortable.Enabled = modelName.StartsWith("XPR65");
                                cbFrontBtn2LongPortable.Visible = modelName.StartsWith("XPR65");

                                // The same routine fills whichever one-touch table belongs to the
                                // layout being shown: the portable table here, the mobile table in
                                // the branch below.
                                UpdateOneTouchButtonControls(tblOneTouchCallPortable);

                                copyToolStripMenuItem.Enabled = false;
                                cutToolStripMenuItem.Enabled = false;
                                pasteToolStripMenuItem.Enabled = false;

                                panelMenu.Enabled = false;
                                panelButtonsMobile.Enabled = false;
                                panelButtonsPortable.Enabled = true;
                                panelTextMessages.Enabled = false;
                                panelNetwork.Enabled = false;
                                panelSiteModel.Enabled = false;
                                panelRepeaters.Enabled = false;
                                panelRepeaterModel.Enabled = false;
                                panelNOB.Enabled = false;
                                panelZones.Enabled = false;
                                panelContact.Enabled = false;
                                panelRxGroupLists.Enabled = false;
                                panelTelemetry.Enabled = false;
                                panelRoam.Enabled = false;
                                panelRoamListModel.Enabled = false;
                                panelZoneModel.Enabled = false;
                                panelContacts.Enabled = false;
                                panelKnobPositionsModel.Enabled = false;
                                panelGeneral.Enabled = false;

                                panelButtonsPortable.BringToFront();
                            }

                            // This is a separate if, not an else-if. A name cannot start with both
                            // "XPR6" and "XPR4", and an empty name satisfies only the first test,
                            // so at most one layout is applied.
                            if (modelName.StartsWith("XPR4"))
                            {
                                // buttons front left
                                lblFrontBtn3.Visible = modelName.StartsWith("XPR45");
                                lblFrontBtn4.Visible = modelName.StartsWith("XPR45");
                                // On the mobile panel, front buttons 3 and 4 appear only for names
                                // starting with "XPR45". For other "XPR4" names the labels and
                                // both short-press and long-press combos are hidden and disabled.
                                cbFrontBtn3ShortMobile.Enabled = modelName.StartsWith("XPR45");
                                cbFrontBtn3ShortMobile.Visible = modelName.StartsWith("XPR45");
                                cbFrontBtn3LongMobile.Enabled = modelName.StartsWith("XPR45");
                                cbFrontBtn3LongMobile.Visible = modelName.StartsWith("XPR45");
                                cbFrontBtn4ShortMobile.Enabled = modelName.StartsWith("XPR45");
                                cbFrontBtn4ShortMobile.Visible = modelName.StartsWith("XPR45");
                                cbFrontBtn4LongMobile.Enabled = modelName.StartsWith("XPR45");
                                cbFrontBtn4LongMobile.Visible = modelName.StartsWith("XPR45");

                                UpdateOneTouchButtonControls(tblOneTouchCallMobile);

                                copyToolStripMenuItem.Enabled = false;
                                cutToolStripMenuItem.Enabled = false;
                                pasteToolStripMenuItem.Enabled = false;

                                panelMenu.Enabled = false;
                                panelButtonsMobile.Enabled = true;
                                panelButtonsPortable.Enabled = false;
                                panelTextMessages.Enabled = false;
                                panelNetwork.Enabled = false;
                                panelSiteModel.Enabled = false;
                                panelRepeaters.Enabled = false;
                                panelRepeaterModel.Enabled = false;
                                panelNOB.Enabled = false;
                                panelZones.Enabled = false;
                                panelContact.Enabled = false;
                                panelRxGroupLists.Enabled = false;
                                panelTelemetry.Enabled = false;
                                panelRoam.Enabled = false;
                                panelRoamListModel.Enabled = false;
                                panelZoneModel.Enabled = false;
                                panelContacts.Enabled = false;
                                panelKnobPositionsModel.Enabled = false;
                                panelGeneral.Enabled = false;

                                panelButtonsMobile.BringToFront();
                            }

                            break;

                        case "Text Messages":
                            // The Text Messages page sets the tab order of its Add and Delete
                            // buttons directly. It does not call LimitTabStops as the other cases
                            // do.
                            btnTextMsgAdd.TabIndex = 0;
                            btnTextMsgAdd.TabStop = true;
                            btnTextMsgDelete.TabIndex = 1;
                            btnTextMsgDelete.TabStop = true;
                            // UpdateTextMessagesTable is passed the current number of messages in
                            // the codeplug, so the table is rebuilt on every selection of this
                            // node.
                            UpdateTextMessagesTable(Cp.TextMessages.Count);
                            panelMenu.Enabled = false;
                            panelButtonsMobile.Enabled = false;
                            panelButtonsPortable.Enabled = false;
                            panelTextMessages.Enabled = true;
                            panelNetwork.Enabled = false;
                            panelSiteModel.Enabled = false;
                            panelRepeaters.Enabled = false;
                            panelRepeaterModel.Enabled = false;
                            panelNOB.Enabled = false;
                            panelZones.Enabled = false;
                            panelContact.Enabled = false;
                            panelRxGroupLists.Enabled = false;
                            panelTelemetry.Enabled = false;
                            panelRoam.Enabled = false;
                            panelRoamListModel.Enabled = false;
                            panelZoneModel.Enabled = false;
                            panelContacts.Enabled = false;
                            panelKnobPositionsModel.Enabled = false;
                            panelGeneral.Enabled = false;
                            copyToolStripMenuItem.Enabled = false;
                            cutToolStripMenuItem.Enabled = false;
                            pasteToolStripMenuItem.Enabled = false;

                            panelTextMessages.BringToFront();
                            break;

                        case "Menu":

                            // Menu only sets tab stops and panel state. Nothing is loaded from the
                            // codeplug for this page here.
                            LimitTabStops(panelMenu);

                            panelMenu.Enabled = true;
                            panelButtonsMobile.Enabled = false;
                            panelButtonsPortable.Enabled = false;
                            panelTextMessages.Enabled = false;
                            panelNetwork.Enabled = false;
                            panelSiteModel.Enabled = false;
                            panelRepeaters.Enabled = false;
                            panelRepeaterModel.Enabled = false;
                            panelNOB.Enabled = false;
                            panelZones.Enabled = false;
                            panelContact.Enabled = false;
                            panelRxGroupLists.Enabled = false;
                            panelTelemetry.Enabled = false;
                            panelRoam.Enabled = false;
                            panelRoamListModel.Enabled = false;
                            panelZoneModel.Enabled = false;
                            panelContacts.Enabled = false;
                            panelKnobPositionsModel.Enabled = false;
                            panelGeneral.Enabled = false;
                            copyToolStripMenuItem.Enabled = false;
                            cutToolStripMenuItem.Enabled = false;
                            pasteToolStripMenuItem.Enabled = false;

                            panelMenu.BringToFront();
                            break;

                        case "Zones":

                            // The zone table is rebuilt before tab stops are limited to it. Paste
                            // and Sort > By Name are enabled while Cut and Copy stay off; a single
                            // zone node below has the opposite clipboard settings.
                            UpdateZonesTable();
                            LimitTabStops(tblZones);
                            cutToolStripMenuItem.Enabled = false;
                            copyToolStripMenuItem.Enabled = false;
                            pasteToolStripMenuItem.Enabled = true;
                            sortToolStripMenuItem.Enabled = true;
                            byNameToolStripMenuItem.Enabled = true;

                            panelMenu.Enabled = false;
                            panelButtonsMobile.Enabled = false;
                            panelButtonsPortable.Enabled = false;
                            panelTextMessages.Enabled = false;
                            panelNetwork.Enabled = false;
                            panelSiteModel.Enabled = false;
                            panelRepeaters.Enabled = false;
                            panelRepeaterModel.Enabled = false;
                            panelNOB.Enabled = false;
                            panelZones.Enabled = true;
                            panelContact.Enabled = false;
                            panelRxGroupLists.Enabled = false;
                            panelTelemetry.Enabled = false;
                            panelRoam.Enabled = false;
                            panelRoamListModel.Enabled = false;
                            panelZoneModel.Enabled = false;
                            panelContacts.Enabled = false;
                            panelKnobPositionsModel.Enabled = false;
                            panelGeneral.Enabled = false;

                            panelZones.BringToFront();
                            break;

                        default:

                            // Every node below the top-level labels lands here. Only nodes at
                            // depth 2 or deeper are handled, and only when FullPath contains
                            // "Zones". FullPath joins all labels from the root, so the test
                            // matches if that text appears in any ancestor's label or the node's
                            // own. Any other node only breaks, leaving the previous panel on
                            // screen.
                            if (treeViewCodeplug.SelectedNode.Level >= 2 && treeViewCodeplug.SelectedNode.FullPath.Contains("Zones"))
                            {
                                // Depth 2 is a single zone whose label is its ZoneAlias. Depth 3
                                // holds that zone's sections (Contacts, Channel Selections,
                                // Emergency, Scan), and depth 4 holds the contacts under Contacts.
                                if (treeViewCodeplug.SelectedNode.Level == 2)
                                {
                                    // The zone is found by comparing the node label with each
                                    // ZoneAlias, and the first match wins. Example: aliases
                                    // "North", "South", "North" with node "North" give index 0. If
                                    // no alias matches, selectedZoneIndex keeps the value from the
                                    // previous selection.
                                    foreach (Zone zone in Cp.Zones)
                                    {
                                        if (treeViewCodeplug.SelectedNode.Text == zone.ZoneAlias)
                                        {
                                            selectedZoneIndex = (byte)Cp.Zones.IndexOf(zone);
                                            break;
                                        }
                                    }

                                    // The two ignore flags are set only while UpdateZonePanel
                                    // writes the zone into the controls and are cleared straight
                                    // after. They therefore mark exactly the window in which
                                    // controls are filled from the codeplug.
                                    ignoreEnableOtaUpdates = true;
                                    ignoreOtaUpdates = true;
                                    UpdateZonePanel(selectedZoneIndex);

                                    ignoreEnableOtaUpdates = false;
                                    ignoreOtaUpdates = false;

                                    LimitTabStops(panelZoneModel);
                                    // tabZone pages are chosen by index: 0 for the zone, 1 for
                                    // Contacts and for a single contact, 2 for Channel Selections,
                                    // 3 for Emergency, 4 for Scan. Reordering the tab pages would
                                    // show the wrong page for these branches.
                                    tabZone.SelectTab(0);

                                    // A single zone can be cut or copied but not pasted onto, the
                                    // reverse of the Zones list node.
                                    cutToolStripMenuItem.Enabled = true;
                                    copyToolStripMenuItem.Enabled = true;
                                    pasteToolStripMenuItem.Enabled = false;

                                    panelZoneModel.Enabled = true;
                                    panelContacts.Enabled = false;
                                    panelKnobPositionsModel.Enabled = false;
                                    // This branch, along with the Contacts and Channel Selections
                                    // branches, also disables panelScan and panelEmergency, which
                                    // the top-level cases never touch.
                                    panelScan.Enabled = false;
                                    panelEmergency.Enabled = false;
                                    panelMenu.Enabled = false;
                                    panelButtonsMobile.Enabled = false;
                                    panelButtonsPortable.Enabled = false;
                                    panelTextMessages.Enabled = false;
                                    panelNetwork.Enabled = false;
                                    panelSiteModel.Enabled = false;
                                    panelRepeaters.Enabled = false;
                                    panelRepeaterModel.Enabled = false;
                                    panelNOB.Enabled = false;
                                    panelZones.Enabled = false;
                                    panelContact.Enabled = false;
                                    panelRxGroupLists.Enabled = false;
                                    panelTelemetry.Enabled = false;
                                    panelRoam.Enabled = false;
                                    panelRoamListModel.Enabled = false;
                                    panelZoneModel.Enabled = true;
                                    panelContacts.Enabled = false;
                                    panelKnobPositionsModel.Enabled = false;
                                    panelGeneral.Enabled = false;

                                    tabZone.BringToFront();

                                }
                                else if (treeViewCodeplug.SelectedNode.Level == 3 && treeViewCodeplug.SelectedNode.Text == "Contacts")
                                {
                                    // On the Contacts node the parent's label is the zone alias.
                                    // It is looked up the same way as for a zone node, with the
                                    // same first-match rule.
                                    foreach (Zone zone in Cp.Zones)
                                    {
                                        if (treeViewCodeplug.SelectedNode.Parent.Text == zone.ZoneAlias)
                                        {
                                            selectedZoneIndex = (byte)Cp.Zones.IndexOf(zone);
                                            break;
                                        }
                                    }

                                    // The zone's contact table is rebuilt. This is the only node
                                    // where By Position is made visible, so sorting by position is
                                    // offered only here.
                                    UpdateContactsTable(selectedZoneIndex);
                                    tabZone.SelectTab(1);
                                    LimitTabStops(tblContacts);
                                    cutToolStripMenuItem.Enabled = false;
                                    copyToolStripMenuItem.Enabled = false;
                                    pasteToolStripMenuItem.Enabled = true;
                                    contactToolStripMenuItem.Enabled = true;
                                    sortToolStripMenuItem.Enabled = true;
                                    byNameToolStripMenuItem.Enabled = true;
                                    byPositionToolStripMenuItem.Visible = true;

                                    panelScan.Enabled = false;
                                    panelEmergency.Enabled = false;
                                    panelMenu.Enabled = false;
                                    panelButtonsMobile.Enabled = false;
                                    panelButtonsPortable.Enabled = false;
                                    panelTextMessages.Enabled = false;
                                    panelNetwork.Enabled = false;
                                    panelSiteModel.Enabled = false;
                                    panelRepeaters.Enabled = false;
                                    panelRepeaterModel.Enabled = false;
                                    panelNOB.Enabled = false;
                                    panelZones.Enabled = false;
                                    panelContact.Enabled = false;
                                    panelRxGroupLists.Enabled = false;
                                    panelTelemetry.Enabled = false;
                                    panelRoam.Enabled = false;
                                    panelRoamListModel.Enabled = false;
                                    panelZoneModel.Enabled = false;
                                    panelContacts.Enabled = true;
                                    panelKnobPositionsModel.Enabled = false;
                                    panelGeneral.Enabled = false;

                                    tabZone.BringToFront();
                                }
                                else if (treeViewCodeplug.SelectedNode.Level == 4 && treeViewCodeplug.SelectedNode.Parent.Text == "Contacts")
                                {
                                    // On a contact node, selectedContactIndex is the node's
                                    // position among its siblings, and the zone comes from the
                                    // grandparent's label. The contact itself is fetched by
                                    // passing the node's label to GetContact, not by
                                    // selectedContactIndex.
                                    selectedContactIndex = (byte)treeViewCodeplug.SelectedNode.Index;

                                    foreach (Zone zone in Cp.Zones)
                                    {
                                        if (treeViewCodeplug.SelectedNode.Parent.Parent.Text == zone.ZoneAlias)
                                        {
                                            selectedZoneIndex = (byte)Cp.Zones.IndexOf(zone);
                                            break;
                                        }
                                    }

                                    Contact contact = Cp.Zones[selectedZoneIndex].GetContact(treeViewCodeplug.SelectedNode.Text);
                                    txtContactName.Text = contact.ContactName;
                                    // CallType is used directly as an index into callTypeText, so
                                    // every CallType value that can occur must have an entry
                                    // there.
                                    txtCallType.Text = callTypeText[(byte)contact.CallType];

                                    // The ID's Maximum depends on the call type: 4 uses
                                    // SITE_ALL_CALL_VOICE_ID, 5 uses DATA_ALL_CALL_ID, and all
                                    // others use NORMAL_MAX_CALL_ID. ignoreCallIdUpdates is held
                                    // around each change because setting Maximum below the current
                                    // Value makes NumericUpDown clamp the Value, which raises
                                    // ValueChanged.
                                    if (contact.CallType == 4)
                                    {
                                        ignoreCallIdUpdates = true;
                                        numContactId.Maximum = SITE_ALL_CALL_VOICE_ID;
                                        ignoreCallIdUpdates = false;
                                        chContactRcvTone.Enabled = true;
                                    }
                                    else if (contact.CallType == 5)
                                    {
                                        ignoreCallIdUpdates = true;
                                        numContactId.Maximum = DATA_ALL_CALL_ID;
                                        ignoreCallIdUpdates = false;
                                        chContactRcvTone.Enabled = true;
                                    }
                                    else if (contact.CallType == 3)
                                    {
                                        // For type 3 the receive-tone box is unchecked and
                                        // disabled. Its Checked value is still assigned from
                                        // contact.CallReceiveTone a few lines below.
                                        ignoreCallIdUpdates = true;
                                        numContactId.Maximum = NORMAL_MAX_CALL_ID;
                                        ignoreCallIdUpdates = false;
                                        chContactRcvTone.Checked = false;
                                        chContactRcvTone.Enabled = false;
                                    }
                                    else
                                    {
                                        ignoreCallIdUpdates = true;
                                        numContactId.Maximum = NORMAL_MAX_CALL_ID;
                                        ignoreCallIdUpdates = false;
                                        chContactRcvTone.Enabled = true;
                                    }

                                    // Only call types 0, 1 and 3 get an editable ID box with tab
                                    // index 2. Example: a type 4 contact gets Maximum
                                    // SITE_ALL_CALL_VOICE_ID and a disabled box. A type 3 contact
                                    // gets NORMAL_MAX_CALL_ID and an editable box.
                                    if (contact.CallType == 0 || contact.CallType == 1 || contact.CallType == 3)
                                    {
                                        numContactId.Enabled = true;
                                        numContactId.TabIndex = 2;
                                        numContactId.TabStop = true;
                                    }
                                    else
                                    {
                                        numContactId.Enabled = false;
                                    }

                                    ignoreCallIdUpdates = true;
                                    // The stored ID is written through Text under the same
                                    // ignoreCallIdUpdates guard used for the Maximum changes,
                                    // after the Maximum for this call type is already in place.
                                    numContactId.Text = contact.CallId.ToString();
                                    ignoreCallIdUpdates = false;

                                    chContactRcvTone.Checked = contact.CallReceiveTone;

                                    tabZone.SelectTab(1);
                                    // LimitTabStops(panelContact) runs first, and the lines after
                                    // it set the order. Name is 0, call type is 1 only when its
                                    // box is not read-only, ID is 2 only for editable types, and
                                    // receive tone is 3.
                                    LimitTabStops(panelContact);
                                    cutToolStripMenuItem.Enabled = true;
                                    copyToolStripMenuItem.Enabled = true;
                                    pasteToolStripMenuItem.Enabled = false;

                                    txtContactName.TabIndex = 0;
                                    txtContactName.TabStop = true;

                                    if (txtCallType.ReadOnly == false)
                                    {
                                        txtCallType.TabIndex = 1;
                                        txtCallType.TabStop = true;
                                    }

                                    chContactRcvTone.TabIndex = 3;
                                    chContactRcvTone.TabStop = true;

                                    panelMenu.Enabled = false;
                                    panelButtonsMobile.Enabled = false;
                                    panelButtonsPortable.Enabled = false;
                                    panelTextMessages.Enabled = false;
                                    panelNetwork.Enabled = false;
                                    panelSiteModel.Enabled = false;
                                    panelRepeaters.Enabled = false;
                                    panelRepeaterModel.Enabled = false;
                                    panelNOB.Enabled = false;
                                    panelZones.Enabled = false;
                                    panelContact.Enabled = true;
                                    panelRxGroupLists.Enabled = false;
                                    panelTelemetry.Enabled = false;
                                    panelRoam.Enabled = false;
                                    panelRoamListModel.Enabled = false;
                                    panelZoneModel.Enabled = false;
                                    panelContacts.Enabled = false;
                                    panelKnobPositionsModel.Enabled = false;
                                    panelGeneral.Enabled = false;

                                    panelContact.BringToFront();
                                }
                                else if (treeViewCodeplug.SelectedNode.Level == 3 && treeViewCodeplug.SelectedNode.Text == "Channel Selections")
                                {
                                    // ignoreKnobWrnMsg is raised only while
                                    // UpdateKnobPositionsTable fills the channel-selection table
                                    // for the zone, and lowered right after.
                                    ignoreKnobWrnMsg = true;

                                    foreach (Zone zone in Cp.Zones)
                                    {
                                        if (treeViewCodeplug.SelectedNode.Parent.Text == zone.ZoneAlias)
                                        {
                                            selectedZoneIndex = (byte)Cp.Zones.IndexOf(zone);
                                            break;
                                        }
                                    }

                                    UpdateKnobPositionsTable(selectedZoneIndex);

                                    ignoreKnobWrnMsg = false;

                                    tabZone.SelectTab(2);
                                    copyToolStripMenuItem.Enabled = false;
                                    cutToolStripMenuItem.Enabled = false;
                                    pasteToolStripMenuItem.Enabled = false;

                                    panelScan.Enabled = false;
                                    panelEmergency.Enabled = false;
                                    panelMenu.Enabled = false;
                                    panelButtonsMobile.Enabled = false;
                                    panelButtonsPortable.Enabled = false;
                                    panelTextMessages.Enabled = false;
                                    panelNetwork.Enabled = false;
                                    panelSiteModel.Enabled = false;
                                    panelRepeaters.Enabled = false;
                                    panelRepeaterModel.Enabled = false;
                                    panelNOB.Enabled = false;
                                    panelZones.Enabled = false;
                                    panelContact.Enabled = false;
                                    panelRxGroupLists.Enabled = false;
                                    panelTelemetry.Enabled = false;
                                    panelRoam.Enabled = false;
                                    panelRoamListModel.Enabled = false;
                                    panelZoneModel.Enabled = false;
                                    panelContacts.Enabled = false;
                                    panelKnobPositionsModel.Enabled = true;
                                    panelGeneral.Enabled = false;

                                    tabZone.BringToFront();
                                }
                                else if (treeViewCodeplug.SelectedNode.Level == 3 && treeViewCodeplug.SelectedNode.Text == "Emergency")
                                {
                                    // Emergency receive follows the model name. It is disabled for
                                    // names starting "XPR43" or "XPR63" and enabled for "XPR45" or
                                    // "XPR65". Any other name, including an empty one, leaves the
                                    // group as it was.
                                    if (modelName.StartsWith("XPR43") || modelName.StartsWith("XPR63"))
                                    {
                                        groupErReceive.Enabled = false;  // Mobile and Portable do not have EMERGENCY RECEIVE
                                    }
                                    else if (modelName.StartsWith("XPR45") || modelName.StartsWith("XPR65"))
                                    {
                                        groupErReceive.Enabled = true;
                                    }

                                    foreach (Zone zone in Cp.Zones)
                                    {
                                        if (treeViewCodeplug.SelectedNode.Parent.Text == zone.ZoneAlias)
                                        {
                                            selectedZoneIndex = (byte)Cp.Zones.IndexOf(zone);
                                            break;
                                        }
                                    }

                                    UpdateZoneEmergency(selectedZoneIndex);

                                    tabZone.SelectTab(3);
                                    copyToolStripMenuItem.Enabled = false;
                                    cutToolStripMenuItem.Enabled = false;
                                    pasteToolStripMenuItem.Enabled = false;

                                    // This branch sets only panelEmergency, panelZoneModel,
                                    // panelContacts and panelKnobPositionsModel. All other panels,
                                    // panelScan among them, keep the Enabled state the previous
                                    // selection left.
                                    panelEmergency.Enabled = true;
                                    panelZoneModel.Enabled = false;
                                    panelContacts.Enabled = false;
                                    panelKnobPositionsModel.Enabled = false;

                                    tabZone.BringToFront();
                                }
                                else if (treeViewCodeplug.SelectedNode.Level == 3 && treeViewCodeplug.SelectedNode.Text == "Scan")
                                {
                                    foreach (Zone zone in Cp.Zones)
                                    {
                                        if (treeViewCodeplug.SelectedNode.Parent.Text == zone.ZoneAlias)
                                        {
                                            selectedZoneIndex = (byte)Cp.Zones.IndexOf(zone);
                                            break;
                                        }
                                    }

                                    // UpdateZoneScan fills the scan page for the zone found above.
                                    // As in the Emergency branch, only the zone sub-panels are
                                    // toggled, this time including panelScan.
                                    UpdateZoneScan(selectedZoneIndex);

                                    tabZone.SelectTab(4);
                                    copyToolStripMenuItem.Enabled = false;
                                    cutToolStripMenuItem.Enabled = false;
                                    pasteToolStripMenuItem.Enabled = false;

                                    panelScan.Enabled = true;
                                    panelEmergency.Enabled = false;
                                    panelZoneModel.Enabled = false;
                                    panelContacts.Enabled = false;
                                    panelKnobPositionsModel.Enabled = false;

                                    tabZone.BringToFront();
                                }
                            }

                            break;
                    }
                }
            }

            undoEngine.PauseEngine = wasPaused;
        }

        /// <summary>
        /// AfterSelect fires for any selection change, including keyboard navigation and code that
        /// sets SelectedNode. Forwarding gives those the same panel switch as a mouse click; the
        /// click handler never reads its EventArgs.
        /// </summary>
        private void treeViewCodeplug_AfterSelect(object sender, TreeViewEventArgs e)
        {
            treeViewCodeplug_MouseClick(sender, e);
        }

        private void treeViewFrequencies_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A TreeView does not select a node on a right-click by itself. Selecting the clicked
            // node for every mouse button makes the selection follow the click, and a changed
            // selection raises AfterSelect and the panel switch.
            treeViewFrequencies.SelectedNode = e.Node;
        }

        /// <summary>
        /// This is the frequency-tree counterpart, working by node depth: 0 is the network, 1 a
        /// site, 2 a site's repeater list, 3 one repeater channel. The undo pause is saved and
        /// restored as in the codeplug handler. Unlike that handler, this one has no drag-and-drop
        /// check.
        /// </summary>
        private void treeViewFrequencies_MouseClick(object sender, EventArgs e)
        {
            bool wasPaused = undoEngine.PauseEngine;
            undoEngine.PauseEngine = true;

            treeViewFrequencies.TabStop = true;
            treeViewCodeplug.TabStop = false;

            // The node's own sibling index equals the site index only at level 1, and level 3
            // overwrites it with the grandparent's index. At levels 0 and 2 the field holds that
            // node's sibling position.
            selectedSiteIndex = (byte)treeViewFrequencies.SelectedNode.Index;

            if (treeViewFrequencies.SelectedNode.Level == 0)
            {
                // At the network level the ID is shown from the codeplug in a disabled box and
                // copied into the frequency file, so FreqFile.NetworkId follows Cp.NetworkId every
                // time this node is selected.
                txtFreqFileNetworkId.Enabled = false;
                txtFreqFileNetworkId.Text = Cp.NetworkId.ToString();
                FreqFile.NetworkId = Cp.NetworkId;

                lblNetwork.Text = treeViewFrequencies.SelectedNode.Text;
                LimitTabStops(panelNetwork);
                panelNetwork.BringToFront();
                panelMenu.Enabled = false;
                panelButtonsMobile.Enabled = false;
                panelButtonsPortable.Enabled = false;
                panelTextMessages.Enabled = false;
                panelNetwork.Enabled = true;
                panelSiteModel.Enabled = false;
                panelRepeaters.Enabled = false;
                panelRepeaterModel.Enabled = false;
                panelNOB.Enabled = false;
                panelZones.Enabled = false;
                panelContact.Enabled = false;
                panelRxGroupLists.Enabled = false;
                panelTelemetry.Enabled = false;
                panelRoam.Enabled = false;
                panelRoamListModel.Enabled = false;
                panelZoneModel.Enabled = false;
                panelContacts.Enabled = false;
                panelKnobPositionsModel.Enabled = false;
                panelGeneral.Enabled = false;
            }
            else if (treeViewFrequencies.SelectedNode.Level == 1 && FreqFile.Sites.Count > 0)
            {
                // A site node is handled only when the frequency file has at least one site. The
                // site ID combo is refilled with 1 to siteMax (6 here) and then pruned: IDs held
                // by other sites are removed, and the selected site's own ID stays and is
                // selected. Example: sites with IDs 1, 3 and 4, with the ID 3 site selected, leave
                // 2, 3, 5, 6 with 3 chosen.
                cbSiteId.Items.Clear();

                int siteMax = 6;

                if (Cp.CodeplugVersion > Cp.CodeplugVersion10A)
                {
                    siteMax = 6;
                }

                for (int i = 1; i <= siteMax; i++)
                {
                    cbSiteId.Items.Add(i.ToString());
                }

                // ignoreSiteIdChange is held true only while the combo is rebuilt and its
                // selection is set, marking those changes as made by code rather than by the user.
                ignoreSiteIdChange = true;

                foreach (Site s in FreqFile.Sites)
                {
                    if (s.SiteId == FreqFile.Sites[treeViewFrequencies.SelectedNode.Index].SiteId)
                    {
                        cbSiteId.SelectedItem = s.SiteId.ToString();
                    }
                    else
                    {
                        cbSiteId.Items.Remove(s.SiteId.ToString());
                    }
                }

                ignoreSiteIdChange = false;

                // Bandwidth is offered only when the fourth character of model is 'U', so model
                // must hold at least four characters whenever a site is selected.
                if (model[3] == 'U')
                {
                    cbBandWidth.Visible = true;
                    lblBandWidth.Visible = true;

                    // actOnBandWidthChange is lowered while the combo is set from the site and
                    // raised again after. A BandWidth of 0 or DUAL_BAND_900 maps to its label. Any
                    // other value is rewritten in the frequency file to DUAL_BAND_800 and shown as
                    // "800MHz", so selecting a site can change its stored bandwidth.
                    actOnBandWidthChange = false;

                    if (FreqFile.Sites[selectedSiteIndex].BandWidth == 0)
                    {
                        cbBandWidth.SelectedIndex = cbBandWidth.Items.IndexOf("800MHz");
                    }
                    else if (FreqFile.Sites[selectedSiteIndex].BandWidth == FrequencyFile.Bandwidth.DUAL_BAND_900)
                    {
                        cbBandWidth.SelectedIndex = cbBandWidth.Items.IndexOf("900MHz");
                    }
                    else
                    {
                        FreqFile.Sites[selectedSiteIndex].BandWidth = FrequencyFile.Bandwidth.DUAL_BAND_800;
                        cbBandWidth.SelectedIndex = cbBandWidth.Items.IndexOf("800MHz");
                    }

                    actOnBandWidthChange = true;
                }
                else
                {
                    cbBandWidth.Visible = false;
                    lblBandWidth.Visible = false;
                }

                lblSite.Text = treeViewFrequencies.SelectedNode.Text;
                // selectedSiteIndex receives the same node index as at the top of the handler.
                selectedSiteIndex = (byte)treeViewFrequencies.SelectedNode.Index;
                LimitTabStops(panelSiteModel);
                panelSiteModel.BringToFront();
                panelMenu.Enabled = false;
                panelButtonsMobile.Enabled = false;
                panelButtonsPortable.Enabled = false;
                panelTextMessages.Enabled = false;
                panelNetwork.Enabled = false;
                panelSiteModel.Enabled = true;
                panelRepeaters.Enabled = false;
                panelRepeaterModel.Enabled = false;
                panelNOB.Enabled = false;
                panelZones.Enabled = false;
                panelContact.Enabled = false;
                panelRxGroupLists.Enabled = false;
                panelTelemetry.Enabled = false;
                panelRoam.Enabled = false;
                panelRoamListModel.Enabled = false;
                panelZoneModel.Enabled = false;
                panelContacts.Enabled = false;
                panelKnobPositionsModel.Enabled = false;
                panelGeneral.Enabled = false;
            }
            else if (treeViewFrequencies.SelectedNode.Level == 2)
            {
                // For a repeater list node the table is built for the parent site by Parent.Index.
                // At this depth selectedSiteIndex holds the list node's own index, which is why it
                // is not used here.
                LimitFreqRanges();
                lblRepeaters.Text = treeViewFrequencies.SelectedNode.Parent.Text + " Repeaters";
                UpdateRepeatersTable(treeViewFrequencies.SelectedNode.Parent.Index);
                LimitTabStops(tblRepeaters);
                panelMenu.Enabled = false;
                panelButtonsMobile.Enabled = false;
                panelButtonsPortable.Enabled = false;
                panelTextMessages.Enabled = false;
                panelNetwork.Enabled = false;
                panelSiteModel.Enabled = false;
                panelRepeaters.Enabled = true;
                panelRepeaterModel.Enabled = false;
                panelNOB.Enabled = false;
                panelZones.Enabled = false;
                panelContact.Enabled = false;
                panelRxGroupLists.Enabled = false;
                panelTelemetry.Enabled = false;
                panelRoam.Enabled = false;
                panelRoamListModel.Enabled = false;
                panelZoneModel.Enabled = false;
                panelContacts.Enabled = false;
                panelKnobPositionsModel.Enabled = false;
                panelGeneral.Enabled = false;
                panelRepeaters.BringToFront();
            }
            else if (treeViewFrequencies.SelectedNode.Level == 3)
            {
                LimitFreqRanges();

                // The site is the grandparent node and the channel is this node's position in the
                // repeater list. Both index FreqFile.Sites and its Channels directly, so tree
                // order must match list order.
                selectedSiteIndex = (byte)treeViewFrequencies.SelectedNode.Parent.Parent.Index;
                int siteIndex = treeViewFrequencies.SelectedNode.Parent.Parent.Index;
                int channelIndex = treeViewFrequencies.SelectedNode.Index;

                // For 'U' models the bounds are set per band under ignoreFreqValueChange, because
                // narrowing Minimum or Maximum can clamp the current Value and raise ValueChanged.
                // The 800 band gets Tx 806–870 and Rx 851–870, and the 900 band gets Tx 896–941
                // and Rx 935–941. A site whose BandWidth is neither value leaves bounds and values
                // unchanged.
                if (model[3] == 'U') //srx frequency limits
                {
                    if (FreqFile.Sites[siteIndex].BandWidth == 0)   //band 800
                    {
                        ignoreFreqValueChange = true;
                        numTxFreq.Minimum = 806;
                        numRxFreq.Minimum = 851;
                        numTxFreq.Maximum = 870;
                        numRxFreq.Maximum = 870;
                        ignoreFreqValueChange = false;

                        // The stored value is divided by 1000000 to match the control's scale:
                        // 851012500 gives 851.0125. It is written only when above 1000000, so a
                        // zero channel leaves the value shown for the previous channel.
                        if (FreqFile.Sites[siteIndex].Channels[channelIndex].TxFreq > 1000000.0)
                        {
                            numTxFreq.Value = (decimal)(FreqFile.Sites[siteIndex].Channels[channelIndex].TxFreq / 1000000.0);
                        }

                        if (FreqFile.Sites[siteIndex].Channels[channelIndex].RxFreq > 1000000.0)
                        {
                            numRxFreq.Value = (decimal)(FreqFile.Sites[siteIndex].Channels[channelIndex].RxFreq / 1000000.0);
                        }
                    }
                    else if (FreqFile.Sites[siteIndex].BandWidth == FrequencyFile.Bandwidth.DUAL_BAND_900) //band 900
                    {
                        ignoreFreqValueChange = true;
                        numTxFreq.Minimum = 896;
                        numRxFreq.Minimum = 935;
                        numTxFreq.Maximum = 941;
                        numRxFreq.Maximum = 941;
                        ignoreFreqValueChange = false;

                        if (FreqFile.Sites[siteIndex].Channels[channelIndex].TxFreq > 1000000.0)
                        {
                            numTxFreq.Value = (decimal)(FreqFile.Sites[siteIndex].Channels[channelIndex].TxFreq / 1000000.0);
                        }

                        if (FreqFile.Sites[siteIndex].Channels[channelIndex].RxFreq > 1000000.0)
                        {
                            numRxFreq.Value = (decimal)(FreqFile.Sites[siteIndex].Channels[channelIndex].RxFreq / 1000000.0);
                        }
                    }
                }
                else //all other models
                {
                    // Other models assign both values directly. Each must lie within the control's
                    // current Minimum and Maximum, since NumericUpDown.Value rejects values
                    // outside them.
                    numTxFreq.Value = (decimal)(FreqFile.Sites[siteIndex].Channels[channelIndex].TxFreq / 1000000.0);
                    numRxFreq.Value = (decimal)(FreqFile.Sites[siteIndex].Channels[channelIndex].RxFreq / 1000000.0);
                }

                numDcc.Value = FreqFile.Sites[siteIndex].Channels[channelIndex].ColorCode;
                chkControlChannel.Checked = FreqFile.Sites[siteIndex].Channels[channelIndex].IsCc;
                // The heading joins the site label, " Repeaters " and the channel label, so a site
                // "Site 1" and channel "2" give "Site 1 Repeaters 2".
                lblRepeater1.Text = treeViewFrequencies.SelectedNode.Parent.Parent.Text + " Repeaters " + treeViewFrequencies.SelectedNode.Text;
                LimitTabStops(panelRepeaterModel);
                panelRepeaterModel.BringToFront();
                panelMenu.Enabled = false;
                panelButtonsMobile.Enabled = false;
                panelButtonsPortable.Enabled = false;
                panelTextMessages.Enabled = false;
                panelNetwork.Enabled = false;
                panelSiteModel.Enabled = false;
                panelRepeaters.Enabled = false;
                panelRepeaterModel.Enabled = true;
                panelNOB.Enabled = false;
                panelZones.Enabled = false;
                panelContact.Enabled = false;
                panelRxGroupLists.Enabled = false;
                panelTelemetry.Enabled = false;
                panelRoam.Enabled = false;
                panelRoamListModel.Enabled = false;
                panelZoneModel.Enabled = false;
                panelContacts.Enabled = false;
                panelKnobPositionsModel.Enabled = false;
                panelGeneral.Enabled = false;
            }

            undoEngine.PauseEngine = wasPaused;
        }

        #endregion

        #region Menu Strip

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Enables the Edit menu after OpenFile returns, whatever OpenFile did. No other code
            // here enables it.
            OpenFile();
            editToolStripMenuItem.Enabled = true;
        }

        private void treeViewFrequencies_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Works like the codeplug tree: any selection change in the frequency tree runs the
            // click handler, which reads SelectedNode and ignores the event arguments.
            treeViewFrequencies_MouseClick(sender, e);
        }

        #endregion
    }
}
