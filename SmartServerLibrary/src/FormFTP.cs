/*
 * Lists a remote file server's folders in a tree. It reads the address and credentials from the
 * application settings on every request, so edits made in the settings window opened here apply to
 * the next listing. The listing button builds a root entry, fetches its children and replaces the
 * tree. Expanding any other node fetches that node's children just before it opens. Expand,
 * Collapse and the context menu work only on nodes already in the tree.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using BaseLibrary;
using GUILibrary;
using Reporters;


namespace SmartServer_Library
{
    public partial class FormFTP : Form
    {
        public static ftpDirectoryEntry FTPDE = null;
        private const string FTPDEsavefile = "FTPDE.SOAP";
        
        public FormFTP()
        {
            InitializeComponent();
        }

        #region Button Implementation

        private void btnOpenFTPsettings_Click(object sender, EventArgs e)
        {
            FormFTPsettings FormFTPsettings_Obj = new FormFTPsettings();
            FormFTPsettings_Obj.Show(this);
        }

        

        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            openFileDialogFTP.ShowDialog();
        }

        private void btnUploadFile_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The chosen file goes into the folder selected in the tree, or into the root when
            // nothing is selected.
            ftpDirectoryEntry selected = treeViewFTPdirectory.SelectedNode as ftpDirectoryEntry;
            string folder = selected != null ? selected.GetFolderPath() : Properties.Settings.Default.FTPaddress;
            FTP.UploadFile(openFileDialogFTP.FileName, folder + "/" + Path.GetFileName(openFileDialogFTP.FileName), Properties.Settings.Default.FTPusername, Properties.Settings.Default.FTPpassword);
            Cursor.Current = Cursors.Default;
        }

        private void btnGetDirectoryListing_Click(object sender, EventArgs e)
        {
                Cursor.Current = Cursors.WaitCursor;

                // The root is built from the configured address, and the BeforeExpand handler
                // skips fetching for the top-level node, whose children are fetched here.
                ftpDirectoryEntry root = new ftpDirectoryEntry(Properties.Settings.Default.FTPaddress);
                root.IsRoot();

                FTP.Initialize();
                // Children are fetched into root before it joins the tree, so the whole tree is
                // filled once inside BeginUpdate/EndUpdate without repainting per node.
                FTP.GetDirectoryListing(Properties.Settings.Default.FTPaddress, Properties.Settings.Default.FTPusername, Properties.Settings.Default.FTPpassword, root, 2);
              
                treeViewFTPdirectory.BeginUpdate();
                treeViewFTPdirectory.Nodes.Clear();
                treeViewFTPdirectory.Nodes.Add(root);
                root.Expand();
                treeViewFTPdirectory.Refresh();
                treeViewFTPdirectory.EndUpdate();

                Cursor.Current = Cursors.Default;
        }

        private void btnExpand_Click(object sender, EventArgs e)
        {
            if (treeViewFTPdirectory.Nodes.Count > 0)
            {
                // The throwaway TopMost owner keeps the prompt above other windows. Only OK
                // (Enter) proceeds, and Esc returns Cancel.
                using (Form owner = new Form() { TopMost = true })
                if (MessageBox.Show(owner, "Warning: This operation may be time consuming. Press \"Esc\" to cancel or \"Enter\" to continue.", "Lengthy Operation", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    treeViewFTPdirectory.BeginUpdate();
                    treeViewFTPdirectory.ExpandAll();
                    treeViewFTPdirectory.Refresh();
                    treeViewFTPdirectory.EndUpdate();
                }
            }
        }

        private void btnCollapse_Click(object sender, EventArgs e)
        {
            if (treeViewFTPdirectory.Nodes.Count == 0)
            {
                return;
            }

            treeViewFTPdirectory.BeginUpdate();
            treeViewFTPdirectory.CollapseAll();
            // Re-expanding the first node after CollapseAll leaves the top level visible. The
            // count check above guarantees that Nodes[0] exists.
            treeViewFTPdirectory.Nodes[0].Expand();
            treeViewFTPdirectory.Refresh();
            treeViewFTPdirectory.EndUpdate();
        }

        #endregion

        private void FormFTP_Load(object sender, EventArgs e)
        {
            this.Icon = BaseLib.globalIcon;
        }

        private void FormFTP_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        #region FTP Context Menu

        private void downloadFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The cast yields null when nothing is selected or the node is not an entry, so the
            // handler returns without showing anything.
            ftpDirectoryEntry NodeDirectory = treeViewFTPdirectory.SelectedNode as ftpDirectoryEntry;

            if (NodeDirectory == null)
            {
                return;
            }

            string FolderPath = NodeDirectory.GetFolderPath();
            string FullPath = NodeDirectory.GetFullPath();

            using (Form owner = new Form() { TopMost = true })
                MessageBox.Show(owner, "Folder Path = ftp://" + FolderPath + Environment.NewLine + "Full Path = ftp://" + FullPath);
        }

        #endregion

        private void treeViewFTPdirectory_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            ftpDirectoryEntry Node = e.Node as ftpDirectoryEntry;

            if (Node.Parent == null)
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            // This runs on every expansion of a node below the root, so
            // reopening a node repeats the network listing for its folder path.
            FTP.GetDirectoryListing(Node.GetFolderPath(), Properties.Settings.Default.FTPusername, Properties.Settings.Default.FTPpassword, Node, 2);
            Cursor.Current = Cursors.Default;
        }
    }
}
