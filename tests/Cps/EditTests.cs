/*
 * Drives the editing commands of the codeplug form through the Harness. Each test writes a sample
 * codeplug (or frequency data) into the harness folder and opens it. It then selects tree nodes
 * and invokes menu or button handlers by name, checking the static Form1.Cp or Form1.FreqFile
 * model together with the visible tree. Wherever an action raises a dialog, the test queues the
 * answer with h.Answer before calling the handler. The xUnit collection "Form1" keeps these tests
 * from running in parallel with other classes in that collection, which matters because the model
 * is held in static fields.
 */
using System.Windows.Forms;
using Neptune_Option_Board_CPS;
using Xunit;

namespace Tests.Cps
{
    /// <summary>Edit menu and panel buttons: add, delete, cut/copy/paste, sort, undo and redo.</summary>
    [Collection("Form1")]
    public class EditTests
    {
        /// <summary>
        /// The two models differ in zone limit (16 and 2); with the 2-zone model the loop below
        /// adds nothing, because the sample already has 2 zones, so only the refusal path is
        /// exercised.
        /// </summary>
        [Theory]
        [InlineData("H98QDH9JA7AN", 16)]
        [InlineData("H98QDC9JA7AN", 2)]
        public void AddZoneStopsAtTheModelsZoneLimit(string model, int max)
        {
            Harness.Run(h =>
            {
                h.Open(Samples.WriteCno(h.Dir, Samples.NewCodeplug(model)));
                h.Select("NodeZones");
                ToolStripMenuItem addZone = h.Get<ToolStripMenuItem>("zoneToolStripMenuItem");
                // Starts from the sample's zone count, so for max 16 the add command is clicked 14
                // times to reach the limit.
                for (int i = Form1.Cp.Zones.Count; i < max; i++)
                    addZone.PerformClick();
                Assert.Equal(max, Form1.Cp.Zones.Count);
                Assert.Equal(max, h.Select("NodeZones").Nodes.Count);
                // Each added zone gets its own scan node; the last zone, at index max-1 (15 for
                // the first model), must have one too.
                Assert.NotEmpty(h.Get<TreeView>("treeViewCodeplug").Nodes.Find("NodeScan" + (max - 1), true));
                // The answer is queued before the extra click that raises the limit message, so
                // the message box closes instead of blocking.
                h.Answer(DialogResult.OK);
                addZone.PerformClick();
                Assert.Equal("Maximum number of zones has been reached.", h.Messages[1]);
                Assert.Equal(max, Form1.Cp.Zones.Count);
            });
        }

        [Fact]
        public void AddContactStopsAtFiftyPerZone()
        {
            Harness.Run(h =>
            {
                h.Open(Samples.WriteCno(h.Dir, Samples.NewCodeplug()));
                h.Select("NodeContacts0");
                // Zone 0 already holds Group1 and Private1, so the loop starts at 2 and adds
                // MAX_CONTACTS - 2 group calls.
                for (int i = 2; i < Form1.MAX_CONTACTS; i++)
                    h.Call("groupCallToolStripMenuItem_Click");
                Assert.Equal(Form1.MAX_CONTACTS, Form1.Cp.Zones[0].Contacts.Count);
                h.Answer(DialogResult.OK);
                h.Call("privateCallToolStripMenuItem_Click");
                Assert.Equal("Maximum number of contacts has been reached.", h.Messages[1]);
                Assert.Equal(Form1.MAX_CONTACTS, Form1.Cp.Zones[0].Contacts.Count);
                // Zone 1 keeps its 2 contacts, showing that the limit and the additions apply only
                // to the selected zone.
                Assert.Equal(2, Form1.Cp.Zones[1].Contacts.Count);
            });
        }

