/*
 * Lets the user pick the local interface a connection listens on: "Any" (every IPv4 address of
 * this machine) or one IPv4 address of an interface that is up. OK keeps the choice in
 * Settings.interfaceToUse (saved by the connections dialog's OK, dropped by its Cancel). An
 * empty setting means the default, "Any".
 */
using System;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using BaseLibrary;
using GUILibrary.Properties;

namespace GUILibrary
{
    /// <summary>
    /// The list's first item stands for every address and the rest are single IPv4 addresses, each
    /// shown with its interface's name; the chosen item's name, not its shown text, is what goes
    /// into the setting.
    /// </summary>
    public class FormChooseInterface : Form
    {
        ListBox listBoxInterfaces;

        public FormChooseInterface()
        {
            GUIhelp.SetupStandardForm(this, "Choose Interface");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 230);

            listBoxInterfaces = new ListBox { Location = new Point(12, 12), Size = new Size(336, 170) };
            Button buttonOK = new Button { Text = "OK", Location = new Point(192, 195), Size = new Size(75, 23) };
            Button buttonCancel = new Button { Text = "Cancel", Location = new Point(273, 195), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
            buttonOK.Click += buttonOK_Click;
            // Double-clicking an entry confirms it the same way as OK.
            listBoxInterfaces.DoubleClick += buttonOK_Click;
            Controls.AddRange(new Control[] { listBoxInterfaces, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;

            // "Any" is always item 0, which is why it serves as the fallback selection below.
            listBoxInterfaces.Items.Add(new InterfaceChoice("Any", "Any (all interfaces)"));
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                // An interface that is not up is skipped unless it is a loopback, so the loopback
                // address is listed even while it reports itself down.
                if (ni.OperationalStatus != OperationalStatus.Up && ni.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    continue;
                foreach (UnicastIPAddressInformation ua in ni.GetIPProperties().UnicastAddresses)
                {
                    // Only IPv4 addresses are listed; an interface's IPv6 addresses are ignored.
                    if (ua.Address.AddressFamily == AddressFamily.InterNetwork)
                        listBoxInterfaces.Items.Add(new InterfaceChoice(ua.Address.ToString(), ua.Address + "  (" + ni.Name + ")"));
                }
            }

            // An empty setting is read as "Any" so that it matches item 0 by name.
            string current = String.IsNullOrEmpty(Settings.Default.interfaceToUse) ? "Any" : Settings.Default.interfaceToUse;
            // Selecting item 0 first means a saved address that this machine no longer has falls
            // back to "Any"; if the same address is listed twice, the loop leaves the last match
            // selected.
            listBoxInterfaces.SelectedIndex = 0;
            for (int i = 0; i < listBoxInterfaces.Items.Count; i++)
            {
                if (((InterfaceChoice)listBoxInterfaces.Items[i]).name == current)
                    listBoxInterfaces.SelectedIndex = i;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // With nothing selected, the setting is left unchanged, but the dialog still closes
            // with OK.
            if (listBoxInterfaces.SelectedItem != null)
                Settings.Default.interfaceToUse = ((InterfaceChoice)listBoxInterfaces.SelectedItem).name;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// name is the value stored in Settings.interfaceToUse ("Any" or the address text); text is
        /// only what the list box shows, through ToString.
        /// </summary>
        class InterfaceChoice
        {
            public string name;
            string text;

            public InterfaceChoice(string name, string text)
            {
                this.name = name;
                this.text = text;
            }

            public override string ToString()
            {
                return text;
            }
        }
    }
}
