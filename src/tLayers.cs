using System;
using System.Windows.Forms;

namespace PlumGen
{
    public partial class tLayers : Form
    {
        private frmMain owner;

        public tLayers(frmMain owner)
        {
            InitializeComponent();
            this.owner = owner;
        }

        private void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.NewValue == CheckState.Unchecked)
            {
                // The list is top first, the map bottom first.
                owner.removeLayer(checkedListBox1.Items.Count - 1 - e.Index);
                int index = e.Index;
                // The item cannot be removed while its check state is being changed.
                BeginInvoke((MethodInvoker)(() => checkedListBox1.Items.RemoveAt(index)));
            }
        }
    }
}
