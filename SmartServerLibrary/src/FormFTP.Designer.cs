namespace SmartServer_Library
{
    partial class FormFTP
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFTP));
            this.btnOpenFTPsettings = new System.Windows.Forms.Button();
            this.btnSelectFile = new System.Windows.Forms.Button();
            this.openFileDialogFTP = new System.Windows.Forms.OpenFileDialog();
            this.btnUploadFile = new System.Windows.Forms.Button();
            this.btnGetDirectoryListing = new System.Windows.Forms.Button();
            this.treeViewFTPdirectory = new System.Windows.Forms.TreeView();
            this.cmsFTPtree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.downloadFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListFTPdirectory = new System.Windows.Forms.ImageList(this.components);
            this.btnExpand = new System.Windows.Forms.Button();
            this.btnCollapse = new System.Windows.Forms.Button();
            this.lblFTPfileBrowser = new System.Windows.Forms.Label();
            this.cmsFTPtree.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOpenFTPsettings
            // 
            this.btnOpenFTPsettings.Location = new System.Drawing.Point(12, 41);
            this.btnOpenFTPsettings.Name = "btnOpenFTPsettings";
            this.btnOpenFTPsettings.Size = new System.Drawing.Size(122, 23);
            this.btnOpenFTPsettings.TabIndex = 0;
            this.btnOpenFTPsettings.Text = "Open FTP Settings";
            this.btnOpenFTPsettings.UseVisualStyleBackColor = true;
            this.btnOpenFTPsettings.Click += new System.EventHandler(this.btnOpenFTPsettings_Click);
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.Location = new System.Drawing.Point(12, 99);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Size = new System.Drawing.Size(122, 23);
            this.btnSelectFile.TabIndex = 3;
            this.btnSelectFile.Text = "Select File";
            this.btnSelectFile.UseVisualStyleBackColor = true;
            this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
            // 
            // openFileDialogFTP
            // 
            this.openFileDialogFTP.FileName = "openFileDialog1";
            this.openFileDialogFTP.ReadOnlyChecked = true;
            this.openFileDialogFTP.Title = "Choose File";
            // 
            // btnUploadFile
            // 
            this.btnUploadFile.Location = new System.Drawing.Point(12, 128);
            this.btnUploadFile.Name = "btnUploadFile";
            this.btnUploadFile.Size = new System.Drawing.Size(122, 23);
            this.btnUploadFile.TabIndex = 4;
            this.btnUploadFile.Text = "Upload File";
            this.btnUploadFile.UseVisualStyleBackColor = true;
            this.btnUploadFile.Click += new System.EventHandler(this.btnUploadFile_Click);
            // 
            // btnGetDirectoryListing
            // 
            this.btnGetDirectoryListing.Location = new System.Drawing.Point(12, 70);
            this.btnGetDirectoryListing.Name = "btnGetDirectoryListing";
            this.btnGetDirectoryListing.Size = new System.Drawing.Size(122, 23);
            this.btnGetDirectoryListing.TabIndex = 5;
            this.btnGetDirectoryListing.Text = "Get Directory Listing";
            this.btnGetDirectoryListing.UseVisualStyleBackColor = true;
            this.btnGetDirectoryListing.Click += new System.EventHandler(this.btnGetDirectoryListing_Click);
            // 
            // treeViewFTPdirectory
            // 
            this.treeViewFTPdirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewFTPdirectory.ContextMenuStrip = this.cmsFTPtree;
            this.treeViewFTPdirectory.HideSelection = false;
            this.treeViewFTPdirectory.ImageIndex = 0;
            this.treeViewFTPdirectory.ImageList = this.imageListFTPdirectory;
            this.treeViewFTPdirectory.Location = new System.Drawing.Point(140, 41);
            this.treeViewFTPdirectory.Name = "treeViewFTPdirectory";
            this.treeViewFTPdirectory.SelectedImageIndex = 0;
            this.treeViewFTPdirectory.ShowLines = false;
            this.treeViewFTPdirectory.ShowRootLines = false;
            this.treeViewFTPdirectory.Size = new System.Drawing.Size(402, 209);
            this.treeViewFTPdirectory.TabIndex = 6;
            this.treeViewFTPdirectory.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewFTPdirectory_BeforeExpand);
            // 
            // cmsFTPtree
            // 
            this.cmsFTPtree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.downloadFileToolStripMenuItem});
            this.cmsFTPtree.Name = "cmsFTPtree";
            this.cmsFTPtree.Size = new System.Drawing.Size(150, 26);
            // 
            // downloadFileToolStripMenuItem
            // 
            this.downloadFileToolStripMenuItem.Name = "downloadFileToolStripMenuItem";
            this.downloadFileToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.downloadFileToolStripMenuItem.Text = "Download File";
            this.downloadFileToolStripMenuItem.Click += new System.EventHandler(this.downloadFileToolStripMenuItem_Click);
            // 
            // imageListFTPdirectory
            // 
            this.imageListFTPdirectory.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListFTPdirectory.ImageStream")));
            this.imageListFTPdirectory.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListFTPdirectory.Images.SetKeyName(0, "file-icon.png");
            this.imageListFTPdirectory.Images.SetKeyName(1, "folder-icon.png");
            this.imageListFTPdirectory.Images.SetKeyName(2, "computer-icon.png");
            // 
            // btnExpand
            // 
            this.btnExpand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExpand.Location = new System.Drawing.Point(386, 12);
            this.btnExpand.Name = "btnExpand";
            this.btnExpand.Size = new System.Drawing.Size(75, 23);
            this.btnExpand.TabIndex = 7;
            this.btnExpand.Text = "Expand";
            this.btnExpand.UseVisualStyleBackColor = true;
            this.btnExpand.Click += new System.EventHandler(this.btnExpand_Click);
            // 
            // btnCollapse
            // 
            this.btnCollapse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCollapse.Location = new System.Drawing.Point(467, 12);
            this.btnCollapse.Name = "btnCollapse";
            this.btnCollapse.Size = new System.Drawing.Size(75, 23);
            this.btnCollapse.TabIndex = 8;
            this.btnCollapse.Text = "Collapse";
            this.btnCollapse.UseVisualStyleBackColor = true;
            this.btnCollapse.Click += new System.EventHandler(this.btnCollapse_Click);
            // 
            // lblFTPfileBrowser
            // 
            this.lblFTPfileBrowser.AutoSize = true;
            this.lblFTPfileBrowser.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFTPfileBrowser.Location = new System.Drawing.Point(137, 19);
            this.lblFTPfileBrowser.Name = "lblFTPfileBrowser";
            this.lblFTPfileBrowser.Size = new System.Drawing.Size(127, 16);
            this.lblFTPfileBrowser.TabIndex = 9;
            this.lblFTPfileBrowser.Text = "FTP File Browser";
            // 
            // FormFTP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(554, 262);
            this.Controls.Add(this.lblFTPfileBrowser);
            this.Controls.Add(this.btnCollapse);
            this.Controls.Add(this.btnExpand);
            this.Controls.Add(this.treeViewFTPdirectory);
            this.Controls.Add(this.btnGetDirectoryListing);
            this.Controls.Add(this.btnUploadFile);
            this.Controls.Add(this.btnSelectFile);
            this.Controls.Add(this.btnOpenFTPsettings);
            this.MinimumSize = new System.Drawing.Size(570, 300);
            this.Name = "FormFTP";
            this.Text = "FTP Form";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormFTP_FormClosing);
            this.Load += new System.EventHandler(this.FormFTP_Load);
            this.cmsFTPtree.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOpenFTPsettings;
        private System.Windows.Forms.Button btnSelectFile;
        private System.Windows.Forms.OpenFileDialog openFileDialogFTP;
        private System.Windows.Forms.Button btnUploadFile;
        private System.Windows.Forms.Button btnGetDirectoryListing;
        private System.Windows.Forms.TreeView treeViewFTPdirectory;
        private System.Windows.Forms.ImageList imageListFTPdirectory;
        private System.Windows.Forms.Button btnExpand;
        private System.Windows.Forms.Button btnCollapse;
        private System.Windows.Forms.Label lblFTPfileBrowser;
        private System.Windows.Forms.ContextMenuStrip cmsFTPtree;
        private System.Windows.Forms.ToolStripMenuItem downloadFileToolStripMenuItem;
    }
}
