/*
 * Asks a WMS server for its GetCapabilities document. It lists the layer names for checking and
 * the GetMap image formats for choosing. OK closes the form with DialogResult.OK, leaving the
 * choices in public controls.
 */
using System;
using System.Net;
using System.Windows.Forms;
using System.Xml;

namespace PlumGen
{
    public partial class frmWMS : Form
    {
        public frmWMS()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            string url = comboBox1.Text + (comboBox1.Text.Contains("?") ? "&" : "?") + "SERVICE=WMS&VERSION=1.1.1&REQUEST=GetCapabilities";
            try
            {
                XmlDocument doc = new XmlDocument();
                // WMS 1.1.1 capabilities may name a DTD; it is not fetched.
                doc.XmlResolver = null;
                doc.LoadXml(new WebClient().DownloadString(url));

                checkedListBox1.Items.Clear();
                // Layer names are matched at any depth, so nested parent layers are listed too.
                foreach (XmlNode node in doc.SelectNodes("//Layer/Name"))
                    checkedListBox1.Items.Add(node.InnerText);

                comboBox2.Items.Clear();
                foreach (XmlNode node in doc.SelectNodes("//Request/GetMap/Format"))
                    comboBox2.Items.Add(node.InnerText);
                if (comboBox2.Items.Count > 0)
                    comboBox2.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // The lists are cleared only after a successful load, so a failed request leaves
                // the previous lists in place.
                MessageBox.Show(ex.Message);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
