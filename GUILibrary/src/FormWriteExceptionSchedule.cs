/*
 * Edits a schedule object's exception schedule: lists the special events read from the device,
 * removes the selected one, or adds one for a single date with one time and value at a priority
 * (1 to 16). Write sends the whole list back and reads it again. A new value is converted from
 * text to the datatype of the schedule's default value (a real when that cannot be read).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BACnetLibrary;
using BaseLibrary;
using Reporters;

namespace GUILibrary
{
    public class FormWriteExceptionSchedule : Form
    {
        BACnetObject schedule;
        /// <summary>
        /// The working copy of the exception schedule: Remove and Add change only this list and the
        /// list box, and nothing reaches the device until Write sends the whole list.
        /// </summary>
        List<BACnetSpecialEvent> events = new List<BACnetSpecialEvent>();
        ListBox listBoxEvents;
        DateTimePicker pickerDate, pickerTime;
        TextBox textBoxValue;
        NumericUpDown numericPriority;
        Label labelStatus;

        public FormWriteExceptionSchedule(BACnetObject schedule)
        {
            this.schedule = schedule;

            GUIhelp.SetupStandardForm(this, "Exception Schedule of " + schedule);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(520, 330);

            listBoxEvents = new ListBox { Location = new Point(12, 12), Size = new Size(496, 160), HorizontalScrollbar = true };
            Button buttonRemove = new Button { Text = "Remove", Location = new Point(433, 178), Size = new Size(75, 23) };
            pickerDate = new DateTimePicker { Location = new Point(12, 215), Size = new Size(130, 20), Format = DateTimePickerFormat.Short };
            pickerTime = new DateTimePicker { Location = new Point(148, 215), Size = new Size(90, 20), Format = DateTimePickerFormat.Time, ShowUpDown = true };
            textBoxValue = new TextBox { Location = new Point(244, 215), Size = new Size(100, 20) };
            // Priority is held to the range 1 to 16 and starts at 16.
            numericPriority = new NumericUpDown { Location = new Point(350, 215), Size = new Size(50, 20), Minimum = 1, Maximum = 16, Value = 16 };
            Button buttonAdd = new Button { Text = "Add", Location = new Point(433, 213), Size = new Size(75, 23) };
            Label labelAdd = new Label { Location = new Point(12, 240), AutoSize = true, Text = "Date, time, value, priority" };
            labelStatus = new Label { Location = new Point(12, 265), Size = new Size(496, 26) };
            Button buttonWrite = new Button { Text = "Write", Location = new Point(352, 297), Size = new Size(75, 23) };
            Button buttonClose = new Button { Text = "Close", Location = new Point(433, 297), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
            buttonRemove.Click += buttonRemove_Click;
            buttonAdd.Click += buttonAdd_Click;
            buttonWrite.Click += buttonWrite_Click;
            Controls.AddRange(new Control[] { listBoxEvents, buttonRemove, pickerDate, pickerTime, textBoxValue, numericPriority, buttonAdd, labelAdd, labelStatus, buttonWrite, buttonClose });
            CancelButton = buttonClose;

            // The first read runs on Load, not in the constructor, so building the dialog sends
            // nothing to the device.
            Load += (sender, e) => ReadEvents();
        }

        void ReadEvents()
        {
            try
            {
                UseWaitCursor = true;
                // The list is emptied before reading, so a failed read leaves it empty rather than
                // holding the earlier entries.
                events.Clear();
                RespType r = schedule.ReadPropertyResp(PROPERTY_ID.EXCEPTION_SCHEDULE, -1, true, true);
                if (r is RespTypeRead)
                {
                    BACnetPropertyTypeArray array = r.GetBACnetProperty() as BACnetPropertyTypeArray;
                    // A missing array or value list adds nothing, and elements that are not
                    // special events are dropped.
                    if (array?.values != null)
                        foreach (BACnetDatatype d in array.values)
                            if (d is BACnetSpecialEvent) events.Add((BACnetSpecialEvent)d);
                }
                else
                    labelStatus.Text = "Read failed: " + r;
                // ShowEvents runs after a failed read too, so the list box then shows the empty
                // list beside the failure message.
                ShowEvents();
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

        void ShowEvents()
        {
            // Rebuilding from scratch keeps the list box items matched one-to-one, in the same
            // order, with events.
            listBoxEvents.Items.Clear();
            foreach (BACnetSpecialEvent se in events)
                listBoxEvents.Items.Add(se.ToString());
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            // With nothing selected, Remove does nothing.
            if (listBoxEvents.SelectedIndex < 0)
                return;
            // Because of that matching, the selected list box index is also the entry's index in
            // events.
            events.RemoveAt(listBoxEvents.SelectedIndex);
            ShowEvents();
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            BACnetPrimitiveDatatype value = null;
            try
            {
                // The schedule's default value is read again on every Add and serves only as a
                // pattern for converting the text to its datatype; when the read fails or the
                // value is not a primitive datatype, a real 0.0 is used as the pattern, so the
                // text is converted as a real.
                RespType r = schedule.ReadPropertyResp(PROPERTY_ID.SCHEDULE_DEFAULT, -1, true, true);
                BACnetDatatype pattern = (r is RespTypeRead) ? r.GetBACnetDatatype() : null;
                if (!(pattern is BACnetPrimitiveDatatype))
                    pattern = new BACnetDatatypeReal(0.0);
                // A conversion that throws, returns null or yields a non-primitive datatype leaves
                // value null, which leads to the message below.
                value = pattern.StringToDatatype(textBoxValue.Text) as BACnetPrimitiveDatatype;
            }
            catch (Exception)
            {
            }
            if (value == null)
            {
                labelStatus.Text = "\"" + textBoxValue.Text + "\" is not a valid value for this schedule.";
                return;
            }
            // The new entry covers a single calendar date from the date picker and holds one
            // time-value pair from the time picker and the converted value, at the chosen
            // priority; it is appended at the end of the list.
            events.Add(new BACnetSpecialEvent(new BACnetCalendarEntryDate(new BACnetDate(pickerDate.Value)),
                new List<BACnetTimeValue> { new BACnetTimeValue(new BACnetTime(pickerTime.Value), value) }, (int)numericPriority.Value));
            ShowEvents();
            labelStatus.Text = "Added; Write sends the list to the device.";
        }

        private void buttonWrite_Click(object sender, EventArgs e)
        {
            try
            {
                UseWaitCursor = true;
                // The whole working list is sent in one write as the property's new value, so it
                // carries exactly what the list box shows.
                RespType r = schedule.WriteProperty(PROPERTY_ID.EXCEPTION_SCHEDULE, new BACnetSpecialEventList(events), null, -1, errorsTolerated: true);
                labelStatus.Text = (r is RespTypeSimpleAck) ? "Written." : "Write failed: " + r;
            }
            catch (Exception ex)
            {
                // Write exceptions go to the panic reporter, and the status line keeps its
                // previous text.
                Reports.MessagePanic("m2422 - Failing to write", ex);
            }
            finally
            {
                UseWaitCursor = false;
            }
            // Success is recognised by the exact status text set above, so the list is read back
            // only after a simple ack; after a failure the edited list stays as it is for another
            // try.
            if (labelStatus.Text == "Written.")
                ReadEvents();
        }
    }
}
