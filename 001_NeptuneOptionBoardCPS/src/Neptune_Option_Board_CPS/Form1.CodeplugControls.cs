/*
 * Loads the codeplug held in the shared Cp object into the editor form. UpdateCodeplugControls
 * first moves itself onto the UI thread if needed, then decodes the packed version words and
 * builds a display model name from characters of the radio model number. That name decides which
 * tree nodes, band texts, button panels and one-touch table are shown and filled. Zones, contacts
 * and text messages are then refreshed through helper methods, and UpdateZonesNodes rebuilds the
 * zone branch of the tree from Cp.Zones. undoEngine.PauseEngine stays true for the whole load and
 * is cleared at the end.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Deployment.Application;

namespace Neptune_Option_Board_CPS
{
    public partial class Form1 : Form
    {
		/// <summary>
		/// Fills every codeplug control from Cp. It only does the work when allow_open_newCpfile is
		/// true; otherwise only the trailing undo-pause reset and save-as menu update run. Any
		/// exception inside, such as a missing tree node or a model number too short for an index,
		/// is logged and reported as an incompatible file, and the device menu is re-enabled.
		/// </summary>
		public void UpdateCodeplugControls()
		{
            // Set before any control value changes, and cleared only after the try/catch, so
            // control changes made while loading happen with the engine paused.
            undoEngine.PauseEngine = true;
			// Reused scratch variables for the three fields of each packed 16-bit version word.
			ushort Version;
			ushort ExtVersion;
			ushort BugfixAndBuild;

			try
			{
                // When called from a worker thread, the whole method is re-run on the UI thread
                // through Invoke. The lines after the try/catch then also run on the calling
                // thread once Invoke returns.
                if (this.InvokeRequired)
                {
                    this.Invoke(new SetVoidDelegate(UpdateCodeplugControls), null);
                }
                else if (allow_open_newCpfile == true)
                {
                    // Opening a file makes the tree usable, marks a codeplug as open and enables
                    // writing and save-as.
                    treeViewCodeplug.Enabled = true;
                    treeViewCodeplug.Visible = true;
                    CODEFILE_OPEN_STATUS = 1;
                    writeCodeplugToolStripMenuItem.Enabled = true;
                    saveAsCodeplugToolStripMenuItem1.Enabled = true;

                    // A version word packs three fields: the top 3 bits (0-7), the next 3 bits
                    // (0-7) and the low 10 bits (0-1023). For example, 0x2405 gives
                    // (0x2000>>13)=1, (0x0400>>10)=1 and 0x005=5, which is shown as "1.1.5".
                    Version = (ushort)((Cp.FirmwareVersion & 0xE000) >> 13);
                    ExtVersion = (ushort)((Cp.FirmwareVersion & 0x1C00) >> 10);
                    BugfixAndBuild = (ushort)(Cp.FirmwareVersion & 0x03FF);

                    txtFwVer.Text = Version.ToString() + "." + ExtVersion.ToString() + "." + BugfixAndBuild.ToString();

                    Version = (ushort)((Cp.HardwareVersion & 0xE000) >> 13);
                    ExtVersion = (ushort)((Cp.HardwareVersion & 0x1C00) >> 10);
                    BugfixAndBuild = (ushort)(Cp.HardwareVersion & 0x03FF);

                    txtHwVer.Text = Version.ToString() + "." + ExtVersion.ToString() + "." + BugfixAndBuild.ToString();

                    Version = (ushort)((Cp.CodeplugVersion & 0xE000) >> 13);
                    ExtVersion = (ushort)((Cp.CodeplugVersion & 0x1C00) >> 10);
                    BugfixAndBuild = (ushort)(Cp.CodeplugVersion & 0x03FF);

                    txtCpVer.Text = Version.ToString() + "." + ExtVersion.ToString() + "." + BugfixAndBuild.ToString();

                    // The model number box shows the value as stored, before any two-letter prefix
                    // is removed below.
                    txtModelNum.Text = Cp.RadioModelNumber;
                    txtSerialNum.Text = Cp.RadioSerialNumber;

                    Version = (ushort)((Cp.BootloaderVersion & 0xE000) >> 13);
                    ExtVersion = (ushort)((Cp.BootloaderVersion & 0x1C00) >> 10);
                    BugfixAndBuild = (ushort)(Cp.BootloaderVersion & 0x03FF);

                    txtBootVer.Text = Version.ToString() + "." + ExtVersion.ToString() + "." + BugfixAndBuild.ToString();

                    // Bet we're dealing with ER codeplug here
                    if (Cp.RadioModelNumber.StartsWith("MD") || Cp.RadioModelNumber.StartsWith("LA"))
                    {
                        // This overwrites Cp.RadioModelNumber itself, so the stored model number
                        // loses its first two characters. Every later index (0, 3, 5, 7) refers to
                        // the shortened string.
                        Cp.RadioModelNumber = Cp.RadioModelNumber.Remove(0, 2);
                    }

                    // model and modelName are form fields, so the name built here is also visible
                    // to other code in the form after this method returns.
                    model = Cp.RadioModelNumber.ToCharArray();
                    modelName = "";
                    // Indexes up to 7 are read below, so at least 8 characters are needed. A
                    // shorter model number leaves modelName empty and maxZonesPerNetwork at
                    // whatever it held before. The empty name is later treated like the
                    // first-letter 'H' family.
                    if (model.Length > 7)
                    {
                        // Character 0 picks the family prefix: 'H' and 'M' are recognised, and any
                        // other letter gives a prefix ending in '?'. That '?' prefix matches none
                        // of the later family checks, so no button panel or one-touch table is
                        // filled for it.
                        if (model[0].ToString() == "H")
                        {
                            modelName = modelName + "XPR6";
                        }
                        else if (model[0].ToString() == "M")
                        {
                            modelName = modelName + "XPR4";
                        }
                        else
                        {
                            modelName = modelName + "XPR?";
                        }

                        // Character 5 adds the tier digit and sets the zone limit per network: 'C'
                        // allows 2 zones, while 'H' or any other letter allows 16.
                        if (model[5].ToString() == "C")
                        {
                            modelName = modelName + "3";
                            maxZonesPerNetwork = 2;
                        }
                        else if (model[5].ToString() == "H")
                        {
                            modelName = modelName + "5";
                            maxZonesPerNetwork = 16;
                        }
                        else
                        {
                            modelName = modelName + "?";
                            maxZonesPerNetwork = 16;
                        }

                        // A 'U' at character 3 decides the third digit before character 7 is
                        // looked at, so with a 'U' the value of character 7 is ignored. Otherwise
                        // 'J' or 'L' at character 7 picks the digit, and anything else gives '?'.
                        if (model[3].ToString() == "U")
                        {
                            modelName = modelName + "8";
                        }
                        else if (model[7].ToString() == "J")
                        {
                            modelName = modelName + "0";
                        }
                        else if (model[7].ToString() == "L")
                        {
                            modelName = modelName + "5";
                        }
                        else
                        {
                            modelName = modelName + "?";
                        }

                        // Every built name ends in a fixed '0'. For example, characters 0='H',
                        // 5='C', 3='U' append "3", "8" and then "0" after the family prefix.
                        modelName = modelName + "0";
                    }

                    // For some built names, character 3 (or character 7) adds alternate model
                    // designations after a slash. Names not listed, including the empty and '?'
                    // names, stay unchanged. The index reads here are safe because a non-empty
                    // name implies at least 8 characters.
                    switch (modelName)
                    {
                        case "XPR6300":
                            break;

                        case "XPR6350":
                            if (model[3] == 'J' || model[3] == 'X')
                            {
                                modelName = modelName + "/DP3401";
                            }

                            break;

                        case "XPR6380":
                            break;

                        case "XPR6500":
                            break;

                        case "XPR6550":
                            if (model[3] == 'J')
                            {
                                modelName += "/DGP6150+/DP3601";
                            }
                            else if (model[3] == 'T' || model[3] == 'Q')
                            {
                                modelName += "/DGP6150+";
                            }
                            else if (model[3] == 'X')
                            {
                                modelName += "/DP3601";
                            }
                            break;

                        case "XPR6580":
                            // Unlike the other cases, this one tests character 7: any value other
                            // than 'J' adds the suffix.
                            if (model[7] != 'J')
                            {
                                modelName = modelName + "/DGP6150+";
                            }

                            break;

                        case "XPR4300":
                            break;

                        case "XPR4350":
                            if (model[3] == 'J' || model[3] == 'T')
                            {
                                modelName += "/DM3401";
                            }
                            break;

                        case "XPR4380":
                            break;

                        case "XPR4500":
                            break;

                        case "XPR4550":
                            if (model[3] == 'J' || model[3] == 'T')
                            {
                                modelName += "/DM3601";
                            }
                            break;

                        case "XPR4580":
                            break;

                        default:
                            break;
                    }

                    // The suffixed name is only for display. Later family checks use StartsWith,
                    // so the appended suffixes do not change which controls are chosen.
                    txtModelName.Text = modelName;

                    // The root node is found by name. If it is missing, node[0] throws and the
                    // catch reports an incompatible file.
                    TreeNode[] node = treeViewCodeplug.Nodes.Find("NodeRoot", true);
                    node[0].Text = modelName + " Connect Plus Option Board";

                    if (model.Length > 5)
                    {
                        // Character 5 (the same letter that set the zone limit) decides whether
                        // the Menu node exists. The checks on nodeMenu.Length keep repeated loads
                        // from removing a missing node or adding a second one.
                        TreeNode[] nodeMenu = treeViewCodeplug.Nodes.Find("NodeMenu", true);

                        switch (model[5])
                        {
                            case 'C':
                                // Hide menu node
                                if (nodeMenu.Length > 0)
                                {
                                    nodeMenu[0].Remove();
                                }

                                break;

                            case 'H':
                                // Show menu node
                                if (nodeMenu.Length == 0)
                                {
                                    TreeNode tNode = new TreeNode();
                                    tNode.Name = "NodeMenu";
                                    tNode.Text = "Menu";
                                    // The new Menu node goes in at position 3 under the first root
                                    // node. This throws if that node has fewer than 3 children.
                                    treeViewCodeplug.Nodes[0].Nodes.Insert(3, tNode);
                                }

                                break;

                            default:
                                // Show menu node
                                if (nodeMenu.Length == 0)
                                {
                                    TreeNode tNode = new TreeNode();
                                    tNode.Name = "NodeMenu";
                                    tNode.Text = "Menu";
                                    treeViewCodeplug.Nodes[0].Nodes.Insert(3, tNode);
                                }

                                break;
                        }
                    }

                    if (model.Length > 3)
                    {
                        // Character 3 selects the band text. Only 'U' shows the three extra
                        // 800/900 band boxes, and every other listed letter hides them. An
                        // unlisted letter changes nothing, so the previous file's band text stays
                        // on screen.
                        switch (model[3])
                        {
                            case 'Q':
                                txtFreqRange.Text = "403.000000-470.000000";
                                txtFreqRangeRx900.Visible = false;
                                txtFreqRangeTx800.Visible = false;
                                txtFreqRangeTx900.Visible = false;
                                break;

                            case 'T':
                                txtFreqRange.Text = "450.000000-527.000000";
                                txtFreqRangeRx900.Visible = false;
                                txtFreqRangeTx800.Visible = false;
                                txtFreqRangeTx900.Visible = false;
                                break;

                            case 'J':
                                txtFreqRange.Text = "136.000000-174.000000";
                                txtFreqRangeRx900.Visible = false;
                                txtFreqRangeTx800.Visible = false;
                                txtFreqRangeTx900.Visible = false;
                                break;

                            case 'U':
                                txtFreqRange.Text = "851.000000-870.000000 (RX 800 band)";
                                txtFreqRangeRx900.Text = "935.000000-941.000000 (RX 900 band)";
                                txtFreqRangeTx800.Text = "806.000000-870.000000 (TX 800 band)";
                                txtFreqRangeTx900.Text = "896.000000-941.000000 (TX 900 band)";
                                txtFreqRangeRx900.Visible = true;
                                txtFreqRangeTx800.Visible = true;
                                txtFreqRangeTx900.Visible = true;
                                break;

                            case 'X':
                                txtFreqRange.Text = "450.000000-527.000000";
                                txtFreqRangeRx900.Visible = false;
                                txtFreqRangeTx800.Visible = false;
                                txtFreqRangeTx900.Visible = false;
                                break;
                        }
                    }

                    txtSerialNum.Text = Cp.RadioSerialNumber;
                    txtCodeplugNetworkId.Text = Cp.NetworkId.ToString();
                    // The frequency-file network ID box starts as a copy of the codeplug's network
                    // ID.
                    txtFreqFileNetworkId.Text = txtCodeplugNetworkId.Text;
                    txtRadioId.Text = Cp.SubscriberId.ToString();
                    // The cast to decimal will throw if the value is outside the control's
                    // Minimum/Maximum, which lands in the catch.
                    numMultiGroupId.Value = (decimal)Cp.MultiGroupId;

                    // Set before the check boxes are loaded. This method never sets it back to
                    // false.
                    ignoreErrorMsg = true;
                    chkDisableAllTones.Checked = Cp.DisableAllTones;
                    chkTalkPermit.Checked = Cp.TalkPermit;
                    chkPreTone.Checked = Cp.PreTone;

                    // Pre-tone is only editable while talk permit is on, matching the loaded check
                    // state.
                    if (Cp.TalkPermit == true)
                    {
                        chkPreTone.Enabled = true;
                    }
                    else
                    {
                        chkPreTone.Enabled = false;
                    }

                    // Tab stops, panel order and tree selection are set here and set again at the
                    // end of the load.
                    LimitTabStops(null);
                    panelNOB.BringToFront();
                    panelNOB.Enabled = true;
                    treeViewCodeplug.SelectedNode = treeViewCodeplug.TopNode;

                    // Both option lists depend on the built model name. The orange-button list is
                    // used only for orange and accessory-orange boxes, which store
                    // ButtonItemIndexForER values.
                    string[] buttonFunctions = ButtonDefinitions.GetButtonFunctions(modelName);
                    string[] orange_buttonFunctions = ButtonDefinitions.GetOrangeButtonFunctions(modelName);

                    // For the 'M' family, the mobile durations are loaded, and the orange, side
                    // and accessory-orange controls are taken out of panelButtonsMobile.
                    if (modelName.StartsWith("XPR4"))
                    {
                        // The ER short-press duration exists only from CodeplugVersion10A on. For
                        // older codeplugs the numeric box keeps its previous value.
                        if (Cp.CodeplugVersion >= Cp.CodeplugVersion10A)
                        {
                            numErShortPressDurationMobile.Value = Cp.ErShortPressDuration;
                        }

                        numLongPressDurationMobile.Value = Cp.LongPressDuration;
                        panelButtonsMobile.Controls.Remove(lblOrangeBtn);
                        panelButtonsMobile.Controls.Remove(cbOrangeBtnShort);
                        panelButtonsMobile.Controls.Remove(cbOrangeBtnLong);
                        panelButtonsMobile.Controls.Remove(lblSideBtn1);
                        panelButtonsMobile.Controls.Remove(cbSideBtn1Short);
                        panelButtonsMobile.Controls.Remove(cbSideBtn1Long);
                        panelButtonsMobile.Controls.Remove(lblSideBtn2);
                        panelButtonsMobile.Controls.Remove(cbSideBtn2Short);
                        panelButtonsMobile.Controls.Remove(cbSideBtn2Long);
                        panelButtonsMobile.Controls.Remove(lblSideBtn3);
                        panelButtonsMobile.Controls.Remove(cbSideBtn3Short);
                        panelButtonsMobile.Controls.Remove(cbSideBtn3Long);
                        panelButtonsMobile.Controls.Remove(lblAccOrangeBtn);
                        panelButtonsMobile.Controls.Remove(cbAccOrangeBtnShort);
                        panelButtonsMobile.Controls.Remove(cbAccOrangeBtnLong);
                    }

                    // The tier-3 mobile variant also loses front buttons 3 and 4, which are only
                    // filled later for the tier-5 variant.
                    if (modelName.StartsWith("XPR43"))
                    {
                        panelButtonsMobile.Controls.Remove(lblFrontBtn3);
                        panelButtonsMobile.Controls.Remove(cbFrontBtn3ShortMobile);
                        panelButtonsMobile.Controls.Remove(cbFrontBtn3LongMobile);
                        panelButtonsMobile.Controls.Remove(lblFrontBtn4);
                        panelButtonsMobile.Controls.Remove(cbFrontBtn4ShortMobile);
                        panelButtonsMobile.Controls.Remove(cbFrontBtn4LongMobile);
                    }

                    // The tier-3 portable variant loses front buttons 1 and 2 from the portable
                    // panel. These are filled only for the tier-5 prefix or an empty name.
                    if (modelName.StartsWith("XPR63"))
                    {
                        panelButtonsPortable.Controls.Remove(lblFrontBtn1);
                        panelButtonsPortable.Controls.Remove(cbFrontBtn1ShortPortable);
                        panelButtonsPortable.Controls.Remove(cbFrontBtn1LongPortable);
                        panelButtonsPortable.Controls.Remove(lblFrontBtn2);
                        panelButtonsPortable.Controls.Remove(cbFrontBtn2ShortPortable);
                        panelButtonsPortable.Controls.Remove(cbFrontBtn2LongPortable);
                    }

                    // An empty modelName (model number under 8 characters) is handled as a
                    // portable here and in the one-touch choice below.
                    if (modelName.StartsWith("XPR6") || modelName == "")
                    {
                        if (Cp.CodeplugVersion >= Cp.CodeplugVersion10A)
                        {
                            numErShortPressDurationPortable.Value = Cp.ErShortPressDuration;
                        }

                        numLongPressDurationPortable.Value = Cp.LongPressDuration;
                        // Each combo box is cleared before AddRange, so reloading does not
                        // duplicate entries. If a stored value has no enum name, or its name is
                        // not in the list, the box ends with no selection.
                        cbOrangeBtnShort.Items.Clear();
                        cbOrangeBtnShort.Items.AddRange(orange_buttonFunctions);

                        // A zero value is replaced only for codeplugs at or above
                        // CodeplugVersion10A. The replacement is written into Cp, so loading the
                        // file changes the data that will be saved.
                        if ((Cp.OrangeButtonShortPress == 0) && Cp.CodeplugVersion >= Cp.CodeplugVersion10A) // Default to RR if blank
                        {
                            Cp.OrangeButtonShortPress = 26;
                        }

                        // Orange buttons are looked up in ButtonItemIndexForER, while side, front
                        // and accessory buttons use ButtonItemIndex. The same number can therefore
                        // show as a different function name depending on the box.
                        cbOrangeBtnShort.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndexForER), Cp.OrangeButtonShortPress);
                        if ((Cp.OrangeButtonLongPress == 0) && Cp.CodeplugVersion >= Cp.CodeplugVersion10A) // Default to Emergency if blank
                        {
                            Cp.OrangeButtonLongPress = 25;
                        }

                        cbOrangeBtnLong.Items.Clear();
                        cbOrangeBtnLong.Items.AddRange(orange_buttonFunctions);
                        cbOrangeBtnLong.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndexForER), Cp.OrangeButtonLongPress);
                        cbSideBtn1Short.Items.Clear();
                        cbSideBtn1Short.Items.AddRange(buttonFunctions);
                        cbSideBtn1Short.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.SideButton1ShortPress);
                        cbSideBtn1Long.Items.Clear();
                        cbSideBtn1Long.Items.AddRange(buttonFunctions);
                        cbSideBtn1Long.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.SideButton1LongPress);
                        cbSideBtn2Short.Items.Clear();
                        cbSideBtn2Short.Items.AddRange(buttonFunctions);
                        cbSideBtn2Short.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.SideButton2ShortPress);
                        cbSideBtn2Long.Items.Clear();
                        cbSideBtn2Long.Items.AddRange(buttonFunctions);
                        cbSideBtn2Long.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.SideButton2LongPress);
                        cbSideBtn3Short.Items.Clear();
                        cbSideBtn3Short.Items.AddRange(buttonFunctions);
                        cbSideBtn3Short.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.SideButton3ShortPress);
                        cbSideBtn3Long.Items.Clear();
                        cbSideBtn3Long.Items.AddRange(buttonFunctions);
                        cbSideBtn3Long.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.SideButton3LongPress);
                    }

                    if (modelName.StartsWith("XPR65") || modelName == "")
                    {
                        cbFrontBtn1ShortPortable.Items.Clear();
                        cbFrontBtn1ShortPortable.Items.AddRange(buttonFunctions);
                        cbFrontBtn1ShortPortable.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.FrontButton1ShortPress);
                        cbFrontBtn1LongPortable.Items.Clear();
                        cbFrontBtn1LongPortable.Items.AddRange(buttonFunctions);
                        cbFrontBtn1LongPortable.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.FrontButton1LongPress);
                        cbFrontBtn2ShortPortable.Items.Clear();
                        cbFrontBtn2ShortPortable.Items.AddRange(buttonFunctions);
                        cbFrontBtn2ShortPortable.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.FrontButton2ShortPress);
                        cbFrontBtn2LongPortable.Items.Clear();
                        cbFrontBtn2LongPortable.Items.AddRange(buttonFunctions);
                        cbFrontBtn2LongPortable.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.FrontButton2LongPress);
                    }

                    // Front buttons 1 and 2 come from the same Cp fields as the portable front
                    // buttons, but fill the mobile combo boxes.
                    if (modelName.StartsWith("XPR4"))
                    {
                        cbFrontBtn1ShortMobile.Items.Clear();
                        cbFrontBtn1ShortMobile.Items.AddRange(buttonFunctions);
                        cbFrontBtn1ShortMobile.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.FrontButton1ShortPress);
                        cbFrontBtn1LongMobile.Items.Clear();
                        cbFrontBtn1LongMobile.Items.AddRange(buttonFunctions);
                        cbFrontBtn1LongMobile.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.FrontButton1LongPress);
                        cbFrontBtn2ShortMobile.Items.Clear();
                        cbFrontBtn2ShortMobile.Items.AddRange(buttonFunctions);
                        cbFrontBtn2ShortMobile.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.FrontButton2ShortPress);
                        cbFrontBtn2LongMobile.Items.Clear();
                        cbFrontBtn2LongMobile.Items.AddRange(buttonFunctions);
                        cbFrontBtn2LongMobile.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.FrontButton2LongPress);
                    }

                    if (modelName.StartsWith("XPR45"))
                    {
                        cbFrontBtn3ShortMobile.Items.Clear();
                        cbFrontBtn3ShortMobile.Items.AddRange(buttonFunctions);
                        cbFrontBtn3ShortMobile.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.FrontButton3ShortPress);
                        cbFrontBtn3LongMobile.Items.Clear();
                        cbFrontBtn3LongMobile.Items.AddRange(buttonFunctions);
                        cbFrontBtn3LongMobile.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.FrontButton3LongPress);
                        cbFrontBtn4ShortMobile.Items.Clear();
                        cbFrontBtn4ShortMobile.Items.AddRange(buttonFunctions);
                        cbFrontBtn4ShortMobile.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.FrontButton4ShortPress);
                        cbFrontBtn4LongMobile.Items.Clear();
                        cbFrontBtn4LongMobile.Items.AddRange(buttonFunctions);
                        cbFrontBtn4LongMobile.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.FrontButton4LongPress);
                    }

                    // The accessory orange button is filled for every model, with the same
                    // version-gated zero defaults that are written back into Cp as for the
                    // portable orange button.
                    cbAccOrangeBtnShort.Items.Clear();
                    cbAccOrangeBtnShort.Items.AddRange(orange_buttonFunctions);

                    if ((Cp.AccessoryOrangeButtonShortPress == 0) && Cp.CodeplugVersion >= Cp.CodeplugVersion10A) // Default to RR if blank
                    {
                        Cp.AccessoryOrangeButtonShortPress = 26;
                    }

                    cbAccOrangeBtnShort.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndexForER), Cp.AccessoryOrangeButtonShortPress);
                    cbAccOrangeBtnLong.Items.Clear();
                    cbAccOrangeBtnLong.Items.AddRange(orange_buttonFunctions);

                    if ((Cp.AccessoryOrangeButtonLongPress == 0) && Cp.CodeplugVersion >= Cp.CodeplugVersion10A) // Default to Emergency if blank
                    {
                        Cp.AccessoryOrangeButtonLongPress = 25;
                    }

                    cbAccOrangeBtnLong.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndexForER), Cp.AccessoryOrangeButtonLongPress);

                    // The accessory buttons without dots and with one or two dots fill both the
                    // portable and the mobile boxes from the same Cp fields, whatever the model
                    // family.
                    cbAccNoDotBtnShortPortable.Items.Clear();
                    cbAccNoDotBtnShortPortable.Items.AddRange(buttonFunctions);
                    cbAccNoDotBtnShortPortable.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.AccessoryNoDotButtonShortPress);

                    cbAccNoDotBtnLongPortable.Items.Clear();
                    cbAccNoDotBtnLongPortable.Items.AddRange(buttonFunctions);
                    cbAccNoDotBtnLongPortable.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.AccessoryNoDotButtonLongPress);

                    cbAcc1DotBtnShortPortable.Items.Clear();
                    cbAcc1DotBtnShortPortable.Items.AddRange(buttonFunctions);
                    cbAcc1DotBtnShortPortable.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.Accessory1DotButtonShortPress);

                    cbAcc1DotBtnLongPortable.Items.Clear();
                    cbAcc1DotBtnLongPortable.Items.AddRange(buttonFunctions);
                    cbAcc1DotBtnLongPortable.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.Accessory1DotButtonLongPress);

                    cbAcc2DotBtnShortPortable.Items.Clear();
                    cbAcc2DotBtnShortPortable.Items.AddRange(buttonFunctions);
                    cbAcc2DotBtnShortPortable.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.Accessory2DotButtonShortPress);

                    cbAcc2DotBtnLongPortable.Items.Clear();
                    cbAcc2DotBtnLongPortable.Items.AddRange(buttonFunctions);
                    cbAcc2DotBtnLongPortable.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.Accessory2DotButtonLongPress);

                    cbAccNoDotBtnShortMobile.Items.Clear();
                    cbAccNoDotBtnShortMobile.Items.AddRange(buttonFunctions);
                    cbAccNoDotBtnShortMobile.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.AccessoryNoDotButtonShortPress);

                    cbAccNoDotBtnLongMobile.Items.Clear();
                    cbAccNoDotBtnLongMobile.Items.AddRange(buttonFunctions);
                    cbAccNoDotBtnLongMobile.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.AccessoryNoDotButtonLongPress);

                    cbAcc1DotBtnShortMobile.Items.Clear();
                    cbAcc1DotBtnShortMobile.Items.AddRange(buttonFunctions);
                    cbAcc1DotBtnShortMobile.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.Accessory1DotButtonShortPress);

                    cbAcc1DotBtnLongMobile.Items.Clear();
                    cbAcc1DotBtnLongMobile.Items.AddRange(buttonFunctions);
                    cbAcc1DotBtnLongMobile.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.Accessory1DotButtonLongPress);

                    cbAcc2DotBtnShortMobile.Items.Clear();
                    cbAcc2DotBtnShortMobile.Items.AddRange(buttonFunctions);
                    cbAcc2DotBtnShortMobile.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.Accessory2DotButtonShortPress);

                    cbAcc2DotBtnLongMobile.Items.Clear();
                    cbAcc2DotBtnLongMobile.Items.AddRange(buttonFunctions);
                    cbAcc2DotBtnLongMobile.SelectedItem = Enum.GetName(typeof(Codeplug.ButtonItemIndex), Cp.Accessory2DotButtonLongPress);

                    // Only one one-touch table is refreshed, chosen by family. A '?' family prefix
                    // refreshes neither table.
                    if (modelName.StartsWith("XPR6") || modelName == "")
                    {
                        UpdateOneTouchButtonControls(tblOneTouchCallPortable);
                    }
                    else if (modelName.StartsWith("XPR4"))
                    {
                        UpdateOneTouchButtonControls(tblOneTouchCallMobile);
                    }

                    // The delete button is disabled when there are no messages, but is not
                    // re-enabled here when there are some.
                    if (Cp.TextMessageCount == 0)
                    {
                        btnTextMsgDelete.Enabled = false;
                    }

                    btnTextMsgAdd.TabIndex = 0;
                    btnTextMsgAdd.TabStop = true;
                    btnTextMsgDelete.TabIndex = 1;
                    btnTextMsgDelete.TabStop = false;
                    UpdateTextMessagesTable(1);
                    numMenuHangTime.Value = (decimal)Cp.MenuHangTime;
                    chkTextMessage.Checked = Cp.MenuTextMessage;
                    chkCallAlert.Checked = Cp.ContactsCallAlert;
                    chkEdit.Checked = Cp.ContactsEdit;
                    chkManualDial.Checked = Cp.ContactsManualDial;
                    chkRadioCheck.Checked = Cp.ContactsRadioCheck;
                    chkRemoteMonitor.Checked = Cp.ContactsRemoteMonitor;
                    chkRadioEnable.Checked = Cp.ContactsRadioEnable;
                    chkRadioDisable.Checked = Cp.ContactsRadioDisable;
                    chkScan.Checked = Cp.MenuScan;
                    chkEditList.Checked = Cp.MenuEditList;
                    chkCallLogMissed.Checked = Cp.CallLogMissedCalls;
                    chkCallLogAnswered.Checked = Cp.CallLogAnsweredCalls;
                    chkCallLogOutgoing.Checked = Cp.CallLogOutgoingCalls;
                    chkUtilitiesTonesAlerts.Checked = Cp.UtilitiesTonesAlerts;
                    chkUtilitiesPower.Checked = Cp.UtilitiesPower;
                    chkUtilitiesBacklight.Checked = Cp.UtilitiesBacklight;
                    chkUtilitiesIntroScreen.Checked = Cp.UtilitiesIntroScreen;
                    chkUtilitiesKeypadLock.Checked = Cp.UtilitiesKeypadLock;
                    chkUtilitiesLedIndicator.Checked = Cp.UtilitiesLedIndicator;
                    chkUtilitiesPrivacy.Checked = Cp.UtilitiesPrivacy;
                    // Both OTA ignore flags are held true only while the zone table and zone panel
                    // are filled, and are cleared before the tree nodes and emergency data are
                    // rebuilt.
                    ignoreEnableOtaUpdates = true;
                    ignoreOtaUpdates = true;
                    UpdateZonesTable();
                    UpdateZonePanel(selectedZoneIndex);
                    ignoreEnableOtaUpdates = false;
                    ignoreOtaUpdates = false;
                    UpdateZonesNodes();
                    // Uses selectedZoneIndex as it stands, so the zone panel and emergency view
                    // reflect the zone that was selected before the load.
                    UpdateZoneEmergency(selectedZoneIndex);
                    UpdateCbDfltEmerRvrtGrpId();
                    // Upgrade-on-save is offered only when the codeplug version is below
                    // CodeplugVersionNewest.
                    if (Cp.CodeplugVersion < Cp.CodeplugVersionNewest)
                    {
                        saveAsUpgradeVersionToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        saveAsUpgradeVersionToolStripMenuItem.Enabled = false;
                    }

                    LimitTabStops(null);
                    panelNOB.BringToFront();
                    panelNOB.Enabled = true;
                    treeViewCodeplug.SelectedNode = treeViewCodeplug.TopNode;
                    FileOpenStatus(true);
                    // FileOpenStatus(true) and sending pnlBlank back run last, after all the fill
                    // steps succeed. If an exception occurs, the catch skips them.
                    pnlBlank.SendToBack();
                }
			}
			catch (Exception err)
			{
                Ralvotor.ErrLg.Write("Exception in UpdateCodeplugControls: " + err.ToString());
                MessageBox.Show("Exception in UpdateCodeplugControls; incompatible codeplug file");
                EnableDeviceMenu();
			} 
            // Runs after the try/catch whether or not the load failed. The save-as state is
            // updated from the same version comparison as above.
            undoEngine.PauseEngine = false;
            EnableSaveAsMenuItems(Cp.CodeplugVersion < Cp.CodeplugVersionNewest);
        }

        /// <summary>
        /// Rebuilds the zone subtree from Cp.Zones. For each zone it adds a named zone node with
        /// Contacts, Channel Selections, Emergency and Scan children, then fills that zone's
        /// contacts. If no node named "NodeZones" exists, nothing is changed.
        /// </summary>
        private void UpdateZonesNodes()
        {
			TreeNode[] node = treeViewCodeplug.Nodes.Find("NodeZones", true);
			if (node.Length > 0)
			{
				TreeNodeCollection nodes = node[0].Nodes;
                // Old zone nodes are cleared first, so repeated calls replace the subtree rather
                // than append to it.
                nodes.Clear();

				foreach (Zone Zn in Cp.Zones)
				{
					TreeNode tNode;

					tNode = new TreeNode(Zn.ZoneAlias);
					// Each node name ends with the zone's ZoneIndex, not its position in the list.
					// For example, zone index 2 gives "NodeZone2", "NodeContacts2",
					// "NodeKnobPositions2", "NodeEmergency2" and "NodeScan2", so lookups by name
					// find the right zone.
					tNode.Name = "NodeZone" + Zn.ZoneIndex.ToString();
                    // Each zone node gets its own new ContextMenu whose Cut, Copy and Delete items
                    // use the shared zone handlers.
                    tNode.ContextMenu = new ContextMenu();
                    tNode.ContextMenu.MenuItems.Add("Cut", new EventHandler(zoneCut_OnClick));
                    tNode.ContextMenu.MenuItems.Add("Copy", new EventHandler(zoneCopy_OnClick));
                    tNode.ContextMenu.MenuItems.Add("Delete", new EventHandler(zoneDelete_OnClick));
					nodes.Add(tNode);

					TreeNode cNode = new TreeNode("Contacts");
					cNode.Name = "NodeContacts" + Zn.ZoneIndex.ToString();
                    // All Contacts nodes share the single contextMenuStripContacts instance.
                    cNode.ContextMenuStrip = contextMenuStripContacts;
					tNode.Nodes.Add(cNode);

					TreeNode kNode = new TreeNode("Channel Selections");
					kNode.Name = "NodeKnobPositions" + Zn.ZoneIndex.ToString();
					tNode.Nodes.Add(kNode);

					TreeNode emNode = new TreeNode("Emergency");
					emNode.Name = "NodeEmergency" + Zn.ZoneIndex.ToString();
					tNode.Nodes.Add(emNode);

					TreeNode scNode = new TreeNode("Scan");
					scNode.Name = "NodeScan" + Zn.ZoneIndex.ToString();
					tNode.Nodes.Add(scNode);

                    // Adds the emergency and scan tab pages, and their panels to allPanels, while
                    // the tab control holds fewer than 5 pages. If it holds 3, the first zone
                    // raises it to 5 and later zones skip this. With no zones the pages are never
                    // added here.
                    if (tabZone.TabCount < 5)
                    {
                        tabZone.TabPages.Add(tabPageZoneEmergency);
                        allPanels.Add(panelEmergency);
                        tabZone.TabPages.Add(tabPageZoneScan);
                        allPanels.Add(panelScan);
                    }

					// Called after the Contacts node with this zone's index is attached to the
					// tree.
					UpdateContactsNodes(Zn.ZoneIndex);
				}
            }
        }
    }
}
