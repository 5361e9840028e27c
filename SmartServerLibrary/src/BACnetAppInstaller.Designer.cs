namespace SmartServer_Library
{
  partial class BACnetAppInstaller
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BACnetAppInstaller));
            this.progressBarAppInstall = new System.Windows.Forms.ProgressBar();
            this.labelInstallStatusMessages1 = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonInstall = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonBrowseSmartServer = new System.Windows.Forms.ToolStripButton();
            this.linkLabelCommissioningTutorial = new System.Windows.Forms.LinkLabel();
            this.buttonDownload = new System.Windows.Forms.Button();
            this.labelInstallStatusMessages2 = new System.Windows.Forms.Label();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBarAppInstall
            // 
            this.progressBarAppInstall.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarAppInstall.Location = new System.Drawing.Point(12, 12);
            this.progressBarAppInstall.Name = "progressBarAppInstall";
            this.progressBarAppInstall.Size = new System.Drawing.Size(483, 23);
            this.progressBarAppInstall.TabIndex = 0;
            // 
            // labelInstallStatusMessages1
            // 
            this.labelInstallStatusMessages1.AutoSize = true;
            this.labelInstallStatusMessages1.Location = new System.Drawing.Point(12, 49);
            this.labelInstallStatusMessages1.Name = "labelInstallStatusMessages1";
            this.labelInstallStatusMessages1.Size = new System.Drawing.Size(46, 13);
            this.labelInstallStatusMessages1.TabIndex = 1;
            this.labelInstallStatusMessages1.Text = "Status...";
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(420, 119);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonCancelClose_Click);
            // 
            // buttonInstall
            // 
            this.buttonInstall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonInstall.Location = new System.Drawing.Point(280, 119);
            this.buttonInstall.Name = "buttonInstall";
            this.buttonInstall.Size = new System.Drawing.Size(134, 23);
            this.buttonInstall.TabIndex = 3;
            this.buttonInstall.Text = "Upload to SmartServer";
            this.buttonInstall.UseVisualStyleBackColor = true;
            this.buttonInstall.Click += new System.EventHandler(this.buttonInstall_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonBrowseSmartServer});
            this.toolStrip1.Location = new System.Drawing.Point(15, 104);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(56, 38);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonBrowseSmartServer
            // 
            this.toolStripButtonBrowseSmartServer.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonBrowseSmartServer.Image")));
            this.toolStripButtonBrowseSmartServer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBrowseSmartServer.Name = "toolStripButtonBrowseSmartServer";
            this.toolStripButtonBrowseSmartServer.Size = new System.Drawing.Size(53, 35);
            this.toolStripButtonBrowseSmartServer.Text = "Browser";
            this.toolStripButtonBrowseSmartServer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonBrowseSmartServer.ToolTipText = "Browse to SmartServer Web Interface";
            this.toolStripButtonBrowseSmartServer.Click += new System.EventHandler(this.toolStripButtonBrowseSmartServer_Click);
            // 
            // linkLabelCommissioningTutorial
            // 
            this.linkLabelCommissioningTutorial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabelCommissioningTutorial.AutoSize = true;
            this.linkLabelCommissioningTutorial.Enabled = false;
            this.linkLabelCommissioningTutorial.Location = new System.Drawing.Point(12, 82);
            this.linkLabelCommissioningTutorial.Name = "linkLabelCommissioningTutorial";
            this.linkLabelCommissioningTutorial.Size = new System.Drawing.Size(299, 13);
            this.linkLabelCommissioningTutorial.TabIndex = 5;
            this.linkLabelCommissioningTutorial.TabStop = true;
            this.linkLabelCommissioningTutorial.Text = "Click here for a video tutorial on commissioning the application";
            this.linkLabelCommissioningTutorial.Visible = false;
            this.linkLabelCommissioningTutorial.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCommissioningTutorial_LinkClicked);
            // 
            // buttonDownload
            // 
            this.buttonDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDownload.Location = new System.Drawing.Point(80, 119);
            this.buttonDownload.Name = "buttonDownload";
            this.buttonDownload.Size = new System.Drawing.Size(194, 23);
            this.buttonDownload.TabIndex = 6;
            this.buttonDownload.Text = "Download from LanvoRix Website";
            this.buttonDownload.UseVisualStyleBackColor = true;
            this.buttonDownload.Click += new System.EventHandler(this.buttonDownload_Click);
            // 
            // labelInstallStatusMessages2
            // 
            this.labelInstallStatusMessages2.AutoSize = true;
            this.labelInstallStatusMessages2.Location = new System.Drawing.Point(12, 62);
            this.labelInstallStatusMessages2.Name = "labelInstallStatusMessages2";
            this.labelInstallStatusMessages2.Size = new System.Drawing.Size(46, 13);
            this.labelInstallStatusMessages2.TabIndex = 7;
            this.labelInstallStatusMessages2.Text = "Status...";
            // 
            // BACnetAppInstaller
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(507, 154);
            this.Controls.Add(this.labelInstallStatusMessages2);
            this.Controls.Add(this.buttonDownload);
            this.Controls.Add(this.linkLabelCommissioningTutorial);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.buttonInstall);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelInstallStatusMessages1);
            this.Controls.Add(this.progressBarAppInstall);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BACnetAppInstaller";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BACnet App Installer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BACnetAppInstaller_FormClosing);
            this.Load += new System.EventHandler(this.BACnetAppInstaller_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

    }

        #endregion
        private System.Windows.Forms.ProgressBar progressBarAppInstall;
        private System.Windows.Forms.Label labelInstallStatusMessages1;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonInstall;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonBrowseSmartServer;
        private System.Windows.Forms.LinkLabel linkLabelCommissioningTutorial;
        private System.Windows.Forms.Button buttonDownload;
        private System.Windows.Forms.Label labelInstallStatusMessages2;
    }
}
