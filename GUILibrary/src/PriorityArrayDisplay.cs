/*
 * One row of the priority array editor on a FormWritePresentValue. Each row has a numbered label
 * and a text box, and every row except row index 5 also gets Set and Relinquish buttons, all
 * placed by the row index. Set converts the box's text according to the object's type and writes
 * it as the present value at priority index + 1. Relinquish writes Null at that priority. On a
 * binary-style form, typing is replaced by an Active/Inactive chooser that writes an enumerated
 * value. Every action ends with the form's ReadAndPopulate, which redraws the rows from the
 * device.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using BACnetLibrary;
using Reporters;

namespace GUILibrary
{
    class PriorityArrayDisplay
    {
        // Important pointers
        internal TextBox tb;
        internal Label lb;

        internal Button btSet;
        internal Button btRelinquish;

        /// <summary>
        /// Zero-based row number. BACnet priorities start at 1, so every write uses index + 1, and
        /// the label shows it.
        /// </summary>
        private int index;
        private FormWritePresentValue setvalForm;

        // methods now
        private void ourSetButtonClick(object sender, EventArgs e)
        {
            // Binary-style forms take Active/Inactive through a chooser instead of a typed number.
            if (setvalForm.isBinaryStyle == true)
            {
                // This is a binary style outcome and a different style of window should be invoked
                ChooseAndWriteBinary(setvalForm, tb, index + 1);
            }
            else
            {
                try
                {
                    setvalForm.UseWaitCursor = true;
                    // The object's type decides how the text is converted. Types that are not
                    // listed write nothing, but the form is still re-read.
                    switch (setvalForm.objectToWriteTo.propObjectID.objectID.objectType)
                    {
                        case BACnetEnums.OBJECT_TYPE.ANALOG_OUTPUT:
                        case BACnetEnums.OBJECT_TYPE.ANALOG_VALUE:
                            BACnetDatatypeReal bdr = new BACnetDatatypeReal(Convert.ToDouble(tb.Text));
                            setvalForm.objectToWriteTo.WriteProperty(PROPERTY_ID.PRESENT_VALUE, bdr, index + 1, -1, false, false, 3u);
                            break;
                        case BACnetEnums.OBJECT_TYPE.MULTI_STATE_OUTPUT:
                        case BACnetEnums.OBJECT_TYPE.MULTI_STATE_VALUE:
                            // The checked cast rejects negative numbers. "-1" passes ToInt32 but
                            // overflows the uint cast, so it ends in "Bad Format" as well.
                            BACnetDatatypeUnsignedInt bdui = new BACnetDatatypeUnsignedInt(checked((uint)Convert.ToInt32(tb.Text)));
                            setvalForm.objectToWriteTo.WriteProperty(PROPERTY_ID.PRESENT_VALUE, bdui, index + 1, -1, false, false, 3u);
                            break;
                        case BACnetEnums.OBJECT_TYPE.BINARY_OUTPUT:
                        case BACnetEnums.OBJECT_TYPE.BINARY_VALUE:
                            // The problem with this is the text is written as active/inactive and to write a value it must be a 1 (or 2..)
                            break;
                    }    
                }
                catch
                {
                    // This catch also takes any exception thrown by WriteProperty, so a failed
                    // write shows the same text as bad input.
                    tb.Text = "Bad Format";
                }
                
            }
            // The form is re-read after every attempt, successful or not.
            setvalForm.ReadAndPopulate();
            setvalForm.UseWaitCursor = false;
        }

        // This method is used for the special editing of binaries
        private static void ChooseAndWriteBinary(FormWritePresentValue parentForm, TextBox tbLocal, int priArrayIndex)
        {
            // The chooser edits this shared StringBuilder. The box then takes whatever the builder
            // holds after the dialog closes.
            StringBuilder builder = new StringBuilder(tbLocal.Text);
            FormActiveInactive fai = new FormActiveInactive(builder);
            fai.ShowDialog(parentForm);
            tbLocal.Text = builder.ToString();
            parentForm.UseWaitCursor = true;

            // What to do with this
            BACnetDatatypeEnumerated bde = WhatShouldWeWrite(tbLocal.Text);
            // A null result means the text was neither "Active" nor "Inactive". In that case
            // nothing is written, but the form is still re-read.
            if (bde != null)
            {
                parentForm.objectToWriteTo.WriteProperty(PROPERTY_ID.PRESENT_VALUE, bde, priArrayIndex, -1, true, true, 3u);
            }
            parentForm.ReadAndPopulate();
            parentForm.UseWaitCursor = false;
        }
      

        /// <summary>
        /// Exact, case-sensitive match. For example, "active" or "Active " gives null.
        /// </summary>
        internal static BACnetDatatypeEnumerated WhatShouldWeWrite(string value)
        {
            BACnetDatatypeEnumerated yes = null;
            if (value.Equals("Active") == true)
            {
                yes = new BACnetDatatypeBinaryPV(true);
            }
            else if (value.Equals("Inactive") == true)
            {
                yes = new BACnetDatatypeBinaryPV(false);
            }
            return yes;
        }

        // methods now
        private void ourRelinquishButtonClick(object sender, EventArgs e)
        {
            try
            {
                setvalForm.UseWaitCursor = true;
                // Writing Null to a priority slot relinquishes that slot in BACnet, so a lower
                // priority or the default value takes over.
                setvalForm.objectToWriteTo.WriteProperty(PROPERTY_ID.PRESENT_VALUE, new BACnetDatatypeNull(), index + 1, -1, false, false, 3u);
                setvalForm.ReadAndPopulate();
            }
            catch (Exception eeee)
            {
                // Write or re-read failures are reported through Reports.MessagePanic instead of
                // being shown in the box. The finally block still clears the wait cursor.
                Reports.MessagePanic("m2241 - Failing to write " + eeee.ToString());
            }
            finally
            {
                setvalForm.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// On a binary-style form, clicking the box opens the chooser and writes at once. Otherwise
        /// the whole text is selected so typing replaces it.
        /// </summary>
        private void textBoxSetClicked(object sender, EventArgs e)
        {
            // This might not be the favorite way for anyone to use this
            if (setvalForm.isBinaryStyle == true)
            {
                ChooseAndWriteBinary(setvalForm, tb, index + 1);
            }
            else
            {
                tb.Focus();
                tb.SelectAll();
            }
        }

        /// <summary>
        /// Positions come from the form's base point and the row. For example, with baseYloc 40 and
        /// index 2, Yspot is 40 + 50 - 1 = 89. The label then sits at 91 and the box at 89, before
        /// RescaleY is applied.
        /// </summary>
        internal PriorityArrayDisplay(FormWritePresentValue f, int index)
        {
            // Now start the activities to behold
            setvalForm = f;

            // Now set the true Y spot
            int Yspot = f.baseYloc + (index * 25) - 1;

            this.index = index;

            // First is the label
            lb = new Label();
            // The label starts 20 pixels left of the box, which sits at baseXloc.
            lb.Location = new Point(FormWritePresentValue.RescaleX(f.baseXloc - 20), FormWritePresentValue.RescaleY(Yspot + 2));
            lb.Size = new Size(FormWritePresentValue.RescaleX(38), FormWritePresentValue.RescaleY(13));
            lb.AutoSize = true;     // like the designer's labels; a fixed 13-pixel height hides the text under Mono
            lb.Text = (index + 1).ToString();

            // Now create the text box

            tb = new TextBox();
            tb.Location = new Point(FormWritePresentValue.RescaleX(f.baseXloc), FormWritePresentValue.RescaleY(Yspot));
            tb.Size = new Size(FormWritePresentValue.RescaleX(88), FormWritePresentValue.RescaleY(20));

            // Now we add in our special text method if necc.
            tb.Click += new EventHandler(textBoxSetClicked);

            // Add to our form
            f.Controls.Add(tb);
            f.Controls.Add(lb);

            // Make a set button..
            if (index != 5)
            {
                // Binary-style forms get no Set button, because the chooser opened from the box
                // does the writing.
                if (f.isBinaryStyle == false)
                {
                    btSet = new Button();
                    btSet.Text = "Set";
                    btSet.Location = new Point(FormWritePresentValue.RescaleX(f.baseXloc + 100), FormWritePresentValue.RescaleY(Yspot));
                    btSet.Size = new Size(FormWritePresentValue.RescaleX(45), FormWritePresentValue.RescaleY(23));
                    btSet.UseVisualStyleBackColor = true;
                    btSet.Click += new System.EventHandler(ourSetButtonClick);
                }
                btRelinquish = new Button();
                btRelinquish.Text = "Relinquish";
                // The Relinquish button is placed one pixel above the Set button and the box.
                btRelinquish.Location = new Point(FormWritePresentValue.RescaleX(f.baseXloc + 150), FormWritePresentValue.RescaleY(Yspot - 1));
                btRelinquish.Size = new Size(FormWritePresentValue.RescaleX(75), FormWritePresentValue.RescaleY(23));
                btRelinquish.UseVisualStyleBackColor = true;
                btRelinquish.Click += new System.EventHandler(ourRelinquishButtonClick);

                f.Controls.Add(btSet);
                f.Controls.Add(btRelinquish);
            }
            else
            {
                // Row index 5 (priority 6) gets no buttons, and its box is disabled, so it is
                // display only.
                tb.Enabled = false;
            }
        }

        
    }
}