        [Fact]
        public void EditAddContactAddsOneMultigroupCallPerZone()
        {
            Harness.Run(h =>
            {
                h.Open(Samples.WriteCno(h.Dir, Samples.NewCodeplug()));
                h.Select("NodeContacts1");
                h.Call("addMultiGroupCallMenuItem_Click");
                // Zone 1 goes from 2 to 3 contacts with the first multigroup call; the second
                // attempt must leave the count at 3.
                Assert.Equal(3, Form1.Cp.Zones[1].Contacts.Count);
                h.Answer(DialogResult.OK);
                h.Call("addMultiGroupCallMenuItem_Click");
                Assert.Equal("Unable to add.  Maximum of one Multigroup call per zone is allowed.", h.Messages[1]);
                Assert.Equal(3, Form1.Cp.Zones[1].Contacts.Count);
                Assert.Equal(2, Form1.Cp.Zones[0].Contacts.Count);
            });
        }

        [Fact]
        public void UndoAndRedoRestoreEarlierAndLaterStatesInOrder()
        {
            Harness.Run(h =>
            {
                h.Open(Samples.WriteCno(h.Dir, Samples.NewCodeplug()));
                ToolStripMenuItem undo = h.Get<ToolStripMenuItem>("undoToolStripMenuItem");
                ToolStripMenuItem redo = h.Get<ToolStripMenuItem>("redoToolStripMenuItem");
                h.Select("NodeMenu");
                // Opening and showing the codeplug records nothing.
                Assert.False(undo.Enabled);
                NumericUpDown hangTime = h.Get<NumericUpDown>("numMenuHangTime");
                // Each value change is a separate undo step: 10 becomes 20, then 25, so two undos
                // lead back to the starting value of 10.
                hangTime.Value = 20;
                hangTime.Value = 25;
                Assert.True(undo.Enabled);
                Assert.False(redo.Enabled);

                h.Call("undoToolStripMenuItem_Click");
                Assert.Equal(20, Form1.Cp.MenuHangTime);
                // undo and redo also work with no tree node selected
                h.Get<TreeView>("treeViewCodeplug").SelectedNode = null;
                // The second undo empties the undo history, which disables Undo and leaves Redo
                // enabled.
                h.Call("undoToolStripMenuItem_Click");
                Assert.Equal(10, Form1.Cp.MenuHangTime);
                Assert.False(undo.Enabled);
                Assert.True(redo.Enabled);

                h.Get<TreeView>("treeViewCodeplug").SelectedNode = null;
                h.Call("redoToolStripMenuItem_Click");
                Assert.Equal(20, Form1.Cp.MenuHangTime);
                Assert.True(undo.Enabled);

                // A new edit clears the redo list.
                h.Select("NodeMenu");
                // Because the panel was selected again, this change is recorded as a normal edit;
                // the assertions then show that it dropped the redo step.
                hangTime.Value = 5;
                Assert.False(redo.Enabled);
                Assert.Equal(5, Form1.Cp.MenuHangTime);
            });
        }

        [Fact]
        public void UndoBringsBackADeletedZone()
        {
            Harness.Run(h =>
            {
                h.Open(Samples.WriteCno(h.Dir, Samples.NewCodeplug()));
                h.Select("NodeZone1");
                // Deleting asks for confirmation; Yes lets the delete go ahead.
                h.Answer(DialogResult.Yes);
                h.Call("zoneDelete_OnClick");
                Assert.Single(Form1.Cp.Zones);
                Assert.Single(h.Get<TreeView>("treeViewCodeplug").Nodes.Find("NodeZones", true)[0].Nodes);
                h.Call("undoToolStripMenuItem_Click");
                Assert.Equal(2, Form1.Cp.Zones.Count);
                // The restored zone comes back with its contacts, not just its slot, as its first
                // contact Group2 shows.
                Assert.Equal("Group2", Form1.Cp.Zones[1].Contacts[0].ContactName);
            });
        }

