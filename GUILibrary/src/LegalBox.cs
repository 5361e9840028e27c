/*
 * The legal warning: a modal box with the warning and Accept / Decline, shown until it is
 * accepted once. Accept keeps the answer in the user settings, so later runs go straight on;
 * Decline, or closing the box, ends the program.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BaseLibrary;

namespace GUILibrary
{
    public class LegalBox : Form
    {
        const string warning = "This program reads and writes values in the BACnet devices on your network. " +
            "Writing a value, or taking an object out of service, changes how building equipment runs. " +
            "Use it only on networks and devices you are responsible for, and check every change.\r\n\r\n" +
            "The program is provided as is, without warranty of any kind; you use it at your own risk.";

        public LegalBox()
        {
            Text = "Warning";
            Icon = BaseLib.globalIcon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 190);

            Button accept = new Button { Text = "Accept", DialogResult = DialogResult.OK, Location = new Point(252, 155) };
            Button decline = new Button { Text = "Decline", DialogResult = DialogResult.Cancel, Location = new Point(333, 155) };
            Controls.AddRange(new Control[] { new Label { Text = warning, Location = new Point(12, 12), Size = new Size(396, 130) }, accept, decline });
        }

        public static void CheckThenShowWarningBox(Form owner)
        {
            if (Properties.Settings.Default.legalWarningAccepted)
                return;

            using (LegalBox box = new LegalBox())
                if (box.ShowDialog(owner) != DialogResult.OK)
                    Environment.Exit(0);

            Properties.Settings.Default.legalWarningAccepted = true;
            Properties.Settings.Default.Save();
        }
    }
}
