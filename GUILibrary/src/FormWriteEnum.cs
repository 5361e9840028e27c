/*
 * Writes an enumerated property (for instance an object's engineering units) by picking one of
 * the names of the enumeration it holds. Shows the value read from the device and reads it again
 * after a write.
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
    /// The combo box holds one choice for each member of the enumeration type passed in; a read
    /// selects the member whose number matches the device's value, and Write sends the selected
    /// member's number as an enumerated value.
    /// </summary>
    public class FormWriteEnum : Form
    {
        BACnetProperty property;
        ComboBox comboBoxValues;
        Label labelStatus;

        public FormWriteEnum(BACnetProperty property, Type enumType)
        {
            this.property = property;

            GUIhelp.SetupStandardForm(this, "Change Property");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 140);

            Label labelObject = new Label { Location = new Point(12, 12), AutoSize = true, Text = property.parentBACnetObject + "   " + BACnetEnums.EnumToDescription(property.propertyID) };
            // DropDownList lets the user pick only listed members, so a written number is always
            // one of the enumeration's numbers.
            comboBoxValues = new ComboBox { Location = new Point(12, 40), Size = new Size(396, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            labelStatus = new Label { Location = new Point(12, 70), Size = new Size(396, 30) };
            Button buttonWrite = new Button { Text = "Write", Location = new Point(252, 105), Size = new Size(75, 23) };
            Button buttonClose = new Button { Text = "Close", Location = new Point(333, 105), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
            buttonWrite.Click += buttonWrite_Click;
            Controls.AddRange(new Control[] { labelObject, comboBoxValues, labelStatus, buttonWrite, buttonClose });
            AcceptButton = buttonWrite;
            CancelButton = buttonClose;

            // Each member's number is taken through Convert.ToUInt32 and paired with its
            // description for display.
            foreach (object value in Enum.GetValues(enumType))
                comboBoxValues.Items.Add(new EnumChoice(Convert.ToUInt32(value), BACnetEnums.EnumToDescription(value)));

            // Reading on Load keeps the constructor from talking to the device.
            Load += (sender, e) => ReadValue();
        }

        void ReadValue()
        {
            try
            {
                UseWaitCursor = true;
                RespType r = property.parentBACnetObject.ReadPropertyResp(property.propertyID.Value, -1, true, true);
                // A failed read returns before touching the selection, so whatever was selected
                // stays selected.
                if (!(r is RespTypeRead))
                {
                    labelStatus.Text = "Read failed: " + r;
                    return;
                }
                // If the device's number matches no member, the selection is left as it was; on
                // the first read that means nothing is selected and Write does nothing. If two
                // members share a number, the last one in the list ends up selected.
                uint current = r.GetBACnetDatatype().ToUInt();
                foreach (EnumChoice choice in comboBoxValues.Items)
                {
                    if (choice.value == current)
                        comboBoxValues.SelectedItem = choice;
                }
            }
            catch (Exception e)
            {
                labelStatus.Text = "Read failed: " + e.Message;
            }
            finally
            {
                UseWaitCursor = false;
            }
        }

        private void buttonWrite_Click(object sender, EventArgs e)
        {
            EnumChoice choice = comboBoxValues.SelectedItem as EnumChoice;
            // With no selection there is nothing to write, and no message is shown.
            if (choice == null)
                return;
            try
            {
                UseWaitCursor = true;
                // The chosen number is always sent wrapped as an enumerated datatype; only a
                // simple ack is reported as written, and any other response is shown by its text.
                RespType r = property.parentBACnetObject.WriteProperty(property.propertyID.Value, new BACnetDatatypeEnumerated(choice.value), null, -1, errorsTolerated: true);
                labelStatus.Text = (r is RespTypeSimpleAck) ? "Written." : "Write failed: " + r;
            }
            catch (Exception ex)
            {
                // Exceptions from the write go to the panic reporter, not the status line.
                Reports.MessagePanic("m2421 - Failing to write", ex);
            }
            finally
            {
                UseWaitCursor = false;
            }
            // The value is read back after every attempt so the selection shows what the device
            // now holds.
            ReadValue();
        }

        /// <summary>
        /// ToString shows the description followed by the number, so a member described as "X" with
        /// value 62 appears as "X (62)".
        /// </summary>
        class EnumChoice
        {
            public uint value;
            string text;

            public EnumChoice(uint value, string text)
            {
                this.value = value;
                this.text = text;
            }

            public override string ToString()
            {
                return text + " (" + value + ")";
            }
        }
    }
}
