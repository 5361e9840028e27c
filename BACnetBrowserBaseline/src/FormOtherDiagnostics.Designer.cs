namespace BACnet_Browser_Baseline
{
    partial class FormOtherDiagnostics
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

        private void InitializeComponent()
        {
            this.buttonShowDiagnostics = new System.Windows.Forms.Button();
            this.labelPanics = new System.Windows.Forms.Label();
            this.labelDiagnosticLogs = new System.Windows.Forms.Label();
            this.textBoxDiagnosticLogs = new System.Windows.Forms.TextBox();
            this.buttonOpenDiagnosticLogs = new System.Windows.Forms.Button();
            this.labelUserLogs = new System.Windows.Forms.Label();
            this.textBoxUserLogs = new System.Windows.Forms.TextBox();
            this.buttonOpenUserLogs = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonShowDiagnostics
            // 
            this.buttonShowDiagnostics.Location = new System.Drawing.Point(20, 20);
            this.buttonShowDiagnostics.Name = "buttonShowDiagnostics";
            this.buttonShowDiagnostics.Size = new System.Drawing.Size(180, 23);
            this.buttonShowDiagnostics.TabIndex = 0;
            this.buttonShowDiagnostics.Text = "Show diagnostics window";
            this.buttonShowDiagnostics.UseVisualStyleBackColor = true;
            this.buttonShowDiagnostics.Click += new System.EventHandler(this.buttonShowDiagnostics_Click);
            // 
            // labelPanics
            // 
            this.labelPanics.AutoSize = true;
            this.labelPanics.Location = new System.Drawing.Point(220, 25);
            this.labelPanics.Name = "labelPanics";
            this.labelPanics.Size = new System.Drawing.Size(90, 13);
            this.labelPanics.TabIndex = 1;
            this.labelPanics.Text = "Panics reported: 0";
            // 
            // labelDiagnosticLogs
            // 
            this.labelDiagnosticLogs.AutoSize = true;
            this.labelDiagnosticLogs.Location = new System.Drawing.Point(20, 60);
            this.labelDiagnosticLogs.Name = "labelDiagnosticLogs";
            this.labelDiagnosticLogs.Size = new System.Drawing.Size(110, 13);
            this.labelDiagnosticLogs.TabIndex = 2;
            this.labelDiagnosticLogs.Text = "Diagnostic log folder";
            // 
            // textBoxDiagnosticLogs
            // 
            this.textBoxDiagnosticLogs.Location = new System.Drawing.Point(20, 78);
            this.textBoxDiagnosticLogs.Name = "textBoxDiagnosticLogs";
            this.textBoxDiagnosticLogs.ReadOnly = true;
            this.textBoxDiagnosticLogs.Size = new System.Drawing.Size(380, 20);
            this.textBoxDiagnosticLogs.TabIndex = 3;
            // 
            // buttonOpenDiagnosticLogs
            // 
            this.buttonOpenDiagnosticLogs.Location = new System.Drawing.Point(410, 76);
            this.buttonOpenDiagnosticLogs.Name = "buttonOpenDiagnosticLogs";
            this.buttonOpenDiagnosticLogs.Size = new System.Drawing.Size(75, 23);
            this.buttonOpenDiagnosticLogs.TabIndex = 4;
            this.buttonOpenDiagnosticLogs.Text = "Open";
            this.buttonOpenDiagnosticLogs.UseVisualStyleBackColor = true;
            this.buttonOpenDiagnosticLogs.Click += new System.EventHandler(this.buttonOpenDiagnosticLogs_Click);
            // 
            // labelUserLogs
            // 
            this.labelUserLogs.AutoSize = true;
            this.labelUserLogs.Location = new System.Drawing.Point(20, 110);
            this.labelUserLogs.Name = "labelUserLogs";
            this.labelUserLogs.Size = new System.Drawing.Size(80, 13);
            this.labelUserLogs.TabIndex = 5;
            this.labelUserLogs.Text = "User log folder";
            // 
            // textBoxUserLogs
            // 
            this.textBoxUserLogs.Location = new System.Drawing.Point(20, 128);
            this.textBoxUserLogs.Name = "textBoxUserLogs";
            this.textBoxUserLogs.ReadOnly = true;
            this.textBoxUserLogs.Size = new System.Drawing.Size(380, 20);
            this.textBoxUserLogs.TabIndex = 6;
            // 
            // buttonOpenUserLogs
            // 
            this.buttonOpenUserLogs.Location = new System.Drawing.Point(410, 126);
            this.buttonOpenUserLogs.Name = "buttonOpenUserLogs";
            this.buttonOpenUserLogs.Size = new System.Drawing.Size(75, 23);
            this.buttonOpenUserLogs.TabIndex = 7;
            this.buttonOpenUserLogs.Text = "Open";
            this.buttonOpenUserLogs.UseVisualStyleBackColor = true;
            this.buttonOpenUserLogs.Click += new System.EventHandler(this.buttonOpenUserLogs_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(410, 170);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 8;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // FormOtherDiagnostics
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(505, 210);
            this.Controls.Add(this.buttonShowDiagnostics);
            this.Controls.Add(this.labelPanics);
            this.Controls.Add(this.labelDiagnosticLogs);
            this.Controls.Add(this.textBoxDiagnosticLogs);
            this.Controls.Add(this.buttonOpenDiagnosticLogs);
            this.Controls.Add(this.labelUserLogs);
            this.Controls.Add(this.textBoxUserLogs);
            this.Controls.Add(this.buttonOpenUserLogs);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOtherDiagnostics";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Other Diagnostics";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonShowDiagnostics;
        private System.Windows.Forms.Label labelPanics;
        private System.Windows.Forms.Label labelDiagnosticLogs;
        private System.Windows.Forms.TextBox textBoxDiagnosticLogs;
        private System.Windows.Forms.Button buttonOpenDiagnosticLogs;
        private System.Windows.Forms.Label labelUserLogs;
        private System.Windows.Forms.TextBox textBoxUserLogs;
        private System.Windows.Forms.Button buttonOpenUserLogs;
        private System.Windows.Forms.Button buttonClose;
    }
}