        [Fact]
        public void DeletingAContactFreesItsKnobAndRemovesItsNode()
        {
            Harness.Run(h =>
            {
                Codeplug cp = Samples.NewCodeplug();
                // Puts Private1 (call id 200) on knob position 4 of zone 0; after the delete, the
                // test expects that knob at index 3 to be released.
                cp.Zones[0].KnobAssignment(4, "Private1", 200, 1, "Group1", 100, 0, false);
                h.Open(Samples.WriteCno(h.Dir, cp));
                TreeNode contacts = h.Select("NodeContacts0");
                h.Select(contacts.Nodes[1]);
                h.Answer(DialogResult.Yes);
                h.Call("contactDelete_OnClick");
                Assert.Equal("Group1", Assert.Single(Form1.Cp.Zones[0].Contacts).ContactName);
                Assert.Equal("Group1", ((TreeNode)Assert.Single(contacts.Nodes)).Text);
                KnobAssignment knob = Form1.Cp.Zones[0].KnobAssignments[3];
                Assert.Equal("Unassigned", knob.ContactName);
                // A released knob carries the name "Unassigned" and call id 0, not the deleted
                // contact's values.
                Assert.Equal(0u, knob.ContactCallId);
            });
        }

        [Fact]
        public void CopyAndPasteAZoneAddsACopyUnderANewName()
        {
            Harness.Run(h =>
            {
                h.Open(Samples.WriteCno(h.Dir, Samples.NewCodeplug()));
                h.Select("NodeZone0");
                h.Call("copyToolStripMenuItem_Click");
                h.Select("NodeZones");
                // Pasting on the zones node appends the copied zone as a third zone.
                h.Call("pasteToolStripMenuItem_Click");
                Assert.Equal(3, Form1.Cp.Zones.Count);
                Zone copy = Form1.Cp.Zones[2];
                // The copy must not reuse the source alias "Zone1", but keeps its contacts in the
                // same order.
                Assert.NotEqual("Zone1", copy.ZoneAlias);
                Assert.Equal(new[] { "Group1", "Private1" }, copy.Contacts.ConvertAll(c => c.ContactName).ToArray());
            });
        }

        [Fact]
        public void CutAndPasteMoveAContactToTheOtherZone()
        {
            Harness.Run(h =>
            {
                h.Open(Samples.WriteCno(h.Dir, Samples.NewCodeplug()));
                h.Select(h.Select("NodeContacts0").Nodes[1]);
                // Cut removes the contact and asks for confirmation like delete; Yes lets it go
                // through.
                h.Answer(DialogResult.Yes);
                h.Call("cutToolStripMenuItem_Click");
                Assert.Single(Form1.Cp.Zones[0].Contacts);
                TreeNode target = h.Select("NodeContacts1");
                h.Call("pasteToolStripMenuItem_Click");
                Assert.Equal(3, Form1.Cp.Zones[1].Contacts.Count);
                Contact moved = Form1.Cp.Zones[1].Contacts.Find(c => c.ContactName == "Private1");
                // The moved contact keeps its call id (200) in the new zone, and the tree under
                // zone 1 grows to 3 nodes along with the model.
                Assert.Equal(200u, moved.CallId);
                Assert.Equal(3, target.Nodes.Count);
            });
        }

        [Fact]
        public void TextMessagesAreAddedAndDeleted()
        {
            Harness.Run(h =>
            {
                h.Open(Samples.WriteCno(h.Dir, Samples.NewCodeplug()));
                h.Select("NodeTextMessages");
                h.Call("btnTextMsgAdd_Click");
                Assert.Equal(2, Form1.Cp.TextMessageCount);
                TableLayoutPanel table = h.Get<TableLayoutPanel>("tblTextMessages");
                // Selects a message by sending the click handler the control at index 1 of the
                // table.
                h.Call("UserControlTextMessage_Click", table.Controls[1], System.EventArgs.Empty);
                h.Get<Button>("btnTextMsgDelete").Focus();
                h.Call("btnTextMsgDelete_Click");
                Assert.Single(Form1.Cp.TextMessages);
                // The original "Hello base" is what gets deleted here, so the control clicked at
                // index 1 belongs to that message.
                Assert.NotEqual("Hello base", Form1.Cp.TextMessages[0]);
            });
        }

