namespace GUILibrary
{
    partial class FormReadProperty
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
            this.labelObjectID = new System.Windows.Forms.Label();
            this.buttonRead = new System.Windows.Forms.Button();
            this.labelProperty = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.backgroundWorkerReadPropery = new System.ComponentModel.BackgroundWorker();
            this.textBoxProperty = new System.Windows.Forms.TextBox();
            this.buttonRead1000 = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.backgroundWorker1000 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // labelObjectID
            // 
            this.labelObjectID.AutoSize = true;
            this.labelObjectID.Location = new System.Drawing.Point(26, 23);
            this.labelObjectID.Name = "labelObjectID";
            this.labelObjectID.Size = new System.Drawing.Size(52, 13);
            this.labelObjectID.TabIndex = 0;
            this.labelObjectID.Text = "Object ID";
            // 
            // buttonRead
            // 
            this.buttonRead.Location = new System.Drawing.Point(26, 159);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(75, 23);
            this.buttonRead.TabIndex = 1;
            this.buttonRead.Text = "Read";
            this.buttonRead.UseVisualStyleBackColor = true;
            this.buttonRead.Click += new System.EventHandler(this.buttonRead_Click);
            // 
            // labelProperty
            // 
            this.labelProperty.AutoSize = true;
            this.labelProperty.Location = new System.Drawing.Point(26, 55);
            this.labelProperty.Name = "labelProperty";
            this.labelProperty.Size = new System.Drawing.Size(46, 13);
            this.labelProperty.TabIndex = 2;
            this.labelProperty.Text = "Property";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(150, 102);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(162, 20);
            this.textBox1.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 105);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Result:";
            // 
            // backgroundWorkerReadPropery
            // 
            this.backgroundWorkerReadPropery.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerReadPropery_DoWork);
            this.backgroundWorkerReadPropery.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerReadPropery_RunWorkerCompleted);
            // 
            // textBoxProperty
            // 
            this.textBoxProperty.Location = new System.Drawing.Point(150, 52);
            this.textBoxProperty.Name = "textBoxProperty";
            this.textBoxProperty.Size = new System.Drawing.Size(162, 20);
            this.textBoxProperty.TabIndex = 5;
            this.textBoxProperty.Leave += new System.EventHandler(this.textBoxProperty_Leave);
            // 
            // buttonRead1000
            // 
            this.buttonRead1000.Location = new System.Drawing.Point(137, 159);
            this.buttonRead1000.Name = "buttonRead1000";
            this.buttonRead1000.Size = new System.Drawing.Size(75, 23);
            this.buttonRead1000.TabIndex = 6;
            this.buttonRead1000.Text = "Read 1000x";
            this.buttonRead1000.UseVisualStyleBackColor = true;
            this.buttonRead1000.Click += new System.EventHandler(this.buttonRead1000_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(296, 227);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 7;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // backgroundWorker1000
            // 
            this.backgroundWorker1000.WorkerReportsProgress = true;
            this.backgroundWorker1000.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1000_DoWork);
            this.backgroundWorker1000.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1000_ProgressChanged);
            // 
            // FormReadProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(383, 262);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonRead1000);
            this.Controls.Add(this.textBoxProperty);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.labelProperty);
            this.Controls.Add(this.buttonRead);
            this.Controls.Add(this.labelObjectID);
            this.Name = "FormReadProperty";
            this.Text = "FormReadProperty";
            this.Load += new System.EventHandler(this.FormReadProperty_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelObjectID;
        private System.Windows.Forms.Button buttonRead;
        private System.Windows.Forms.Label labelProperty;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.BackgroundWorker backgroundWorkerReadPropery;
        private System.Windows.Forms.TextBox textBoxProperty;
        private System.Windows.Forms.Button buttonRead1000;
        private System.Windows.Forms.Button buttonClose;
        private System.ComponentModel.BackgroundWorker backgroundWorker1000;
    }
}
