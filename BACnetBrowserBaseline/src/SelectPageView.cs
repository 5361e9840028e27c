/*
 * Asks which page an object is to be added to: one of the Page Browser's pages, or a new page
 * under the name typed. selectedPage is that page (a new one is added to the pages), or null if
 * the dialog was cancelled or left empty.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BACnetLibrary;
using BaseLibrary;

namespace BACnet_Browser_Baseline
{
    /// <summary>
    /// Dialog whose combo box lists the existing page names and also accepts free text; the OK
    /// handler turns the choice into a page.
    /// </summary>
    public class SelectPageView : Form
    {
        public DevicePage selectedPage;

        /// <summary>
        /// Kept only to construct a new DevicePage when the typed name matches no existing page.
        /// </summary>
        BACnetManager ourBACnetManager;
        ComboBox comboBoxPages;

        public SelectPageView(BACnetManager bacnetManager)
        {
            ourBACnetManager = bacnetManager;

            GUIhelp.SetupStandardForm(this, "Add to Page Browser");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 86);

            Label label = new Label { Text = "Page (choose one, or type a name for a new page):", Location = new Point(12, 12), AutoSize = true };
            comboBoxPages = new ComboBox { Location = new Point(12, 30), Size = new Size(276, 21), DropDownStyle = ComboBoxStyle.DropDown };
            foreach (DevicePage page in DeviceBrowserManager.GetPages())
                comboBoxPages.Items.Add(page.pageName);
            // The current page, if there is one, is preselected, so pressing OK at once adds to
            // it.
            DevicePage current = DeviceBrowserManager.GetCurrentPage();
            if (current != null)
                comboBoxPages.Text = current.pageName;
            Button buttonOK = new Button { Text = "OK", Location = new Point(132, 56), Size = new Size(75, 23), DialogResult = DialogResult.OK };
            Button buttonCancel = new Button { Text = "Cancel", Location = new Point(213, 56), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
            buttonOK.Click += buttonOK_Click;
            Controls.AddRange(new Control[] { label, comboBoxPages, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// Because buttonOK has DialogResult OK, the dialog closes with OK even when this handler
        /// returns early, so callers get OK with a null selectedPage.
        /// </summary>
        void buttonOK_Click(object sender, EventArgs e)
        {
            string name = comboBoxPages.Text.Trim();
            if (name.Length == 0)
                return;
            // The match is exact and case-sensitive on the trimmed text. If names are duplicated,
            // the first page wins; typing "Floor 2 " finds a page named "Floor 2".
            selectedPage = DeviceBrowserManager.GetPages().FirstOrDefault(p => p.pageName == name);
            if (selectedPage == null)
            {
                // A name that is not found creates a page, initialized with that name and
                // registered with DeviceBrowserManager, so it appears in later lists.
                selectedPage = new DevicePage(ourBACnetManager);
                selectedPage.Initialize(name);
                DeviceBrowserManager.AddDevicePage(selectedPage);
            }
        }
    }
}
