/*
 * Keeps the in-memory codeplug Cp in step with the form's button, menu, contact, call-log, utility
 * and zone controls. Each handler first records an undo snapshot unless the undo engine is paused,
 * then writes the control's value into the matching Cp field, so the snapshot always holds the
 * state from before the change. Zone settings arrive by two routes: detail controls edit the zone
 * at selectedZoneIndex, while controls on a UserControlZone table row edit Cp.Zones[ZonePosition -
 * 1]. Zone renames pass through ValidateZoneName, which checks length and uniqueness, updates Cp
 * and renames the matching node under NodeZones, using the previousZoneName captured on Enter. The
 * orange accessory button keeps its short and long presses paired through the shared
 * ignoreOrangeErAcButtonChanged flag.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace Neptune_Option_Board_CPS
{
    public partial class Form1 : Form
    {
        #region COMBO_BOX_SELECTED_INDEX_CHANGED

        #region HARD_BUTTONS

        /// <summary>
        /// The combo item text must be a member name of Codeplug.ButtonItemIndex. Enum.Parse turns
        /// it into the enum value and Convert.ToByte narrows it to the byte the codeplug stores.
        /// Text that names no member makes Enum.Parse throw. An item must be selected, since
        /// SelectedItem.ToString() is called directly.
        /// </summary>
        private void cbSideBtn1Short_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While PauseEngine is set, no undo event is recorded, but the assignment below still
            // runs, so Cp changes without an undo entry.
            if (!undoEngine.PauseEngine)
            {
                // The snapshot holds Cp, a clone of the whole tree from its root node, and a clone
                // of the selected node's name, so the tree and the selection can be restored along
                // with the data. SelectedNode must not be null here.
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            // The value is taken from the combo text, not from SelectedIndex, so the order of the
            // list items does not affect what is stored.
            Cp.SideButton1ShortPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbSideBtn1Short.SelectedItem.ToString()));
        }

        /// <summary>
        /// Same parse and narrow steps as the short press, but into the long-press slot. The two
        /// slots of one button are independent, so the same action may be chosen for both.
        /// </summary>
        private void cbSideBtn1Long_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.SideButton1LongPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbSideBtn1Long.SelectedItem.ToString()));
        }

        private void cbSideBtn2Short_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.SideButton2ShortPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbSideBtn2Short.SelectedItem.ToString()));
        }

        private void cbSideBtn2Long_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.SideButton2LongPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbSideBtn2Long.SelectedItem.ToString()));
        }

        /// <summary>
        /// Side button 3 follows the same undo-then-store order. A paused engine still lets the
        /// value through.
        /// </summary>
        private void cbSideBtn3Short_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.SideButton3ShortPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbSideBtn3Short.SelectedItem.ToString()));
        }

        private void cbSideBtn3Long_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.SideButton3LongPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbSideBtn3Long.SelectedItem.ToString()));
        }

        #endregion

        #region PROGRAMABLE_BUTTONS

        /// <summary>
        /// The front and accessory handlers read from the combo boxes whose names end in Portable.
        /// The stored value therefore comes from that Portable combo, whatever control raised the
        /// event.
        /// </summary>
        private void cbFrontBtn1Short_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.FrontButton1ShortPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbFrontBtn1ShortPortable.SelectedItem.ToString()));
        }

        private void cbFrontBtn1Long_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.FrontButton1LongPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbFrontBtn1LongPortable.SelectedItem.ToString()));
        }

        private void cbFrontBtn2Short_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.FrontButton2ShortPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbFrontBtn2ShortPortable.SelectedItem.ToString()));
        }

        private void cbFrontBtn2Long_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.FrontButton2LongPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbFrontBtn2LongPortable.SelectedItem.ToString()));
        }

        /// <summary>
        /// Short press of the orange accessory button. The handler keeps it paired with the long
        /// press, so that an emergency on/off choice on one press fills in the opposite choice on
        /// the other.
        /// </summary>
        private void cbAccOrangeBtnShort_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            // EmergencyOn on one press forces EmergencyOff on the other. Setting the partner's
            // SelectedItem raises the partner's SelectedIndexChanged when its index actually
            // changes. The partner then sets this box to the value it already holds, which changes
            // no index and ends the chain.
            if (cbAccOrangeBtnShort.SelectedItem.Equals("EmergencyOn"))
            {
                cbAccOrangeBtnLong.SelectedItem = "EmergencyOff";
                // Clearing the flag re-arms the reset below, so the next non-emergency choice will
                // once more clear the partner.
                ignoreOrangeErAcButtonChanged = false;
            }
            else if (cbAccOrangeBtnShort.SelectedItem.Equals("EmergencyOff"))
            {
                cbAccOrangeBtnLong.SelectedItem = "EmergencyOn";
                ignoreOrangeErAcButtonChanged = false;
            }
            else
            {
                // Trace: short is EmergencyOn, long is EmergencyOff, flag false. The user picks
                // another item on short. The flag becomes true and long is set to Unassigned.
                // Long's handler sees a non-emergency item with the flag true and leaves short
                // alone, and both presses are stored. Later non-emergency choices leave the
                // partner untouched until an emergency item clears the flag.
                if (!ignoreOrangeErAcButtonChanged)
                {
                    ignoreOrangeErAcButtonChanged = true;
                    cbAccOrangeBtnLong.SelectedItem = "Unassigned";
                }
            }

            // Orange button values parse against ButtonItemIndexForER instead of ButtonItemIndex.
            // The strings EmergencyOn, EmergencyOff and Unassigned used above must therefore be
            // member names of that enum for the store to succeed.
            Cp.AccessoryOrangeButtonShortPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndexForER), cbAccOrangeBtnShort.SelectedItem.ToString()));
        }

        /// <summary>
        /// Mirror of the short-press handler with the roles swapped. Both handlers share
        /// ignoreOrangeErAcButtonChanged, so a reset started from either side suppresses the reset
        /// coming back from the other.
        /// </summary>
        private void cbAccOrangeBtnLong_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            if (cbAccOrangeBtnLong.SelectedItem.Equals("EmergencyOn"))
            {
                cbAccOrangeBtnShort.SelectedItem = "EmergencyOff";
                ignoreOrangeErAcButtonChanged = false;
            }
            else if (cbAccOrangeBtnLong.SelectedItem.Equals("EmergencyOff"))
            {
                cbAccOrangeBtnShort.SelectedItem = "EmergencyOn";
                ignoreOrangeErAcButtonChanged = false;
            }
            else
            {
                if (!ignoreOrangeErAcButtonChanged)
                {
                    ignoreOrangeErAcButtonChanged = true;
                    cbAccOrangeBtnShort.SelectedItem = "Unassigned";
                }
            }
            
            // The store runs last, after any partner update, so on a paired change the partner's
            // value has already been written by the partner's own handler.
            Cp.AccessoryOrangeButtonLongPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndexForER), cbAccOrangeBtnLong.SelectedItem.ToString()));
        }

        private void cbAccNoDotBtnShort_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            // Like the other accessory buttons, this one parses against ButtonItemIndex, not the
            // ER enum, so emergency items are not expected in its list.
            Cp.AccessoryNoDotButtonShortPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbAccNoDotBtnShortPortable.SelectedItem.ToString()));
        }

        private void cbAccNoDotBtnLong_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.AccessoryNoDotButtonLongPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbAccNoDotBtnLongPortable.SelectedItem.ToString()));
        }

        private void cbAcc1DotBtnShort_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.Accessory1DotButtonShortPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbAcc1DotBtnShortPortable.SelectedItem.ToString()));
        }

        private void cbAcc1DotBtnLong_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.Accessory1DotButtonLongPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbAcc1DotBtnLongPortable.SelectedItem.ToString()));
        }

        private void cbAcc2DotBtnShort_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.Accessory2DotButtonShortPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbAcc2DotBtnShortPortable.SelectedItem.ToString()));
        }

        private void cbAcc2DotBtnLong_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.Accessory2DotButtonLongPress = Convert.ToByte(Enum.Parse(typeof(Codeplug.ButtonItemIndex), cbAcc2DotBtnLongPortable.SelectedItem.ToString()));
        }

        #endregion

        #endregion

        #region NUMERIC_UP_DOWN_VALUE_CHANGE

        #region BACK_LIGHT

        #endregion

        /// <summary>
        /// Decimal to Byte is a checked conversion. A fractional value is truncated (2.9 becomes
        /// 2), and a value above 255 throws OverflowException, so the control's range must stay
        /// within 0 to 255.
        /// </summary>
        private void numMenuHangTime_ValueChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.MenuHangTime = (Byte)numMenuHangTime.Value;
        }

        #region ZONE_SETUP

        #endregion

        #region ZONE_TABLE

        #endregion

        #region CONTACTS

        #endregion

        #region Call_Log

        #endregion

        #region Radio_Utilities

        #endregion

        #endregion

        #region CHECK_BOX_CHECED_CHANGE

        #region Contacts

        /// <summary>
        /// Each contact, call-log and utility checkbox maps one-to-one to a bool in Cp. The
        /// snapshot is taken first, so undo restores the tick as it was before the click.
        /// </summary>
        private void chkCallAlert_CheckedChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.ContactsCallAlert = chkCallAlert.Checked;
        }

        private void chkEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.ContactsEdit = chkEdit.Checked;
        }

        private void chkManualDial_CheckedChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.ContactsManualDial = chkManualDial.Checked;
        }

        private void chkRadioCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.ContactsRadioCheck = chkRadioCheck.Checked;
        }

        private void chkRemoteMonitor_CheckedChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.ContactsRemoteMonitor = chkRemoteMonitor.Checked;
        }

        private void chkRadioEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.ContactsRadioEnable = chkRadioEnable.Checked;
        }

        private void chkRadioDisable_CheckedChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.ContactsRadioDisable = chkRadioDisable.Checked;
        }

        #endregion

        #region Call Log

        /// <summary>
        /// Call-log options follow the same pattern. Each checkbox controls only its own flag, and
        /// no option depends on another.
        /// </summary>
        private void chkCallLogMissed_CheckedChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.CallLogMissedCalls = chkCallLogMissed.Checked;
        }

        private void chkCallLogAnswered_CheckedChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.CallLogAnsweredCalls = chkCallLogAnswered.Checked;
        }

        private void chkCallLogOutgoing_CheckedChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.CallLogOutgoingCalls = chkCallLogOutgoing.Checked;
        }

        #endregion

        #region Radio_Utilities

        /// <summary>
        /// The utility flags are independent bools as well. None of these handlers enables or
        /// disables another control.
        /// </summary>
        private void chkUtilitiesTonesAlerts_CheckedChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.UtilitiesTonesAlerts = chkUtilitiesTonesAlerts.Checked;
        }

        private void chkUtilitiesPower_CheckedChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.UtilitiesPower = chkUtilitiesPower.Checked;
        }

        private void chkUtilitiesBacklight_CheckedChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.UtilitiesBacklight = chkUtilitiesBacklight.Checked;
        }

        private void chkUtilitiesIntroScreen_CheckedChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.UtilitiesIntroScreen = chkUtilitiesIntroScreen.Checked;
        }

        private void chkUtilitiesKeypadLock_CheckedChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.UtilitiesKeypadLock = chkUtilitiesKeypadLock.Checked;
        }

        private void chkUtilitiesLedIndicator_CheckedChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.UtilitiesLedIndicator = chkUtilitiesLedIndicator.Checked;
        }

        private void chkUtilitiesPrivacy_CheckedChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.UtilitiesPrivacy = chkUtilitiesPrivacy.Checked;
        }

        #endregion

        #endregion

        /// <summary>
        /// Reads the control through sender, so any NumericUpDown wired to this handler writes the
        /// same LongPressDuration. The UInt16 cast truncates fractions and throws above 65535. If
        /// sender is not a NumericUpDown, nud is null and reading Value throws.
        /// </summary>
        private void numLongPressDuration_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown nud = (sender as NumericUpDown);

            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }
            Cp.LongPressDuration = (UInt16)nud.Value;
        }

        #region Treeview

        /// <summary>
        /// Giving focus to the menu strip takes it off whichever control was being edited. That
        /// raises that control's Leave event, such as the alias and roam-delay Leave handlers
        /// below, before the menu item acts.
        /// </summary>
        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            menuStrip1.Focus();
        }

        #endregion

        #region Zones

        /// <summary>
        /// Appends a new zone with a default alias and refreshes both views. Nothing is added once
        /// the count reaches maxZonesPerNetwork.
        /// </summary>
        private void addZoneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The limit is checked before the undo snapshot, so a refused add leaves no undo
            // entry.
            if (Cp.Zones.Count < maxZonesPerNetwork)
            {
                if (!undoEngine.PauseEngine)
                {
                    undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
                }

                Zone zone = new Zone();
                // The new index is the count before the add. When the existing indices run from 0,
                // the index equals the zone's list position: with zones 0, 1 and 2 present, the
                // new zone gets 3 and the count becomes 4. A value above 255 would wrap in the
                // Byte cast.
                zone.ZoneIndex = (Byte)Cp.Zones.Count;
                zone.ZoneAlias = GetDefaultZoneName();
                Cp.Zones.Add(zone);

                // The table and the tree nodes are rebuilt from Cp.Zones, so the zone has to be in
                // Cp before these calls.
                UpdateZonesTable();
                UpdateZonesNodes();
            }
            else
            {
                MessageBox.Show("Maximum number of zones has been reached.");
            }
        }

        #region Zone_Setup


        /// <summary>
        /// Stores the flag, then sets which of the dependent tone boxes the user can change.
        /// </summary>
        private void chkDisableAllTones_CheckedChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.DisableAllTones = chkDisableAllTones.Checked;

            // Disabling only greys out the boxes. Their Checked state and Cp.TalkPermit and
            // Cp.PreTone keep their values.
            if (chkDisableAllTones.Checked)
            {
                chkTalkPermit.Enabled = false;
                chkPreTone.Enabled = false;
            }
            else
            {
                // PreTone depends on TalkPermit: with tones allowed but TalkPermit unchecked,
                // PreTone stays disabled.
                chkTalkPermit.Enabled = true;
                if (chkTalkPermit.Checked)
                {
                    chkPreTone.Enabled = true;
                }
                else
                {
                    chkPreTone.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Enables PreTone from TalkPermit alone. This handler does not read DisableAllTones.
        /// </summary>
        private void chkTalkPermit_CheckedChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.TalkPermit = chkTalkPermit.Checked;

            if (Cp.TalkPermit)
            {
                chkPreTone.Enabled = true;
            }
            else
            {
                chkPreTone.Enabled = false;
            }
        }

        /// <summary>
        /// Only stores the flag. Whether the box can be changed at all is decided by the two
        /// handlers above.
        /// </summary>
        private void chkPreTone_CheckedChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.PreTone = chkPreTone.Checked;
        }

        #endregion

        #region Zone_Name

        /// <summary>
        /// Remembers the alias when the box gains focus. Leave uses it to tell whether the alias
        /// changed, and ValidateZoneName uses it to find the tree node still carrying the old name.
        /// Both alias boxes share previousZoneName, so Enter must run before Leave on the same box.
        /// </summary>
        private void txtZoneAlias_Enter(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            previousZoneName = tb.Text;
        }

        private void txtZoneAlias_Leave(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            // An unchanged alias skips validation, undo and the tree rename entirely.
            if(tb.Text != previousZoneName)
            {
                if (ValidateZoneName(tb, selectedZoneIndex))
                {
                    // The label is refreshed from Cp only on success. On failure the box has been
                    // reverted with Undo and the label keeps the old alias.
                    lblZoneAlias.Text = Cp.Zones[(int)selectedZoneIndex].ZoneAlias;
                }
            }
        }

        private void txtZoneTblAlias_Enter(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            previousZoneName = tb.Text;
        }

        /// <summary>
        /// Table-row version of the rename. It validates against the row's own zone instead of
        /// selectedZoneIndex and updates no label.
        /// </summary>
        private void txtZoneTblAlias_Leave(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb.Text != previousZoneName)
            {
                // The text box must sit directly on a UserControlZone. ZonePosition is 1-based, so
                // row position 1 edits Cp.Zones[0].
                UserControlZone ucZone = (UserControlZone)tb.Parent;
                ValidateZoneName(tb, ucZone.ZonePosition - 1);
            }
        }

        /// <summary>
        /// Returns true only when the alias passed both checks and was written to
        /// Cp.Zones[selZoneIndex] and the tree. On either failure it reverts the box, shows a
        /// message and returns false.
        /// </summary>
        private bool ValidateZoneName(TextBox tb, int selZoneIndex)
        {
            bool validZone = false;
            bool zoneExists = false;          
            // Copies the remembered and entered names before any Undo, because tb.Undo() below can
            // change tb.Text.
            string tmpPrevZoneName = previousZoneName;
            string tmpZoneName = tb.Text;

            // Emptiness is tested on trimmed text, but the 16-character limit on raw text. Three
            // spaces are rejected as empty, and 17 characters are rejected even if some are
            // spaces. TextBox.Undo reverts the box's last edit.
            if (tb.Text.Trim().Length == 0 || tb.Text.Length > 16)
            {
                tb.Undo();
                MessageBox.Show("Unable to rename.  Alias must be 1 to 16 characters.");
            }
            else
            {
                // Compares the new alias with every zone's alias, including the zone being
                // renamed. The test at the top of the loop exits on the first pass when the text
                // equals the remembered name, so an unchanged name is never reported as a
                // duplicate.
                foreach (Zone z in Cp.Zones)
                {
                    if (tmpZoneName == tmpPrevZoneName)
                    {
                        break;
                    }
                    
                    if (z.ZoneAlias == tmpZoneName)
                    {
                        // The message is built before Undo, so it shows the rejected text. Cp and
                        // the tree are left unchanged and false is returned.
                        MessageBox.Show(tb.Text + " already exists.");
                        tb.Undo();
                        zoneExists = true;
                        break;
                    }
                }

                if (!zoneExists)
                {
                    if (!undoEngine.PauseEngine)
                    {
                        undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
                    }

                    // Cp is written before the tree. selZoneIndex is not range checked, so it must
                    // be a valid index into Cp.Zones.
                    Cp.Zones[selZoneIndex].ZoneAlias = tb.Text;
                    // Searches the whole tree for nodes keyed NodeZones and uses the first one. At
                    // least one must exist, or nodes[0] throws.
                    TreeNode[] nodes = treeViewCodeplug.Nodes.Find("NodeZones", true);
                    TreeNodeCollection childNodes = nodes[0].Nodes;

                    foreach (TreeNode n in childNodes)
                    {
                        // Tree nodes are matched by their old display text, not by index, and only
                        // the first match is renamed. If no node carries the old name, the tree is
                        // left as it was while Cp is still updated.
                        if (n.Text == tmpPrevZoneName)
                        {
                            n.Text = tb.Text;
                            break;
                        }
                    }
                    validZone = true;
                }
            }
            return validZone;
        }

        #endregion

        #region Zone_Options

        /// <summary>
        /// Detail-view handlers address the zone at selectedZoneIndex. The table handler below
        /// edits the same field on its row's zone, so both views write into one Cp.Zones entry.
        /// </summary>
        private void numZonePreferredSiteId_ValueChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            // The byte cast truncates fractions and throws for values above 255.
            Cp.Zones[(int)selectedZoneIndex].PreferredSiteId = (byte)numZonePreferredSiteId.Value;
        }

        /// <summary>
        /// Table-row counterpart. The sender's Parent must be the UserControlZone that hosts the
        /// row, and ZonePosition - 1 selects the zone.
        /// </summary>
        private void numZoneTblPrefSiteIdChange(object sender, EventArgs e)
        {
            NumericUpDown nudSiteId = sender as NumericUpDown;
            UserControlZone ucZone = (UserControlZone)nudSiteId.Parent;

            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.Zones[ucZone.ZonePosition - 1].PreferredSiteId = (byte)nudSiteId.Value;
        }

        /// <summary>
        /// The detail checkbox writes the flag straight into the selected zone. No other control's
        /// state is changed.
        /// </summary>
        private void chkPreferLastRegistered_CheckedChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.Zones[(int)selectedZoneIndex].PreferLastRegistered = chkPreferLastRegistered.Checked;
        }

        /// <summary>
        /// A failed cast of sender leaves cbPrefLast null, and reading Parent then throws.
        /// </summary>
        private void chkZoneTblPrefLastChange(object sender, EventArgs e)
        {
            CheckBox cbPrefLast = sender as CheckBox;
            UserControlZone ucZone = (UserControlZone)cbPrefLast.Parent;

            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.Zones[ucZone.ZonePosition - 1].PreferLastRegistered = cbPrefLast.Checked;
        }

        /// <summary>
        /// Stores the roam flag for the selected zone only. Other zones keep their own setting.
        /// </summary>
        private void chkDisableRoam_CheckedChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.Zones[(int)selectedZoneIndex].DisableRoam = chkDisableRoam.Checked;
        }

        private void chkZoneTblDisRoamChange(object sender, EventArgs e)
        {
            CheckBox cbDisRoam = sender as CheckBox;
            UserControlZone ucZone = (UserControlZone)cbDisRoam.Parent;

            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.Zones[ucZone.ZonePosition - 1].DisableRoam = cbDisRoam.Checked;
        }

        /// <summary>
        /// Snaps the entered value down to a multiple of 120 by integer division: 250 gives 250 /
        /// 120 = 2 and is stored as 240, while 100 gives 0. The ValueChanged handler below applies
        /// the same snapping; this one applies it when focus leaves the box.
        /// </summary>
        private void numRoamDelayTime_Leave(Object sender, EventArgs e)
        {
            //The ralvotor numericupdown control does not actually utilize the Minimum, Maximum or Increment. So to enforce
            //user entered values to be within these bounds we have to do it manually.
            const int increment = 120;
            int roamDelayTime = (int)numRoamDelayTime.Value;
            // Integer division drops the remainder. The ushort cast keeps only the quotient, which
            // is multiplied back by the increment below.
            ushort adjustedRoamDelayTime = (ushort)(roamDelayTime / increment);

            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.Zones[(int)selectedZoneIndex].CsbkRoamDelayTime = (ushort)(adjustedRoamDelayTime * (int)increment);
            // Writes the snapped value back, so the control shows what Cp now holds rather than
            // the raw entry.
            numRoamDelayTime.Value = Cp.Zones[(int)selectedZoneIndex].CsbkRoamDelayTime;
        }

        /// <summary>
        /// Same snapping as the Leave handler, run on each value change: 359 becomes 2 × 120 = 240,
        /// and 360 stays 360.
        /// </summary>
        private void numRoamDelayTime_ValueChanged(object sender, EventArgs e)
        {
            //The ralvotor numericupdown control does not actually utilize the Minimum, Maximum or Increment. So to enforce
            //user entered values to be within these bounds we have to do it manually.
            const int increment = 120;
            int roamDelayTime = (int)numRoamDelayTime.Value;
            ushort adjustedRoamDelayTime = (ushort)(roamDelayTime / increment);

            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.Zones[(int)selectedZoneIndex].CsbkRoamDelayTime = (ushort)(adjustedRoamDelayTime * increment);
            // When the value is already a multiple of 120, writing it back leaves the control
            // unchanged.
            numRoamDelayTime.Value = Cp.Zones[(int)selectedZoneIndex].CsbkRoamDelayTime;
        }

        private void numRoamDelayTime_DownButton(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Table rows store the roam delay as entered, with no snapping to 120.
        /// </summary>
        private void numZoneTblRoamDelayChange(object sender, EventArgs e)
        {
            NumericUpDown nudRoamDelay = sender as NumericUpDown;
            UserControlZone ucZone = (UserControlZone)nudRoamDelay.Parent;

            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.Zones[ucZone.ZonePosition - 1].CsbkRoamDelayTime = (ushort)nudRoamDelay.Value;
        }

        /// <summary>
        /// The dwell time is stored as entered, truncated to ushort, with no snapping.
        /// </summary>
        private void numRoamDwellTime_ValueChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.Zones[(int)selectedZoneIndex].RoamDwellTime = (UInt16)numRoamDwellTime.Value;
        }

        /// <summary>
        /// The table version also writes as entered. Only the row's zone is affected.
        /// </summary>
        private void numZoneTblRoamDwellChange(object sender, EventArgs e)
        {
            NumericUpDown nudRoamDwell = sender as NumericUpDown;
            UserControlZone ucZone = (UserControlZone)nudRoamDwell.Parent;

            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.Zones[ucZone.ZonePosition - 1].RoamDwellTime = (ushort)nudRoamDwell.Value;
        }

        /// <summary>
        /// Unlike the roam delay, the step here is read from the control's Increment, so changing
        /// that property changes the snapping. The undo snapshot is taken before snapping. An
        /// Increment of 0 would make the modulo throw.
        /// </summary>
        private void numReacquireTime_ValueChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            //The ralvotor numericupdown control does not actually utilize the Minimum, Maximum or Increment. So to enforce
            //user entered values to be within these bounds we have to do it manually.
            int increment = (int)numReacquireTime.Increment;
            // The remainder and quotient come from numReacquireTime's Increment. For example,
            // with an increment of 10 and a value of 37, the remainder is 7 and the quotient is 3,
            // so 30 is stored.
            int remainder = (int)(numReacquireTime.Value % numReacquireTime.Increment);
            int quotient = (int)(numReacquireTime.Value / numReacquireTime.Increment);
            if (remainder != 0)
            {
                Cp.Zones[(int)selectedZoneIndex].ReacquireTime = (UInt16)(increment * quotient);
                // Writing the snapped value back keeps the control showing the stored value.
                numReacquireTime.Value = Cp.Zones[(int)selectedZoneIndex].ReacquireTime;
                // When snapping occurs, the snapped ReacquireTime has already been written.
                return;
            }

            // Here the reacquire value is already an exact multiple of its increment.
            Cp.Zones[(int)selectedZoneIndex].ReacquireTime = (ushort)numReacquireTime.Value;
        }

        /// <summary>
        /// Table rows store the reacquire time as entered, without the snapping used by the detail
        /// handler above.
        /// </summary>
        private void numZoneTblReacquireChange(object sender, EventArgs e)
        {
            NumericUpDown nudReacquire = sender as NumericUpDown;
            UserControlZone ucZone = (UserControlZone)nudReacquire.Parent;

            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.Zones[ucZone.ZonePosition - 1].ReacquireTime = (ushort)nudReacquire.Value;
        }

        #endregion

        #region Zone_Table

        /// <summary>
        /// The PTT timeout is stored as entered, narrowed to ushort. It is not snapped to the
        /// increment.
        /// </summary>
        private void numPttTimeOutTimer_ValueChanged(object sender, EventArgs e)
        {
            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.Zones[(int)selectedZoneIndex].PttTimeoutTime = (ushort)numPttTimeOutTimer.Value;
        }

        /// <summary>
        /// The table-row PTT timeout is also stored unsnapped, narrowed to ushort, into
        /// Cp.Zones[ZonePosition - 1].
        /// </summary>
        private void numZoneTblPttTimeOutChange(object sender, EventArgs e)
        {
            NumericUpDown nudPttTimeOut = sender as NumericUpDown;
            UserControlZone ucZone = (UserControlZone)nudPttTimeOut.Parent;

            if (!undoEngine.PauseEngine)
            {
                undoEngine.AddUndoEvent(Cp, this.treeViewCodeplug.Nodes[0].Clone(), this.treeViewCodeplug.SelectedNode.Name.Clone());
            }

            Cp.Zones[ucZone.ZonePosition - 1].PttTimeoutTime = (ushort)nudPttTimeOut.Value;
        }

        #endregion
        #endregion
    }
}
