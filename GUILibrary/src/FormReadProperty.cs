/*
 * Reads one property of a given object from a device on a background thread, either once or 1000
 * times in a row. The property starts as DESCRIPTION; a number typed in the property box replaces
 * it when that box loses focus or either read button is clicked. A single read stores its response
 * in the shared resp field and shows it, or the error, when the worker completes. The repeated
 * read sends each response string to the result box through progress reports.
 */
using System;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using GUILibrary;

using System.Windows.Forms;
using BACnetLibrary;
using Reporters;

namespace GUILibrary
{
    public partial class FormReadProperty : FormOurStandard
    {
        BACnetDatatypeObjectIdentifier oid;
        BACnetDevice device;
        PROPERTY_ID property;
        /// <summary>
        /// Written by the single-read worker on its own thread and read in the completion handler,
        /// which runs only after DoWork has returned.
        /// </summary>
        RespType resp;

        public FormReadProperty(BACnetDevice device, BACnetDatatypeObjectIdentifier oid)
        {
            InitializeComponent();

            this.device = device;
            this.oid = oid;
            property = PROPERTY_ID.DESCRIPTION;
            labelObjectID.Text = oid.ToString();
            labelProperty.Text = property.ToString();
        }

        private void FormReadProperty_Load(object sender, EventArgs e)
        {

        }

        private void buttonRead_Click(object sender, EventArgs e)
        {
            // Parsed before the worker starts, so the read uses the latest typed property.
            UpdatePropertyLabel();
            try
            {
                // RunWorkerAsync throws if the previous read is still running; the catch below
                // reports that.
                backgroundWorkerReadPropery.RunWorkerAsync();
                textBox1.Text = "Busy";
                UseWaitCursor = true;
            }
            catch (System.Exception exc)
            {
                Reports.MessagePanic("m0094", exc);
            }
        }
        void UpdatePropertyLabel()
        {

            short value;
            // Text that is not a number or is outside the short range, such as "abc" or "40000",
            // keeps the previous property.
            if (!short.TryParse(textBoxProperty.Text, out value)) return;
            property = (PROPERTY_ID)value;
            labelProperty.Text = property.ToString();
        }

        private void backgroundWorkerReadPropery_DoWork(object sender, DoWorkEventArgs e)
        {
            resp = device.ReadProperty(oid, property);
        }

        private void backgroundWorkerReadPropery_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // When ReadProperty throws inside DoWork, e.Error holds that exception and resp is not
            // shown.
            textBox1.Text = e.Error != null ? e.Error.Message : resp.ToString();
            UseWaitCursor = false;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonRead1000_Click(object sender, EventArgs e)
        {
            try
            {
                UpdatePropertyLabel();
                backgroundWorker1000.RunWorkerAsync();
            }
            catch (System.Exception exc)
            {
                Reports.MessagePanic("m2363", exc);
            }
        }

        private void backgroundWorker1000_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                for (int i = 0; i < 1000; i++)
                {
                    RespType resp = device.ReadProperty(oid, property);
                    // The percentage is always 1; UserState carries the response text to the UI
                    // thread.
                    backgroundWorker1000.ReportProgress(1, resp.ToString());
                }
            }
            catch (System.Exception exc)
            {
                // An exception ends the whole loop, and the remaining reads are skipped.
                Reports.MessagePanic("m2364", exc);
            }

        }

        private void backgroundWorker1000_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            textBox1.Text = e.UserState.ToString();
        }

        private void textBoxProperty_Leave(object sender, EventArgs e)
        {
            UpdatePropertyLabel();
        }
    }
}
