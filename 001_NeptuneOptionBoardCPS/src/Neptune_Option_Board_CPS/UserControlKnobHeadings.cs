/*
 * Shows a fixed row of column labels, from Position through RX Only.
 */
using System.Windows.Forms;

namespace Neptune_Option_Board_CPS
{
    public partial class UserControlKnobHeadings : UserControl
    {
        public UserControlKnobHeadings()
        {
            InitializeComponent();
        }
    }
}
