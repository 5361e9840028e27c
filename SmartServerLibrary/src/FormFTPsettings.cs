/*
 * Edits the FTP address, user name and password that the FTP file browser reads from the
 * application settings. Save writes them and closes the window; Cancel closes it unchanged.
 */
using System;
using System.Windows.Forms;
using BaseLibrary;

namespace SmartServer_Library
{
    public partial class FormFTPsettings : Form
    {
        public FormFTPsettings()
        {
            InitializeComponent();
        }

        private void FormFTPsettings_Load(object sender, EventArgs e)
        {
            this.Icon = BaseLib.globalIcon;
            textBoxAddress.Text = Properties.Settings.Default.FTPaddress;
            textBoxUsername.Text = Properties.Settings.Default.FTPusername;
            textBoxPassword.Text = Properties.Settings.Default.FTPpassword;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.FTPaddress = textBoxAddress.Text.Trim();
            Properties.Settings.Default.FTPusername = textBoxUsername.Text;
            Properties.Settings.Default.FTPpassword = textBoxPassword.Text;
            Properties.Settings.Default.Save();
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
