namespace SmartServer_Library
{
    partial class FormLNStools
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
            this.buttonList = new System.Windows.Forms.Button();
            this.textBoxListCommand = new System.Windows.Forms.TextBox();
            this.comboBoxList = new System.Windows.Forms.ComboBox();
            this.textBoxFound1 = new System.Windows.Forms.TextBox();
            this.buttonGetCfg1 = new System.Windows.Forms.Button();
            this.buttonReload = new System.Windows.Forms.Button();
            this.textBoxFound2 = new System.Windows.Forms.TextBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.buttonFD = new System.Windows.Forms.Button();
            this.textBoxFromIp = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxToIp = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.buttonOneTransFer = new System.Windows.Forms.Button();
            this.textBoxListIPAddress = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBoxOverwrite = new System.Windows.Forms.CheckBox();
            this.checkBoxCreateConfig = new System.Windows.Forms.CheckBox();
            this.checkBoxValidate = new System.Windows.Forms.CheckBox();
            this.buttonVerifyPoints = new System.Windows.Forms.Button();
            this.buttonCheckFile = new System.Windows.Forms.Button();
            this.buttonCreateConfig = new System.Windows.Forms.Button();
            this.buttonDryRun = new System.Windows.Forms.Button();
            this.buttonStartTransfer = new System.Windows.Forms.Button();
            this.buttonOpenTransferFile = new System.Windows.Forms.Button();
            this.textBoxFilename = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.Transfers = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.buttonShowDir = new System.Windows.Forms.Button();
            this.textBoxOutputFilename = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonCreateDeviceList = new System.Windows.Forms.Button();
            this.buttonChangeWorkingDir = new System.Windows.Forms.Button();
            this.textBoxWorkingDir = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.openFileDialogTransferList = new System.Windows.Forms.OpenFileDialog();
            this.timerUsrMsg = new System.Windows.Forms.Timer(this.components);
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonShow = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxLnsSiteConfig = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.buttonCollapseTree = new System.Windows.Forms.Button();
            this.buttonExpandTree = new System.Windows.Forms.Button();
            this.buttonCreateSite = new System.Windows.Forms.Button();
            this.textBoxTargetIP = new System.Windows.Forms.TextBox();
            this.buttonRunTestCode = new System.Windows.Forms.Button();
            this.buttonFilterDevices = new System.Windows.Forms.Button();
            this.treeViewSiteConfig = new System.Windows.Forms.TreeView();
            this.buttonOpenConfig = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.Transfers.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBoxLnsSiteConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonList
            // 
            this.buttonList.Location = new System.Drawing.Point(1092, 99);
            this.buttonList.Name = "buttonList";
            this.buttonList.Size = new System.Drawing.Size(75, 23);
            this.buttonList.TabIndex = 0;
            this.buttonList.Text = "List";
            this.buttonList.UseVisualStyleBackColor = true;
            this.buttonList.Click += new System.EventHandler(this.buttonList_Click);
            // 
            // textBoxListCommand
            // 
            this.textBoxListCommand.Location = new System.Drawing.Point(747, 101);
            this.textBoxListCommand.Name = "textBoxListCommand";
            this.textBoxListCommand.Size = new System.Drawing.Size(328, 20);
            this.textBoxListCommand.TabIndex = 1;
            this.textBoxListCommand.Text = "//Item[@xsi:type=\"DP_Cfg\"][contains(UCPTname,\"nvo\")]";
            // 
            // comboBoxList
            // 
            this.comboBoxList.FormattingEnabled = true;
            this.comboBoxList.Location = new System.Drawing.Point(747, 28);
            this.comboBoxList.Name = "comboBoxList";
            this.comboBoxList.Size = new System.Drawing.Size(380, 21);
            this.comboBoxList.TabIndex = 3;
            this.comboBoxList.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // textBoxFound1
            // 
            this.textBoxFound1.Location = new System.Drawing.Point(747, 129);
            this.textBoxFound1.Name = "textBoxFound1";
            this.textBoxFound1.Size = new System.Drawing.Size(328, 20);
            this.textBoxFound1.TabIndex = 4;
            // 
            // buttonGetCfg1
            // 
            this.buttonGetCfg1.Location = new System.Drawing.Point(1092, 129);
            this.buttonGetCfg1.Name = "buttonGetCfg1";
            this.buttonGetCfg1.Size = new System.Drawing.Size(75, 23);
            this.buttonGetCfg1.TabIndex = 6;
            this.buttonGetCfg1.Text = "Get Cfg";
            this.buttonGetCfg1.UseVisualStyleBackColor = true;
            this.buttonGetCfg1.Click += new System.EventHandler(this.buttonGetCfg1_Click);
            // 
            // buttonReload
            // 
            this.buttonReload.Location = new System.Drawing.Point(1145, 25);
            this.buttonReload.Name = "buttonReload";
            this.buttonReload.Size = new System.Drawing.Size(75, 23);
            this.buttonReload.TabIndex = 7;
            this.buttonReload.Text = "Reload";
            this.buttonReload.UseVisualStyleBackColor = true;
            this.buttonReload.Click += new System.EventHandler(this.buttonReload_Click);
            // 
            // textBoxFound2
            // 
            this.textBoxFound2.Location = new System.Drawing.Point(747, 155);
            this.textBoxFound2.Name = "textBoxFound2";
            this.textBoxFound2.Size = new System.Drawing.Size(328, 20);
            this.textBoxFound2.TabIndex = 5;
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView1.Location = new System.Drawing.Point(24, 384);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(624, 288);
            this.listView1.TabIndex = 8;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Column Header";
            this.columnHeader1.Width = 117;
            // 
            // buttonFD
            // 
            this.buttonFD.Location = new System.Drawing.Point(1092, 159);
            this.buttonFD.Name = "buttonFD";
            this.buttonFD.Size = new System.Drawing.Size(75, 23);
            this.buttonFD.TabIndex = 9;
            this.buttonFD.Text = "Make List";
            this.buttonFD.UseVisualStyleBackColor = true;
            this.buttonFD.Click += new System.EventHandler(this.buttonFD_Click);
            // 
            // textBoxFromIp
            // 
            this.textBoxFromIp.Location = new System.Drawing.Point(101, 22);
            this.textBoxFromIp.Name = "textBoxFromIp";
            this.textBoxFromIp.Size = new System.Drawing.Size(127, 20);
            this.textBoxFromIp.TabIndex = 11;
            this.textBoxFromIp.Text = "203.0.113.103:8080";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "LNS Server:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "Target IP:";
            // 
            // textBoxToIp
            // 
            this.textBoxToIp.Location = new System.Drawing.Point(107, 19);
            this.textBoxToIp.Name = "textBoxToIp";
            this.textBoxToIp.Size = new System.Drawing.Size(127, 20);
            this.textBoxToIp.TabIndex = 13;
            this.textBoxToIp.Text = "203.0.113.53";
            this.textBoxToIp.Leave += new System.EventHandler(this.textBoxToIp_Leave);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(17, 19);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(420, 20);
            this.textBox1.TabIndex = 15;
            this.textBox1.Text = "Obtevio/Channel 24 (Building A)/102-1S/102-1S/nvoSpaceTemp";
            // 
            // buttonOneTransFer
            // 
            this.buttonOneTransFer.Location = new System.Drawing.Point(17, 45);
            this.buttonOneTransFer.Name = "buttonOneTransFer";
            this.buttonOneTransFer.Size = new System.Drawing.Size(141, 23);
            this.buttonOneTransFer.TabIndex = 17;
            this.buttonOneTransFer.Text = "Transfer";
            this.buttonOneTransFer.UseVisualStyleBackColor = true;
            this.buttonOneTransFer.Click += new System.EventHandler(this.buttonOneTransfer_Click);
            // 
            // textBoxListIPAddress
            // 
            this.textBoxListIPAddress.Location = new System.Drawing.Point(747, 59);
            this.textBoxListIPAddress.Name = "textBoxListIPAddress";
            this.textBoxListIPAddress.Size = new System.Drawing.Size(130, 20);
            this.textBoxListIPAddress.TabIndex = 18;
            this.textBoxListIPAddress.Text = "203.0.113.103:8080";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.buttonOneTransFer);
            this.groupBox1.Location = new System.Drawing.Point(747, 206);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(483, 87);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Transfer One Point";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkBoxOverwrite);
            this.groupBox2.Controls.Add(this.checkBoxCreateConfig);
            this.groupBox2.Controls.Add(this.checkBoxValidate);
            this.groupBox2.Controls.Add(this.buttonVerifyPoints);
            this.groupBox2.Controls.Add(this.buttonCheckFile);
            this.groupBox2.Controls.Add(this.buttonCreateConfig);
            this.groupBox2.Controls.Add(this.buttonDryRun);
            this.groupBox2.Controls.Add(this.buttonStartTransfer);
            this.groupBox2.Controls.Add(this.buttonOpenTransferFile);
            this.groupBox2.Controls.Add(this.textBoxFilename);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.textBoxToIp);
            this.groupBox2.Location = new System.Drawing.Point(6, 171);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(612, 161);
            this.groupBox2.TabIndex = 20;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Transfer from LNS to SmartServer";
            // 
            // checkBoxOverwrite
            // 
            this.checkBoxOverwrite.AutoSize = true;
            this.checkBoxOverwrite.Location = new System.Drawing.Point(341, 131);
            this.checkBoxOverwrite.Name = "checkBoxOverwrite";
            this.checkBoxOverwrite.Size = new System.Drawing.Size(71, 17);
            this.checkBoxOverwrite.TabIndex = 25;
            this.checkBoxOverwrite.Text = "Overwrite";
            this.toolTip1.SetToolTip(this.checkBoxOverwrite, "Overwrite existing points");
            this.checkBoxOverwrite.UseVisualStyleBackColor = true;
            // 
            // checkBoxCreateConfig
            // 
            this.checkBoxCreateConfig.AutoSize = true;
            this.checkBoxCreateConfig.Location = new System.Drawing.Point(341, 110);
            this.checkBoxCreateConfig.Name = "checkBoxCreateConfig";
            this.checkBoxCreateConfig.Size = new System.Drawing.Size(90, 17);
            this.checkBoxCreateConfig.TabIndex = 25;
            this.checkBoxCreateConfig.Text = "Create Config";
            this.toolTip1.SetToolTip(this.checkBoxCreateConfig, "Create a BACnet Config File at the same time as points are transferred");
            this.checkBoxCreateConfig.UseVisualStyleBackColor = true;
            this.checkBoxCreateConfig.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBoxValidate
            // 
            this.checkBoxValidate.AutoSize = true;
            this.checkBoxValidate.Location = new System.Drawing.Point(445, 110);
            this.checkBoxValidate.Name = "checkBoxValidate";
            this.checkBoxValidate.Size = new System.Drawing.Size(110, 17);
            this.checkBoxValidate.TabIndex = 19;
            this.checkBoxValidate.Text = "Validate with LNS";
            this.toolTip1.SetToolTip(this.checkBoxValidate, "Only create entry if point exists in LNS tree");
            this.checkBoxValidate.UseVisualStyleBackColor = true;
            // 
            // buttonVerifyPoints
            // 
            this.buttonVerifyPoints.Location = new System.Drawing.Point(260, 82);
            this.buttonVerifyPoints.Name = "buttonVerifyPoints";
            this.buttonVerifyPoints.Size = new System.Drawing.Size(75, 23);
            this.buttonVerifyPoints.TabIndex = 17;
            this.buttonVerifyPoints.Text = "Check Only";
            this.toolTip1.SetToolTip(this.buttonVerifyPoints, "Does not transfer, just checks if point exists in target");
            this.buttonVerifyPoints.UseVisualStyleBackColor = true;
            this.buttonVerifyPoints.Click += new System.EventHandler(this.buttonVerifyPoints_Click);
            // 
            // buttonCheckFile
            // 
            this.buttonCheckFile.Location = new System.Drawing.Point(98, 82);
            this.buttonCheckFile.Name = "buttonCheckFile";
            this.buttonCheckFile.Size = new System.Drawing.Size(75, 23);
            this.buttonCheckFile.TabIndex = 16;
            this.buttonCheckFile.Text = "Check File";
            this.buttonCheckFile.UseVisualStyleBackColor = true;
            this.buttonCheckFile.Click += new System.EventHandler(this.buttonCheckFile_Click);
            // 
            // buttonCreateConfig
            // 
            this.buttonCreateConfig.Location = new System.Drawing.Point(445, 82);
            this.buttonCreateConfig.Name = "buttonCreateConfig";
            this.buttonCreateConfig.Size = new System.Drawing.Size(85, 23);
            this.buttonCreateConfig.TabIndex = 18;
            this.buttonCreateConfig.Text = "Create Config";
            this.toolTip1.SetToolTip(this.buttonCreateConfig, "Creates BACnet Configuration file for SmartServer.");
            this.buttonCreateConfig.UseVisualStyleBackColor = true;
            this.buttonCreateConfig.Click += new System.EventHandler(this.buttonCreateConfig_Click);
            // 
            // buttonDryRun
            // 
            this.buttonDryRun.Location = new System.Drawing.Point(179, 82);
            this.buttonDryRun.Name = "buttonDryRun";
            this.buttonDryRun.Size = new System.Drawing.Size(75, 23);
            this.buttonDryRun.TabIndex = 15;
            this.buttonDryRun.Text = "Dry Run";
            this.buttonDryRun.UseVisualStyleBackColor = true;
            this.buttonDryRun.Click += new System.EventHandler(this.buttonDryRun_Click);
            // 
            // buttonStartTransfer
            // 
            this.buttonStartTransfer.Location = new System.Drawing.Point(341, 82);
            this.buttonStartTransfer.Name = "buttonStartTransfer";
            this.buttonStartTransfer.Size = new System.Drawing.Size(98, 23);
            this.buttonStartTransfer.TabIndex = 3;
            this.buttonStartTransfer.Text = "Start Transfer";
            this.buttonStartTransfer.UseVisualStyleBackColor = true;
            this.buttonStartTransfer.Click += new System.EventHandler(this.buttonStartTransfer_Click);
            // 
            // buttonOpenTransferFile
            // 
            this.buttonOpenTransferFile.Location = new System.Drawing.Point(17, 83);
            this.buttonOpenTransferFile.Name = "buttonOpenTransferFile";
            this.buttonOpenTransferFile.Size = new System.Drawing.Size(75, 23);
            this.buttonOpenTransferFile.TabIndex = 2;
            this.buttonOpenTransferFile.Text = "Select File";
            this.buttonOpenTransferFile.UseVisualStyleBackColor = true;
            this.buttonOpenTransferFile.Click += new System.EventHandler(this.buttonOpenTransferFile_Click);
            // 
            // textBoxFilename
            // 
            this.textBoxFilename.Location = new System.Drawing.Point(17, 58);
            this.textBoxFilename.Name = "textBoxFilename";
            this.textBoxFilename.Size = new System.Drawing.Size(572, 20);
            this.textBoxFilename.TabIndex = 1;
            this.textBoxFilename.Leave += new System.EventHandler(this.textBoxFilename_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Input Filename";
            // 
            // Transfers
            // 
            this.Transfers.Controls.Add(this.groupBox3);
            this.Transfers.Controls.Add(this.buttonChangeWorkingDir);
            this.Transfers.Controls.Add(this.textBoxWorkingDir);
            this.Transfers.Controls.Add(this.label4);
            this.Transfers.Controls.Add(this.groupBox2);
            this.Transfers.Location = new System.Drawing.Point(24, 12);
            this.Transfers.Name = "Transfers";
            this.Transfers.Size = new System.Drawing.Size(624, 340);
            this.Transfers.TabIndex = 21;
            this.Transfers.TabStop = false;
            this.Transfers.Text = "Transfers";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.buttonShowDir);
            this.groupBox3.Controls.Add(this.textBoxOutputFilename);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.textBoxFromIp);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.buttonCreateDeviceList);
            this.groupBox3.Location = new System.Drawing.Point(6, 73);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(612, 90);
            this.groupBox3.TabIndex = 25;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Scan LNS Server";
            // 
            // buttonShowDir
            // 
            this.buttonShowDir.Location = new System.Drawing.Point(490, 22);
            this.buttonShowDir.Name = "buttonShowDir";
            this.buttonShowDir.Size = new System.Drawing.Size(109, 23);
            this.buttonShowDir.TabIndex = 24;
            this.buttonShowDir.Text = "Show Dir";
            this.buttonShowDir.UseVisualStyleBackColor = true;
            this.buttonShowDir.Click += new System.EventHandler(this.buttonShowDir_Click);
            // 
            // textBoxOutputFilename
            // 
            this.textBoxOutputFilename.Location = new System.Drawing.Point(109, 60);
            this.textBoxOutputFilename.Name = "textBoxOutputFilename";
            this.textBoxOutputFilename.Size = new System.Drawing.Size(317, 20);
            this.textBoxOutputFilename.TabIndex = 22;
            this.textBoxOutputFilename.Text = "fn";
            this.textBoxOutputFilename.Leave += new System.EventHandler(this.textBoxOutputFilename_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(11, 60);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 13);
            this.label5.TabIndex = 23;
            this.label5.Text = "Output Filename: ";
            // 
            // buttonCreateDeviceList
            // 
            this.buttonCreateDeviceList.Location = new System.Drawing.Point(490, 60);
            this.buttonCreateDeviceList.Name = "buttonCreateDeviceList";
            this.buttonCreateDeviceList.Size = new System.Drawing.Size(109, 23);
            this.buttonCreateDeviceList.TabIndex = 21;
            this.buttonCreateDeviceList.Text = "Create Device List";
            this.buttonCreateDeviceList.UseVisualStyleBackColor = true;
            this.buttonCreateDeviceList.Click += new System.EventHandler(this.button2_Click);
            // 
            // buttonChangeWorkingDir
            // 
            this.buttonChangeWorkingDir.Location = new System.Drawing.Point(497, 24);
            this.buttonChangeWorkingDir.Name = "buttonChangeWorkingDir";
            this.buttonChangeWorkingDir.Size = new System.Drawing.Size(109, 23);
            this.buttonChangeWorkingDir.TabIndex = 24;
            this.buttonChangeWorkingDir.Text = "Change";
            this.buttonChangeWorkingDir.UseVisualStyleBackColor = true;
            this.buttonChangeWorkingDir.Click += new System.EventHandler(this.buttonChangeWorkingDir_Click);
            // 
            // textBoxWorkingDir
            // 
            this.textBoxWorkingDir.Location = new System.Drawing.Point(116, 26);
            this.textBoxWorkingDir.Name = "textBoxWorkingDir";
            this.textBoxWorkingDir.Size = new System.Drawing.Size(371, 20);
            this.textBoxWorkingDir.TabIndex = 22;
            this.textBoxWorkingDir.Text = "wd";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(95, 13);
            this.label4.TabIndex = 23;
            this.label4.Text = "Working Directory:";
            // 
            // timerUsrMsg
            // 
            this.timerUsrMsg.Enabled = true;
            this.timerUsrMsg.Tick += new System.EventHandler(this.timerUsrMsg_Tick);
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(24, 690);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(75, 23);
            this.buttonClear.TabIndex = 16;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonShow
            // 
            this.buttonShow.Location = new System.Drawing.Point(125, 690);
            this.buttonShow.Name = "buttonShow";
            this.buttonShow.Size = new System.Drawing.Size(83, 23);
            this.buttonShow.TabIndex = 22;
            this.buttonShow.Text = "Show Logfiles";
            this.buttonShow.UseVisualStyleBackColor = true;
            this.buttonShow.Click += new System.EventHandler(this.buttonShow_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(565, 690);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(83, 23);
            this.buttonClose.TabIndex = 23;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(464, 690);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 24;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // groupBoxLnsSiteConfig
            // 
            this.groupBoxLnsSiteConfig.Controls.Add(this.button1);
            this.groupBoxLnsSiteConfig.Controls.Add(this.buttonCollapseTree);
            this.groupBoxLnsSiteConfig.Controls.Add(this.buttonExpandTree);
            this.groupBoxLnsSiteConfig.Controls.Add(this.buttonCreateSite);
            this.groupBoxLnsSiteConfig.Controls.Add(this.textBoxTargetIP);
            this.groupBoxLnsSiteConfig.Controls.Add(this.buttonRunTestCode);
            this.groupBoxLnsSiteConfig.Controls.Add(this.buttonFilterDevices);
            this.groupBoxLnsSiteConfig.Controls.Add(this.treeViewSiteConfig);
            this.groupBoxLnsSiteConfig.Controls.Add(this.buttonOpenConfig);
            this.groupBoxLnsSiteConfig.Location = new System.Drawing.Point(698, 328);
            this.groupBoxLnsSiteConfig.Name = "groupBoxLnsSiteConfig";
            this.groupBoxLnsSiteConfig.Size = new System.Drawing.Size(522, 304);
            this.groupBoxLnsSiteConfig.TabIndex = 25;
            this.groupBoxLnsSiteConfig.TabStop = false;
            this.groupBoxLnsSiteConfig.Text = "LNS Site Configuration Tool";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(15, 265);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(164, 21);
            this.button1.TabIndex = 8;
            this.button1.Text = "Sam's simple, user Dialog";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonCollapseTree
            // 
            this.buttonCollapseTree.Location = new System.Drawing.Point(213, 19);
            this.buttonCollapseTree.Name = "buttonCollapseTree";
            this.buttonCollapseTree.Size = new System.Drawing.Size(22, 23);
            this.buttonCollapseTree.TabIndex = 7;
            this.buttonCollapseTree.Text = "-";
            this.buttonCollapseTree.UseVisualStyleBackColor = true;
            this.buttonCollapseTree.Click += new System.EventHandler(this.buttonCollapseTree_Click);
            // 
            // buttonExpandTree
            // 
            this.buttonExpandTree.Location = new System.Drawing.Point(191, 19);
            this.buttonExpandTree.Name = "buttonExpandTree";
            this.buttonExpandTree.Size = new System.Drawing.Size(22, 23);
            this.buttonExpandTree.TabIndex = 6;
            this.buttonExpandTree.Text = "+";
            this.buttonExpandTree.UseVisualStyleBackColor = true;
            this.buttonExpandTree.Click += new System.EventHandler(this.buttonExpandTree_Click);
            // 
            // buttonCreateSite
            // 
            this.buttonCreateSite.Location = new System.Drawing.Point(250, 18);
            this.buttonCreateSite.Name = "buttonCreateSite";
            this.buttonCreateSite.Size = new System.Drawing.Size(160, 23);
            this.buttonCreateSite.TabIndex = 5;
            this.buttonCreateSite.Text = "Create Site (may take a while)";
            this.buttonCreateSite.UseVisualStyleBackColor = true;
            this.buttonCreateSite.Click += new System.EventHandler(this.buttonCreateSite_Click);
            // 
            // textBoxTargetIP
            // 
            this.textBoxTargetIP.Location = new System.Drawing.Point(416, 21);
            this.textBoxTargetIP.Name = "textBoxTargetIP";
            this.textBoxTargetIP.Size = new System.Drawing.Size(100, 20);
            this.textBoxTargetIP.TabIndex = 4;
            this.textBoxTargetIP.Text = "192.168.1.222";
            // 
            // buttonRunTestCode
            // 
            this.buttonRunTestCode.Location = new System.Drawing.Point(394, 265);
            this.buttonRunTestCode.Name = "buttonRunTestCode";
            this.buttonRunTestCode.Size = new System.Drawing.Size(122, 23);
            this.buttonRunTestCode.TabIndex = 3;
            this.buttonRunTestCode.Text = "Run TestBench";
            this.buttonRunTestCode.UseVisualStyleBackColor = true;
            this.buttonRunTestCode.Click += new System.EventHandler(this.buttonRunTestCode_Click);
            // 
            // buttonFilterDevices
            // 
            this.buttonFilterDevices.Location = new System.Drawing.Point(87, 19);
            this.buttonFilterDevices.Name = "buttonFilterDevices";
            this.buttonFilterDevices.Size = new System.Drawing.Size(92, 23);
            this.buttonFilterDevices.TabIndex = 2;
            this.buttonFilterDevices.Text = "Filter Devices";
            this.buttonFilterDevices.UseVisualStyleBackColor = true;
            this.buttonFilterDevices.Click += new System.EventHandler(this.buttonFilterDevices_Click);
            // 
            // treeViewSiteConfig
            // 
            this.treeViewSiteConfig.Location = new System.Drawing.Point(6, 48);
            this.treeViewSiteConfig.Name = "treeViewSiteConfig";
            this.treeViewSiteConfig.ShowNodeToolTips = true;
            this.treeViewSiteConfig.Size = new System.Drawing.Size(510, 186);
            this.treeViewSiteConfig.TabIndex = 1;
            this.treeViewSiteConfig.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewSiteConfig_AfterCheck);
            // 
            // buttonOpenConfig
            // 
            this.buttonOpenConfig.Location = new System.Drawing.Point(6, 19);
            this.buttonOpenConfig.Name = "buttonOpenConfig";
            this.buttonOpenConfig.Size = new System.Drawing.Size(75, 23);
            this.buttonOpenConfig.TabIndex = 0;
            this.buttonOpenConfig.Text = "Open Config";
            this.buttonOpenConfig.UseVisualStyleBackColor = true;
            this.buttonOpenConfig.Click += new System.EventHandler(this.buttonOpenConfig_Click);
            // 
            // FormLNStools
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1279, 723);
            this.Controls.Add(this.groupBoxLnsSiteConfig);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonShow);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.Transfers);
            this.Controls.Add(this.textBoxListIPAddress);
            this.Controls.Add(this.buttonFD);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.buttonReload);
            this.Controls.Add(this.buttonGetCfg1);
            this.Controls.Add(this.textBoxFound2);
            this.Controls.Add(this.textBoxFound1);
            this.Controls.Add(this.comboBoxList);
            this.Controls.Add(this.textBoxListCommand);
            this.Controls.Add(this.buttonList);
            this.Name = "FormLNStools";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Soap Testing Sandpit";
            this.Load += new System.EventHandler(this.FormLNSTools);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.Transfers.ResumeLayout(false);
            this.Transfers.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBoxLnsSiteConfig.ResumeLayout(false);
            this.groupBoxLnsSiteConfig.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonList;
        private System.Windows.Forms.TextBox textBoxListCommand;
        private System.Windows.Forms.ComboBox comboBoxList;
        private System.Windows.Forms.TextBox textBoxFound1;
        private System.Windows.Forms.Button buttonGetCfg1;
        private System.Windows.Forms.Button buttonReload;
        private System.Windows.Forms.TextBox textBoxFound2;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button buttonFD;
        private System.Windows.Forms.TextBox textBoxFromIp;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxToIp;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button buttonOneTransFer;
        private System.Windows.Forms.TextBox textBoxListIPAddress;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button buttonStartTransfer;
        private System.Windows.Forms.Button buttonOpenTransferFile;
        private System.Windows.Forms.TextBox textBoxFilename;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox Transfers;
        private System.Windows.Forms.OpenFileDialog openFileDialogTransferList;
        private System.Windows.Forms.Button buttonCreateDeviceList;
        private System.Windows.Forms.Timer timerUsrMsg;
        private System.Windows.Forms.Button buttonDryRun;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonShow;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonCheckFile;
        private System.Windows.Forms.Button buttonVerifyPoints;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonCreateConfig;
        private System.Windows.Forms.CheckBox checkBoxValidate;
        private System.Windows.Forms.CheckBox checkBoxCreateConfig;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox checkBoxOverwrite;
        private System.Windows.Forms.GroupBox groupBoxLnsSiteConfig;
        private System.Windows.Forms.Button buttonOpenConfig;
        private System.Windows.Forms.TreeView treeViewSiteConfig;
        private System.Windows.Forms.Button buttonFilterDevices;
        private System.Windows.Forms.Button buttonRunTestCode;
        private System.Windows.Forms.Button buttonCreateSite;
        private System.Windows.Forms.TextBox textBoxTargetIP;
        private System.Windows.Forms.Button buttonCollapseTree;
        private System.Windows.Forms.Button buttonExpandTree;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button buttonChangeWorkingDir;
        private System.Windows.Forms.TextBox textBoxWorkingDir;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox textBoxOutputFilename;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button buttonShowDir;
    }
}
