/*
 * Shows one controller object's out-of-service flag and present value and writes the user's edits
 * back to the device. For commandable objects it also shows the sixteen priority slots and the
 * relinquish default. Load works out COV support, lays out the priority rows, fills the fields
 * once through ReadAndPopulate, then starts a background loop that re-reads the same properties
 * about once a second. The key handlers and the loop share pvUnderFocus, and both the one-off fill
 * and the loop skip any box the user is editing, so typed text is not overwritten. A relinquish
 * write re-reads everything afterwards.
 */
using System;
using System.Collections.Generic;
using BACnetLibrary;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using static BACnetLibrary.BACnetEnums;
using BaseLibrary;
using Reporters;
using System.ComponentModel;

namespace GUILibrary
{
    public partial class FormWritePresentValue : Form
    {
        /// <summary>
        /// Layout positions in design units at 96 DPI; they are converted to screen pixels only
        /// through RescaleX and RescaleY when the priority rows are placed.
        /// </summary>
        internal int baseXloc, baseYloc, rowSpacing;
        internal static int labelOffset;
        public enum DeviceCap
        {
            /// <summary>
            /// GDI indices for logical pixels per inch, horizontally and vertically, passed to
            /// GetDeviceCaps.
            /// </summary>
            LOGPIXELSX = 88,
            LOGPIXELSY = 90
        }

