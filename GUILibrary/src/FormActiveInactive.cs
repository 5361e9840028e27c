/*
 * The picker for a binary value: Active or Inactive. It is given the current text in a
 * StringBuilder and, when the user picks one, replaces that text with "Active" or "Inactive";
 * Cancel (or closing the box) leaves it as it was. Shown modal by the write dialog.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BaseLibrary;

namespace GUILibrary
{
    public class FormActiveInactive : Form
    {
        StringBuilder value;

        public FormActiveInactive(StringBuilder value)
        {
            this.value = value;

            GUIhelp.SetupStandardForm(this, "Choose a value");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(260, 50);

            Button buttonActive = new Button { Text = "Active", Location = new Point(12, 14), Size = new Size(75, 23) };
            Button buttonInactive = new Button { Text = "Inactive", Location = new Point(93, 14), Size = new Size(75, 23) };
            Button buttonCancel = new Button { Text = "Cancel", Location = new Point(174, 14), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
            buttonActive.Click += (sender, e) => Choose("Active");
            buttonInactive.Click += (sender, e) => Choose("Inactive");
            Controls.AddRange(new Control[] { buttonActive, buttonInactive, buttonCancel });
            CancelButton = buttonCancel;
            AcceptButton = value.ToString() == "Active" ? buttonActive : buttonInactive;
        }

        void Choose(string choice)
        {
            value.Clear();
            value.Append(choice);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
