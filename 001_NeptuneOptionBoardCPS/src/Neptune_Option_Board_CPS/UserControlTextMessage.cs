/*
 * One editable text-message row, limited to 138 characters by the designer, whose text the owner
 * sets and reads through the TextMessage overloads; MsgIndex is left for the owner to record the
 * row's position.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;

namespace Neptune_Option_Board_CPS
{
    public partial class UserControlTextMessage : UserControl
    {
        public int MsgIndex;

        public UserControlTextMessage()
        {
            InitializeComponent();
        }

        public void TextMessage(string textMsg)     { txtTextMessage.Text = textMsg; }
        public string TextMessage()                 { return this.txtTextMessage.Text; }
        public void AddTextMessageEventHandlers(EventHandler textMsgChange, EventHandler textMsgClick,
            EventHandler textMsgControlClick, KeyPressEventHandler textKeyPress)
        {
            // The change handler is wired to Leave rather than TextChanged, so the owner sees an
            // edit only once focus moves away; clicks on the text box and on the surrounding
            // control go to separate handlers.
            this.txtTextMessage.Leave   += textMsgChange;
            this.txtTextMessage.Click   += textMsgClick;
            this.Click                  += textMsgControlClick;
            this.txtTextMessage.KeyPress += textKeyPress;
        }
    }
}
