/*
 * Edits the include and exclude lists of manufacturer IDs for the filter handed to the
 * constructor. Load copies the filter's lists into the two list boxes. Add, move and delete
 * actions then change only the list boxes. Okay writes both lists back into the same filter
 * object, so Cancel or closing the window leaves the filter as it was.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;


namespace SmartServer_Library
{
    public partial class FormLnsConfigFilter : Form
    {
        private LnsPluginCompanion.DeviceFilter filter;
        /// <summary>
        /// The Add handlers check only the text length against this value, so any entry of exactly
        /// eight characters is accepted and the same ID can be added more than once.
        /// </summary>
        private static readonly int MANF_ID_LENGTH = 8;

        /// <summary>
        /// Only the reference is kept. SaveFilter changes this object in place, which is how the
        /// caller sees the result, and nothing is read from it until Load.
        /// </summary>
        public FormLnsConfigFilter(ref LnsPluginCompanion.DeviceFilter filter)
        {
            InitializeComponent();
            this.filter = filter;
        }
        
        private void buttonAddToInclude_Click(object sender, EventArgs e)
        {
            // An accepted entry clears the text box; on a rejected entry the text stays so the
            // user can correct it.
            if (textBoxInclude.Text.Length == MANF_ID_LENGTH)
            {
                listBoxInclude.Items.Add(textBoxInclude.Text);
                textBoxInclude.Clear();
            }
            else
            {
                WarnUser_InvalidManfId();
            }
        }

        private void buttonAddToExclude_Click(object sender, EventArgs e)
        {
            if (textBoxExclude.Text.Length == MANF_ID_LENGTH)
            {
                listBoxExclude.Items.Add(textBoxExclude.Text);
                textBoxExclude.Clear();
            }
            else
            {
                WarnUser_InvalidManfId();
            }
        }

        private void WarnUser_InvalidManfId()
        {
            MessageBox.Show(this, string.Format("Please enter the {0} digit manufacturer ID of the device you would like to add", MANF_ID_LENGTH),
                         "Invalid ID!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void buttonMoveToInclude_Click(object sender, EventArgs e)
        {
            if (listBoxExclude.SelectedItems.Count > 0)
            {
                // Copying and removing run as two separate loops because removing items inside
                // this foreach would change the collection it is enumerating.
                foreach (string item in listBoxExclude.SelectedItems)
                {
                    listBoxInclude.Items.Add(item);
                }
                // SelectedItems shrinks as items are removed, so going from the end keeps each
                // index valid. With three selected, i runs 2, 1, 0 and every selected item is
                // removed.
                for (int i = listBoxExclude.SelectedItems.Count - 1; i >= 0; i--)
                {
                    listBoxExclude.Items.Remove(listBoxExclude.SelectedItems[i]);
                }
            }
        }

        private void buttonMoveToExclude_Click(object sender, EventArgs e)
        {
            if (listBoxInclude.SelectedItems.Count > 0)
            {
                foreach (string item in listBoxInclude.SelectedItems)
                {
                    listBoxExclude.Items.Add(item);
                }
                for (int i = listBoxInclude.SelectedItems.Count - 1; i >= 0; i--)
                {
                    listBoxInclude.Items.Remove(listBoxInclude.SelectedItems[i]);
                }
            }  
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonOkay_Click(object sender, EventArgs e)
        {
            SaveFilter();
            Close();
        }

        private void SaveFilter()
        {
            // With no filter, Okay just closes and nothing is stored.
            if (filter != null)
            {
                // ClearAll runs before the adds so that entries deleted or moved since Load are
                // not kept alongside the new ones. The list boxes' current order becomes the saved
                // order.
                filter.ClearAll();
                foreach (string item in listBoxInclude.Items)
                {
                    filter.Included.Add(item);
                }

                foreach (string item in listBoxExclude.Items)
                {
                    filter.Excluded.Add(item);
                }
            }
        }

        /// <summary>
        /// Appends rather than replaces, so it must run only once, on Load, while both list boxes
        /// are still empty.
        /// </summary>
        private void ReadFilter()
        {
            if (filter != null)
            {
                foreach (string item in filter.Included)
                {
                    listBoxInclude.Items.Add(item);
                }

                foreach (string item in filter.Excluded)
                {
                    listBoxExclude.Items.Add(item);
                }
            }
        }

        private void listBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // This handler is attached only to the two list boxes, so the cast always succeeds
                // here.
                ListBox list = sender as ListBox;
                for (int i = list.SelectedItems.Count - 1; i >= 0; i--)
                {
                    list.Items.Remove(list.SelectedItems[i]);
                }
            }
        }

        private void FormLnsConfigFilter_Load(object sender, EventArgs e)
        {
            CenterToParent();
            ReadFilter();
        }

        private void buttonMoveAllToInclude_Click(object sender, EventArgs e)
        {
            if (listBoxExclude.Items.Count > 0)
            {
                // Every item is copied before any are removed, for the same reason as in the
                // single-item move handlers.
                foreach (string item in listBoxExclude.Items)
                {
                    listBoxInclude.Items.Add(item);
                }
                for (int i = listBoxExclude.Items.Count - 1; i >= 0; i--)
                {
                    listBoxExclude.Items.Remove(listBoxExclude.Items[i]);
                }
            }
        }

        private void buttonMoveAllToExclude_Click(object sender, EventArgs e)
        {
            if (listBoxInclude.Items.Count > 0)
            {
                foreach (string item in listBoxInclude.Items)
                {
                    listBoxExclude.Items.Add(item);
                }
                for (int i = listBoxInclude.Items.Count - 1; i >= 0; i--)
                {
                    listBoxInclude.Items.Remove(listBoxInclude.Items[i]);
                }
            }
        }
    }
}
