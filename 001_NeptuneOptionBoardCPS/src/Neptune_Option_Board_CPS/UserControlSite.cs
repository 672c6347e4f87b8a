using System.Windows.Forms;

namespace Neptune_Option_Board_CPS
{
    public partial class UserControlSite : UserControl
    {
        /// <summary>
        /// One row of a sites table: the site's position, its name and its site ID editor. The
        /// editor is a direct child, so the Form1 handler reaches this row through its Parent.
        /// </summary>
        public UserControlSite()
        {
            InitializeComponent();
        }

        public int SiteIndex()
        {
            return int.Parse(lblSiteIndex.Text);
        }

        public string SiteName()
        {
            return lblSiteName.Text;
        }
    }
}