        [DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        /// <summary>
        /// Static scale factors shared by every open instance of this dialog, recomputed by each
        /// constructor as screen DPI divided by 96, so 96 DPI gives 1.
        /// </summary>
        internal static float xFac, yFac;
        /// <summary>
        /// Adding 0.5 before truncation rounds a positive result to the nearest pixel, e.g. 115 at
        /// a factor of 1.25 gives 143.75 + 0.5, which truncates to 144.
        /// </summary>
        internal static int RescaleX(int xval)
        {
            return (int)((float)xval * xFac + 0.5);
        }
        internal static int RescaleY(int yval)
        {
            return (int)((float)yval * yFac + 0.5);
        }
        /// <summary>
        /// Set while the user types in the present-value box so the background loop pauses; cleared
        /// when the value is written by Return or the Set button.
        /// </summary>
        private bool pvUnderFocus=false;


        public BACnetLibrary.BACnetObject objectToWriteTo;
        internal BACnetLibrary.KnownProperty kp;
        /// <summary>
        /// One display row per priority slot, indexed like the priority array's values; created
        /// only for commandable objects.
        /// </summary>
        internal  List<PriorityArrayDisplay> tblist;
        internal BACnetObjectIdentifier boid;

        public FormWritePresentValue(BACnetLibrary.BACnetObject bacnetObject)
        {
            InitializeComponent();
            // A Graphics for the whole desktop supplies the DPI values (DpiX/DpiY, the values
            // GetDeviceCaps gives, also where there is no gdi32, as under Mono).
            var g = Graphics.FromHwnd(IntPtr.Zero);
            float dpiY = g.DpiY;
            float dpiX = g.DpiX;
            xFac = dpiX / 96;
            yFac = dpiY / 96;
            baseXloc = 115;
            rowSpacing = 26;
            labelOffset = 110;

            objectToWriteTo = bacnetObject;
            labelObjectID.Text = bacnetObject.ToString();
            // Shows the object ID of the device that owns this object, not the object's own ID.
            labelDevice.Text = ((BACnetObject) bacnetObject.parentDevice.bacnetDeviceObject).propObjectID.ToString();

            textBoxValue.Focus();
            BaseLibrary.GUIhelp.SetupStandardForm(this, "Write Present Value");

            // Converts the Priority label's position back to design units so the rows below can be
            // laid out from it; with the designer's Y of 131 and a factor of 1 this gives 131.
            baseYloc = (int)(labelPri.Location.Y / yFac + 0.5);
        }

        private void buttonOkay_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void DeviceBrowserSetValue_Load(object sender, EventArgs e)
        {
            try
            {

                // COV support is cached on the object, so the device is asked whether it supports
                // SubscribeCOV only the first time any dialog opens for that object.
                if (!objectToWriteTo.supportsCOVforPV.HasValue)
                {
                    if (!objectToWriteTo.parentDevice.ConfirmProtocolServiceSupported(BACnetLibrary.APDUConfirmedService.CONFIRMED_SERVICE.SUBSCRIBE_COV))
                    {
                        objectToWriteTo.supportsCOVforPV = false;
                    } else objectToWriteTo.supportsCOVforPV = true;
                }
                // The COV checkbox starts disabled in the designer and is enabled only when
                // subscription is supported.
                if (objectToWriteTo.supportsCOVforPV.Value)
                    checkBoxCOV.Enabled = true;

                // A null read result counts as not out of service.
                if (objectToWriteTo.ReadProperty(BACnetLibrary.PROPERTY_ID.OUT_OF_SERVICE)?.ToBool() ?? false)
                {
                    checkBoxOutOfService.Checked = true;
                    buttonPVset.Enabled = true;

                }
                else
                {
                    checkBoxOutOfService.Checked = false;
                    buttonPVset.Enabled = false;
                }
                if (objectToWriteTo.isCommandable())
                {
                    // Puts the value box one and a half rows above the priority label: 131 - 26 -
                    // 13 = 92 at a factor of 1.
                    int baseYLocAdj = baseYloc - (rowSpacing) - rowSpacing/2;
                    textBoxValue.Location = new Point(RescaleX(baseXloc), RescaleY(baseYLocAdj));
                    // The relinquish default row goes below the sixteen priority rows: 131 + 16 *
                    // 26 + 13 = 560 in design units.
                    textBoxRelinquishDefault.Location = new Point(RescaleX(baseXloc), RescaleY(baseYloc + 16 * rowSpacing + rowSpacing/2));
                    labelRD.Location = new Point(RescaleX(labelRD.Location.X), RescaleY(baseYloc + 16 * rowSpacing + rowSpacing/2 + 4));
                    buttonSetRelinquish.Location = new Point(RescaleX(baseXloc + 100), RescaleY(baseYloc + 16 * rowSpacing + rowSpacing/2));
                    buttonSetRelinquish.Size = new System.Drawing.Size(RescaleX(45), RescaleY(23));
                    tblist = new List<PriorityArrayDisplay>();
                    for (int i = 0; i < 16; i++)
                    {
                        // Each display is given the form and its slot index and is expected to
                        // place its own controls from the shared layout fields.
                        tblist.Add(new PriorityArrayDisplay(this, i));
                    }
                }
                else
                {
                    labelRD.Visible = false;
                    textBoxRelinquishDefault.Visible = false;
                    buttonSetRelinquish.Visible = false;
                    labelPri.Visible = false;
                    // Without priority rows the form loses 500 pixels of height and the Close
                    // button moves up by the same amount, from the designer's 639 to 139.
                    const int shrink = 500;

                    Size = new Size(Size.Width, Size.Height - shrink);

                    buttonOkay.Location = new Point(buttonOkay.Location.X, buttonOkay.Location.Y - shrink);
                    // For non-commandable objects the value can only be edited while the object is
                    // out of service.
                    textBoxValue.Enabled = checkBoxOutOfService.Checked;
                    buttonPVset.Enabled = checkBoxOutOfService.Checked;
                }
                ReadAndPopulate();

            }
            catch (Exception exception)
            {
                Reports.MessagePanic("m2233 - Failed to write " + exception);
            }
            // Binary-style objects set the relinquish default through the Active/Inactive picker
            // opened by clicking the text box, so the Set button is not needed.
            if (isBinaryStyle)
            {
                buttonSetRelinquish.Visible = false;
            }
            // The polling loop starts even if setup above failed, because the catch only reports
            // the error.
            backgroundWorkerUpdateValues.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the UI thread from Load and after a relinquish write, reading the out-of-service
        /// flag, present value, relinquish default and priority array in that order. Any error
        /// response ends the refresh early and leaves the later fields as they were.
        /// </summary>
        public void ReadAndPopulate()
        {

            // The previous cursor state is restored in the finally block, including on the early
            // returns.
            bool oldCursor = UseWaitCursor;
            UseWaitCursor = true;
            try
            {
                RespType r = objectToWriteTo.ReadPropertyResp(PROPERTY_ID.OUT_OF_SERVICE);
                if (r is RespTypeError) return;
                checkBoxOutOfService.Checked = r.GetBACnetDatatype().ToBool();

                buttonPVset.Enabled = checkBoxOutOfService.Checked;

                r = objectToWriteTo.ReadPropertyResp(PROPERTY_ID.PRESENT_VALUE);
                if (r is RespTypeError) return;

                // A box the user is editing keeps its text rather than being overwritten by the
                // device value.
                if (!textBoxValue.ContainsFocus && !(r is RespTypeError))
                    textBoxValue.Text = r.ToString();

                if (objectToWriteTo.isCommandable())
                {
                    r = objectToWriteTo.ReadPropertyResp(PROPERTY_ID.RELINQUISH_DEFAULT);
                    if (r is RespTypeError) return;

                    if (!textBoxRelinquishDefault.ContainsFocus && !(r is RespTypeError))
                        textBoxRelinquishDefault.Text = r.ToString();

                    r = objectToWriteTo.ReadPropertyResp(PROPERTY_ID.PRIORITY_ARRAY);
                    if (r is RespTypeError) return;
                    if (!(r is RespTypeError))
                    {
                        BACnetPropertyPriorityArray pa = r.GetBACnetProperty() as BACnetPropertyPriorityArray;

                        // If the device returns fewer than sixteen slots, the remaining rows keep
                        // their previous text.
                        for (int i = 0; i < 16; i++)
                        {
                            if (i < pa.values.Length && !tblist[i].tb.ContainsFocus)
                            {
                                // selective treatment for writable enumerations
                                if (pa.values[i] is BACnetDatatypeEnumerated && ((BACnetDatatypeEnumerated) pa.values[i])
                                        .ToInt() < 2)
                                {
                                    // Enumerated values 0 and 1 are shown as Inactive and Active,
                                    // while 2 or above fall through to the general ToString
                                    // branch.
                                    if (((BACnetDatatypeEnumerated)pa.values[i]).ToInt() == 1)
                                        tblist[i].tb.Text = "Active";
                                    else
                                        tblist[i].tb.Text = "Inactive";
                                }
                                else
                                    tblist[i].tb.Text = pa.values[i].ToString();
                            }
                        }
                    }
                } else if (objectToWriteTo is BO_BinaryValue || objectToWriteTo is BO_AnalogValue)
                {
                    textBoxValue.Enabled = true;
                    buttonPVset.Enabled = true;
                }



            }
            catch (Exception e)
            {
                Reports.MessagePanic("m2234 - Failed to read " + e);

            }
            finally { UseWaitCursor = oldCursor; }
        }
        private void buttonSetRelinquish_Click(object sender, EventArgs e)
        {
            WriteRelinquish();
        }
        /// <summary>
        /// Errors are reported instead of thrown; the wait cursor is turned off afterwards in every
        /// case.
        /// </summary>
        private void WritePV(string value)
        {
            try
            {
                UseWaitCursor = true;
                objectToWriteTo.WritePresentValue(value);

            }
            catch (Exception e)
            {
                Reports.MessagePanic("m2235 - Failing to write " + e);
            }
            finally
            {
                UseWaitCursor = false;
            }
        }
        private void WriteRelinquish()
        {


            try
            {
                UseWaitCursor = true;

                // The object type chooses the datatype written: real for analog, unsigned for
                // multi-state, and enumerated for binary. Text that cannot be converted throws,
                // and the catch below reports it.
                switch (objectToWriteTo.propObjectID.objectID.objectType)
                {
                    case BACnetEnums.OBJECT_TYPE.ANALOG_OUTPUT:
                    case BACnetEnums.OBJECT_TYPE.ANALOG_VALUE:
                        BACnetDatatypeReal r = new BACnetDatatypeReal(Convert.ToDouble(textBoxRelinquishDefault.Text));
                        objectToWriteTo.WriteProperty(PROPERTY_ID.RELINQUISH_DEFAULT, r);
                        break;
                    case BACnetEnums.OBJECT_TYPE.MULTI_STATE_OUTPUT:
                    case BACnetEnums.OBJECT_TYPE.MULTI_STATE_VALUE:
                        BACnetDatatypeUnsignedInt u =
                            new BACnetDatatypeUnsignedInt(checked((uint) (Convert.ToInt32(textBoxRelinquishDefault.Text))));


                        objectToWriteTo.WriteProperty(PROPERTY_ID.RELINQUISH_DEFAULT, u);
                        break;

                    case BACnetEnums.OBJECT_TYPE.BINARY_OUTPUT:
                    case BACnetEnums.OBJECT_TYPE.BINARY_VALUE:

                        BACnetDatatypeEnumerated e = PriorityArrayDisplay.WhatShouldWeWrite(textBoxRelinquishDefault.Text);
                        objectToWriteTo.WriteProperty(PROPERTY_ID.RELINQUISH_DEFAULT, e);
                        break;
                    default:
                        // Any other type is only reported, and the fields are still re-read below.
                        Reports.MessagePanic("m2236 - unknown object type");
                        break;

                }
                // Re-reading shows the value the device actually accepted.
                ReadAndPopulate();
            }
            catch (Exception exception)
            {
                Reports.MessagePanic("m2237 - Failing to write " + exception);
            }
            finally
            {
                UseWaitCursor = false;
            }
        }

        private void textBoxRelinquishDefault_Click(object sender, EventArgs e)
        {
            if (isBinaryStyle)
            {
                StringBuilder v = new StringBuilder(textBoxRelinquishDefault.Text);
                // The picker receives the current text in a StringBuilder, and the chosen value is
                // read back from it after the modal dialog closes.
                FormActiveInactive form = new FormActiveInactive(v);
                form.ShowDialog(this);   
               
                textBoxRelinquishDefault.Text = v.ToString();
                labelPV.Focus(); // to bring focus OUTSIDE the textbox so the text gets updated visibly
                WriteRelinquish();
            }
        }
        private void textBoxValue_Click(object sender, EventArgs e)
        {
            // The present value is picked this way only while the object is out of service.
            if (checkBoxOutOfService.Checked && isBinaryStyle)
            {
                StringBuilder v = new StringBuilder(textBoxValue.Text);
                FormActiveInactive form = new FormActiveInactive(v);
                form.ShowDialog(this);    // modal for consistency
                textBoxValue.Text = v.ToString();
                labelPV.Focus(); // to bring focus OUTSIDE the textbox so the text gets updated visibly
                WritePV(textBoxValue.Text);
            }
        }
        

        /// <summary>
        /// True for binary output, value and input objects, which are shown and written as
        /// Active/Inactive.
        /// </summary>
        public bool isBinaryStyle
        {
            get
            {
                if (objectToWriteTo.propObjectID.objectID.objectType == OBJECT_TYPE.BINARY_OUTPUT)
                    return true;
                if (objectToWriteTo.propObjectID.objectID.objectType == OBJECT_TYPE.BINARY_VALUE)
                    return true;
                if (objectToWriteTo.propObjectID.objectID.objectType == OBJECT_TYPE.BINARY_INPUT)
                    return true;
                return false;

            }
        }

        /// <summary>
        /// Runs on a worker thread until the form is closing, so every control update goes through
        /// the GUIhelp ct helpers and focus checks go through Invoke on the UI thread. Exceptions
        /// in one pass are swallowed and the loop tries again after its one-second sleep.
        /// </summary>
        private void backgroundWorkerUpdateValues_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!backgroundWorkerUpdateValues.CancellationPending)
            {


                // While the shared stopPolling flag is set, or the user is typing a present value,
                // the loop only waits in half-second steps.
                if (staticsForBACnetLibrary.stopPolling)
                {
                    Thread.Sleep(500);
                    continue; // do nothing, wait for a chance to complete           
                }

                if (pvUnderFocus)
                {
                    Thread.Sleep(500);
                    continue; // do nothing, wait for a chance to complete           
                }
                try
                {
                    RespType r;

                    // With COV subscribed, the out-of-service flag and present value are not
                    // polled: they show what the notifications stored in the object.
                    if (!checkBoxCOV.Checked)
                    {
                        r = objectToWriteTo.ReadPropertyResp(PROPERTY_ID.OUT_OF_SERVICE);
                        if (!(r is RespTypeError))
                            GUIhelp.ctSetCheckBox(checkBoxOutOfService, r.GetBACnetDatatype().ToBool());
                    }
                    else if (objectToWriteTo.FindProperty(PROPERTY_ID.STATUS_FLAGS) is BACnetProperty flags)
                        GUIhelp.ctSetCheckBox(checkBoxOutOfService, flags.GetBACnetApplicationData().ToBool(3));    // bit 3: out-of-service

                    if (!checkBoxCOV.Checked)
                    {
                        r = objectToWriteTo.ReadPropertyResp(PROPERTY_ID.PRESENT_VALUE);
                        if (!(r is RespTypeError))
                            GUIhelp.ctSetControlText(textBoxValue, r.ToString());
                    }
                    else if (objectToWriteTo.FindProperty(PROPERTY_ID.PRESENT_VALUE) is BACnetProperty pv)
                        GUIhelp.ctSetControlText(textBoxValue, pv.ToString());

                    if (objectToWriteTo.isCommandable())
                    {
                        r = objectToWriteTo.ReadPropertyResp(PROPERTY_ID.RELINQUISH_DEFAULT);
                        if (!(r is RespTypeError))
                        {
                    // Focus must be read on the UI thread, so the check is run through Invoke.
                    Func<bool> del1 = () => { return textBoxRelinquishDefault.Focused; };
                            if (!(bool) this.Invoke(del1))
                                GUIhelp.ctSetControlText(textBoxRelinquishDefault, r.ToString());
                        }

                        r = objectToWriteTo.ReadPropertyResp(PROPERTY_ID.PRIORITY_ARRAY);
                        if (!(r is RespTypeError))
                        {
                            BACnetPropertyPriorityArray pa = r.GetBACnetProperty() as BACnetPropertyPriorityArray;

                            for (int i = 0; i < 16; i++)
                            {
                                if (i < pa.values.Length )
                                {
                                    // Invoke runs the delegate before the loop moves on, so the
                                    // captured i is always the current slot.
                                    Func<bool> del2 = () => { return tblist[i].tb.Focused; };
                                    // selective treatment for writable enumerations
                                    if (pa.values[i] is BACnetDatatypeEnumerated && pa.values[i].ToInt() < 2)
                                    {
                                        // The user is typing in this slot, so its text is left
                                        // alone.
                                        if ((bool) this.Invoke(del2))
                                        {
                                            continue; // don't interfere unless user is in control
                                        }
                                        if (((BACnetDatatypeEnumerated) pa.values[i]).ToInt() == 1)
                                            GUIhelp.ctSetControlText(tblist[i].tb, "Active");
                                        else
                                            GUIhelp.ctSetControlText(tblist[i].tb, "Inactive");

                                    }
                                    else
                                    {
                                        if (!(bool) this.Invoke(del2))
                                        {
                                            // Refreshed slots are drawn in black; a focused slot
                                            // is not refreshed and turns red to show it is not the
                                            // device value.
                                            GUIhelp.ctSetForeColor(tblist[i].tb, Color.Black);
                                            GUIhelp.ctSetControlText(tblist[i].tb, pa.values[i].ToString());
                                        } else
                                            GUIhelp.ctSetForeColor(tblist[i].tb,Color.Red);
                                    }
                                    
                                }
                            }
                        }
                    }

                }
                catch (Exception)
                {
                }
                Thread.Sleep(1000); // this has to be outside of the stopPolling (the do-nothing) section
            }

        }

