/*
 * Shows dbscriptlib.Configuration.ProductVersion in a small fixed dialog whose OK button closes
 * it; Tools.SetFont runs both before and after InitializeComponent.
 */
using System;
using System.Windows.Forms;

namespace vsslndepvis
{
    public partial class AboutBox1 : Form
    {
        public AboutBox1()
        {
            Tools.SetFont(this);
            InitializeComponent();
            Tools.SetFont(this);
            lbProductVersion.Text = dbscriptlib.Configuration.ProductVersion;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
