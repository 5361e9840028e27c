/*
 * Asks for the name of a new page. newPageName is the name typed, or null if the dialog was
 * cancelled or left empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BaseLibrary;

namespace BACnet_Browser_Baseline
{
    /// <summary>
    /// Fixed-size modal dialog built in code; the caller reads newPageName after ShowDialog.
    /// </summary>
    public class NewPageViewDialog : Form
    {
        public string newPageName;

        public NewPageViewDialog()
        {
            GUIhelp.SetupStandardForm(this, "New Page View");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 86);

            Label label = new Label { Text = "Name of the new page:", Location = new Point(12, 12), AutoSize = true };
            TextBox textBoxName = new TextBox { Location = new Point(12, 30), Size = new Size(276, 20) };
            // Both buttons carry a DialogResult, so either click closes the dialog and sets the
            // result without a handler of its own.
            Button buttonOK = new Button { Text = "OK", Location = new Point(132, 56), Size = new Size(75, 23), DialogResult = DialogResult.OK };
            Button buttonCancel = new Button { Text = "Cancel", Location = new Point(213, 56), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
            // This runs only on OK. Blank or whitespace-only text leaves null; any other text is
            // trimmed, so "  Lobby " becomes "Lobby".
            buttonOK.Click += (sender, e) => newPageName = String.IsNullOrWhiteSpace(textBoxName.Text) ? null : textBoxName.Text.Trim();
            Controls.AddRange(new Control[] { label, textBoxName, buttonOK, buttonCancel });
            // Enter presses OK and Esc presses Cancel.
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }
    }
}
