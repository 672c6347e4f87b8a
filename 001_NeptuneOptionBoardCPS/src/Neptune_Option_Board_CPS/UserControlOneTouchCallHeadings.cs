using System.Windows.Forms;

namespace Neptune_Option_Board_CPS
{
    public partial class UserControlOneTouchCallHeadings : UserControl
    {
        /// <summary>
        /// Holds only the column captions for one-touch call rows; the label positions match UserControlOneTouchCall.
        /// </summary>
        public UserControlOneTouchCallHeadings()
        {
            InitializeComponent();
        }
    }
}
