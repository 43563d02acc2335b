/*
 * Shows an about dialog that fills its version label from the Def.Settings constants and opens a
 * web page or mail client when one of its two link labels is clicked.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using RenbeTo.HFI.DeviceExplorer;

namespace RenbeTo.AboutForm
{
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            InitializeComponent();
        }

        private void frmAbout_Load(object sender, EventArgs e)
        {
            // Appends to the title already set from resources rather than replacing it.
            Text += " HFI Code Generator";

            lblSoftware.Text = Def.Settings.AppName +
                               Environment.NewLine +
                               string.Format("Version : {0}", Def.Settings.AppVersion) +
                               Environment.NewLine;


        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void l_lblLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Any failure to start the default handler is swallowed so the dialog stays open.
            try
            {
                Process.Start("http://www.renbeto.example");
            }
            catch
            {
                // Do nothing.
            }
        }

        private void l_lblEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("mailto:service@RenbeTo.example");
            }
            catch {
                // Do nothing.
            }
        }
    }
}