        [Fact]
        public void SitesAreAddedAndDeleted()
        {
            Harness.Run(h =>
            {
                h.Open(Samples.WriteCno(h.Dir, Samples.NewCodeplug()));
                h.Call("addSiteToolStripMenuItem_Click");
                // Two add commands lead to the same result: one site each, numbered 1 and 2.
                h.Call("siteToolStripMenuItem_Click");      // Edit > Add > Site
                Assert.Equal(2, Form1.FreqFile.Sites.Count);
                Assert.Equal(new byte[] { 1, 2 }, new[] { Form1.FreqFile.Sites[0].SiteId, Form1.FreqFile.Sites[1].SiteId });
                // A new site comes with channel records filled in; channel 14 of site 2 has a
                // transmit frequency of 403 MHz.
                Assert.Equal(403e6, Form1.FreqFile.Sites[1].Channels[14].TxFreq);

                TreeView tree = h.Get<TreeView>("treeViewFrequencies");
                tree.SelectedNode = tree.Nodes.Find("Site 1", true)[0];
                h.Answer(DialogResult.Yes);
                h.Call("siteDelete_OnClick");
                // Deleting site 1 does not rename or renumber the remaining site; it stays "Site
                // 2".
                Assert.Equal("Site 2", Assert.Single(Form1.FreqFile.Sites).SiteName);
                Assert.Empty(tree.Nodes.Find("Site 1", true));
            });
        }

        [Fact]
        public void SortByNameAndByTypeOrderTheContactAndZoneNodes()
        {
            Harness.Run(h =>
            {
                Codeplug cp = Samples.NewCodeplug();
                // Renaming Group1 to Zulu makes alphabetical order differ from group-first order,
                // so the two sorts give different results.
                cp.Zones[0].Contacts[0].ContactName = "Zulu";
                cp.Zones[0].ZoneAlias = "Zulu";
                h.Open(Samples.WriteCno(h.Dir, cp));
                TreeNode contacts = h.Select("NodeContacts0");
                Assert.Equal("Zulu", contacts.Nodes[0].Text);
                h.Call("byNameToolStripMenuItem_Click");
                Assert.Equal(new[] { "Private1", "Zulu" }, new[] { contacts.Nodes[0].Text, contacts.Nodes[1].Text });
                // By type puts the group call before the private call.
                h.Call("byPositionToolStripMenuItem_Click");
                // The second sort is invoked through byPositionToolStripMenuItem_Click.
                Assert.Equal(new[] { "Zulu", "Private1" }, new[] { contacts.Nodes[0].Text, contacts.Nodes[1].Text });

                // Zones > Sort > By Name
                h.Call("zonesSortByNameMenuItem_Click");
                TreeNode zones = h.Get<TreeView>("treeViewCodeplug").Nodes.Find("NodeZones", true)[0];
                // The Zulu zone (formerly Zone1) moves after Zone2 when the zones are sorted by
                // name.
                Assert.Equal(new[] { "Zone2", "Zulu" }, new[] { zones.Nodes[0].Text, zones.Nodes[1].Text });
            });
        }

        [Fact]
        public void ScanListAddAndRemove()
        {
            Harness.Run(h =>
            {
                h.Open(Samples.WriteCno(h.Dir, Samples.NewCodeplug()));
                h.Select("NodeScan0");
                ListView members = h.Get<ListView>("listMembers");
                ListView available = h.Get<ListView>("listAvailable");
                // At the start every contact of zone 0 is a member, so nothing is available to
                // add.
                Assert.Empty(available.Items);

                // The reserved entries stay; the knob's group moves to the available list.
                members.Items[0].Selected = true;
                h.Answer(DialogResult.OK);
                h.Call("btnRemove_Click");
                // Removing the first member is refused with a message; the queued OK closes that
                // message box.
                Assert.Contains("cannot be removed", h.Messages[1]);
                ListViewItem group = members.Items[members.Items.Count - 1];
                Assert.Equal("Group1", group.Text);
                group.Selected = true;
                h.Call("btnRemove_Click");
                // Only Group1 was in the zone's ScanList; the reserved entries shown in the member
                // list are not part of it.
                Assert.Empty(Form1.Cp.Zones[0].ScanList);
                Assert.Equal("Group1", available.Items[0].Text);

                available.Items[0].Selected = true;
                h.Call("btnAdd_Click");
                // Adding Group1 back gives a single scan entry at knob position 2.
                Assert.Equal(2, Assert.Single(Form1.Cp.Zones[0].ScanList).ScanKnobPosition);
            });
        }
    }
}
