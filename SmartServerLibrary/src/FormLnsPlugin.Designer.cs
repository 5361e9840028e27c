namespace SmartServer_Library
{
    partial class FormLnsPlugin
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
            this.treeViewSiteConfig = new System.Windows.Forms.TreeView();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelCurrentTemplate = new System.Windows.Forms.Label();
            this.toolStripLns = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonOpenConfig = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOpenTemplate = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSend = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelETA = new System.Windows.Forms.Label();
            this.labelProgressStatus = new System.Windows.Forms.Label();
            this.toolStripLns.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewSiteConfig
            // 
            this.treeViewSiteConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewSiteConfig.Location = new System.Drawing.Point(138, 35);
            this.treeViewSiteConfig.Name = "treeViewSiteConfig";
            this.treeViewSiteConfig.Size = new System.Drawing.Size(418, 148);
            this.treeViewSiteConfig.TabIndex = 0;
            this.treeViewSiteConfig.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewSiteConfig_AfterCheck);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(481, 190);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(400, 190);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelCurrentTemplate
            // 
            this.labelCurrentTemplate.AutoSize = true;
            this.labelCurrentTemplate.Location = new System.Drawing.Point(135, 9);
            this.labelCurrentTemplate.Name = "labelCurrentTemplate";
            this.labelCurrentTemplate.Size = new System.Drawing.Size(194, 13);
            this.labelCurrentTemplate.TabIndex = 5;
            this.labelCurrentTemplate.Text = "Current Template: No Template Loaded";
            // 
            // toolStripLns
            // 
            this.toolStripLns.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolStripLns.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripLns.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonOpenConfig,
            this.toolStripButtonOpenTemplate,
            this.toolStripButtonSend});
            this.toolStripLns.Location = new System.Drawing.Point(0, 0);
            this.toolStripLns.Name = "toolStripLns";
            this.toolStripLns.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripLns.Size = new System.Drawing.Size(110, 116);
            this.toolStripLns.TabIndex = 7;
            this.toolStripLns.Text = "toolStripLnsPlugin";
            // 
            // toolStripButtonOpenConfig
            // 
            this.toolStripButtonOpenConfig.AutoSize = false;
            this.toolStripButtonOpenConfig.Image = global::SmartServer_Library.Properties.Resources.Open_icon;
            this.toolStripButtonOpenConfig.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButtonOpenConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonOpenConfig.Name = "toolStripButtonOpenConfig";
            this.toolStripButtonOpenConfig.Size = new System.Drawing.Size(109, 20);
            this.toolStripButtonOpenConfig.Text = "Open Export";
            this.toolStripButtonOpenConfig.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.toolStripButtonOpenConfig.ToolTipText = "Open LNS export configuration file";
            this.toolStripButtonOpenConfig.Click += new System.EventHandler(this.toolStripButtonOpenConfig_Click);
            // 
            // toolStripButtonOpenTemplate
            // 
            this.toolStripButtonOpenTemplate.AutoSize = false;
            this.toolStripButtonOpenTemplate.Image = global::SmartServer_Library.Properties.Resources.template_source;
            this.toolStripButtonOpenTemplate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButtonOpenTemplate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonOpenTemplate.Name = "toolStripButtonOpenTemplate";
            this.toolStripButtonOpenTemplate.Size = new System.Drawing.Size(109, 20);
            this.toolStripButtonOpenTemplate.Text = "Open Template";
            this.toolStripButtonOpenTemplate.ToolTipText = "Open template to apply to configuration";
            this.toolStripButtonOpenTemplate.Click += new System.EventHandler(this.toolStripButtonOpenTemplate_Click);
            // 
            // toolStripButtonSend
            // 
            this.toolStripButtonSend.AutoSize = false;
            this.toolStripButtonSend.Image = global::SmartServer_Library.Properties.Resources.up_icon;
            this.toolStripButtonSend.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButtonSend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSend.Name = "toolStripButtonSend";
            this.toolStripButtonSend.Size = new System.Drawing.Size(107, 20);
            this.toolStripButtonSend.Text = "Send";
            this.toolStripButtonSend.ToolTipText = "Send iLon and BACnet Configurations to SmartServer";
            this.toolStripButtonSend.Click += new System.EventHandler(this.toolStripButtonSend_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStripLns);
            this.panel1.Location = new System.Drawing.Point(12, 35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(120, 116);
            this.panel1.TabIndex = 8;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(9, 6);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(120, 23);
            this.progressBar.TabIndex = 9;
            // 
            // labelETA
            // 
            this.labelETA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelETA.AutoSize = true;
            this.labelETA.Location = new System.Drawing.Point(9, 190);
            this.labelETA.Name = "labelETA";
            this.labelETA.Size = new System.Drawing.Size(57, 13);
            this.labelETA.TabIndex = 10;
            this.labelETA.Text = "ETA Label";
            // 
            // labelProgressStatus
            // 
            this.labelProgressStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelProgressStatus.AutoSize = true;
            this.labelProgressStatus.Location = new System.Drawing.Point(9, 203);
            this.labelProgressStatus.Name = "labelProgressStatus";
            this.labelProgressStatus.Size = new System.Drawing.Size(129, 13);
            this.labelProgressStatus.TabIndex = 11;
            this.labelProgressStatus.Text = "Progress status messages";
            // 
            // FormLnsPlugin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(568, 222);
            this.Controls.Add(this.labelProgressStatus);
            this.Controls.Add(this.labelETA);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelCurrentTemplate);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.treeViewSiteConfig);
            this.MinimumSize = new System.Drawing.Size(530, 260);
            this.Name = "FormLnsPlugin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LonMaker Integration Tools";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormLnsPlugin_FormClosing);
            this.Load += new System.EventHandler(this.FormLnsPlugin_Load);
            this.toolStripLns.ResumeLayout(false);
            this.toolStripLns.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TreeView treeViewSiteConfig;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelCurrentTemplate;
        private System.Windows.Forms.ToolStrip toolStripLns;
        private System.Windows.Forms.ToolStripButton toolStripButtonOpenConfig;
        private System.Windows.Forms.ToolStripButton toolStripButtonOpenTemplate;
        private System.Windows.Forms.ToolStripButton toolStripButtonSend;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label labelETA;
        private System.Windows.Forms.Label labelProgressStatus;
    }
}
