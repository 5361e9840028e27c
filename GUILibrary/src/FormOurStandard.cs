/*
 * The base of the program's main window and the connections dialog. Its constructor calls
 * BulletproofMySettings before anything reads a setting, so a form whose settings file may be
 * corrupt can reload (and if need be delete) it there; BulletproofMessageHelper asks the user
 * whether to. SetInitialLocation restores a saved place and size that is still on a screen, and
 * StandardTreeViewDevices_AfterExpand scrolls an expanded tree node's children into view.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GUILibrary
{
    public class FormOurStandard : Form
    {
        public FormOurStandard()
        {
            BulletproofMySettings();
        }

        /// <summary>
        /// Called from the constructor, before any setting is read; a form that keeps settings
        /// overrides it to reload them and recover from a corrupt settings file.
        /// </summary>
        protected virtual void BulletproofMySettings()
        {
        }

        /// <summary>
        /// Yes means delete the corrupt settings file and start from the defaults.
        /// </summary>
        protected DialogResult BulletproofMessageHelper()
        {
            return MessageBox.Show("The settings file of " + Application.ProductName + " is corrupt and cannot be read.\r\n\r\n" +
                "Delete it and start with the default settings? (No ends the program.)",
                "Corrupt settings", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// An empty size keeps the designer's size; a location off every screen keeps the
        /// default position.
        /// </summary>
        protected void SetInitialLocation(Point location, Size size)
        {
            if (size.Width > 0 && size.Height > 0)
                Size = size;

            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.WorkingArea.Contains(location))
                {
                    StartPosition = FormStartPosition.Manual;
                    Location = location;
                    return;
                }
            }
        }

        protected void StandardTreeViewDevices_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (e.Node == null || e.Node.Nodes.Count == 0)
                return;
            e.Node.LastNode.EnsureVisible();
            e.Node.EnsureVisible();
        }
    }
}
