/*
 * A heading strip with a fixed "Message" label placed above text-message rows; it does nothing
 * beyond building that label.
 */
using System.Windows.Forms;
using System.Net.Sockets;

namespace Neptune_Option_Board_CPS
{
    public partial class UserControlTextMessageHeadings : UserControl
    {
        public UserControlTextMessageHeadings()
        {
            InitializeComponent();
        }
    }
}
