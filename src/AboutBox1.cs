/*
 * Builds an About dialog at construction time, filling its title and labels from the product
 * attribute and version of the running assembly.
 */
using System.Reflection;
using System.Windows.Forms;

namespace PlumGen
{
    public partial class AboutBox1 : Form
    {
        public AboutBox1()
        {
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            string product = assembly.GetName().Name;
            // If there is no AssemblyProductAttribute, or its Product is empty, the assembly's
            // simple name is used instead.
            if (attributes.Length > 0 && ((AssemblyProductAttribute)attributes[0]).Product != "")
                product = ((AssemblyProductAttribute)attributes[0]).Product;
            this.Text = "About " + product;
            labelProductName.Text = product;
            labelVersion.Text = "Version " + assembly.GetName().Version.ToString();
        }
    }
}
