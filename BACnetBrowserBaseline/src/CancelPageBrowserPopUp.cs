/*
 * Shown (modal) while the main window waits to open the Page Browser at start-up, until the
 * devices have been found. It closes itself once the Page Browser is open; Cancel closes it and
 * turns the auto-open setting off, so the waiting worker does not open the browser.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BaseLibrary;

namespace BACnet_Browser_Baseline
{
    public class CancelPageBrowserPopUp : Form
    {
        Timer timerWait = new Timer { Interval = 200 };

        public CancelPageBrowserPopUp()
        {
            GUIhelp.SetupStandardForm(this, "Page Browser");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 80);

            Label label = new Label { Text = "The Page Browser opens once the devices have been found.", Location = new Point(12, 12), Size = new Size(276, 30) };
            Button buttonCancel = new Button { Text = "Cancel", Location = new Point(213, 48), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
            buttonCancel.Click += (sender, e) => Properties.Settings.Default.autoLoadPageBrowser = false;
            Controls.AddRange(new Control[] { label, buttonCancel });
            CancelButton = buttonCancel;

            timerWait.Tick += (sender, e) => { if (DeviceBrowserManager.pageBrowserForm != null) Close(); };
            timerWait.Start();
            FormClosed += (sender, e) => timerWait.Dispose();
        }
    }
}
