/*
 * Collects input for a Gaussian model. It loads a semicolon-separated farm file into a table and
 * lets the user pick its x and y columns. It also builds a list of label and threshold pairs, and
 * records in closeState whether the wizard was finished or cancelled. The controls holding these
 * choices are public, so they can be read once the form has closed.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace PlumGen
{
    public partial class frmGaussWiz : Form
    {
        // 1 when the wizard was closed with Finish, 0 otherwise.
        public int closeState = 0;

        public frmGaussWiz()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "Text files (*.txt;*.csv)|*.txt;*.csv|All files (*.*)|*.*";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string[] lines = File.ReadAllLines(openFileDialog1.FileName);
                // The first line is the header, split on semicolons with no quoting, so a field
                // containing ';' becomes two columns.
                string[] fields = lines[0].Split(';');

                listView1.Columns.Clear();
                listView1.Items.Clear();
                comboBox3.Items.Clear();
                comboBox4.Items.Clear();

                foreach (string field in fields)
                {
                    listView1.Columns.Add(field, 100);
                    comboBox3.Items.Add(field);
                    comboBox4.Items.Add(field);
                }

                // Data starts on the second line, and blank lines are skipped. A row keeps as many
                // cells as it has values, even if that differs from the header count.
                for (int i = 1; i < lines.Length; i++)
                {
                    if (lines[i].Trim() == "")
                        continue;
                    string[] values = lines[i].Split(';');
                    ListViewItem item = new ListViewItem(values[0]);
                    for (int j = 1; j < values.Length; j++)
                        item.SubItems.Add(values[j]);
                    listView1.Items.Add(item);
                }

                // Split always yields at least one field, so index 0 exists. A one-column file
                // leaves the y choice unselected.
                comboBox3.SelectedIndex = 0;
                if (fields.Length >= 2)
                    comboBox4.SelectedIndex = 1;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Both texts are stored unparsed, so the threshold stays a string.
            ListViewItem item = new ListViewItem(textBox1.Text);
            item.SubItems.Add(textBox2.Text);
            listView2.Items.Add(item);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            closeState = 1;
            Close();
        }

        private void button4_Click(object sender, EventArgs e)
        {
            closeState = 0;
            Close();
        }
    }
}
