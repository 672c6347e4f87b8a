/*
 * One row of a one-touch-call table: a label with the button's number and four drop-down lists for
 * zone, contact, call type and text message. The owner first loads each list's items, then sets or
 * reads selections by index through the byte properties, and hooks its own SelectedIndexChanged
 * handlers with AddOtcEventHandlers. Each index setter ignores an index at or past the item count,
 * so selections have to be set after the lists are filled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Neptune_Option_Board_CPS
{
    public partial class UserControlOneTouchCall : UserControl
    {
        /// <summary>
        /// This class never reads the field; only the owner sets and uses it.
        /// </summary>
        public int oneTouchIndex;           // Array position, typically zone no.

        string[] oneTouchCallTypes = { "Text", "Private Call", "Call Alert" }; // currently not used since we changed to
                                            //  combobox. The list is retrieved from the IP Site Connect

        public UserControlOneTouchCall()
        {
            InitializeComponent();
        }

        public string OneTouchCallNumber
        {
            get { return lblOneTouchCall.Text; }
            set { this.lblOneTouchCall.Text = value; }
        }
        public byte OneTouchCallZoneIndex
        {
            // With nothing selected SelectedIndex is -1, which the byte cast turns into 255; the
            // other three getters behave the same.
            get { return (byte)cbOneTouchZoneName.SelectedIndex; }
            // With 3 zones, a value of 2 selects the third and a value of 3 is silently ignored; a
            // valid change raises any SelectedIndexChanged handler that has been hooked.
            set { if (this.cbOneTouchZoneName.Items.Count > value) this.cbOneTouchZoneName.SelectedIndex = value; }
        }
        public byte OneTouchCallContactIndex
        {
            get { return (byte)cbOneTouchContactName.SelectedIndex; }
            set { if (this.cbOneTouchContactName.Items.Count > value) this.cbOneTouchContactName.SelectedIndex = value; }
        }
        public byte OneTouchCallTypeIndex
        {
            get { return (byte)cbOneTouchCallType.SelectedIndex; }
            set { if (this.cbOneTouchCallType.Items.Count > value) this.cbOneTouchCallType.SelectedIndex = value; }
        }
        public byte OneTouchTextMessageIndex
        {
            get { return (byte)cbOneTouchCallTextMessage.SelectedIndex; }
            set { if (cbOneTouchCallTextMessage.Items.Count > value) this.cbOneTouchCallTextMessage.SelectedIndex = value; }
        }

        /// <summary>
        /// The selection is restored by item rather than index, and strings compare by value, so it
        /// survives when the same text is still in the new list; otherwise nothing stays selected
        /// after Clear.
        /// </summary>
        public void UpdateTextMessageList(string[] textMessages)
        {
            object tmp = this.cbOneTouchCallTextMessage.SelectedItem;
            cbOneTouchCallTextMessage.Items.Clear();
            cbOneTouchCallTextMessage.Items.AddRange(textMessages);
            cbOneTouchCallTextMessage.SelectedItem = tmp;
        }

        /// <summary>
        /// Clearing drops the current selection, so OneTouchCallZoneIndex reads 255 until it is set
        /// again.
        /// </summary>
        public void ZoneNamesItemList(List<String> zoneNames)
        {
            cbOneTouchZoneName.Items.Clear();
            foreach (string name in zoneNames)
                cbOneTouchZoneName.Items.Add(name);
        }
        public void ContactNamesItemList(List<String> contactNames)
        {
            cbOneTouchContactName.Items.Clear();
            foreach (string name in contactNames)
                cbOneTouchContactName.Items.Add(name);
        }
        public void ContactNamesSelItem(String contactName)
        {
            // A name that is not in the list gives -1, and indexing Items with -1 throws
            // ArgumentOutOfRangeException.
            int selIndex = cbOneTouchContactName.Items.IndexOf(contactName);
            cbOneTouchContactName.SelectedItem = cbOneTouchContactName.Items[selIndex];
        }
        public void CallTypesItemList(List<String> callTypes)
        {
            cbOneTouchCallType.Items.Clear();
            foreach (string name in callTypes)
                cbOneTouchCallType.Items.Add(name);
        }
        /// <summary>
        /// Unlike UpdateTextMessageList, this discards the current selection and the single blank
        /// item placed by the designer.
        /// </summary>
        public void TextMessagesItemList(List<String> textMsgs)
        {
            cbOneTouchCallTextMessage.Items.Clear();
            foreach (string msg in textMsgs)
                 cbOneTouchCallTextMessage.Items.Add(msg);
        }

        /// <summary>
        /// The zone list has no matching enable method; only these three lists can be turned off.
        /// </summary>
        public void OtcContactsEnable(bool enableFlag) { cbOneTouchContactName.Enabled = enableFlag; }
        public void OtcCallTypesEnable(bool enableFlag) { cbOneTouchCallType.Enabled = enableFlag; }
        public void OtcTextMsgsEnable(bool enableFlag) { cbOneTouchCallTextMessage.Enabled = enableFlag; }

        /// <summary>
        /// Each call adds another subscription, so a handler hooked twice runs twice per change.
        /// </summary>
        public void AddOtcEventHandlers(EventHandler cbOtcZoneName_SelectedIndexChanged,
            EventHandler cbOtcContactName_SelectedIndexChanged,
            EventHandler cbOtcCallType_SelectedIndexChanged,
            EventHandler cbOtcTextMessageIndex_SelectedIndexChanged)
        {
            cbOneTouchZoneName.SelectedIndexChanged         += cbOtcZoneName_SelectedIndexChanged;
            cbOneTouchContactName.SelectedIndexChanged      += cbOtcContactName_SelectedIndexChanged;
            cbOneTouchCallType.SelectedIndexChanged         += cbOtcCallType_SelectedIndexChanged;
            cbOneTouchCallTextMessage.SelectedIndexChanged  += cbOtcTextMessageIndex_SelectedIndexChanged;
        }

    }
}
