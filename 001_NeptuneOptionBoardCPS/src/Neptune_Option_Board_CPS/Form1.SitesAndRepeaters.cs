/*
 * Event handlers of the main form that edit two models: the codeplug's text messages and
 * orange-button assignments in Cp, and the sites and repeater channels in the static FreqFile. The
 * treeViewFrequencies tree mirrors FreqFile as a network node with one node per site, each holding
 * a Repeaters node with one Radio ID node per channel. Sites are added with the lowest free ID and
 * MAX_CHANNELS_PER_SITE default channels, and removed by matching their name against the selected
 * node. Channel edits come either from rows built by UpdateRepeatersTable, which find the site
 * through the selected node's parent, or from the single-channel boxes, which go through the
 * selected Radio ID node's grandparent; both clamp to limits picked by the fourth character of the
 * model string and store frequencies in Hz. Edits to site IDs, color codes, control-channel flags,
 * text messages and orange buttons first record an undo snapshot unless undoEngine is paused.
 */
using System;
using System.Collections.Generic;
using System.Deployment.Application;
using System.Windows.Forms;
using System.Linq;
using Ralvotor;

namespace Neptune_Option_Board_CPS
{
    public partial class Form1 : Form
    {
        #region Message Events

        private void btnTextMsgDelete_Click(object sender, EventArgs e)
        {
            // Starts at 1 and pairs table control k with message k-1, so the control at index 0 is
            // never matched; if nothing matches, value ends at Controls.Count and no message is
            // removed.
            int value = 1;
            for (; value < tblTextMessages.Controls.Count; value++)
            {
                if (tblTextMessages.Controls[value] == this.selectedTextMessage)
                {
                    // create undo event
                    if (undoEngine.PauseEngine == false)
                    {
                        // The snapshot is taken before RemoveAt, so undoing restores the list with
                        // the message still in it; the root node is cloned with its children, and
                        // the selected node's name is kept so it can be found again.
                        undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), ((string)treeViewCodeplug.SelectedNode.Name).Clone() as string);
                    }

                    // Example: with three messages the table holds four controls, and selecting
                    // the control at index 3 removes message 2.
                    Cp.TextMessages.RemoveAt(value - 1);
                    break;
                }
            }
            if (Cp.TextMessageCount <= 0)
            {
                // Once no messages remain the delete button is disabled; nothing in this handler
                // enables it again.
                btnTextMsgDelete.Enabled = false;
            }
            // Clamps value to the new count. For example, deleting the last of three messages
            // leaves value at 3, which is clamped to 2; with no messages left it becomes 0. The
            // result is handed to UpdateTextMessagesTable.
            if (value > Cp.TextMessageCount)
            {
                value = Cp.TextMessageCount;
            }

