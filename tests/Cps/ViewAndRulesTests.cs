/*
 * Tests for the window's view menus, its tree editing and the checks behind those edits, driven
 * through Harness. Harness runs each test in a fresh main window, reaches controls and private
 * members by name, and calls event handlers directly. It also queues answers for dialogs with
 * Answer and records their text in Messages, in the order they were shown. Form1.Cp and
 * Form1.FreqFile are static and shared. The "Form1" collection stops xUnit from running these
 * tests in parallel with the other tests in that collection.
 */
using System.Drawing;
using System.Windows.Forms;
using Neptune_Option_Board_CPS;
using Xunit;

namespace Tests.Cps
{
    /// <summary>View and Help menus, tree editing, and the rules the edits rest on.</summary>
    [Collection("Form1")]
    public class ViewAndRulesTests
    {
        [Fact]
        public void StatusBarMenuShowsAndHidesTheStatusBar()
        {
            Harness.Run(h =>
            {
                ToolStripMenuItem item = h.Get<ToolStripMenuItem>("statusBarToolStripMenuItem");
                StatusStrip bar = h.Get<StatusStrip>("statusStrip1");
                // The handler follows the item's Checked state rather than toggling it, so the
                // test sets Checked itself before each call.
                item.Checked = false;
                h.Call("statusBarToolStripMenuItem_Click");
                Assert.False(bar.Visible);
                item.Checked = true;
                h.Call("statusBarToolStripMenuItem_Click");
                Assert.True(bar.Visible);
            });
        }

        [Fact]
        public void AboutShowsTheProduct()
        {
            Harness.Run(h =>
            {
                // Queues the answer for the About box; its text is the first and only message
                // recorded.
                h.Answer(DialogResult.OK);
                h.Call("aboutNeptuneOptionBoardCPSToolStripMenuItem_Click");
                Assert.Equal("About Connect Plus Option Board CPS", h.Messages[0]);
            });
        }

        /// <summary>
        /// Each row gives the fourth model character, the first site's Tx frequency and whether
        /// Check_Frequency accepts it. The Q rows and the J rows sit 12.5 kHz apart on either side
        /// of a band edge.
        /// </summary>
        [Theory]
        [InlineData('Q', 403e6, true)]
        [InlineData('Q', 402.9875e6, false)]
        [InlineData('T', 449e6, false)]
        [InlineData('T', 527e6, true)]
        [InlineData('J', 174e6, true)]
        [InlineData('J', 174.0125e6, false)]
        [InlineData('U', 100e6, true)]
        public void CheckFrequencyHoldsTheFirstSiteToTheModelsBand(char band, double tx, bool ok)
        {
            Harness.Run(h =>
            {
                // The window keeps the model number as a char array in its private field, so the
                // band letter is spliced into an otherwise fixed model.
                h.Set("model", ("H98" + band + "DH9JA7AN").ToCharArray());
                Form1.FreqFile = Samples.NewFrequencyFile(tx);
                Assert.Equal(ok, (bool)h.Call("Check_Frequency"));
            });
        }

        [Fact]
        public void OutOfBandFrequencyFileIsRefusedAtOpen()
        {
            Harness.Run(h =>
            {
                h.Open(Samples.WriteCno(h.Dir, Samples.NewCodeplug()));
                // PickFile supplies the file the open dialog returns. The 400 MHz control channel
                // lies below the Q band's lowest frequency of 403 MHz.
                h.PickFile(Samples.WriteTfn(h.Dir, Samples.NewFrequencyFile(400e6)));
                h.Answer(DialogResult.OK);
                h.Call("openToolStripMenuItem_Click");
                Assert.Contains("bandwidths are incompatible", h.Messages[2]);
                // A refused file leaves the open status at 0, so no frequency file counts as open.
                Assert.Equal(0, h.Form.FFFILE_OPEN_STATUS);
            });
        }

        [Fact]
        public void RepeaterTableEditsStoreIntoTheFrequencyFile()
        {
            Harness.Run(h =>
            {
                h.Open(Samples.WriteCno(h.Dir, Samples.NewCodeplug()));
                h.Open(Samples.WriteTfn(h.Dir, Samples.NewFrequencyFile(451e6)));
                h.Select("Site 1RepeatersNode", "treeViewFrequencies");
                TableLayoutPanel table = h.Get<TableLayoutPanel>("tblRepeaters");
                // Row 1 of the table holds channel 0, so row 2 holds channel 1. The control shows
                // MHz as a decimal and the file stores Hz as a double: 460.0125 is stored as
                // 460.0125e6.
                NumericUpDown tx = (NumericUpDown)table.Controls[2].Controls.Find("numRptTblTxFreq", false)[0];
                tx.Value = 460.0125m;
                Assert.Equal(460.0125e6, Form1.FreqFile.Sites[0].Channels[1].TxFreq);

                // The first channel cannot be left empty: 0 becomes the band's lowest frequency.
                NumericUpDown first = (NumericUpDown)table.Controls[1].Controls.Find("numRptTblTxFreq", false)[0];
                first.Value = 0;
                Assert.Equal(403e6, Form1.FreqFile.Sites[0].Channels[0].TxFreq);
            });
        }

