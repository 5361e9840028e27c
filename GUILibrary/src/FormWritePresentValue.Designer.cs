namespace GUILibrary
{
    partial class FormWritePresentValue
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

        private void InitializeComponent()
        {
            this.buttonOkay = new System.Windows.Forms.Button();
            this.textBoxValue = new System.Windows.Forms.TextBox();
            this.labelPV = new System.Windows.Forms.Label();
            this.labelPri = new System.Windows.Forms.Label();
            this.labelRD = new System.Windows.Forms.Label();
            this.textBoxRelinquishDefault = new System.Windows.Forms.TextBox();
            this.buttonSetRelinquish = new System.Windows.Forms.Button();
            this.checkBoxOutOfService = new System.Windows.Forms.CheckBox();
            this.backgroundWorkerUpdateValues = new System.ComponentModel.BackgroundWorker();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelDevice = new System.Windows.Forms.Label();
            this.labelObjectID = new System.Windows.Forms.Label();
            this.checkBoxCOV = new System.Windows.Forms.CheckBox();
            this.buttonPVset = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonOkay
            // 
            this.buttonOkay.Location = new System.Drawing.Point(407, 639);
            this.buttonOkay.Name = "buttonOkay";
            this.buttonOkay.Size = new System.Drawing.Size(75, 23);
            this.buttonOkay.TabIndex = 1;
            this.buttonOkay.Text = "Close";
            this.buttonOkay.UseVisualStyleBackColor = true;
            this.buttonOkay.Click += new System.EventHandler(this.buttonOkay_Click);
            // 
            // textBoxValue
            // 
            this.textBoxValue.Location = new System.Drawing.Point(111, 89);
            this.textBoxValue.Name = "textBoxValue";
            this.textBoxValue.Size = new System.Drawing.Size(88, 20);
            this.textBoxValue.TabIndex = 0;
            this.textBoxValue.Click += new System.EventHandler(this.textBoxValue_Click);
            this.textBoxValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxValue_KeyDown);
            this.textBoxValue.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxValue_PreviewKeyDown);
            // 
            // labelPV
            // 
            this.labelPV.AutoSize = true;
            this.labelPV.Location = new System.Drawing.Point(12, 92);
            this.labelPV.Name = "labelPV";
            this.labelPV.Size = new System.Drawing.Size(73, 13);
            this.labelPV.TabIndex = 3;
            this.labelPV.Text = "Present Value";
            // 
            // labelPri
            // 
            this.labelPri.AutoSize = true;
            this.labelPri.Location = new System.Drawing.Point(12, 131);
            this.labelPri.Name = "labelPri";
            this.labelPri.Size = new System.Drawing.Size(38, 13);
            this.labelPri.TabIndex = 5;
            this.labelPri.Text = "Priority";
            // 
            // labelRD
            // 
            this.labelRD.AutoSize = true;
            this.labelRD.Location = new System.Drawing.Point(12, 588);
            this.labelRD.Name = "labelRD";
            this.labelRD.Size = new System.Drawing.Size(93, 13);
            this.labelRD.TabIndex = 7;
            this.labelRD.Text = "Relinquish Default";
            // 
            // textBoxRelinquishDefault
            // 
            this.textBoxRelinquishDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxRelinquishDefault.Location = new System.Drawing.Point(111, 585);
            this.textBoxRelinquishDefault.Name = "textBoxRelinquishDefault";
            this.textBoxRelinquishDefault.Size = new System.Drawing.Size(88, 21);
            this.textBoxRelinquishDefault.TabIndex = 6;
            this.textBoxRelinquishDefault.Click += new System.EventHandler(this.textBoxRelinquishDefault_Click);
            // 
            // buttonSetRelinquish
            // 
            this.buttonSetRelinquish.Location = new System.Drawing.Point(215, 585);
            this.buttonSetRelinquish.Name = "buttonSetRelinquish";
            this.buttonSetRelinquish.Size = new System.Drawing.Size(75, 23);
            this.buttonSetRelinquish.TabIndex = 8;
            this.buttonSetRelinquish.Text = "Set";
            this.buttonSetRelinquish.UseVisualStyleBackColor = true;
            this.buttonSetRelinquish.Click += new System.EventHandler(this.buttonSetRelinquish_Click);
            // 
            // checkBoxOutOfService
            // 
            this.checkBoxOutOfService.AutoSize = true;
            this.checkBoxOutOfService.Location = new System.Drawing.Point(324, 91);
            this.checkBoxOutOfService.Name = "checkBoxOutOfService";
            this.checkBoxOutOfService.Size = new System.Drawing.Size(94, 17);
            this.checkBoxOutOfService.TabIndex = 9;
            this.checkBoxOutOfService.Text = "Out of Service";
            this.checkBoxOutOfService.UseVisualStyleBackColor = true;
            this.checkBoxOutOfService.Click += new System.EventHandler(this.checkBoxOutOfService_Click);
            // 
            // backgroundWorkerUpdateValues
            // 
            this.backgroundWorkerUpdateValues.WorkerReportsProgress = true;
            this.backgroundWorkerUpdateValues.WorkerSupportsCancellation = true;
            this.backgroundWorkerUpdateValues.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerUpdateValues_DoWork);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Device";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Object ID";
            // 
            // labelDevice
            // 
            this.labelDevice.AutoSize = true;
            this.labelDevice.Location = new System.Drawing.Point(108, 21);
            this.labelDevice.Name = "labelDevice";
            this.labelDevice.Size = new System.Drawing.Size(63, 13);
            this.labelDevice.TabIndex = 13;
            this.labelDevice.Text = "labelDevice";
            // 
            // labelObjectID
            // 
            this.labelObjectID.AutoSize = true;
            this.labelObjectID.Location = new System.Drawing.Point(108, 46);
            this.labelObjectID.Name = "labelObjectID";
            this.labelObjectID.Size = new System.Drawing.Size(71, 13);
            this.labelObjectID.TabIndex = 14;
            this.labelObjectID.Text = "labelObjectID";
            // 
            // checkBoxCOV
            // 
            this.checkBoxCOV.AutoSize = true;
            this.checkBoxCOV.Enabled = false;
            this.checkBoxCOV.Location = new System.Drawing.Point(324, 68);
            this.checkBoxCOV.Name = "checkBoxCOV";
            this.checkBoxCOV.Size = new System.Drawing.Size(158, 17);
            this.checkBoxCOV.TabIndex = 15;
            this.checkBoxCOV.Text = "Use COV (Change-of-Value)";
            this.checkBoxCOV.UseVisualStyleBackColor = true;
            this.checkBoxCOV.Click += new System.EventHandler(this.checkBoxCOV_Click);
            // 
            // buttonPVset
            // 
            this.buttonPVset.Location = new System.Drawing.Point(215, 87);
            this.buttonPVset.Name = "buttonPVset";
            this.buttonPVset.Size = new System.Drawing.Size(75, 23);
            this.buttonPVset.TabIndex = 16;
            this.buttonPVset.Text = "Set";
            this.buttonPVset.UseVisualStyleBackColor = true;
            this.buttonPVset.Click += new System.EventHandler(this.buttonPVset_Click);
            // 
            // FormWritePresentValue
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 674);
            this.Controls.Add(this.buttonPVset);
            this.Controls.Add(this.checkBoxCOV);
            this.Controls.Add(this.labelObjectID);
            this.Controls.Add(this.labelDevice);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkBoxOutOfService);
            this.Controls.Add(this.buttonSetRelinquish);
            this.Controls.Add(this.labelRD);
            this.Controls.Add(this.textBoxRelinquishDefault);
            this.Controls.Add(this.labelPri);
            this.Controls.Add(this.labelPV);
            this.Controls.Add(this.textBoxValue);
            this.Controls.Add(this.buttonOkay);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormWriteValue";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Set Value";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormWriteValue_FormClosing);
            this.Load += new System.EventHandler(this.DeviceBrowserSetValue_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button buttonOkay;
        private System.Windows.Forms.TextBox textBoxValue;
        private System.Windows.Forms.Label labelPV;
        private System.Windows.Forms.Label labelPri;
        private System.Windows.Forms.Label labelRD;
        private System.Windows.Forms.TextBox textBoxRelinquishDefault;
        private System.Windows.Forms.Button buttonSetRelinquish;
        private System.Windows.Forms.CheckBox checkBoxOutOfService;
        private System.ComponentModel.BackgroundWorker backgroundWorkerUpdateValues;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelDevice;
        private System.Windows.Forms.Label labelObjectID;
        private System.Windows.Forms.CheckBox checkBoxCOV;
        private System.Windows.Forms.Button buttonPVset;
    }
}