            UpdateTextMessagesTable(value);
        }
        /// <summary>
        /// Records the clicked row as the one btnTextMsgDelete_Click searches for among
        /// tblTextMessages' controls.
        /// </summary>
        private void UserControlTextMessage_Click(object sender, EventArgs e)
        {
            // this only allows selecting but does not change the data
            UserControlTextMessage txtMsg = sender as UserControlTextMessage;
            selectedTextMessage = txtMsg;
        }
        private void TextMessage_Click(object sender, EventArgs e)
        {
            // this only allows selecting but does not change the data
            TextBox txtMsg = sender as TextBox;
            // The text box sits directly inside a UserControlTextMessage, so its Parent is the
            // row; the cast throws if the box is hosted anywhere else.
            UserControlTextMessage ucTxtMsg = (UserControlTextMessage)txtMsg.Parent;
            selectedTextMessage = ucTxtMsg;
        }
        #endregion

        #region Site Events
        private void addSiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Find searches every level of the tree for nodes named NodeNetworkId; the first match
            // is selected before the site is added.
            TreeNode[] nodes = treeViewFrequencies.Nodes.Find("NodeNetworkId", true);
            treeViewFrequencies.SelectedNode = nodes[0];

            AddNewSite();

            // These menu items are enabled after the call, even when AddNewSite refused because
            // six sites already exist.
            cloneFrequenciesToolStripMenuItem.Enabled = true;
            writeFrequenciesToolStripMenuItem.Enabled = true;
        }
        private void AddNewSite()
        {
            // At most six sites: with five present a sixth is added, and with six a message box is
            // shown instead.
            if (FreqFile.Sites.Count < 6)
            {
                // Adding a site sets FFFILE_OPEN_STATUS to OPENED even when no frequency file was
                // loaded.
                FFFILE_OPEN_STATUS = (int)EnumFILE.OPENED;

                Site site = new Site();
                // SiteIndex is the list count before Add, so it equals the new site's position in
                // FreqFile.Sites; for example, it is 2 when two sites already exist.
                site.SiteIndex = (byte)FreqFile.Sites.Count;
                // Fills SiteId and SiteName with the lowest free ID. The name, not the index, is
                // what DeleteSite later uses to tie a tree node back to its site.
                GetUnusedSiteID(site);
                FreqFile.Sites.Add(site);

                TreeNode siteNode = new TreeNode(site.SiteName);
                siteNode.Name = site.SiteName;
                TreeNode[] nodes = treeViewFrequencies.Nodes.Find("NodeNetworkId", true);

                nodes[0].Nodes.Add(siteNode);
                // The band is stored through the node's position among the network node's
                // children, while the channel loop reads it back through site.SiteIndex. The two
                // refer to the same site while tree order matches list order.
                if (model[3] == 'U')
                {
                    // 800 or 900 MHz band, default to 800
                    FreqFile.Sites[siteNode.Index].BandWidth = FrequencyFile.Bandwidth.DUAL_BAND_800;
                }

                // if site added force to the next site, with out changing the band width
                //(which causes an unwanted "band width changed event and unnecassary looping
                // disable the band width ckeck routine
                actOnBandWidthChange = false;
                // Selecting the new node is what lets the Repeaters node below be attached to it
                // through SelectedNode.
                treeViewFrequencies.SelectedNode = siteNode;

                // reenable after user action
                actOnBandWidthChange = true;
                // create context menu for new site
                siteNode.ContextMenu = new ContextMenu();
                // Each site node gets a Delete item, which asks for confirmation in
                // siteDelete_OnClick.
                siteNode.ContextMenu.MenuItems.Add("Delete", new System.EventHandler(siteDelete_OnClick));


                // add the repeater map
                TreeNode rptNode = new TreeNode();
                rptNode.Text = "Repeaters";
                // Node names are built by concatenation, for example "Site 1Repeaters", and then
                // "Site 1RepeatersRadio ID 1" for its children.
                rptNode.Name = siteNode.Name + rptNode.Text;
                // SelectedNode is siteNode at this point, set a few steps above.
                treeViewFrequencies.SelectedNode.Nodes.Add(rptNode);

                // add the radio id's
                for (int ramIndex = 1; ramIndex <= MAX_CHANNELS_PER_SITE; ramIndex++)
                {
                    Channel ch = new Channel();

                    // ChannelIndex is zero-based, while the Radio ID label counts from 1.
                    ch.ChannelIndex = (byte)(ramIndex - 1);
                    // add the freq
                    if (model.Length > 3)
                    {
                        switch (model[3])
                        {
                            case 'R':
                                break;
                            case 'S':
                                break;
                            case 'Q':
                                // UHF freq
                                ch.TxFreq = 403e6;
                                ch.RxFreq = 403e6;
                                break;
                            case 'T':
                                // UHF freq
                                ch.TxFreq = 450e6;
                                ch.RxFreq = 450e6;
                                break;
                            case 'J':
                                // VHF freq
                                ch.TxFreq = 136e6;
                                ch.RxFreq = 136e6;
                                break;
                            case 'U':
                                // 800 or 900 MHz band
                                if (FreqFile.Sites[site.SiteIndex].BandWidth == FrequencyFile.Bandwidth.DUAL_BAND_800)
                                {
                                    ch.TxFreq = 806e6;
                                    ch.RxFreq = 851e6;
                                }
                                else
                                {
                                    ch.TxFreq = 896e6;
                                    ch.RxFreq = 935e6;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    // One channel is added per Radio ID node, so Channels[k] and the k-th child of
                    // the Repeaters node describe the same slot.
                    site.Channels.Add(ch);

                    // add the display repeater node
                    TreeNode rptNumNode = new TreeNode();
                    rptNumNode.Text = "Radio ID " + ramIndex.ToString();
                    rptNumNode.Name = rptNode.Name + rptNumNode.Text;
                    rptNode.Nodes.Add(rptNumNode);
                }

                // Moves the selection back to the top node once the site, its Repeaters node and
                // all its channels exist.
                treeViewFrequencies.SelectedNode = treeViewFrequencies.TopNode;
                saveAsFrequencyFileToolStripMenuItem1.Enabled = true;

            }
            else
            {
                MessageBox.Show("Maximum number of sites has been reached.");
            }
        }
        /// <summary>
        /// Gives the site the lowest ID from 1 to 5 that no existing site holds, and names it after
        /// that ID. Example: with IDs {1, 3} in use it gets ID 2 and the name "Site 2". If 1 to 5
        /// are all taken, the loop runs out and ID 6 is used; AddNewSite calls this only while
        /// fewer than six sites exist.
        /// </summary>
        private void GetUnusedSiteID(Site site)
        {
            byte MIN_SITE_ID = 1;
            List<byte> idlist = new List<byte>();

            // build a list currently used ID's
            for (int i = 0; i < FreqFile.Sites.Count; i++)
            {
                // Collects every current SiteId; when AddNewSite calls this, the new site is not
                // yet in the list.
                idlist.Add(FreqFile.Sites[i].SiteId);
            }

            // iterate over the range of possiable ID's until
            // find one that is not in the "used" list.
            // then break.
            byte j = MIN_SITE_ID;
            for (; j < 6; j++)
            {
                if (idlist.Contains(j) == false)
                {
                    break;
                }
            }
            // use it
            site.SiteId = j;
            // The name is set from the ID only here; changing the ID later in
            // numTblSiteId_ValueChanged leaves SiteName as it was.
            site.SiteName = "Site " + j.ToString();
        }
        private void siteDelete_OnClick(object sender, EventArgs e)
        {

            // pop up the confirmation dialog
            DialogResult result;
            // With YesNoCancel, only Yes deletes; No and Cancel both leave the site in place.
            result = MessageBox.Show("Are you sure you want to delete this site?",
                "Warning!", MessageBoxButtons.YesNoCancel);

            if (result == DialogResult.Yes)
            {
                DeleteSite();
            }

        }

        /// <summary>
        /// Removes the FreqFile site whose SiteName equals the selected node's Text, then removes
        /// that node from the tree whether or not a site matched.
        /// </summary>
        private void DeleteSite()
        {
            // find the site index
            foreach (Site site in FreqFile.Sites)
            {
                if (site.SiteName == treeViewFrequencies.SelectedNode.Text)
                {

                    // Breaking right after Remove keeps the foreach from advancing over the
                    // changed collection, so only the first site with that name is removed.
                    FreqFile.Sites.Remove(site);
                    // selectedSiteIndex goes back to 0, because an index kept from before could
                    // now point past the end of the shortened list.
                    selectedSiteIndex = 0;
                    break;
                }
            }

            // remove the tree node for this site
            treeViewFrequencies.SelectedNode.Remove();

        }
        private void siteRename_OnClick(object sender, EventArgs e)
        {
            // LabelEdit has to be true before BeginEdit is called; BeginEdit throws otherwise.
            treeViewFrequencies.LabelEdit = true;
            treeViewFrequencies.SelectedNode.BeginEdit();
        }
        private void treeViewFrequencies_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            string preLabelText = e.Node.Text;
            string newLabelText = e.Label;
            TreeView tv = sender as TreeView;
            TreeNode tn = tv.SelectedNode;
        }
        /// <summary>
        /// Same search and naming as GetUnusedSiteID: the lowest ID from 1 to 5 that no site uses,
        /// or 6 when all are taken.
        /// </summary>
        private void GetDefaultSite(Site site)
        {
            byte MIN_SITE_ID = 1;
            List<byte> idlist = new List<byte>();

            // build a list currently used ID's
            for (int i = 0; i < FreqFile.Sites.Count; i++)
            {
                idlist.Add(FreqFile.Sites[i].SiteId);
            }

            // iterate over the range of possiable ID's until
            // find one that is not in the "used" list.
            // then break.
            byte j = MIN_SITE_ID;
            for (; j < 6; j++)
            {
                if (idlist.Contains(j) == false)
                {
                    break;
                }
            }
            // use it
            site.SiteId = j;
            site.SiteName = "Site " + j.ToString();
        }

        #endregion


        #region TABLE FUNCTIONS

        /// <summary>
        /// Handles a site ID edited in the sites table and refuses any ID already held by another
        /// site.
        /// </summary>
        private void numTblSiteId_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown nud = sender as NumericUpDown;
            UserControlSite ucs = (UserControlSite)nud.Parent;
            // The row's SiteIndex is used as the position in FreqFile.Sites, while its name is
            // used to leave the row's own site out of the clash check.
            int index = ucs.SiteIndex();
            string name = ucs.SiteName();
            byte siteId = (byte)nud.Value;

            bool showCheck = false;

            foreach (Site s in FreqFile.Sites)
            {
                // Only other sites count: a site whose name equals this row's is skipped, so
                // re-entering the site's own ID is not a clash.
                if (s.SiteId == siteId && s.SiteName != name)
                {
                    // bail out
                    System.Windows.Forms.MessageBox.Show("Site ID " + siteId + " is already in use.");
                    // Setting Value raises this handler again with the stored ID. As long as
                    // stored IDs are distinct, that nested call finds no clash and writes the old
                    // ID back.
                    nud.Value = FreqFile.Sites[index].SiteId;
                    showCheck = true;
                }
            }

            // When showCheck is set the edit was refused, so no undo event is recorded and the new
            // ID is not written.
            if (showCheck == false)
            {
                if (undoEngine.PauseEngine == false)
                {
                    undoEngine.AddUndoEvent(FreqFile, (TreeNode)treeViewFrequencies.Nodes[0].Clone(), ((string)treeViewFrequencies.SelectedNode.Name).Clone() as string);
                }
                FreqFile.Sites[index].SiteId = (byte)nud.Value;
            }
        }
        /// <summary>
        /// Rebuilds the repeater table for one site: a heading row, then one UserControlRepeater
        /// per channel for Radio ID 1 to MAX_CHANNELS_PER_SITE, each with band limits from the
        /// model and the channel's stored values.
        /// </summary>
        private void UpdateRepeatersTable(int siteIndex)
        {
            // SuspendLayout and ResumeLayout keep the table from laying itself out again after
            // every add.
            tblRepeaters.SuspendLayout();

            // dispose of all the "old" repeaters
            // values are not preserved
            for (int i = tblRepeaters.Controls.Count - 1; i >= 0; i--)
            {
                tblRepeaters.Controls[i].Dispose();
            }

            // The heading goes in first, so each channel row follows it in the table's controls.
            UserControlRepeaterHeadings ucrh = new UserControlRepeaterHeadings();
            tblRepeaters.Controls.Add(ucrh);



            // Radio IDs start at 1 while channels are zero-based, so row index reads
            // Channels[index - 1].
            for (byte index = 1; index <= MAX_CHANNELS_PER_SITE; index++)
            {
                Channel chan = FreqFile.Sites[siteIndex].Channels[index - 1];
                UserControlRepeater ucr = new UserControlRepeater();
                ucr.RadioId(index);
                if (txtModelName.TextLength > 3)
                {
                    // Limits are in MHz: J is 136–174, Q is 403–470, and T and X are 450–527. For
                    // U, the 800 band gives transmit 806–870 and receive 851–870, and the other
                    // band gives 896–941 and 935–941.
                    switch (txtModelNum.Text.Substring(3, 1))
                    {
                        case "J":
                            // VHF freq
                            ucr.SetTxFreqMax(174);
                            ucr.SetTxFreqMin(136);
                            ucr.SetRxFreqMax(174);
                            ucr.SetRxFreqMin(136);
                            break;
                        case "Q":
                            // UHF freq
                            ucr.SetTxFreqMax(470);
                            ucr.SetTxFreqMin(403);
                            ucr.SetRxFreqMax(470);
                            ucr.SetRxFreqMin(403);
                            break;
                        case "T":
                            // UHF freq
                            ucr.SetTxFreqMax(527);
                            ucr.SetTxFreqMin(450);
                            ucr.SetRxFreqMax(527);
                            ucr.SetRxFreqMin(450);
                            break;
                        case "X":
                            // UHF freq
                            ucr.SetTxFreqMax(527);
                            ucr.SetTxFreqMin(450);
                            ucr.SetRxFreqMax(527);
                            ucr.SetRxFreqMin(450);
                            break;
                        case "U":
                            // 800 or 900 MHz band
                            if (FreqFile.Sites[siteIndex].BandWidth == FrequencyFile.Bandwidth.DUAL_BAND_800)
                            {
                                ucr.SetTxFreqMax(870);
                                ucr.SetTxFreqMin(806);
                                ucr.SetRxFreqMax(870);
                                ucr.SetRxFreqMin(851);
                            }
                            else
                            {
                                ucr.SetTxFreqMax(941);
                                ucr.SetTxFreqMin(896);
                                ucr.SetRxFreqMax(941);
                                ucr.SetRxFreqMin(935);
                            }
                            break;
                        default:
                            break;
                    }
                }


                // For 'U' models, when the selected site's band is neither 800 nor 900, the site is
                // forced to 800 and the row is added with 800 limits. This
                // check uses selectedSiteIndex, not siteIndex.
                if (model[3] == 'U')
                {
                    if (FreqFile.Sites[selectedSiteIndex].BandWidth == FrequencyFile.Bandwidth.DUAL_BAND_800 ||
                        FreqFile.Sites[selectedSiteIndex].BandWidth == FrequencyFile.Bandwidth.DUAL_BAND_900)
                    {
                        // Values are loaded before the handlers are passed in, so filling a row
                        // does not go through the edit handlers below.
                        ucr.TxFreq(chan.TxFreq);
                        ucr.RxFreq(chan.RxFreq);
                        ucr.ColorCode(chan.ColorCode);
                        ucr.IsCc(chan.IsCc);
                        ucr.AddRepeaterEventHandlers(new EventHandler(numRptTblTxFreq_ValueChanged), new EventHandler(numRptTblRxFreq_ValueChanged), new EventHandler(numRptTblColorCode_ValueChanged), new EventHandler(chkRptTblControlChannel_CheckedChanged));
                        ucr.AddLeaveEventHandlers(new EventHandler(numRptTblTxFreq_Leave), new EventHandler(numRptTblRxFreq_Leave), new EventHandler(numRptTblColorCode_Leave));
                        tblRepeaters.Controls.Add(ucr);
                    }
                    else
                    {
                        // Sets the band selector to "800MHz" and stores DUAL_BAND_800 on the
                        // selected site, then gives this row the 800 band limits.
                        cbBandWidth.SelectedIndex = cbBandWidth.Items.IndexOf("800MHz");
                        FreqFile.Sites[selectedSiteIndex].BandWidth = FrequencyFile.Bandwidth.DUAL_BAND_800;
                        ucr.SetTxFreqMax(870);
                        ucr.SetTxFreqMin(806);
                        ucr.SetRxFreqMax(870);
                        ucr.SetRxFreqMin(851);
                        ucr.TxFreq(chan.TxFreq);
                        ucr.RxFreq(chan.RxFreq);
                        ucr.ColorCode(chan.ColorCode);
                        ucr.IsCc(chan.IsCc);
                        ucr.AddRepeaterEventHandlers(new EventHandler(numRptTblTxFreq_ValueChanged), new EventHandler(numRptTblRxFreq_ValueChanged), new EventHandler(numRptTblColorCode_ValueChanged), new EventHandler(chkRptTblControlChannel_CheckedChanged));
                        ucr.AddLeaveEventHandlers(new EventHandler(numRptTblTxFreq_Leave), new EventHandler(numRptTblRxFreq_Leave), new EventHandler(numRptTblColorCode_Leave));
                        tblRepeaters.Controls.Add(ucr);
                    }
                }
                else
                {
                    // Models other than 'U' keep the limits set by the switch above, or none for
                    // unlisted model characters.
                    ucr.TxFreq(chan.TxFreq);
                    ucr.RxFreq(chan.RxFreq);
                    ucr.ColorCode(chan.ColorCode);
                    ucr.IsCc(chan.IsCc);
                    ucr.AddRepeaterEventHandlers(new EventHandler(numRptTblTxFreq_ValueChanged), new EventHandler(numRptTblRxFreq_ValueChanged), new EventHandler(numRptTblColorCode_ValueChanged), new EventHandler(chkRptTblControlChannel_CheckedChanged));
                    ucr.AddLeaveEventHandlers(new EventHandler(numRptTblTxFreq_Leave), new EventHandler(numRptTblRxFreq_Leave), new EventHandler(numRptTblColorCode_Leave));
                    tblRepeaters.Controls.Add(ucr);
                }
            }



            tblRepeaters.ResumeLayout();
        }

        /// <summary>
        /// Rewrites the box's text from its Value when focus leaves, so the displayed text matches
        /// the number the control holds.
        /// </summary>
        private void numRptTblColorCode_Leave(object sender, EventArgs e)
        {
            if (sender is NumericUpDown)
            {
                ((Control)sender).Text = ((NumericUpDown)sender).Value.ToString();
            }
        }
        private void numRptTblRxFreq_Leave(object sender, EventArgs e)
        {
            if (sender is NumericUpDown)
            {
                ((Control)sender).Text = ((NumericUpDown)sender).Value.ToString();
            }
        }
        private void numRptTblTxFreq_Leave(object sender, EventArgs e)
        {
            if (sender is NumericUpDown)
            {
                ((Control)sender).Text = ((NumericUpDown)sender).Value.ToString();
            }
        }

        /// <summary>
        /// Handles a transmit-frequency change in a repeater table row and writes it to the
        /// matching channel in Hz.
        /// </summary>
        private void numRptTblTxFreq_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown nud = sender as NumericUpDown;
            // First applies the Tag minimum and the control's Maximum through validateFreq; zero
            // passes through unchanged.
            validateFreq(nud);
            UserControlRepeater ucr = (UserControlRepeater)nud.Parent;
            // The selected tree node is taken as the Repeaters node, so its parent's Index is the
            // site's position in FreqFile.Sites.
            int siteIndex = treeViewFrequencies.SelectedNode.Parent.Index;
            int index = ucr.RadioIndex();
            // Model defaults and band clamping apply only to the first row (Radio ID 1); other
            // rows get only validateFreq.
            if (index == 0)
            {
                // set a default value if needed and dont set a low limit.
                if ((decimal)nud.Value == 0)
                {
                    // Zero counts as unset and is replaced with the bottom of the model's band,
                    // for example 403 for Q; for R, S, X and unlisted models it stays 0.
                    switch (model[3])
                    {
                        case 'R':
                            break;
                        case 'S':
                            break;
                        case 'Q':
                            // UHF freq
                            nud.Value = 403;
                            break;
                        case 'T':
                            // UHF freq
                            nud.Value = 450;
                            break;
                        case 'J':
                            // VHF freq
                            nud.Value = 136;
                            break;
                        case 'U':
                            // 800 or 900 MHz band
                            if (FreqFile.Sites[siteIndex].BandWidth == FrequencyFile.Bandwidth.DUAL_BAND_800)
                            {
                                nud.Value = 806;
                            }
                            else
                            {
                                nud.Value = 896;
                            }
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // Example: on a Q model, 480 is clamped to 470 and 390 to 403. Assigning
                    // nud.Value raises this handler again; the nested call stores the clamped
                    // value, and then this call stores it too.
                    switch (model[3])
                    {
                        case 'R':
                            break;
                        case 'S':
                            break;
                        case 'Q':
                            // UHF freq
                            if ((decimal)nud.Value > 470)
                            {
                                nud.Value = 470;
                            }
                            else if ((decimal)nud.Value < 403)
                            {
                                nud.Value = 403;
                            }
                            break;
                        case 'T':
                            // UHF freq
                            if ((decimal)nud.Value > 527)
                            {
                                nud.Value = 527;
                            }
                            else if ((decimal)nud.Value < 450)
                            {
                                nud.Value = 450;
                            }
                            break;
                        case 'X':
                            // UHF freq
                            if ((decimal)nud.Value > 527)
                            {
                                nud.Value = 527;
                            }
                            else if ((decimal)nud.Value < 450)
                            {
                                nud.Value = 450;
                            }
                            break;
                        case 'J':
                            // VHF freq
                            if ((decimal)nud.Value > 174)
                            {
                                nud.Value = 174;
                            }
                            else if ((decimal)nud.Value < 136)
                            {
                                nud.Value = 136;
                            }
                            break;
                        case 'U':
                            // 800 or 900 MHz band
                            if (FreqFile.Sites[siteIndex].BandWidth == FrequencyFile.Bandwidth.DUAL_BAND_800)
                            {
                                if ((decimal)nud.Value > 870)
                                {
                                    nud.Value = 870;
                                }
                                else if ((decimal)nud.Value < 806)
                                {
                                    nud.Value = 806;
                                }
                            }
                            else
                            {
                                if ((decimal)nud.Value > 941)
                                {
                                    nud.Value = 941;
                                }
                                else if ((decimal)nud.Value < 896)
                                {
                                    nud.Value = 896;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            // Converts MHz to Hz through decimal, so 451.0125 becomes 451012500 before the cast to
            // double.
            FreqFile.Sites[siteIndex].Channels[index].TxFreq =
                (double)((decimal)nud.Value * 1000000);
        }

        /// <summary>
        /// Clamps a frequency box to the range from Tag to Maximum, where Tag holds the minimum as
        /// a boxed decimal. A null Tag or a value of 0 is left alone, so 0 can stand for an unset
        /// frequency. Example: with Tag 403, a value of 380 becomes 403.
        /// </summary>
        private void validateFreq(NumericUpDown nud)
        {
            if (nud.Tag != null)
            {
                // Tag is the min
                decimal min = (decimal)nud.Tag;
                if (nud.Value != 0)
                {
                    if (nud.Value < min)
                    {
                        nud.Value = min;
                    }
                    else if (nud.Value > nud.Maximum)
                    {
                        nud.Value = nud.Maximum;
                    }
                }
            }
        }

        /// <summary>
        /// Same text rewrite as the table's Leave handlers, here for the single-channel frequency
        /// and color code boxes.
        /// </summary>
        private void numTxFreq_Leave(object sender, EventArgs e)
        {
            if (sender is NumericUpDown)
            {
                ((Control)sender).Text = ((NumericUpDown)sender).Value.ToString();
            }
        }
        private void numRxFreq_Leave(object sender, EventArgs e)
        {
            if (sender is NumericUpDown)
            {
                ((Control)sender).Text = ((NumericUpDown)sender).Value.ToString();
            }
        }
        private void numDcc_Leave(object sender, EventArgs e)
        {
            if (sender is NumericUpDown)
            {
                ((Control)sender).Text = ((NumericUpDown)sender).Value.ToString();
            }
        }

        /// <summary>
        /// Single-channel version of the transmit handler. The selected node is a Radio ID node, so
        /// its grandparent's Index is the site and its own Index is the channel.
        /// </summary>
        private void numTxFreq_ValueChanged(object sender, EventArgs e)
        {

            try
            {
                // While ignoreFreqValueChange is set, other code can change numTxFreq without the
                // value being checked or written to FreqFile.
                if (!ignoreFreqValueChange)
                {
                    NumericUpDown nud = sender as NumericUpDown;
                    validateFreq(nud);
                    int siteIndex = treeViewFrequencies.SelectedNode.Parent.Parent.Index;
                    // Only Radio ID 1 (node Index 0) gets model defaults and clamping.
                    if (treeViewFrequencies.SelectedNode.Index == 0)
                    {
                        // set a default value if needed and dont set a low limit.
                        if ((decimal)numTxFreq.Value == 0)
                        {
                            // Unlike the table handler, a zero here is replaced for every model: X
                            // gets 450, and R, S and unlisted models fall through to the default
                            // of 403.
                            switch (model[3])
                            {
                                case 'Q':
                                    // UHF freq
                                    numTxFreq.Value = 403;
                                    break;
                                case 'T':
                                    // UHF freq
                                    numTxFreq.Value = 450;
                                    break;
                                case 'J':
                                    // VHF freq
                                    numTxFreq.Value = 136;
                                    break;
                                case 'X':
                                    // UHF freq
                                    numTxFreq.Value = 450;
                                    break;
                                case 'U':
                                    // 800 or 900 MHz band
                                    if (FreqFile.Sites[siteIndex].BandWidth == FrequencyFile.Bandwidth.DUAL_BAND_800)
                                    {
                                        numTxFreq.Value = 806;
                                    }
                                    else
                                    {
                                        numTxFreq.Value = 896;
                                    }
                                    break;
                                default:
                                    numTxFreq.Value = 403;
                                    break;
                            }
                        }
                        else
                        {
                            switch (model[3])
                            {
                                case 'R':
                                    break;
                                case 'S':
                                    break;
                                case 'Q':
                                    // UHF freq
                                    if ((decimal)numTxFreq.Value > 470)
                                    {
                                        numTxFreq.Value = 470;
                                    }
                                    if ((decimal)numTxFreq.Value < 403)
                                    {
                                        numTxFreq.Value = 403;
                                    }
                                    break;
                                case 'T':
                                    // UHF freq
                                    if ((decimal)numTxFreq.Value > 527)
                                    {
                                        numTxFreq.Value = 527;
                                    }
                                    if ((decimal)numTxFreq.Value < 450)
                                    {
                                        numTxFreq.Value = 450;
                                    }
                                    break;
                                case 'X':
                                    // UHF freq
                                    if ((decimal)numTxFreq.Value > 527)
                                    {
                                        numTxFreq.Value = 527;
                                    }
                                    else if ((decimal)numTxFreq.Value < 450)
                                    {
                                        numTxFreq.Value = 450;
                                    }
                                    break;
                                case 'J':
                                    // VHF freq
                                    if ((decimal)numTxFreq.Value > 174)
                                    {
                                        numTxFreq.Value = 174;
                                    }
                                    if ((decimal)numTxFreq.Value < 136)
                                    {
                                        numTxFreq.Value = 136;
                                    }
                                    break;
                                case 'U':
                                    // 800 or 900 MHz band
                                    if (FreqFile.Sites[siteIndex].BandWidth == FrequencyFile.Bandwidth.DUAL_BAND_800)
                                    {
                                        if ((decimal)numTxFreq.Value > 870)
                                        {
                                            numTxFreq.Value = 870;
                                        }
                                        else if ((decimal)numTxFreq.Value < 806)
                                        {
                                            numTxFreq.Value = 806;
                                        }
                                    }
                                    else
                                    {
                                        if ((decimal)numTxFreq.Value > 941)
                                        {
                                            numTxFreq.Value = 941;
                                        }
                                        else if ((decimal)numTxFreq.Value < 896)
                                        {
                                            numTxFreq.Value = 896;
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }

                    // The site and channel are read from the tree again instead of from siteIndex;
                    // both give the same positions.
                    FreqFile.Sites[treeViewFrequencies.SelectedNode.Parent.Parent.Index].Channels[treeViewFrequencies.SelectedNode.Index].TxFreq =
                         (double)((decimal)numTxFreq.Value * 1000000);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged through ErrLg and not rethrown, so a failed edit leaves
                // the channel's stored frequency unchanged.
                ErrLg.Write("Exception in numTxFreq_ValueChanged: " + ex.ToString());
            }
        }


        /// <summary>
        /// Receive counterpart of numRptTblTxFreq_ValueChanged, using the receive lower limits for
        /// U models (851 on the 800 band, 935 otherwise).
        /// </summary>
        private void numRptTblRxFreq_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown nud = sender as NumericUpDown;
            validateFreq(nud);
            UserControlRepeater ucr = (UserControlRepeater)nud.Parent;
            int siteIndex = treeViewFrequencies.SelectedNode.Parent.Index;
            int index = ucr.RadioIndex();
            if (index == 0)
            {
                // set a default value if needed and dont set a low limit.
                if ((decimal)nud.Value == 0)
                {
                    // With a codeplug open, a zero gets the bottom of the model's band; without
                    // one it is set to 403 whatever the model.
                    if (CODEFILE_OPEN_STATUS == (int)EnumFILE.OPENED)
                    {
                        switch (model[3])
                        {
                            case 'R':
                                break;
                            case 'S':
                                break;
                            case 'Q':
                                // UHF freq
                                nud.Value = 403;
                                break;
                            case 'T':
                                // UHF freq
                                nud.Value = 450;
                                break;
                            case 'J':
                                // VHF freq
                                nud.Value = 136;
                                break;
                            case 'X':
                                // UHF freq
                                nud.Value = 450;
                                break;
                            case 'U':
                                // 800 or 900 MHz band
                                if (FreqFile.Sites[siteIndex].BandWidth == FrequencyFile.Bandwidth.DUAL_BAND_800)
                                {
                                    nud.Value = 851;
                                }
                                else
                                {
                                    nud.Value = 935;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        nud.Value = 403;
                    }
                }
                else
                {
                    // Nonzero values are clamped only while CODEFILE_OPEN_STATUS is OPENED;
                    // otherwise only validateFreq applies.
                    if (CODEFILE_OPEN_STATUS == (int)EnumFILE.OPENED)
                    {
                        switch (model[3])
                        {
                            case 'R':
                                break;
                            case 'S':
                                break;
                            case 'Q':
                                // UHF freq
                                if ((decimal)nud.Value > 470)
                                {
                                    nud.Value = 470;
                                }
                                else if ((decimal)nud.Value < 403)
                                {
                                    nud.Value = 403;
                                }
                                break;
                            case 'T':
                                // UHF freq
                                if ((decimal)nud.Value > 527)
                                {
                                    nud.Value = 527;
                                }
                                else if ((decimal)nud.Value < 450)
                                {
                                    nud.Value = 450;
                                }
                                break;
                            case 'X':
                                // UHF freq
                                if ((decimal)nud.Value > 527)
                                {
                                    nud.Value = 527;
                                }
                                else if ((decimal)nud.Value < 450)
                                {
                                    nud.Value = 450;
                                }
                                break;
                            case 'J':
                                // VHF freq
                                if ((decimal)nud.Value > 174)
                                {
                                    nud.Value = 174;
                                }
                                else if ((decimal)nud.Value < 136)
                                {
                                    nud.Value = 136;
                                }
                                break;
                            case 'U':
                                // 800 or 900 MHz band
                                if (FreqFile.Sites[siteIndex].BandWidth == FrequencyFile.Bandwidth.DUAL_BAND_800)
                                {
                                    // Example: on an 800 band site, 845 becomes 851 and 880
                                    // becomes 870.
                                    if ((decimal)nud.Value > 870)
                                    {
                                        nud.Value = 870;
                                    }
                                    else if ((decimal)nud.Value < 851)
                                    {
                                        nud.Value = 851;
                                    }
                                }
                                else
                                {
                                    if ((decimal)nud.Value > 941)
                                    {
                                        nud.Value = 941;
                                    }
                                    else if ((decimal)nud.Value < 935)
                                    {
                                        nud.Value = 935;
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            FreqFile.Sites[siteIndex].Channels[index].RxFreq =
                (double)((decimal)nud.Value * 1000000);
        }
        /// <summary>
        /// Single-channel receive handler, guarded by ignoreFreqValueChange like
        /// numTxFreq_ValueChanged but without its try/catch, so exceptions here are not caught in
        /// this method.
        /// </summary>
        private void numRxFreq_ValueChanged(object sender, EventArgs e)
        {
            if (!ignoreFreqValueChange)
            {
                NumericUpDown nud = sender as NumericUpDown;
                validateFreq(nud);
                int siteIndex = treeViewFrequencies.SelectedNode.Parent.Parent.Index;
                if (treeViewFrequencies.SelectedNode.Index == 0)
                {
                    // set a default value if needed and dont set a low limit.
                    if ((decimal)numRxFreq.Value == 0)
                    {
                        // A zero is handled as in the table version: the bottom of the model's
                        // band with a codeplug open, 403 otherwise. The clamping of nonzero values
                        // below applies whether or not a codeplug is open.
                        if (CODEFILE_OPEN_STATUS == (int)EnumFILE.OPENED)
                        {
                            switch (model[3])
                            {
                                case 'R':
                                    break;
                                case 'S':
                                    break;
                                case 'Q':
                                    // UHF freq
                                    numRxFreq.Value = 403;
                                    break;
                                case 'T':
                                    // UHF freq
                                    numRxFreq.Value = 450;
                                    break;
                                case 'J':
                                    // VHF freq
                                    numRxFreq.Value = 136;
                                    break;
                                case 'X':
                                    // UHF freq
                                    numRxFreq.Value = 450;
                                    break;
                                case 'U':
                                    // 800 or 900 MHz band
                                    if (FreqFile.Sites[siteIndex].BandWidth == FrequencyFile.Bandwidth.DUAL_BAND_800)
                                    {
                                        numRxFreq.Value = 851;
                                    }
                                    else
                                    {
                                        numRxFreq.Value = 935;
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            numRxFreq.Value = 403;
                        }
                    }
                    else
                    {
                        switch (model[3])
                        {
                            case 'R':
                                break;
                            case 'S':
                                break;
                            case 'Q':
                                // UHF freq
                                if ((decimal)numRxFreq.Value > 470)
                                {
                                    numRxFreq.Value = 470;
                                }
                                if ((decimal)numRxFreq.Value < 403)
                                {
                                    numRxFreq.Value = 403;
                                }
                                break;
                            case 'T':
                                // UHF freq
                                if ((decimal)numRxFreq.Value > 527)
                                {
                                    numRxFreq.Value = 527;
                                }
                                if ((decimal)numRxFreq.Value < 450)
                                {
                                    numRxFreq.Value = 450;
                                }
                                break;
                            case 'X':
                                // UHF freq
                                if ((decimal)numRxFreq.Value > 527)
                                {
                                    numRxFreq.Value = 527;
                                }
                                if ((decimal)numRxFreq.Value < 450)
                                {
                                    numRxFreq.Value = 450;
                                }
                                break;
                            case 'J':
                                // VHF freq
                                if ((decimal)numRxFreq.Value > 174)
                                {
                                    numRxFreq.Value = 174;
                                }
                                if ((decimal)numRxFreq.Value < 136)
                                {
                                    numRxFreq.Value = 136;
                                }
                                break;
                            case 'U':
                                // 800 or 900 MHz band
                                if (FreqFile.Sites[siteIndex].BandWidth == FrequencyFile.Bandwidth.DUAL_BAND_800)
                                {
                                    if ((decimal)numRxFreq.Value > 870)
                                    {
                                        numRxFreq.Value = 870;
                                    }
                                    else if ((decimal)numRxFreq.Value < 851)
                                    {
                                        numRxFreq.Value = 851;
                                    }
                                }
                                else
                                {
                                    if ((decimal)numRxFreq.Value > 941)
                                    {
                                        numRxFreq.Value = 941;
                                    }
                                    else if ((decimal)numRxFreq.Value < 935)
                                    {
                                        numRxFreq.Value = 935;
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                // Written through Form1.FreqFile, the same static instance the other handlers use
                // unqualified.
                Form1.FreqFile.Sites[treeViewFrequencies.SelectedNode.Parent.Parent.Index].Channels[treeViewFrequencies.SelectedNode.Index].RxFreq = (double)((decimal)numRxFreq.Value * 1000000);
            }
        }
        /// <summary>
        /// Records an undo snapshot, then writes the row's color code to the channel matching its
        /// RadioIndex.
        /// </summary>
        private void numRptTblColorCode_ValueChanged(object sender, EventArgs e)
        {
            if (undoEngine.PauseEngine == false)
            {
                undoEngine.AddUndoEvent(FreqFile, (TreeNode)treeViewFrequencies.Nodes[0].Clone(), ((string)treeViewFrequencies.SelectedNode.Name).Clone() as string);
            }
            NumericUpDown nud = sender as NumericUpDown;
            UserControlRepeater ucr = (UserControlRepeater)nud.Parent;
            int siteIndex = treeViewFrequencies.SelectedNode.Parent.Index;
            int index = ucr.RadioIndex();

            // The decimal-to-byte conversion drops any fraction and throws OverflowException
            // outside 0–255.
            FreqFile.Sites[siteIndex].Channels[index].ColorCode =
                (byte)nud.Value;
        }
        /// <summary>
        /// Single-channel color code, with the same order of undo before write; the channel is
        /// found from the selected Radio ID node and its grandparent.
        /// </summary>
        private void numDcc_ValueChanged(object sender, EventArgs e)
        {
            if (undoEngine.PauseEngine == false)
            {
                undoEngine.AddUndoEvent(FreqFile, (TreeNode)treeViewFrequencies.Nodes[0].Clone(), ((string)treeViewFrequencies.SelectedNode.Name).Clone() as string);
            }
            FreqFile.Sites[treeViewFrequencies.SelectedNode.Parent.Parent.Index].Channels[treeViewFrequencies.SelectedNode.Index].ColorCode =
                (byte)numDcc.Value;
        }


        /// <summary>
        /// Control-channel flag for a table row. The checkbox's parent is the row, whose RadioIndex
        /// picks the channel.
        /// </summary>
        private void chkRptTblControlChannel_CheckedChanged(object sender, EventArgs e)
        {
            if (undoEngine.PauseEngine == false)
            {
                undoEngine.AddUndoEvent(FreqFile, (TreeNode)treeViewFrequencies.Nodes[0].Clone(), ((string)treeViewFrequencies.SelectedNode.Name).Clone() as string);
            }
            CheckBox chk = sender as CheckBox;
            UserControlRepeater ucr = (UserControlRepeater)chk.Parent;
            int siteIndex = treeViewFrequencies.SelectedNode.Parent.Index;
            int index = ucr.RadioIndex();

            FreqFile.Sites[siteIndex].Channels[index].IsCc =
                ((CheckBox)sender).Checked;
        }
        /// <summary>
        /// Single-channel control-channel flag, with the same order of undo before write.
        /// </summary>
        private void chkControlChannel_CheckedChanged(object sender, EventArgs e)
        {
            if (undoEngine.PauseEngine == false)
            {
                undoEngine.AddUndoEvent(FreqFile, (TreeNode)treeViewFrequencies.Nodes[0].Clone(), ((string)treeViewFrequencies.SelectedNode.Name).Clone() as string);
            }
            FreqFile.Sites[treeViewFrequencies.SelectedNode.Parent.Parent.Index].Channels[treeViewFrequencies.SelectedNode.Index].IsCc =
                chkControlChannel.Checked;
        }
        #endregion

        /// <summary>
        /// Keeps the orange button's short and long presses paired for emergency: choosing
        /// EmergencyOn on one sets EmergencyOff on the other, and the reverse.
        /// </summary>
        private void cbOrangeBtnShort_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (undoEngine.PauseEngine == false)
            {
                undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), ((string)treeViewCodeplug.SelectedNode.Name).Clone() as string);
            }

            if (cbOrangeBtnShort.SelectedItem.Equals("EmergencyOn"))
            {
                // Setting the other box raises its handler, which selects the matching partner
                // here; that item is already selected, so the index does not change and the
                // exchange stops. Each pass records its own undo snapshot, so one choice can add
                // two.
                cbOrangeBtnLong.SelectedItem = "EmergencyOff";
                ignoreOrangeErButtonChanged = false;
            }
            else if (cbOrangeBtnShort.SelectedItem.Equals("EmergencyOff"))
            {
                cbOrangeBtnLong.SelectedItem = "EmergencyOn";
                ignoreOrangeErButtonChanged = false;
            }
            else if (ignoreOrangeErButtonChanged == false)
            {
                // Choosing any other item resets the partner to "Unassigned" once. The flag is set
                // first so the partner's handler does not reset this box in turn, and it stays set
                // until an emergency item is chosen again.
                ignoreOrangeErButtonChanged = true;
                cbOrangeBtnLong.SelectedItem = "Unassigned";
            }
            // The selected text must be a member name of Codeplug.ButtonItemIndexForER, since
            // Enum.Parse throws otherwise; that member's value is stored as a byte.
            Cp.OrangeButtonShortPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndexForER), cbOrangeBtnShort.SelectedItem.ToString()));
        }

        /// <summary>
        /// Mirror of the short-press handler, with the roles of the two boxes swapped.
        /// </summary>
        private void cbOrangeBtnLong_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (undoEngine.PauseEngine == false)
            {
                undoEngine.AddUndoEvent(Cp, (TreeNode)treeViewCodeplug.Nodes[0].Clone(), ((string)treeViewCodeplug.SelectedNode.Name).Clone() as string);
            }

            if (cbOrangeBtnLong.SelectedItem.Equals("EmergencyOn"))
            {
                cbOrangeBtnShort.SelectedItem = "EmergencyOff";
                ignoreOrangeErButtonChanged = false;
            }
            else if (cbOrangeBtnLong.SelectedItem.Equals("EmergencyOff"))
            {
                cbOrangeBtnShort.SelectedItem = "EmergencyOn";
                ignoreOrangeErButtonChanged = false;
            }
            else if (ignoreOrangeErButtonChanged == false)
            {
                ignoreOrangeErButtonChanged = true;
                cbOrangeBtnShort.SelectedItem = "Unassigned";
            }
            // The long-press assignment is stored the same way, so its text must also be a member
            // name of ButtonItemIndexForER.
            Cp.OrangeButtonLongPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndexForER), cbOrangeBtnLong.SelectedItem.ToString()));
        }
    }
}
