/*
 * "Other Diagnostics" of the Help menu: hands over to the diagnostics window that Reports.Initialize
 * keeps hidden (its log, protocol, todo and panic lists), counts the panics reported so far and
 * shows where the diagnostic and user log files are written, with a button to open each folder.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Reporters;
using BaseLibrary;

namespace BACnet_Browser_Baseline
{
    public partial class FormOtherDiagnostics : Form
    {
        public FormOtherDiagnostics()
        {
            InitializeComponent();
            Icon = BaseLib.globalIcon;

            labelPanics.Text = "Panics reported: " + Reports.panicList.Count;
            textBoxDiagnosticLogs.Text = Reports.diagnosticLogfileDirectory;
            textBoxUserLogs.Text = Reports.userLogfileDirectory;
        }

        private void buttonShowDiagnostics_Click(object sender, EventArgs e)
        {
            // Initialize left the window minimized and hidden. This dialog closes first, since
            // Mono keeps every other window disabled while a modal dialog is up.
            Close();
            Reports.dbform.WindowState = FormWindowState.Normal;
            Reports.dbform.Show();
            Reports.dbform.BringToFront();
        }

        private void buttonOpenDiagnosticLogs_Click(object sender, EventArgs e)
        {
            OpenFolder(textBoxDiagnosticLogs.Text);
        }

        private void buttonOpenUserLogs_Click(object sender, EventArgs e)
        {
            OpenFolder(textBoxUserLogs.Text);
        }

        private void OpenFolder(string path)
        {
            try
            {
                Process.Start(path);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Could not open " + path + ": " + ex.Message, "Other Diagnostics", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
