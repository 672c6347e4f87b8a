/*
 * One row of a contact list editor: a name text box, a type label, a numeric call id, a
 * receive-tone check box and a hidden label holding the contact's number. The owner fills and
 * reads each field through paired overloads and attaches its own handlers with
 * AddContactEventHandlers. The setters that take a rowNum also place the field in tab order as
 * rowNum*3, +1 and +2, so stacked rows tab through name, id and tone row by row; row 2 gives 6, 7
 * and 8.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Neptune_Option_Board_CPS
{
    public partial class UserControlContact : UserControl
    {
        public UserControlContact()
        {
            InitializeComponent();
        }
        public void ContactName(string name, byte rowNum)
        {
            this.txtName.Text = name;
            // rowNum is a byte, so the largest index here is 255*3 = 765, and the id and tone
            // fields reach at most 767.
            this.txtName.TabIndex = (ushort)(rowNum * 3);
        }
        public string ContactName()
        {
            return txtName.Text;     
        }
        public void CallType(string type)
        {
            this.lblType.Text = type;     
        }
        public void ContactCallId(UInt32 id, byte rowNum)
        {
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside
            // Minimum..Maximum, which the designer sets to 1..16777215 and ContactCallIdMax can
            // change, so an id of 0 throws.
            this.numId.Value = id;
            this.numId.TabIndex = (ushort)(rowNum * 3 + 1);
        }
        public UInt32 ContactCallId()
        {
            return (uint)numId.Value; 
        }
        public void ContactCallIdEnable(bool enFlag)
        {
            this.numId.Enabled = enFlag; 
        }
        public void ContactCallIdMax(UInt32 maxVal)
        {
            // If the new Maximum is below the current Value, NumericUpDown lowers Value to it,
            // which raises ValueChanged on any handler hooked by AddContactEventHandlers.
            this.numId.Maximum = maxVal; 
        }
        public void RcvTone(bool rcvTone, byte rowNum)
        {
            this.chRcvTone.Checked = rcvTone;
            this.chRcvTone.TabIndex = (ushort)(rowNum * 3 + 2);
        }
        public bool RcvTone()
        {
            return this.chRcvTone.Checked;
        }
        public void RcvToneEnable(bool enFlag)
        {
            this.chRcvTone.Enabled = enFlag; 
        }
        public int ContactNum()   
        {   
            // The designer leaves this label's text empty, so int.Parse throws FormatException
            // until ContactNum(int) has been called.
            return int.Parse(this.lblContactNum.Text);   
        }
        public void ContactNum(int num)
        {
            this.lblContactNum.Text = num.ToString();
        }
        /// <summary>
        /// Handlers are only ever added here, so calling this twice makes each handler run twice
        /// per event.
        /// </summary>
        public void AddContactEventHandlers(
            EventHandler nameEnter,
            EventHandler nameLeave,
            CancelEventHandler idValidating,            
            EventHandler idChange,
            EventHandler rcvToneChange, 
            EventHandler nameChanged)
        {
            this.txtName.Enter              += nameEnter;
            this.txtName.Leave              += nameLeave;
            this.numId.Validating           += idValidating;
            this.numId.ValueChanged         += idChange;
            this.chRcvTone.CheckedChanged   += rcvToneChange;
            this.txtName.TextChanged        += nameChanged;
        }

        private void chRcvTone_Enter(object sender, EventArgs e)
        {
            chRcvTone.BackColor = System.Drawing.Color.DarkGray;
        }

        private void chRcvTone_Leave(object sender, EventArgs e)
        {
            // Color.Empty makes the check box take its background from its parent again, undoing
            // the DarkGray set on Enter.
            chRcvTone.BackColor = System.Drawing.Color.Empty;
        }
    }   // end class UserControlContact
}
