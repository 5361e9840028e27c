namespace BACnet_Browser_Baseline {
    partial class PageBrowser {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageBrowser));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.contextMenuStripPageViewGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemChangeValue = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemDeleteProperty = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialogImage = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialogPageView = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialogPageView = new System.Windows.Forms.OpenFileDialog();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelImageAndGrid = new System.Windows.Forms.TableLayoutPanel();
            this.toolStripConfigOptions = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonSelectImage = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonClonePage = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDeletePage = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSavePages = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLoadPages = new System.Windows.Forms.ToolStripButton();
            this.pictureBoxDevice = new System.Windows.Forms.PictureBox();
            this.groupBoxPageControl = new System.Windows.Forms.GroupBox();
            this.buttonNextPage = new System.Windows.Forms.Button();
            this.buttonLastPage = new System.Windows.Forms.Button();
            this.textBoxDeviceName = new System.Windows.Forms.TextBox();
            this.dataGridViewDevice = new System.Windows.Forms.DataGridView();
            this.tableLayoutPanelLogos = new System.Windows.Forms.TableLayoutPanel();
            this.panelBACnetLogo = new System.Windows.Forms.Panel();
            this.pictBoxBACnet = new System.Windows.Forms.PictureBox();
            this.panelCorpLogo = new System.Windows.Forms.Panel();
            this.pictBoxCorpLogo = new System.Windows.Forms.PictureBox();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripPageViewGrid.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanelImageAndGrid.SuspendLayout();
            this.toolStripConfigOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDevice)).BeginInit();
            this.groupBoxPageControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDevice)).BeginInit();
            this.tableLayoutPanelLogos.SuspendLayout();
            this.panelBACnetLogo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxBACnet)).BeginInit();
            this.panelCorpLogo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxCorpLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStripPageViewGrid
            // 
            this.contextMenuStripPageViewGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripMenuItem,
            this.ToolStripMenuItemChangeValue,
            this.ToolStripMenuItemDeleteProperty});
            this.contextMenuStripPageViewGrid.Name = "contextMenuStripDeviceBrowser";
            this.contextMenuStripPageViewGrid.Size = new System.Drawing.Size(156, 70);
            this.contextMenuStripPageViewGrid.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripPageViewGrid_Opening);
            // 
            // ToolStripMenuItemChangeValue
            // 
            this.ToolStripMenuItemChangeValue.Name = "ToolStripMenuItemChangeValue";
            this.ToolStripMenuItemChangeValue.Size = new System.Drawing.Size(155, 22);
            this.ToolStripMenuItemChangeValue.Text = "Change Value";
            this.ToolStripMenuItemChangeValue.Click += new System.EventHandler(this.ToolStripMenuItemChangeValue_Click);
            // 
            // ToolStripMenuItemDeleteProperty
            // 
            this.ToolStripMenuItemDeleteProperty.Name = "ToolStripMenuItemDeleteProperty";
            this.ToolStripMenuItemDeleteProperty.Size = new System.Drawing.Size(155, 22);
            this.ToolStripMenuItemDeleteProperty.Text = "Remove from GridView";
            this.ToolStripMenuItemDeleteProperty.Visible = false;
            this.ToolStripMenuItemDeleteProperty.Click += new System.EventHandler(this.ToolStripMenuItemDeleteProperty_Click);
            // 
            // openFileDialogImage
            // 
            this.openFileDialogImage.Title = "Select Image File";
            // 
            // saveFileDialogPageView
            // 
            this.saveFileDialogPageView.DefaultExt = "xml";
            this.saveFileDialogPageView.Filter = "\"XML files|*.xml|All files|*.*\"";
            // 
            // openFileDialogPageView
            // 
            this.openFileDialogPageView.DefaultExt = "xml";
            this.openFileDialogPageView.Filter = "\"XML files|*.xml|All files|*.*\"";
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelImageAndGrid, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelLogos, 0, 1);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 2;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(824, 412);
            this.tableLayoutPanelMain.TabIndex = 29;
            // 
            // tableLayoutPanelImageAndGrid
            // 
            this.tableLayoutPanelImageAndGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelImageAndGrid.ColumnCount = 2;
            this.tableLayoutPanelImageAndGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 58.33333F));
            this.tableLayoutPanelImageAndGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 41.66667F));
            this.tableLayoutPanelImageAndGrid.Controls.Add(this.toolStripConfigOptions, 1, 1);
            this.tableLayoutPanelImageAndGrid.Controls.Add(this.pictureBoxDevice, 0, 0);
            this.tableLayoutPanelImageAndGrid.Controls.Add(this.groupBoxPageControl, 0, 1);
            this.tableLayoutPanelImageAndGrid.Controls.Add(this.dataGridViewDevice, 1, 0);
            this.tableLayoutPanelImageAndGrid.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelImageAndGrid.Name = "tableLayoutPanelImageAndGrid";
            this.tableLayoutPanelImageAndGrid.RowCount = 2;
            this.tableLayoutPanelImageAndGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelImageAndGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tableLayoutPanelImageAndGrid.Size = new System.Drawing.Size(821, 302);
            this.tableLayoutPanelImageAndGrid.TabIndex = 33;
            // 
            // toolStripConfigOptions
            // 
            this.toolStripConfigOptions.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripConfigOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripConfigOptions.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripConfigOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSelectImage,
            this.toolStripButtonClonePage,
            this.toolStripButtonDeletePage,
            this.toolStripSeparator1,
            this.toolStripButtonSavePages,
            this.toolStripButtonLoadPages});
            this.toolStripConfigOptions.Location = new System.Drawing.Point(478, 256);
            this.toolStripConfigOptions.Name = "toolStripConfigOptions";
            this.toolStripConfigOptions.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripConfigOptions.Size = new System.Drawing.Size(343, 46);
            this.toolStripConfigOptions.TabIndex = 31;
            this.toolStripConfigOptions.Text = "toolStrip1";
            // 
            // toolStripButtonSelectImage
            // 
            this.toolStripButtonSelectImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSelectImage.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSelectImage.Image")));
            this.toolStripButtonSelectImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSelectImage.Name = "toolStripButtonSelectImage";
            this.toolStripButtonSelectImage.Size = new System.Drawing.Size(23, 43);
            this.toolStripButtonSelectImage.Text = "Set the image for this page";
            this.toolStripButtonSelectImage.Click += new System.EventHandler(this.toolStripButtonSelectImage_Click);
            // 
            // toolStripButtonClonePage
            // 
            this.toolStripButtonClonePage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonClonePage.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonClonePage.Image")));
            this.toolStripButtonClonePage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonClonePage.Name = "toolStripButtonClonePage";
            this.toolStripButtonClonePage.Size = new System.Drawing.Size(23, 43);
            this.toolStripButtonClonePage.Text = "Create a clone of this page";
            this.toolStripButtonClonePage.Visible = false;
            this.toolStripButtonClonePage.Click += new System.EventHandler(this.toolStripButtonClonePage_Click);
            // 
            // toolStripButtonDeletePage
            // 
            this.toolStripButtonDeletePage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDeletePage.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDeletePage.Image")));
            this.toolStripButtonDeletePage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDeletePage.Name = "toolStripButtonDeletePage";
            this.toolStripButtonDeletePage.Size = new System.Drawing.Size(23, 43);
            this.toolStripButtonDeletePage.Text = "Delete this page";
            this.toolStripButtonDeletePage.Click += new System.EventHandler(this.toolStripButtonDeletePage_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 46);
            // 
            // toolStripButtonSavePages
            // 
            this.toolStripButtonSavePages.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSavePages.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSavePages.Image")));
            this.toolStripButtonSavePages.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSavePages.Name = "toolStripButtonSavePages";
            this.toolStripButtonSavePages.Size = new System.Drawing.Size(23, 43);
            this.toolStripButtonSavePages.Text = "Save all pages to disk";
            this.toolStripButtonSavePages.Click += new System.EventHandler(this.toolStripButtonSavePages_Click);
            // 
            // toolStripButtonLoadPages
            // 
            this.toolStripButtonLoadPages.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLoadPages.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonLoadPages.Image")));
            this.toolStripButtonLoadPages.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLoadPages.Name = "toolStripButtonLoadPages";
            this.toolStripButtonLoadPages.Size = new System.Drawing.Size(23, 43);
            this.toolStripButtonLoadPages.Text = "Open saved pages";
            this.toolStripButtonLoadPages.Click += new System.EventHandler(this.toolStripButtonLoadPages_Click);
            // 
            // pictureBoxDevice
            // 
            this.pictureBoxDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxDevice.BackColor = System.Drawing.Color.White;
            this.pictureBoxDevice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBoxDevice.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDevice.Image")));
            this.pictureBoxDevice.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxDevice.InitialImage")));
            this.pictureBoxDevice.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxDevice.Name = "pictureBoxDevice";
            this.pictureBoxDevice.Size = new System.Drawing.Size(472, 250);
            this.pictureBoxDevice.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxDevice.TabIndex = 0;
            this.pictureBoxDevice.TabStop = false;
            // 
            // groupBoxPageControl
            // 
            this.groupBoxPageControl.Controls.Add(this.buttonNextPage);
            this.groupBoxPageControl.Controls.Add(this.buttonLastPage);
            this.groupBoxPageControl.Controls.Add(this.textBoxDeviceName);
            this.groupBoxPageControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPageControl.Location = new System.Drawing.Point(3, 259);
            this.groupBoxPageControl.Name = "groupBoxPageControl";
            this.groupBoxPageControl.Size = new System.Drawing.Size(472, 40);
            this.groupBoxPageControl.TabIndex = 30;
            this.groupBoxPageControl.TabStop = false;
            // 
            // buttonNextPage
            // 
            this.buttonNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNextPage.Image = ((System.Drawing.Image)(resources.GetObject("buttonNextPage.Image")));
            this.buttonNextPage.Location = new System.Drawing.Point(436, 11);
            this.buttonNextPage.Name = "buttonNextPage";
            this.buttonNextPage.Size = new System.Drawing.Size(30, 29);
            this.buttonNextPage.TabIndex = 2;
            this.buttonNextPage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonNextPage.UseVisualStyleBackColor = true;
            this.buttonNextPage.Click += new System.EventHandler(this.buttonNextPage_Click);
            // 
            // buttonLastPage
            // 
            this.buttonLastPage.Image = ((System.Drawing.Image)(resources.GetObject("buttonLastPage.Image")));
            this.buttonLastPage.Location = new System.Drawing.Point(6, 11);
            this.buttonLastPage.Name = "buttonLastPage";
            this.buttonLastPage.Size = new System.Drawing.Size(30, 29);
            this.buttonLastPage.TabIndex = 3;
            this.buttonLastPage.UseVisualStyleBackColor = true;
            this.buttonLastPage.Click += new System.EventHandler(this.buttonLastPage_Click);
            // 
            // textBoxDeviceName
            // 
            this.textBoxDeviceName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDeviceName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxDeviceName.Location = new System.Drawing.Point(42, 14);
            this.textBoxDeviceName.Name = "textBoxDeviceName";
            this.textBoxDeviceName.ReadOnly = true;
            this.textBoxDeviceName.Size = new System.Drawing.Size(388, 22);
            this.textBoxDeviceName.TabIndex = 4;
            this.textBoxDeviceName.Text = "No Pages Found";
            this.textBoxDeviceName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxDeviceName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxDeviceName_KeyDown);
            this.textBoxDeviceName.Leave += new System.EventHandler(this.textBoxDeviceName_Leave);
            // 
            // dataGridViewDevice
            // 
            this.dataGridViewDevice.AllowUserToAddRows = false;
            this.dataGridViewDevice.AllowUserToDeleteRows = false;
            this.dataGridViewDevice.AllowUserToResizeRows = false;
            this.dataGridViewDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewDevice.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewDevice.BackgroundColor = System.Drawing.SystemColors.Menu;
            this.dataGridViewDevice.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDevice.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewDevice.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDevice.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewDevice.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewDevice.Location = new System.Drawing.Point(481, 3);
            this.dataGridViewDevice.MultiSelect = false;
            this.dataGridViewDevice.Name = "dataGridViewDevice";
            this.dataGridViewDevice.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDevice.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewDevice.RowHeadersVisible = false;
            this.dataGridViewDevice.Size = new System.Drawing.Size(337, 250);
            this.dataGridViewDevice.TabIndex = 1;
            this.dataGridViewDevice.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewDevice_CellMouseClick);
            this.dataGridViewDevice.Leave += new System.EventHandler(this.dataGridViewDevice_Leave);
            // 
            // tableLayoutPanelLogos
            // 
            this.tableLayoutPanelLogos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelLogos.ColumnCount = 2;
            this.tableLayoutPanelLogos.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelLogos.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelLogos.Controls.Add(this.panelBACnetLogo, 0, 0);
            this.tableLayoutPanelLogos.Controls.Add(this.panelCorpLogo, 1, 0);
            this.tableLayoutPanelLogos.Location = new System.Drawing.Point(3, 311);
            this.tableLayoutPanelLogos.Name = "tableLayoutPanelLogos";
            this.tableLayoutPanelLogos.RowCount = 1;
            this.tableLayoutPanelLogos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLogos.Size = new System.Drawing.Size(821, 98);
            this.tableLayoutPanelLogos.TabIndex = 28;
            // 
            // panelBACnetLogo
            // 
            this.panelBACnetLogo.Controls.Add(this.pictBoxBACnet);
            this.panelBACnetLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBACnetLogo.Location = new System.Drawing.Point(3, 3);
            this.panelBACnetLogo.Name = "panelBACnetLogo";
            this.panelBACnetLogo.Size = new System.Drawing.Size(404, 92);
            this.panelBACnetLogo.TabIndex = 0;
            // 
            // pictBoxBACnet
            // 
            this.pictBoxBACnet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictBoxBACnet.Location = new System.Drawing.Point(0, 0);
            this.pictBoxBACnet.Name = "pictBoxBACnet";
            this.pictBoxBACnet.Size = new System.Drawing.Size(404, 92);
            this.pictBoxBACnet.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictBoxBACnet.TabIndex = 24;
            this.pictBoxBACnet.TabStop = false;
            // 
            // panelCorpLogo
            // 
            this.panelCorpLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCorpLogo.Controls.Add(this.pictBoxCorpLogo);
            this.panelCorpLogo.Location = new System.Drawing.Point(413, 3);
            this.panelCorpLogo.Name = "panelCorpLogo";
            this.panelCorpLogo.Size = new System.Drawing.Size(405, 92);
            this.panelCorpLogo.TabIndex = 29;
            // 
            // pictBoxCorpLogo
            // 
            this.pictBoxCorpLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictBoxCorpLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictBoxCorpLogo.Image")));
            this.pictBoxCorpLogo.Location = new System.Drawing.Point(0, 0);
            this.pictBoxCorpLogo.Name = "pictBoxCorpLogo";
            this.pictBoxCorpLogo.Size = new System.Drawing.Size(405, 92);
            this.pictBoxCorpLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictBoxCorpLogo.TabIndex = 27;
            this.pictBoxCorpLogo.TabStop = false;
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // PageBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(824, 412);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(840, 450);
            this.Name = "PageBrowser";
            this.Text = "No Pages Found";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DeviceBrowser_FormClosing);
            this.Load += new System.EventHandler(this.DeviceBrowser_Load);
            this.Resize += new System.EventHandler(this.PageBrowser_Resize);
            this.contextMenuStripPageViewGrid.ResumeLayout(false);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelImageAndGrid.ResumeLayout(false);
            this.tableLayoutPanelImageAndGrid.PerformLayout();
            this.toolStripConfigOptions.ResumeLayout(false);
            this.toolStripConfigOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDevice)).EndInit();
            this.groupBoxPageControl.ResumeLayout(false);
            this.groupBoxPageControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDevice)).EndInit();
            this.tableLayoutPanelLogos.ResumeLayout(false);
            this.panelBACnetLogo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxBACnet)).EndInit();
            this.panelCorpLogo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxCorpLogo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.OpenFileDialog openFileDialogImage;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripPageViewGrid;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemChangeValue;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDeleteProperty;
        private System.Windows.Forms.SaveFileDialog saveFileDialogPageView;
        private System.Windows.Forms.OpenFileDialog openFileDialogPageView;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelImageAndGrid;
        private System.Windows.Forms.ToolStrip toolStripConfigOptions;
        private System.Windows.Forms.ToolStripButton toolStripButtonSelectImage;
        private System.Windows.Forms.ToolStripButton toolStripButtonClonePage;
        private System.Windows.Forms.ToolStripButton toolStripButtonDeletePage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonSavePages;
        private System.Windows.Forms.ToolStripButton toolStripButtonLoadPages;
        private System.Windows.Forms.PictureBox pictureBoxDevice;
        private System.Windows.Forms.GroupBox groupBoxPageControl;
        private System.Windows.Forms.Button buttonLastPage;
        private System.Windows.Forms.Button buttonNextPage;
        private System.Windows.Forms.TextBox textBoxDeviceName;
        private System.Windows.Forms.DataGridView dataGridViewDevice;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLogos;
        private System.Windows.Forms.Panel panelBACnetLogo;
        private System.Windows.Forms.PictureBox pictBoxBACnet;
        private System.Windows.Forms.Panel panelCorpLogo;
        private System.Windows.Forms.PictureBox pictBoxCorpLogo;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
    }
}
