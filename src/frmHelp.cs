/*
 * A window holding only a public rich text box that fills it.
 */
using System.Windows.Forms;

namespace PlumGen
{
    public partial class frmHelp : Form
    {
        public frmHelp()
        {
            InitializeComponent();
        }
    }
}
