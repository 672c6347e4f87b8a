using System.Reflection;
using System.Windows.Forms;

namespace Neptune_Option_Board_CPS
{
    partial class AboutBox1 : Form
    {
        /// <summary>
        /// Shows the product name, version and copyright from the assembly attributes.
        /// </summary>
        public AboutBox1()
        {
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            // Indexing [0] relies on the assembly carrying an AssemblyProductAttribute; with none,
            // GetCustomAttributes returns an empty array and the index throws.
            this.Text = "About " + ((AssemblyProductAttribute)assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
            this.labelProductName.Text = ((AssemblyProductAttribute)assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
            this.labelVersion.Text = "Version " + assembly.GetName().Version.ToString();
            this.labelCopyright.Text = ((AssemblyCopyrightAttribute)assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
        }
    }
}
