using System.Windows.Forms;

namespace Neptune_Option_Board_CPS
{
    public partial class UserControlZoneHeadings : UserControl
    {
        /// <summary>
        /// Holds only the column captions for zone rows; the label positions match UserControlZone.
        /// </summary>
        public UserControlZoneHeadings()
        {
            InitializeComponent();
        }
    }
}