        private void FormWriteValue_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only requests a stop; the loop sees CancellationPending on its next check, up to
            // about a second later.
            backgroundWorkerUpdateValues.CancelAsync();
        }

        private void checkBoxCOV_Click(object sender, EventArgs e)
        {
            // While subscribed, the polling loop stops reading the out-of-service flag and present
            // value and shows what the notifications store in the object instead.
            try
            {
                if (checkBoxCOV.Checked)
                    objectToWriteTo.SubscribeCOV();
                else
                    objectToWriteTo.UnsubscribeCOV();
            }
            catch (Exception exception)
            {
                Reports.MessagePanic("m2238", exception);
            }
        }

        private void checkBoxOutOfService_Click(object sender, EventArgs e)
        {
            try
            {
                // Click is raised after the checkbox has toggled, so Checked is the state the user
                // just chose. Value entry is then allowed only while the object is out of service.
                objectToWriteTo.WriteProperty(PROPERTY_ID.OUT_OF_SERVICE, checkBoxOutOfService.Checked);
                textBoxValue.Enabled = checkBoxOutOfService.Checked;
                buttonPVset.Enabled = checkBoxOutOfService.Checked;
             
            }
            catch (Exception exception)
            {
                Reports.MessagePanic("m2239",  exception);
            }
            
            
            
        }

        /// <summary>
        /// Return writes the typed value and resumes polling; any other key marks the value as
        /// being edited, which pauses polling.
        /// </summary>
        private void textBoxValue_KeyDown(object sender, KeyEventArgs e)
        {
            ActiveControl = textBoxValue;

            if (e.KeyCode == Keys.Return)
            {
                textBoxValue.Focus();
                WritePV(textBoxValue.Text);
                pvUnderFocus = false;
            } else
                pvUnderFocus = true;
        }

        /// <summary>
        /// Logs each key and whether it counts as an input key to the console; nothing else is
        /// changed.
        /// </summary>
        private void textBoxValue_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
           
            bool isInputKey = e.IsInputKey;
            Console.WriteLine(e.KeyData.ToString() + " " +isInputKey.ToString());
        }

        /// <summary>
        /// Writes the typed text as the present value and lets the background loop resume polling.
        /// </summary>
        private void buttonPVset_Click(object sender, EventArgs e)
        {

                WritePV(textBoxValue.Text);
                pvUnderFocus = false;

        }


    }
}
