namespace GUILibrary
{
    partial class FormConnectionsV2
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
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.toolTipConnections = new System.Windows.Forms.ToolTip(this.components);
            this.openFileDialogStaticFile = new System.Windows.Forms.OpenFileDialog();
            this.checkBoxEnableBTA = new System.Windows.Forms.CheckBox();
            this.dataGridViewConnections = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewConnections)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(743, 278);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 65;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(662, 278);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 64;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // openFileDialogStaticFile
            // 
            this.openFileDialogStaticFile.FileName = "openFileDialog";
            // 
            // checkBoxEnableBTA
            // 
            this.checkBoxEnableBTA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxEnableBTA.AutoSize = true;
            this.checkBoxEnableBTA.Location = new System.Drawing.Point(25, 268);
            this.checkBoxEnableBTA.Name = "checkBoxEnableBTA";
            this.checkBoxEnableBTA.Size = new System.Drawing.Size(120, 17);
            this.checkBoxEnableBTA.TabIndex = 62;
            this.checkBoxEnableBTA.Text = "Enable BTA logging";
            this.checkBoxEnableBTA.UseVisualStyleBackColor = true;
            this.checkBoxEnableBTA.Click += new System.EventHandler(this.checkBoxEnableBTA_Click);
            // 
            // dataGridViewConnections
            // 
            this.dataGridViewConnections.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewConnections.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewConnections.Location = new System.Drawing.Point(12, 12);
            this.dataGridViewConnections.Name = "dataGridViewConnections";
            this.dataGridViewConnections.Size = new System.Drawing.Size(806, 235);
            this.dataGridViewConnections.TabIndex = 66;
            this.dataGridViewConnections.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewConnections_CellEndEdit);
            this.dataGridViewConnections.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewConnections_CellEnter);
            this.dataGridViewConnections.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewConnections_CellLeave);
            this.dataGridViewConnections.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewConnections_CellMouseClick);
            this.dataGridViewConnections.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewConnections_CurrentCellDirtyStateChanged);
            this.dataGridViewConnections.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridViewConnections_DataBindingComplete);
            this.dataGridViewConnections.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewConnections_DataError);
            this.dataGridViewConnections.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridViewConnections_DefaultValuesNeeded);
            this.dataGridViewConnections.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewConnections_EditingControlShowing);
            this.dataGridViewConnections.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewConnections_RowEnter);
            this.dataGridViewConnections.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridViewConnections_RowsAdded);
            this.dataGridViewConnections.RowValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewConnections_RowValidated);
            this.dataGridViewConnections.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridViewConnections_KeyPress);
            // 
            // FormConnectionsV2
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(830, 313);
            this.Controls.Add(this.dataGridViewConnections);
            this.Controls.Add(this.checkBoxEnableBTA);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(846, 352);
            this.Name = "FormConnectionsV2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connections";
            this.Load += new System.EventHandler(this.FormConnections_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewConnections)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ToolTip toolTipConnections;
        private System.Windows.Forms.OpenFileDialog openFileDialogStaticFile;
        private System.Windows.Forms.CheckBox checkBoxEnableBTA;
        private System.Windows.Forms.DataGridView dataGridViewConnections;
    }
}
