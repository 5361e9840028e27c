/*
 * The menu of the main window's User button. "Update User Details" asks for email, organization
 * and password, keeps them in the password store, then logs in again and updates the title.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BaseLibrary;

namespace GUILibrary
{
    /// <summary>
    /// Added to the main window as the User button's menu. It holds that window for the dialog's
    /// owner and its title.
    /// </summary>
    public class UserContextMenuStrip : ContextMenuStrip
    {
        Form mainForm;

        public UserContextMenuStrip(Form mainForm)
        {
            this.mainForm = mainForm;
            // The only item. Its click opens the details dialog.
            Items.Add("Update User Details", null, UpdateUserDetails_Click);
        }

        private void UpdateUserDetails_Click(object sender, EventArgs e)
        {
            // When no store has been loaded yet, a fresh UserDetailsFromDisk supplies the starting
            // field values.
            UserDetailsFromDisk details = UserManagement.userDetails ?? new UserDetailsFromDisk();
            using (Form dialog = new Form { Text = "Update User Details", Icon = BaseLib.globalIcon, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(320, 130) })
            {
                // The rows sit 28 pixels apart, at y = 12, 40 and 68, above the buttons at 98.
                TextBox email = AddField(dialog, "Email", details.email, 12);
                TextBox organization = AddField(dialog, "Organization", details.organization, 40);
                TextBox password = AddField(dialog, "Password", details.password, 68);
                password.UseSystemPasswordChar = true;
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(152, 98) };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(233, 98) };
                dialog.Controls.AddRange(new Control[] { ok, cancel });
                // Enter presses OK and Escape presses Cancel.
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                // Cancel leaves the store, the login and the title untouched.
                if (dialog.ShowDialog(mainForm) != DialogResult.OK)
                    return;

                try
                {
                    // Save replaces the whole store file. If it fails, the message is shown and
                    // the method returns before logging in again.
                    UserLogin.Save(new UserDetailsFromDisk { email = email.Text, organization = organization.Text, password = password.Text });
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Update User Details", MessageBoxButtons.OK);
                    return;
                }
            }
            // Runs after the dialog is disposed. Startup re-reads the store just written and asks
            // the licence server again, resetting the level to Expired first.
            UserLogin.Startup();
            UserManagement.UpdateTitle(mainForm);
        }

        /// <summary>
        /// The label sits 3 pixels below the box's top so its text lines up with the box's text.
        /// The box is returned for the caller to read.
        /// </summary>
        private static TextBox AddField(Form dialog, string name, string value, int y)
        {
            TextBox box = new TextBox { Text = value, Location = new Point(100, y), Width = 208 };
            dialog.Controls.Add(new Label { Text = name, Location = new Point(12, y + 3), AutoSize = true });
            dialog.Controls.Add(box);
            return box;
        }
    }
}