        [Fact]
        public void RenamingAContactRenamesItsKnobsAndRefusesADuplicate()
        {
            Harness.Run(h =>
            {
                h.Open(Samples.WriteCno(h.Dir, Samples.NewCodeplug()));
                // Selects zone 0's Contacts node, then its first child, which is Group1, the
                // contact that knob position 3 uses.
                TreeNode node = h.Select(h.Select("NodeContacts0").Nodes[0]);
                h.Call("treeViewCodeplug_AfterLabelEdit", h.Get<TreeView>("treeViewCodeplug"), new NodeLabelEditEventArgs(node, "Base"));
                Assert.Equal("Base", Form1.Cp.Zones[0].Contacts[0].ContactName);
                // The rename also reaches knob slot 2, which holds the contact's name as well as
                // its index.
                Assert.Equal("Base", Form1.Cp.Zones[0].KnobAssignments[2].ContactName);

                NodeLabelEditEventArgs duplicate = new NodeLabelEditEventArgs(node, "Private1");
                // The node is put into a live label edit before the refused rename, as a user's
                // edit would be.
                h.Get<TreeView>("treeViewCodeplug").LabelEdit = true;
                node.BeginEdit();
                h.Answer(DialogResult.OK);
                h.Call("treeViewCodeplug_AfterLabelEdit", h.Get<TreeView>("treeViewCodeplug"), duplicate);
                Assert.True(duplicate.CancelEdit);
                // Private1 already exists in the same zone. The edit is cancelled, the refusal is
                // the second message, and the earlier rename stands.
                Assert.Equal("Private1 already exists.", h.Messages[1]);
                Assert.Equal("Base", Form1.Cp.Zones[0].Contacts[0].ContactName);
            });
        }

        [Fact]
        public void DraggingAContactMovesItToTheOtherZone()
        {
            Harness.Run(h =>
            {
                h.Open(Samples.WriteCno(h.Dir, Samples.NewCodeplug()));
                TreeView tree = h.Get<TreeView>("treeViewCodeplug");
                TreeNode source = h.Select(h.Select("NodeContacts0").Nodes[1]);
                TreeNode target = tree.Nodes.Find("NodeContacts1", true)[0];
                target.EnsureVisible();
                // The drop handler takes the dragged node, its kind, its source zone and the
                // effect from private fields rather than from the event, so the test sets them.
                // Kind 0 is used here for a single contact and kind 1 further on for a whole
                // Contacts node.
                h.Set("dragNode", source);
                h.Set("dragNodeType", 0);
                h.Set("prevZoneIndex", (byte)0);
                h.Set("CurrentEffect", DragDropEffects.Move);
                // The drop point is in screen coordinates, two pixels inside the target's bounds.
                // EnsureVisible beforehand keeps those bounds inside the tree.
                Point at = tree.PointToScreen(new Point(target.Bounds.X + 2, target.Bounds.Y + 2));
                h.Call("treeViewCodeplug_DragDrop", tree, new DragEventArgs(new DataObject(source), 0, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move));
                // The move takes Private1 out of zone 0 and appends it to zone 1 as its third
                // contact. Its call id, 200, stays the same, and the tree shows three child nodes.
                Assert.Single(Form1.Cp.Zones[0].Contacts);
                Assert.Equal(3, Form1.Cp.Zones[1].Contacts.Count);
                Assert.Equal("Private1", Form1.Cp.Zones[1].Contacts[2].ContactName);
                Assert.Equal(200u, Form1.Cp.Zones[1].Contacts[2].CallId);
                Assert.Equal(3, target.Nodes.Count);

                // A zone's whole Contacts node copied onto the other zone copies each contact; the
                // copies are the destination's own, so the sources keep their places.
                TreeNode zone0 = tree.Nodes.Find("NodeZone0", true)[0];
                zone0.EnsureVisible();
                h.Set("dragNode", target);
                h.Set("dragNodeType", 1);
                h.Set("prevZoneIndex", (byte)1);
                h.Set("CurrentEffect", DragDropEffects.Copy);
                at = tree.PointToScreen(new Point(zone0.Bounds.X + 2, zone0.Bounds.Y + 2));
                h.Call("treeViewCodeplug_DragDrop", tree, new DragEventArgs(new DataObject(target), 0, at.X, at.Y, DragDropEffects.Copy, DragDropEffects.Copy));
                // Zone 0, now holding one contact, gains copies of zone 1's three, giving four.
                Assert.Equal(4, Form1.Cp.Zones[0].Contacts.Count);
                Assert.Equal(new[] { 0, 1, 2 }, Form1.Cp.Zones[1].Contacts.ConvertAll(c => (int)c.ContactIndex).ToArray());
            });
        }

        [Fact]
        public void ReacquireTimeSnapsToItsIncrement()
        {
            Harness.Run(h =>
            {
                h.Open(Samples.WriteCno(h.Dir, Samples.NewCodeplug()));
                h.Select("NodeZone0");
                ushort ptt = Form1.Cp.Zones[0].PttTimeoutTime;
                // Setting 37 stores 30, so the value moves onto the control's step. The PTT
                // timeout is read first to check that the same edit does not change it.
                h.Get<NumericUpDown>("numReacquireTime").Value = 37;
                Assert.Equal(30, Form1.Cp.Zones[0].ReacquireTime);
                Assert.Equal(ptt, Form1.Cp.Zones[0].PttTimeoutTime);
            });
        }
    }
}
