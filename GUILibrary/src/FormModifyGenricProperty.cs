/*
 * Edits one property of an object as text: shows the value read from the device and writes the
 * typed text back, converted to the datatype the property holds. A type that has no conversion
 * from text, or text that does not convert, is reported and nothing is written. The value is
 * read again after a write so the box shows what the device accepted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BACnetLibrary;
using BaseLibrary;
using Reporters;

namespace GUILibrary
{
    /// <summary>
    /// After each successful read, property is replaced by the parent object's entry for the same
    /// id, so Write converts the typed text with the datatype most recently read from the device.
    /// </summary>
    public class FormModifyGenricProperty : Form
    {
        BACnetProperty property;
        TextBox textBoxValue;
        Label labelStatus;

        public FormModifyGenricProperty(BACnetProperty property)
        {
            this.property = property;

            GUIhelp.SetupStandardForm(this, "Change Property");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 140);

            Label labelObject = new Label { Location = new Point(12, 12), AutoSize = true, Text = property.parentBACnetObject + "   " + BACnetEnums.EnumToDescription(property.propertyID) };
            textBoxValue = new TextBox { Location = new Point(12, 40), Size = new Size(396, 20) };
            labelStatus = new Label { Location = new Point(12, 70), Size = new Size(396, 30) };
            Button buttonWrite = new Button { Text = "Write", Location = new Point(252, 105), Size = new Size(75, 23) };
            Button buttonClose = new Button { Text = "Close", Location = new Point(333, 105), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
            buttonWrite.Click += buttonWrite_Click;
            Controls.AddRange(new Control[] { labelObject, textBoxValue, labelStatus, buttonWrite, buttonClose });
            AcceptButton = buttonWrite;
            CancelButton = buttonClose;

            // The first read runs when the form loads, not in the constructor, so building the
            // dialog sends nothing to the device.
            Load += (sender, e) => ReadValue();
        }

        void ReadValue()
        {
            try
            {
                UseWaitCursor = true;
                // Any response other than a read result is shown by its text in the status line,
                // and the box keeps what it held.
                RespType r = property.parentBACnetObject.ReadPropertyResp(property.propertyID.Value, -1, true, true);
                if (r is RespTypeRead)
                {
                    // The read property is handed to the parent object and then looked up again by
                    // id, so the field refers to what the object holds after the update.
                    property.parentBACnetObject.EstablishPropertyWithUpdate(r.GetBACnetProperty());
                    property = property.parentBACnetObject.FindProperty(property.propertyID.Value);
                    // A property with no application data leaves the box empty.
                    textBoxValue.Text = property.GetBACnetApplicationData()?.ToString();
                }
                else
                    labelStatus.Text = "Read failed: " + r;
            }
            catch (Exception e)
            {
                labelStatus.Text = "Read failed: " + e.Message;
            }
            finally
            {
                // Clearing the wait cursor in finally keeps a failed read or an exception from
                // leaving it on.
                UseWaitCursor = false;
            }
        }

        private void buttonWrite_Click(object sender, EventArgs e)
        {
            BACnetDatatype newValue;
            try
            {
                // Any exception here, including one from a property with no application data to
                // convert with, is taken to mean the type has no text conversion; a null result
                // means the type converts but this text does not.
                newValue = property.GetBACnetApplicationData().StringToDatatype(textBoxValue.Text);
            }
            catch (Exception)
            {
                labelStatus.Text = "This property's datatype cannot be written from text here.";
                return;
            }
            if (newValue == null)
            {
                labelStatus.Text = "\"" + textBoxValue.Text + "\" is not a valid value for this property.";
                return;
            }
            try
            {
                UseWaitCursor = true;
                // Only a simple ack counts as success; any other response is described by its text
                // in the status line.
                RespType r = property.parentBACnetObject.WriteProperty(property.propertyID.Value, newValue, null, -1, errorsTolerated: true);
                labelStatus.Text = (r is RespTypeSimpleAck) ? "Written." : "Write failed: " + r;
            }
            catch (Exception ex)
            {
                // An exception from the write itself goes to the program's panic reporter rather
                // than the status line.
                Reports.MessagePanic("m2420 - Failing to write", ex);
            }
            finally
            {
                UseWaitCursor = false;
            }
            // Reading back after every attempt, failed or not, puts the device's current value in
            // the box.
            ReadValue();
        }
    }
}
