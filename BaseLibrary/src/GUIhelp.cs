/*
 * Thread-safe helpers for the forms: each ct* call may come from a worker thread, so it posts the
 * change to the control's own thread when it must. SetupStandardForm gives a form the program's
 * icon and title.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BaseLibrary
{
    public static class GUIhelp
    {
        private static void OnUIThread(Control control, Action action)
        {
            if (control.IsDisposed)
                return;
            if (control.InvokeRequired)
                control.BeginInvoke(action);
            else
                action();
        }

        public static void ctSetVisible(Control control, bool visible)
        {
            OnUIThread(control, () => control.Visible = visible);
        }

        public static void ctSetToolStripEnable(ToolStrip toolStrip, ToolStripItem item, bool enabled)
        {
            OnUIThread(toolStrip, () => item.Enabled = enabled);
        }

        public static void ctTreeViewClear(TreeView treeView)
        {
            OnUIThread(treeView, () => treeView.Nodes.Clear());
        }

        public static void ctSetCheckBox(CheckBox checkBox, bool isChecked)
        {
            OnUIThread(checkBox, () => checkBox.Checked = isChecked);
        }

        public static void ctSetControlText(Control control, string text)
        {
            OnUIThread(control, () => control.Text = text);
        }

        public static void ctSetForeColor(Control control, Color color)
        {
            OnUIThread(control, () => control.ForeColor = color);
        }

        public static void SetupStandardForm(Form form, string title)
        {
            form.Icon = BaseLib.globalIcon;
            form.Text = title;
        }
    }
}
