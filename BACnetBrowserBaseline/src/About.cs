/*
 * The About box of the Help menu: product name, version, copyright and the help link.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Reporters;
using BaseLibrary;

namespace BACnet_Browser_Baseline
{
    public partial class About : Form
    {
        // The caller's flag; nothing it calls reads it yet.
        private bool flag;

        public About(bool flag)
        {
            InitializeComponent();
            this.flag = flag;
            Icon = BaseLib.globalIcon;

            Text = "About " + Application.ProductName;
            labelProduct.Text = Application.ProductName;
            labelVersion.Text = "Version " + Reports.version;
            labelCopyright.Text = Reports.copyright;
            linkLabelHelp.Text = Reports.helpLinkNeat;
        }

        private void linkLabelHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(Reports.helpLink);
            }
            catch
            {
                Reports.MessageTodoBecauseSomeoneInTheFieldGotHere("m1647", null);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
