namespace BACnet_Browser_Baseline
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStripMainForm = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonRestart = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonConnections = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPageBrowser = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonUser = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonExit = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonHelp = new System.Windows.Forms.ToolStripButton();
            this.timerUpdateUI = new System.Windows.Forms.Timer(this.components);
            this.buttonReadPropertyTest = new System.Windows.Forms.Button();
            this.contextMenuStripForRouter = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripForObject = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToGridViewToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.addToPageBrowserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.runDiagnosticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diagnosticDescriptionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelCorpLogo = new System.Windows.Forms.Panel();
            this.pictBoxCorpLogo = new System.Windows.Forms.PictureBox();
            this.TreeViewDevicesOnUI = new BufferedTreeView();
            this.saveFileDialogGridView = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialogGridView = new System.Windows.Forms.OpenFileDialog();
            this.contextMenuStripMainFormGridView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeValueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deletePropertyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.contextMenuStripHelp = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.diagnosticReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOtherDiagnostics = new System.Windows.Forms.ToolStripMenuItem();
            this.updateSmartServerImagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panelBACnetLogo = new System.Windows.Forms.Panel();
            this.pictBoxBACnet = new System.Windows.Forms.PictureBox();
            this.toolStripMainFormTreeView = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonExpandTreeView = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCollapseTreeView = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonClearTreeView = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.toolStripMainFormGridView = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonSaveGrid = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLoadGrid = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonClearGridView = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonNewPage = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPageView = new System.Windows.Forms.ToolStripButton();
            this.dataGridViewMainForm = new System.Windows.Forms.DataGridView();
            this.labelRun = new System.Windows.Forms.Label();
            this.toolStripMainForm.SuspendLayout();
            this.contextMenuStripForRouter.SuspendLayout();
            this.contextMenuStripForObject.SuspendLayout();
            this.panelCorpLogo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxCorpLogo)).BeginInit();
            this.contextMenuStripMainFormGridView.SuspendLayout();
            this.contextMenuStripHelp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panelBACnetLogo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxBACnet)).BeginInit();
            this.toolStripMainFormTreeView.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.toolStripMainFormGridView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMainForm)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripMainForm
            // 
            this.toolStripMainForm.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMainForm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonRestart,
            this.toolStripButtonStop,
            this.toolStripSeparator1,
            this.toolStripButtonSettings,
            this.toolStripButtonConnections,
            this.toolStripButtonPageBrowser,
            this.toolStripSeparator4,
            this.toolStripButtonUser,
            this.toolStripButtonExit,
            this.ToolStripButtonHelp});
            this.toolStripMainForm.Location = new System.Drawing.Point(0, 0);
            this.toolStripMainForm.Name = "toolStripMainForm";
            this.toolStripMainForm.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripMainForm.Size = new System.Drawing.Size(824, 38);
            this.toolStripMainForm.TabIndex = 6;
            // 
            // toolStripButtonRestart
            // 
            this.toolStripButtonRestart.Enabled = false;
            this.toolStripButtonRestart.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRestart.Image")));
            this.toolStripButtonRestart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRestart.Name = "toolStripButtonRestart";
            this.toolStripButtonRestart.Size = new System.Drawing.Size(48, 35);
            this.toolStripButtonRestart.Text = "Rescan";
            this.toolStripButtonRestart.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonRestart.ToolTipText = "Restart the network scan";
            this.toolStripButtonRestart.Click += new System.EventHandler(this.toolStripButtonRestart_Click);
            // 
            // toolStripButtonStop
            // 
            this.toolStripButtonStop.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStop.Image")));
            this.toolStripButtonStop.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolStripButtonStop.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonStop.Name = "toolStripButtonStop";
            this.toolStripButtonStop.Size = new System.Drawing.Size(35, 35);
            this.toolStripButtonStop.Text = "Stop";
            this.toolStripButtonStop.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonStop.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.toolStripButtonStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonStop.ToolTipText = "Stop scanning the network";
            this.toolStripButtonStop.Click += new System.EventHandler(this.toolStripButtonStop_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 38);
            // 
            // toolStripButtonSettings
            // 
            this.toolStripButtonSettings.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSettings.Image")));
            this.toolStripButtonSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSettings.Name = "toolStripButtonSettings";
            this.toolStripButtonSettings.RightToLeftAutoMirrorImage = true;
            this.toolStripButtonSettings.Size = new System.Drawing.Size(53, 35);
            this.toolStripButtonSettings.Text = "Settings";
            this.toolStripButtonSettings.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonSettings.ToolTipText = "Change application settings";
            this.toolStripButtonSettings.Click += new System.EventHandler(this.toolStripButtonSettings_Click);
            // 
            // toolStripButtonConnections
            // 
            this.toolStripButtonConnections.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonConnections.Image")));
            this.toolStripButtonConnections.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonConnections.Name = "toolStripButtonConnections";
            this.toolStripButtonConnections.Size = new System.Drawing.Size(78, 35);
            this.toolStripButtonConnections.Text = "Connections";
            this.toolStripButtonConnections.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonConnections.ToolTipText = "Modify connection parameters";
            this.toolStripButtonConnections.Click += new System.EventHandler(this.toolStripButtonConnections_Click);
            // 
            // toolStripButtonPageBrowser
            // 
            this.toolStripButtonPageBrowser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPageBrowser.Name = "toolStripButtonPageBrowser";
            this.toolStripButtonPageBrowser.Size = new System.Drawing.Size(65, 35);
            this.toolStripButtonPageBrowser.Text = "Page View";
            this.toolStripButtonPageBrowser.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonPageBrowser.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonPageBrowser.ToolTipText = "Launch Page View";
            this.toolStripButtonPageBrowser.Click += new System.EventHandler(this.toolStripButtonPageBrowser_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 38);
            // 
            // toolStripButtonUser
            // 
            this.toolStripButtonUser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUser.Name = "toolStripButtonUser";
            this.toolStripButtonUser.Size = new System.Drawing.Size(34, 35);
            this.toolStripButtonUser.Text = "User";
            this.toolStripButtonUser.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonUser.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.toolStripButtonUser.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonUser.ToolTipText = "Update User Details";
            this.toolStripButtonUser.Click += new System.EventHandler(this.toolStripButtonUser_Click);
            // 
            // toolStripButtonExit
            // 
            this.toolStripButtonExit.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonExit.Image")));
            this.toolStripButtonExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonExit.Name = "toolStripButtonExit";
            this.toolStripButtonExit.Size = new System.Drawing.Size(34, 35);
            this.toolStripButtonExit.Text = "Quit";
            this.toolStripButtonExit.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.toolStripButtonExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonExit.ToolTipText = "Quit the application";
            this.toolStripButtonExit.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // ToolStripButtonHelp
            // 
            this.ToolStripButtonHelp.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButtonHelp.Image")));
            this.ToolStripButtonHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonHelp.Name = "ToolStripButtonHelp";
            this.ToolStripButtonHelp.Size = new System.Drawing.Size(36, 35);
            this.ToolStripButtonHelp.Text = "Help";
            this.ToolStripButtonHelp.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ToolStripButtonHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ToolStripButtonHelp.ToolTipText = "Open help page";
            this.ToolStripButtonHelp.Click += new System.EventHandler(this.helpToolStripButton_Click);
            // 
            // timerUpdateUI
            // 
            this.timerUpdateUI.Enabled = true;
            this.timerUpdateUI.Tick += new System.EventHandler(this.timerUpdateUItick);
            // 
            // buttonReadPropertyTest
            // 
            this.buttonReadPropertyTest.Location = new System.Drawing.Point(0, 0);
            this.buttonReadPropertyTest.Name = "buttonReadPropertyTest";
            this.buttonReadPropertyTest.Size = new System.Drawing.Size(75, 23);
            this.buttonReadPropertyTest.TabIndex = 0;
            // 
            // contextMenuStripForRouter
            // 
            this.contextMenuStripForRouter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2});
            this.contextMenuStripForRouter.Name = "contextMenuStrip1";
            this.contextMenuStripForRouter.Size = new System.Drawing.Size(216, 48);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(215, 22);
            this.toolStripMenuItem1.Text = "Who-Is";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.whoIsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(215, 22);
            this.toolStripMenuItem2.Text = "Read Property - Object List";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.readPropertyObjectListToolStripMenuItem_Click);
            // 
            // contextMenuStripForObject
            // 
            this.contextMenuStripForObject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToGridViewToolStripMenuItem1,
            this.addToPageBrowserToolStripMenuItem});
            this.contextMenuStripForObject.Name = "contextMenuStripForObject";
            this.contextMenuStripForObject.Size = new System.Drawing.Size(185, 48);
            // 
            // addToGridViewToolStripMenuItem1
            // 
            this.addToGridViewToolStripMenuItem1.Name = "addToGridViewToolStripMenuItem1";
            this.addToGridViewToolStripMenuItem1.Size = new System.Drawing.Size(184, 22);
            this.addToGridViewToolStripMenuItem1.Text = "Add to Grid View";
            this.addToGridViewToolStripMenuItem1.Click += new System.EventHandler(this.addToGridViewToolStripMenuItem1_Click);
            // 
            // addToPageBrowserToolStripMenuItem
            // 
            this.addToPageBrowserToolStripMenuItem.Name = "addToPageBrowserToolStripMenuItem";
            this.addToPageBrowserToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.addToPageBrowserToolStripMenuItem.Text = "Add to Page Browser";
            this.addToPageBrowserToolStripMenuItem.Click += new System.EventHandler(this.addToPageBrowserToolStripMenuItem_Click);
            // 
            // runDiagnosticToolStripMenuItem
            // 
            this.runDiagnosticToolStripMenuItem.Name = "runDiagnosticToolStripMenuItem";
            this.runDiagnosticToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.runDiagnosticToolStripMenuItem.Text = "Run Test";
            // 
            // diagnosticDescriptionToolStripMenuItem
            // 
            this.diagnosticDescriptionToolStripMenuItem.Name = "diagnosticDescriptionToolStripMenuItem";
            this.diagnosticDescriptionToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.diagnosticDescriptionToolStripMenuItem.Text = "Description of Test";
            // 
            // cancelToolStripMenuItem
            // 
            this.cancelToolStripMenuItem.Name = "cancelToolStripMenuItem";
            this.cancelToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.cancelToolStripMenuItem.Text = "Cancel";
            // 
            // panelCorpLogo
            // 
            this.panelCorpLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCorpLogo.Controls.Add(this.pictBoxCorpLogo);
            this.panelCorpLogo.Location = new System.Drawing.Point(3, 353);
            this.panelCorpLogo.Name = "panelCorpLogo";
            this.panelCorpLogo.Size = new System.Drawing.Size(377, 79);
            this.panelCorpLogo.TabIndex = 0;
            // 
            // pictBoxCorpLogo
            // 
            this.pictBoxCorpLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictBoxCorpLogo.Location = new System.Drawing.Point(0, 0);
            this.pictBoxCorpLogo.Name = "pictBoxCorpLogo";
            this.pictBoxCorpLogo.Size = new System.Drawing.Size(377, 79);
            this.pictBoxCorpLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictBoxCorpLogo.TabIndex = 31;
            this.pictBoxCorpLogo.TabStop = false;
            // 
            // TreeViewDevicesOnUI
            // 
            this.TreeViewDevicesOnUI.AllowDrop = true;
            this.TreeViewDevicesOnUI.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TreeViewDevicesOnUI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TreeViewDevicesOnUI.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TreeViewDevicesOnUI.HideSelection = false;
            this.TreeViewDevicesOnUI.Location = new System.Drawing.Point(3, 3);
            this.TreeViewDevicesOnUI.Name = "TreeViewDevicesOnUI";
            this.TreeViewDevicesOnUI.Size = new System.Drawing.Size(431, 315);
            this.TreeViewDevicesOnUI.TabIndex = 2;
            this.TreeViewDevicesOnUI.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewDevices_AfterExpand);
            this.TreeViewDevicesOnUI.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.TreeViewDevices_ItemDrag);
            this.TreeViewDevicesOnUI.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.BACnetInternetworkTreeView_NodeMouseClick);
            this.TreeViewDevicesOnUI.Leave += new System.EventHandler(this.TreeViewDevices_Leave);
            // 
            // contextMenuStripMainFormGridView
            // 
            this.contextMenuStripMainFormGridView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripMenuItem,
            this.changeValueToolStripMenuItem,
            this.deletePropertyToolStripMenuItem});
            this.contextMenuStripMainFormGridView.Name = "contextMenuStripMainFormGridView";
            this.contextMenuStripMainFormGridView.Size = new System.Drawing.Size(197, 70);
            this.contextMenuStripMainFormGridView.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripMainFormGridView_Opening);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // changeValueToolStripMenuItem
            // 
            this.changeValueToolStripMenuItem.Name = "changeValueToolStripMenuItem";
            this.changeValueToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.changeValueToolStripMenuItem.Text = "Change Value";
            this.changeValueToolStripMenuItem.Click += new System.EventHandler(this.changeValueToolStripMenuItem_Click);
            // 
            // deletePropertyToolStripMenuItem
            // 
            this.deletePropertyToolStripMenuItem.Name = "deletePropertyToolStripMenuItem";
            this.deletePropertyToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.deletePropertyToolStripMenuItem.Text = "Remove from GridView";
            this.deletePropertyToolStripMenuItem.Click += new System.EventHandler(this.deletePropertyToolStripMenuItem_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(687, 13);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(125, 13);
            this.linkLabel1.TabIndex = 23;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "helpdesk.example";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(561, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 13);
            this.label1.TabIndex = 22;
            this.label1.Text = "For help, click this link : ";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // contextMenuStripHelp
            // 
            this.contextMenuStripHelp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.diagnosticReportToolStripMenuItem,
            this.toolStripMenuItemOtherDiagnostics,
            this.updateSmartServerImagesToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.contextMenuStripHelp.Name = "contextMenuStripHelp";
            this.contextMenuStripHelp.Size = new System.Drawing.Size(398, 92);
            // 
            // diagnosticReportToolStripMenuItem
            // 
            this.diagnosticReportToolStripMenuItem.Name = "diagnosticReportToolStripMenuItem";
            this.diagnosticReportToolStripMenuItem.Size = new System.Drawing.Size(397, 22);
            this.diagnosticReportToolStripMenuItem.Text = "Diagnostic Report";
            this.diagnosticReportToolStripMenuItem.Click += new System.EventHandler(this.diagnosticReportToolStripMenuItem_Click);
            // 
            // toolStripMenuItemOtherDiagnostics
            // 
            this.toolStripMenuItemOtherDiagnostics.Name = "toolStripMenuItemOtherDiagnostics";
            this.toolStripMenuItemOtherDiagnostics.Size = new System.Drawing.Size(397, 22);
            this.toolStripMenuItemOtherDiagnostics.Text = "Other Diagnostics";
            this.toolStripMenuItemOtherDiagnostics.Click += new System.EventHandler(this.toolStripMenuItemOtherDiagnostics_Click);
            // 
            // updateSmartServerImagesToolStripMenuItem
            // 
            this.updateSmartServerImagesToolStripMenuItem.Name = "updateSmartServerImagesToolStripMenuItem";
            this.updateSmartServerImagesToolStripMenuItem.Size = new System.Drawing.Size(397, 22);
            this.updateSmartServerImagesToolStripMenuItem.Text = "Download latest SmartServer Images from LanvoRix website";
            this.updateSmartServerImagesToolStripMenuItem.Click += new System.EventHandler(this.updateSmartServerImagesToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(397, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 38);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel3);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel2);
            this.splitContainer1.Size = new System.Drawing.Size(824, 435);
            this.splitContainer1.SplitterDistance = 437;
            this.splitContainer1.TabIndex = 24;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.panelBACnetLogo, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.toolStripMainFormTreeView, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.TreeViewDevicesOnUI, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(437, 435);
            this.tableLayoutPanel3.TabIndex = 1;
            this.tableLayoutPanel3.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel3_Paint);
            // 
            // panelBACnetLogo
            // 
            this.panelBACnetLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBACnetLogo.Controls.Add(this.pictBoxBACnet);
            this.panelBACnetLogo.Location = new System.Drawing.Point(3, 353);
            this.panelBACnetLogo.Name = "panelBACnetLogo";
            this.panelBACnetLogo.Size = new System.Drawing.Size(431, 79);
            this.panelBACnetLogo.TabIndex = 31;
            // 
            // pictBoxBACnet
            // 
            this.pictBoxBACnet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictBoxBACnet.Location = new System.Drawing.Point(0, 0);
            this.pictBoxBACnet.Name = "pictBoxBACnet";
            this.pictBoxBACnet.Size = new System.Drawing.Size(431, 79);
            this.pictBoxBACnet.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictBoxBACnet.TabIndex = 31;
            this.pictBoxBACnet.TabStop = false;
            // 
            // toolStripMainFormTreeView
            // 
            this.toolStripMainFormTreeView.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripMainFormTreeView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.toolStripMainFormTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripMainFormTreeView.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMainFormTreeView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonExpandTreeView,
            this.toolStripButtonCollapseTreeView,
            this.toolStripButtonClearTreeView});
            this.toolStripMainFormTreeView.Location = new System.Drawing.Point(0, 321);
            this.toolStripMainFormTreeView.Name = "toolStripMainFormTreeView";
            this.toolStripMainFormTreeView.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripMainFormTreeView.Size = new System.Drawing.Size(437, 29);
            this.toolStripMainFormTreeView.TabIndex = 29;
            // 
            // toolStripButtonExpandTreeView
            // 
            this.toolStripButtonExpandTreeView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonExpandTreeView.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonExpandTreeView.Image")));
            this.toolStripButtonExpandTreeView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonExpandTreeView.Name = "toolStripButtonExpandTreeView";
            this.toolStripButtonExpandTreeView.Size = new System.Drawing.Size(23, 26);
            this.toolStripButtonExpandTreeView.Click += new System.EventHandler(this.toolStripButtonExpandTreeView_Click);
            this.toolStripButtonExpandTreeView.Text = "Expand all nodes in the tree";
            // 
            // toolStripButtonCollapseTreeView
            // 
            this.toolStripButtonCollapseTreeView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCollapseTreeView.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCollapseTreeView.Image")));
            this.toolStripButtonCollapseTreeView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCollapseTreeView.Name = "toolStripButtonCollapseTreeView";
            this.toolStripButtonCollapseTreeView.Size = new System.Drawing.Size(23, 26);
            this.toolStripButtonCollapseTreeView.Click += new System.EventHandler(this.toolStripButtonCollapseTreeView_Click);
            this.toolStripButtonCollapseTreeView.Text = "Collapse all nodes the tree";
            // 
            // toolStripButtonClearTreeView
            // 
            this.toolStripButtonClearTreeView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonClearTreeView.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonClearTreeView.Image")));
            this.toolStripButtonClearTreeView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonClearTreeView.Name = "toolStripButtonClearTreeView";
            this.toolStripButtonClearTreeView.Size = new System.Drawing.Size(23, 26);
            this.toolStripButtonClearTreeView.Click += new System.EventHandler(this.toolStripButtonClearTreeView_Click);
            this.toolStripButtonClearTreeView.Text = "Clear the entire tree";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.toolStripMainFormGridView, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panelCorpLogo, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.dataGridViewMainForm, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(383, 435);
            this.tableLayoutPanel2.TabIndex = 0;
            this.tableLayoutPanel2.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel2_Paint);
            // 
            // toolStripMainFormGridView
            // 
            this.toolStripMainFormGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripMainFormGridView.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMainFormGridView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSaveGrid,
            this.toolStripButtonLoadGrid,
            this.toolStripButtonClearGridView,
            this.toolStripSeparator2,
            this.toolStripButtonNewPage,
            this.toolStripButtonPageView});
            this.toolStripMainFormGridView.Location = new System.Drawing.Point(0, 321);
            this.toolStripMainFormGridView.Name = "toolStripMainFormGridView";
            this.toolStripMainFormGridView.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripMainFormGridView.Size = new System.Drawing.Size(383, 29);
            this.toolStripMainFormGridView.TabIndex = 28;
            // 
            // toolStripButtonSaveGrid
            // 
            this.toolStripButtonSaveGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSaveGrid.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSaveGrid.Image")));
            this.toolStripButtonSaveGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSaveGrid.Name = "toolStripButtonSaveGrid";
            this.toolStripButtonSaveGrid.Size = new System.Drawing.Size(23, 26);
            this.toolStripButtonSaveGrid.Text = "Save grid configuration";
            this.toolStripButtonSaveGrid.Click += new System.EventHandler(this.toolStripButtonSaveGrid_Click);
            // 
            // toolStripButtonLoadGrid
            // 
            this.toolStripButtonLoadGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLoadGrid.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonLoadGrid.Image")));
            this.toolStripButtonLoadGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLoadGrid.Name = "toolStripButtonLoadGrid";
            this.toolStripButtonLoadGrid.Size = new System.Drawing.Size(23, 26);
            this.toolStripButtonLoadGrid.Text = "Load grid configuration";
            this.toolStripButtonLoadGrid.Click += new System.EventHandler(this.toolStripButtonLoadGrid_Click);
            // 
            // toolStripButtonClearGridView
            // 
            this.toolStripButtonClearGridView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonClearGridView.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonClearGridView.Image")));
            this.toolStripButtonClearGridView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonClearGridView.Name = "toolStripButtonClearGridView";
            this.toolStripButtonClearGridView.Size = new System.Drawing.Size(23, 26);
            this.toolStripButtonClearGridView.Text = "Clear the entire grid";
            this.toolStripButtonClearGridView.Click += new System.EventHandler(this.toolStripButtonClearGridView_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 29);
            // 
            // toolStripButtonNewPage
            // 
            this.toolStripButtonNewPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNewPage.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonNewPage.Image")));
            this.toolStripButtonNewPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNewPage.Name = "toolStripButtonNewPage";
            this.toolStripButtonNewPage.Size = new System.Drawing.Size(23, 26);
            this.toolStripButtonNewPage.Click += new System.EventHandler(this.toolStripButtonNewPage_Click);
            this.toolStripButtonNewPage.Text = "Create new page from grid";
            // 
            // toolStripButtonPageView
            // 
            this.toolStripButtonPageView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPageView.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPageView.Image")));
            this.toolStripButtonPageView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPageView.Name = "toolStripButtonPageView";
            this.toolStripButtonPageView.Size = new System.Drawing.Size(23, 26);
            this.toolStripButtonPageView.Click += new System.EventHandler(this.toolStripButtonPageView_Click);
            this.toolStripButtonPageView.Text = "Launch page browser";
            this.toolStripButtonPageView.ToolTipText = "Launch Page Browser";
            // 
            // dataGridViewMainForm
            // 
            this.dataGridViewMainForm.AllowDrop = true;
            this.dataGridViewMainForm.AllowUserToAddRows = false;
            this.dataGridViewMainForm.AllowUserToDeleteRows = false;
            this.dataGridViewMainForm.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewMainForm.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewMainForm.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewMainForm.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewMainForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewMainForm.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewMainForm.MultiSelect = false;
            this.dataGridViewMainForm.Name = "dataGridViewMainForm";
            this.dataGridViewMainForm.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewMainForm.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewMainForm.RowHeadersVisible = false;
            this.dataGridViewMainForm.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewMainForm.Size = new System.Drawing.Size(377, 315);
            this.dataGridViewMainForm.TabIndex = 23;
            this.dataGridViewMainForm.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewMainForm_CellMouseClick);
            this.dataGridViewMainForm.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewMainForm_ColumnDisplayIndexChanged);
            this.dataGridViewMainForm.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridViewMainForm_DragDrop);
            this.dataGridViewMainForm.DragEnter += new System.Windows.Forms.DragEventHandler(this.dataGridViewMainForm_DragEnter);
            this.dataGridViewMainForm.Leave += new System.EventHandler(this.dataGridViewMainForm_Leave);
            // 
            // labelRun
            // 
            this.labelRun.AutoSize = true;
            this.labelRun.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRun.ForeColor = System.Drawing.Color.Crimson;
            this.labelRun.Location = new System.Drawing.Point(491, 4);
            this.labelRun.Name = "labelRun";
            this.labelRun.Size = new System.Drawing.Size(64, 25);
            this.labelRun.TabIndex = 25;
            this.labelRun.Text = "Busy";
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(824, 473);
            this.Controls.Add(this.labelRun);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.toolStripMainForm);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(840, 450);
            this.Name = "FormMain";
            this.Text = "BACnet Browser - To be specified by the Project\'s Program.cs file";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.mainform_closing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.Enter += new System.EventHandler(this.MainForm_Enter);
            this.Leave += new System.EventHandler(this.MainForm_Leave);
            this.toolStripMainForm.ResumeLayout(false);
            this.toolStripMainForm.PerformLayout();
            this.contextMenuStripForRouter.ResumeLayout(false);
            this.contextMenuStripForObject.ResumeLayout(false);
            this.panelCorpLogo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxCorpLogo)).EndInit();
            this.contextMenuStripMainFormGridView.ResumeLayout(false);
            this.contextMenuStripHelp.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.panelBACnetLogo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxBACnet)).EndInit();
            this.toolStripMainFormTreeView.ResumeLayout(false);
            this.toolStripMainFormTreeView.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.toolStripMainFormGridView.ResumeLayout(false);
            this.toolStripMainFormGridView.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMainForm)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripMainForm;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton ToolStripButtonHelp;
        private System.Windows.Forms.Timer timerUpdateUI;
        private System.Windows.Forms.Button buttonReadPropertyTest;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripForRouter;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripForObject;
        private System.Windows.Forms.ToolStripMenuItem runDiagnosticToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cancelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem diagnosticDescriptionToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonExit;
        private System.Windows.Forms.ToolStripButton toolStripButtonSettings;
        private System.Windows.Forms.ToolStripButton toolStripButtonStop;
        private System.Windows.Forms.ToolStripButton toolStripButtonRestart;
        private System.Windows.Forms.ToolStripButton toolStripButtonConnections;
        private System.Windows.Forms.ToolStripMenuItem addToGridViewToolStripMenuItem1;
        private System.Windows.Forms.Panel panelCorpLogo;
        private System.Windows.Forms.SaveFileDialog saveFileDialogGridView;
        private System.Windows.Forms.OpenFileDialog openFileDialogGridView;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripMainFormGridView;
        private System.Windows.Forms.ToolStripMenuItem changeValueToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deletePropertyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addToPageBrowserToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonPageBrowser;
        private System.Windows.Forms.PictureBox pictBoxCorpLogo;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButtonUser;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripHelp;
        private System.Windows.Forms.ToolStripMenuItem diagnosticReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOtherDiagnostics;
        private BufferedTreeView TreeViewDevicesOnUI;
        private System.Windows.Forms.ToolStripMenuItem updateSmartServerImagesToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStrip toolStripMainFormTreeView;
        private System.Windows.Forms.ToolStripButton toolStripButtonExpandTreeView;
        private System.Windows.Forms.ToolStripButton toolStripButtonCollapseTreeView;
        private System.Windows.Forms.ToolStripButton toolStripButtonClearTreeView;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.DataGridView dataGridViewMainForm;
        private System.Windows.Forms.ToolStrip toolStripMainFormGridView;
        private System.Windows.Forms.ToolStripButton toolStripButtonSaveGrid;
        private System.Windows.Forms.ToolStripButton toolStripButtonLoadGrid;
        private System.Windows.Forms.ToolStripButton toolStripButtonClearGridView;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonNewPage;
        private System.Windows.Forms.ToolStripButton toolStripButtonPageView;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panelBACnetLogo;
        private System.Windows.Forms.PictureBox pictBoxBACnet;
        private System.Windows.Forms.Label labelRun;
    }
}
