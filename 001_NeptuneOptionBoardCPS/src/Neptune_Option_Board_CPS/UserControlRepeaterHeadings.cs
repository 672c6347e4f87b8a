/*
 * Shows a fixed row of column labels, from Radio ID through Control Channel.
 */
using System.Windows.Forms;

namespace Neptune_Option_Board_CPS
{
    public partial class UserControlRepeaterHeadings : UserControl
    {
        public UserControlRepeaterHeadings()
        {
            InitializeComponent();
        }
    }
}
