/*
 * The Settings dialog of the main window's toolbar: the user's choices that FormMain and
 * PageBrowser read (config mode, demo mode with its slide-show speed in seconds, and loading the
 * page browser at startup). OK writes them to the user settings and saves; Cancel reloads the
 * saved ones. The caller redraws its config controls afterwards.
 */
using System;
using System.Windows.Forms;
using BaseLibrary;

namespace BACnet_Browser_Baseline
{
    public partial class FormSettings : Form
    {
        // The caller's flag; nothing it calls reads it yet.
        private bool flag;

        public FormSettings(Form owner, bool flag)
        {
            InitializeComponent();
            Owner = owner;
            this.flag = flag;
            Icon = BaseLib.globalIcon;

            checkBoxConfigMode.Checked = Properties.Settings.Default.configModeOn;
            checkBoxDemoMode.Checked = Properties.Settings.Default.demoModeOn;
            numericUpDownSlideShowSpeed.Value = Math.Max(numericUpDownSlideShowSpeed.Minimum, Math.Min(numericUpDownSlideShowSpeed.Maximum, Properties.Settings.Default.slideShowSpeed));
            checkBoxAutoLoadPageBrowser.Checked = Properties.Settings.Default.autoLoadPageBrowser;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.configModeOn = checkBoxConfigMode.Checked;
            Properties.Settings.Default.demoModeOn = checkBoxDemoMode.Checked;
            Properties.Settings.Default.slideShowSpeed = (int)numericUpDownSlideShowSpeed.Value;
            Properties.Settings.Default.autoLoadPageBrowser = checkBoxAutoLoadPageBrowser.Checked;
            Properties.Settings.Default.Save();

            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.Reload();

            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
