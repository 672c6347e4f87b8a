using System.Windows.Forms;

namespace Neptune_Option_Board_CPS
{
    public partial class UserControlContactHeadings : UserControl
    {
        /// <summary>
        /// Holds only the column captions for contact rows; the label positions match UserControlContact.
        /// </summary>
        public UserControlContactHeadings()
        {
            InitializeComponent();
        }
    }
}
