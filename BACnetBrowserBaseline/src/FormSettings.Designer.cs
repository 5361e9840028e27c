namespace BACnet_Browser_Baseline
{
    partial class FormSettings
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
            this.checkBoxConfigMode = new System.Windows.Forms.CheckBox();
            this.checkBoxDemoMode = new System.Windows.Forms.CheckBox();
            this.labelSlideShowSpeed = new System.Windows.Forms.Label();
            this.numericUpDownSlideShowSpeed = new System.Windows.Forms.NumericUpDown();
            this.checkBoxAutoLoadPageBrowser = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSlideShowSpeed)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxConfigMode
            // 
            this.checkBoxConfigMode.AutoSize = true;
            this.checkBoxConfigMode.Location = new System.Drawing.Point(20, 20);
            this.checkBoxConfigMode.Name = "checkBoxConfigMode";
            this.checkBoxConfigMode.Size = new System.Drawing.Size(270, 17);
            this.checkBoxConfigMode.TabIndex = 0;
            this.checkBoxConfigMode.Text = "Config mode (show the grid and page editing tools)";
            this.checkBoxConfigMode.UseVisualStyleBackColor = true;
            // 
            // checkBoxDemoMode
            // 
            this.checkBoxDemoMode.AutoSize = true;
            this.checkBoxDemoMode.Location = new System.Drawing.Point(20, 50);
            this.checkBoxDemoMode.Name = "checkBoxDemoMode";
            this.checkBoxDemoMode.Size = new System.Drawing.Size(260, 17);
            this.checkBoxDemoMode.TabIndex = 1;
            this.checkBoxDemoMode.Text = "Demo mode (page browser shows a slide show)";
            this.checkBoxDemoMode.UseVisualStyleBackColor = true;
            // 
            // labelSlideShowSpeed
            // 
            this.labelSlideShowSpeed.AutoSize = true;
            this.labelSlideShowSpeed.Location = new System.Drawing.Point(37, 82);
            this.labelSlideShowSpeed.Name = "labelSlideShowSpeed";
            this.labelSlideShowSpeed.Size = new System.Drawing.Size(170, 13);
            this.labelSlideShowSpeed.TabIndex = 2;
            this.labelSlideShowSpeed.Text = "Slide-show speed (seconds a page)";
            // 
            // numericUpDownSlideShowSpeed
            // 
            this.numericUpDownSlideShowSpeed.Location = new System.Drawing.Point(240, 80);
            this.numericUpDownSlideShowSpeed.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numericUpDownSlideShowSpeed.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSlideShowSpeed.Name = "numericUpDownSlideShowSpeed";
            this.numericUpDownSlideShowSpeed.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownSlideShowSpeed.TabIndex = 3;
            this.numericUpDownSlideShowSpeed.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // checkBoxAutoLoadPageBrowser
            // 
            this.checkBoxAutoLoadPageBrowser.AutoSize = true;
            this.checkBoxAutoLoadPageBrowser.Location = new System.Drawing.Point(20, 115);
            this.checkBoxAutoLoadPageBrowser.Name = "checkBoxAutoLoadPageBrowser";
            this.checkBoxAutoLoadPageBrowser.Size = new System.Drawing.Size(280, 17);
            this.checkBoxAutoLoadPageBrowser.TabIndex = 4;
            this.checkBoxAutoLoadPageBrowser.Text = "Open the page browser with the last pages at startup";
            this.checkBoxAutoLoadPageBrowser.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(164, 155);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(245, 155);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormSettings
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(340, 195);
            this.Controls.Add(this.checkBoxConfigMode);
            this.Controls.Add(this.checkBoxDemoMode);
            this.Controls.Add(this.labelSlideShowSpeed);
            this.Controls.Add(this.numericUpDownSlideShowSpeed);
            this.Controls.Add(this.checkBoxAutoLoadPageBrowser);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSlideShowSpeed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxConfigMode;
        private System.Windows.Forms.CheckBox checkBoxDemoMode;
        private System.Windows.Forms.Label labelSlideShowSpeed;
        private System.Windows.Forms.NumericUpDown numericUpDownSlideShowSpeed;
        private System.Windows.Forms.CheckBox checkBoxAutoLoadPageBrowser;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
