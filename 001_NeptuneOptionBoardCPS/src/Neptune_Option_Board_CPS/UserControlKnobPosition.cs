/*
 * One row of a knob-position editor. It shows the position number, lets the user pick a contact
 * and a registration group from drop-down lists, shows their call IDs, and holds an RX-only flag.
 * Each value has a setter and getter overload pair. The item lists must be filled before names are
 * set, because names are selected by exact match. The setters also decide which controls are
 * enabled, and AddKnobPositionEventHandlers attaches outside change handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Neptune_Option_Board_CPS
{
    public partial class UserControlKnobPosition : UserControl
    {
        public UserControlKnobPosition()
        {
            InitializeComponent(); 
        }

        /// <summary>
        /// Starts with every editable control disabled and both call-ID labels blank; ContactName,
        /// RegistrationGroupName and RxOnly enable their controls as data is loaded.
        /// </summary>
        public UserControlKnobPosition(int pos)
        {
            InitializeComponent();
            lblKnobPosition.Text = pos.ToString();
            cbKnobContactName.Enabled = false;
            lblKnobContactCallId.Text = "";
            cbKnobRegistrationGroup.Enabled = false;
            lblKnobRegistrationGroupCallId.Text = "";
            chkKnobRxOnly.Enabled = false;
        }

        public int KnobPosition()
        {
            // Reads back the number that the numeric constructor wrote into the label.
            return int.Parse(lblKnobPosition.Text);
        }

        public void ContactName(string contactName)
        {
            // FindStringExact returns -1 when the name is not in the list, or the list is still
            // empty, and that clears the selection, so ContactNamesItemList must run first.
            cbKnobContactName.SelectedIndex = cbKnobContactName.FindStringExact(contactName); 
            cbKnobContactName.Enabled = true;
        }

        public string ContactName()
        {
            return this.cbKnobContactName.Text;
        }

        public void ContactCallId(uint id)
        {
            // Zero means no contact: the label is blanked and the group and RX-only controls are
            // disabled. A nonzero ID does not enable them again.
            if (id == 0)
            {
                lblKnobContactCallId.Text = "";
                cbKnobRegistrationGroup.Enabled = false;
                lblKnobRegistrationGroupCallId.Text = "";
                chkKnobRxOnly.Enabled = false;
                return;
            }
                
            lblKnobContactCallId.Text = id.ToString();
        }
        public uint ContactCallId()
        {
            // A blank label reads back as 0, the inverse of the setter; for example, 1234 is shown
            // as "1234" and read back as 1234.
            if (lblKnobContactCallId.Text == "")
                return 0;
            return uint.Parse(lblKnobContactCallId.Text);
        }

        public void RegistrationGroupName(string groupName, uint callType)
        {
            cbKnobRegistrationGroup.SelectedIndex = cbKnobRegistrationGroup.FindStringExact(groupName); 
            cbKnobRegistrationGroup.Text = groupName;
            // Call type 0 or 2 locks the group box and 1 or 4 unlocks it; any other value leaves
            // its enabled state as it was.
            if ((callType == 0) || (callType == 2))
                cbKnobRegistrationGroup.Enabled = false;
            else if ((callType == 1) || (callType == 4))
                cbKnobRegistrationGroup.Enabled = true;
        }

        public string RegistrationGroupName()
        {
            return cbKnobRegistrationGroup.Text;
        }

        public void RegistrationGroupName(string regGroupName)
        {
            cbKnobRegistrationGroup.SelectedIndex = cbKnobRegistrationGroup.FindStringExact(regGroupName);
            cbKnobRegistrationGroup.Text = regGroupName;     
            // Only a null name disables the box; a non-null name keeps its current enabled state.
            if (regGroupName == null) 
                cbKnobRegistrationGroup.Enabled = false;
            
        }

        public void RegistrationGroupCallId(uint id)
        {
            // Zero blanks the label, which RegistrationGroupCallId() reads back as 0.
            if (id == 0)
            {
                lblKnobRegistrationGroupCallId.Text = "";
                return;
            }

            lblKnobRegistrationGroupCallId.Text = id.ToString();
        }
        public uint RegistrationGroupCallId()
        {
            if (lblKnobRegistrationGroupCallId.Text == "")
                return 0;
            return uint.Parse(lblKnobRegistrationGroupCallId.Text);
        }

        public void RxOnly(bool rxOnly)
        {
            chkKnobRxOnly.Checked = rxOnly;
            // Loading a value is what enables the checkbox, which the constructor and
            // ContactCallId(0) disable.
            chkKnobRxOnly.Enabled = true;
        }

        public bool RxOnly()
        {
            return chkKnobRxOnly.Checked;
        }

        public void ContactNamesItemList(List<string> contactNames)
        {
            // Clearing the items also drops any current selection, so names must be set after the
            // list is filled.
            cbKnobContactName.Items.Clear();
            foreach (string name in contactNames)
            {
                cbKnobContactName.Items.Add(name);
            }

        }

        public void RegistrationGroupsItemList(List<string> groupNames)
        {
            cbKnobRegistrationGroup.Items.Clear();
            foreach (string group in groupNames)
            {
                cbKnobRegistrationGroup.Items.Add(group);
            }
        }

        public void AddKnobPositionEventHandlers(EventHandler nameChange, EventHandler regChange, EventHandler rxOnlyChange)
        {
            /* Remove any stits on a reload*/
            cbKnobContactName.SelectedIndexChanged -= nameChange;
            cbKnobRegistrationGroup.SelectedIndexChanged -= regChange;
            chkKnobRxOnly.CheckedChanged -= rxOnlyChange;

            // Removing first means repeated calls leave one subscription per handler; removing a
            // delegate that is not subscribed does nothing. Once attached, the handlers also fire
            // on changes the setters make.
            cbKnobContactName.SelectedIndexChanged += nameChange;
            cbKnobRegistrationGroup.SelectedIndexChanged += regChange;
            chkKnobRxOnly.CheckedChanged += rxOnlyChange;
        }

        private void chkKnobRxOnly_Enter(object sender, EventArgs e)
        {
            // The checkbox has no text, so a background shade marks focus; Color.Empty on leave
            // returns it to the inherited background.
            chkKnobRxOnly.BackColor = System.Drawing.Color.DarkGray;
        }

        private void chkKnobRxOnly_Leave(object sender, EventArgs e)
        {
            chkKnobRxOnly.BackColor = System.Drawing.Color.Empty;
        }


    }
}
