namespace SmartServer_Library
{
    partial class FormLnsConfigFilter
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
            this.buttonOkay = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.listBoxInclude = new System.Windows.Forms.ListBox();
            this.textBoxInclude = new System.Windows.Forms.TextBox();
            this.buttonAddToInclude = new System.Windows.Forms.Button();
            this.buttonAddToExclude = new System.Windows.Forms.Button();
            this.textBoxExclude = new System.Windows.Forms.TextBox();
            this.listBoxExclude = new System.Windows.Forms.ListBox();
            this.buttonMoveToInclude = new System.Windows.Forms.Button();
            this.buttonMoveToExclude = new System.Windows.Forms.Button();
            this.labelInstructions = new System.Windows.Forms.Label();
            this.labelIncluded = new System.Windows.Forms.Label();
            this.labelExcluded = new System.Windows.Forms.Label();
            this.buttonMoveAllToInclude = new System.Windows.Forms.Button();
            this.buttonMoveAllToExclude = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonOkay
            // 
            this.buttonOkay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOkay.Location = new System.Drawing.Point(405, 237);
            this.buttonOkay.Name = "buttonOkay";
            this.buttonOkay.Size = new System.Drawing.Size(75, 23);
            this.buttonOkay.TabIndex = 0;
            this.buttonOkay.Text = "Okay";
            this.buttonOkay.UseVisualStyleBackColor = true;
            this.buttonOkay.Click += new System.EventHandler(this.buttonOkay_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(324, 237);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // listBoxInclude
            // 
            this.listBoxInclude.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxInclude.FormattingEnabled = true;
            this.listBoxInclude.Location = new System.Drawing.Point(11, 90);
            this.listBoxInclude.Name = "listBoxInclude";
            this.listBoxInclude.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxInclude.Size = new System.Drawing.Size(209, 134);
            this.listBoxInclude.TabIndex = 2;
            this.listBoxInclude.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listBox_KeyUp);
            // 
            // textBoxInclude
            // 
            this.textBoxInclude.Location = new System.Drawing.Point(11, 64);
            this.textBoxInclude.Name = "textBoxInclude";
            this.textBoxInclude.Size = new System.Drawing.Size(169, 20);
            this.textBoxInclude.TabIndex = 3;
            // 
            // buttonAddToInclude
            // 
            this.buttonAddToInclude.Location = new System.Drawing.Point(186, 61);
            this.buttonAddToInclude.Name = "buttonAddToInclude";
            this.buttonAddToInclude.Size = new System.Drawing.Size(34, 23);
            this.buttonAddToInclude.TabIndex = 4;
            this.buttonAddToInclude.Text = "Add";
            this.buttonAddToInclude.UseVisualStyleBackColor = true;
            this.buttonAddToInclude.Click += new System.EventHandler(this.buttonAddToInclude_Click);
            // 
            // buttonAddToExclude
            // 
            this.buttonAddToExclude.Location = new System.Drawing.Point(449, 62);
            this.buttonAddToExclude.Name = "buttonAddToExclude";
            this.buttonAddToExclude.Size = new System.Drawing.Size(34, 23);
            this.buttonAddToExclude.TabIndex = 7;
            this.buttonAddToExclude.Text = "Add";
            this.buttonAddToExclude.UseVisualStyleBackColor = true;
            this.buttonAddToExclude.Click += new System.EventHandler(this.buttonAddToExclude_Click);
            // 
            // textBoxExclude
            // 
            this.textBoxExclude.Location = new System.Drawing.Point(274, 64);
            this.textBoxExclude.Name = "textBoxExclude";
            this.textBoxExclude.Size = new System.Drawing.Size(169, 20);
            this.textBoxExclude.TabIndex = 6;
            // 
            // listBoxExclude
            // 
            this.listBoxExclude.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxExclude.FormattingEnabled = true;
            this.listBoxExclude.Location = new System.Drawing.Point(274, 90);
            this.listBoxExclude.Name = "listBoxExclude";
            this.listBoxExclude.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxExclude.Size = new System.Drawing.Size(209, 134);
            this.listBoxExclude.TabIndex = 5;
            this.listBoxExclude.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listBox_KeyUp);
            // 
            // buttonMoveToInclude
            // 
            this.buttonMoveToInclude.Location = new System.Drawing.Point(226, 90);
            this.buttonMoveToInclude.Name = "buttonMoveToInclude";
            this.buttonMoveToInclude.Size = new System.Drawing.Size(42, 23);
            this.buttonMoveToInclude.TabIndex = 8;
            this.buttonMoveToInclude.Text = "<--";
            this.buttonMoveToInclude.UseVisualStyleBackColor = true;
            this.buttonMoveToInclude.Click += new System.EventHandler(this.buttonMoveToInclude_Click);
            // 
            // buttonMoveToExclude
            // 
            this.buttonMoveToExclude.Location = new System.Drawing.Point(226, 119);
            this.buttonMoveToExclude.Name = "buttonMoveToExclude";
            this.buttonMoveToExclude.Size = new System.Drawing.Size(42, 23);
            this.buttonMoveToExclude.TabIndex = 9;
            this.buttonMoveToExclude.Text = "-->";
            this.buttonMoveToExclude.UseVisualStyleBackColor = true;
            this.buttonMoveToExclude.Click += new System.EventHandler(this.buttonMoveToExclude_Click);
            // 
            // labelInstructions
            // 
            this.labelInstructions.Location = new System.Drawing.Point(12, 9);
            this.labelInstructions.Name = "labelInstructions";
            this.labelInstructions.Size = new System.Drawing.Size(468, 31);
            this.labelInstructions.TabIndex = 10;
            this.labelInstructions.Text = "Add Manufacturer IDs to their respective lists to either select out unique device" +
    "s or exclude devices";
            // 
            // labelIncluded
            // 
            this.labelIncluded.AutoSize = true;
            this.labelIncluded.Location = new System.Drawing.Point(12, 48);
            this.labelIncluded.Name = "labelIncluded";
            this.labelIncluded.Size = new System.Drawing.Size(135, 13);
            this.labelIncluded.TabIndex = 11;
            this.labelIncluded.Text = "Included Devices (Manf Id)";
            // 
            // labelExcluded
            // 
            this.labelExcluded.AutoSize = true;
            this.labelExcluded.Location = new System.Drawing.Point(271, 48);
            this.labelExcluded.Name = "labelExcluded";
            this.labelExcluded.Size = new System.Drawing.Size(138, 13);
            this.labelExcluded.TabIndex = 12;
            this.labelExcluded.Text = "Excluded Devices (Manf Id)";
            // 
            // buttonMoveAllToInclude
            // 
            this.buttonMoveAllToInclude.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMoveAllToInclude.Location = new System.Drawing.Point(226, 172);
            this.buttonMoveAllToInclude.Name = "buttonMoveAllToInclude";
            this.buttonMoveAllToInclude.Size = new System.Drawing.Size(42, 23);
            this.buttonMoveAllToInclude.TabIndex = 13;
            this.buttonMoveAllToInclude.Text = "<<-";
            this.buttonMoveAllToInclude.UseVisualStyleBackColor = true;
            this.buttonMoveAllToInclude.Click += new System.EventHandler(this.buttonMoveAllToInclude_Click);
            // 
            // buttonMoveAllToExclude
            // 
            this.buttonMoveAllToExclude.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMoveAllToExclude.Location = new System.Drawing.Point(226, 201);
            this.buttonMoveAllToExclude.Name = "buttonMoveAllToExclude";
            this.buttonMoveAllToExclude.Size = new System.Drawing.Size(42, 23);
            this.buttonMoveAllToExclude.TabIndex = 14;
            this.buttonMoveAllToExclude.Text = "->>";
            this.buttonMoveAllToExclude.UseVisualStyleBackColor = true;
            this.buttonMoveAllToExclude.Click += new System.EventHandler(this.buttonMoveAllToExclude_Click);
            // 
            // FormLnsConfigFilter
            // 
            this.AcceptButton = this.buttonOkay;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(492, 269);
            this.Controls.Add(this.buttonMoveAllToExclude);
            this.Controls.Add(this.buttonMoveAllToInclude);
            this.Controls.Add(this.labelExcluded);
            this.Controls.Add(this.labelIncluded);
            this.Controls.Add(this.labelInstructions);
            this.Controls.Add(this.buttonMoveToExclude);
            this.Controls.Add(this.buttonMoveToInclude);
            this.Controls.Add(this.buttonAddToExclude);
            this.Controls.Add(this.textBoxExclude);
            this.Controls.Add(this.listBoxExclude);
            this.Controls.Add(this.buttonAddToInclude);
            this.Controls.Add(this.textBoxInclude);
            this.Controls.Add(this.listBoxInclude);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOkay);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLnsConfigFilter";
            this.Text = "Device Filter";
            this.Load += new System.EventHandler(this.FormLnsConfigFilter_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonOkay;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ListBox listBoxInclude;
        private System.Windows.Forms.TextBox textBoxInclude;
        private System.Windows.Forms.Button buttonAddToInclude;
        private System.Windows.Forms.Button buttonAddToExclude;
        private System.Windows.Forms.TextBox textBoxExclude;
        private System.Windows.Forms.ListBox listBoxExclude;
        private System.Windows.Forms.Button buttonMoveToInclude;
        private System.Windows.Forms.Button buttonMoveToExclude;
        private System.Windows.Forms.Label labelInstructions;
        private System.Windows.Forms.Label labelIncluded;
        private System.Windows.Forms.Label labelExcluded;
        private System.Windows.Forms.Button buttonMoveAllToInclude;
        private System.Windows.Forms.Button buttonMoveAllToExclude;
    }
}
