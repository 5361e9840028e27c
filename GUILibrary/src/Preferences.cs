/*
 * What ListViewNonFlicker saves of a list view, as XML in the user's application data folder: the
 * width of each column, found again by the column's text.
 */
using System.Collections.Generic;

namespace GUILibrary
{
    public class Preferences
    {
        public List<ColumnDetails> columnDetails = new List<ColumnDetails>();
    }

    public class ColumnDetails
    {
        public int width;
        public string text;

        public ColumnDetails()      // for XML serialization
        {
        }

        public ColumnDetails(int width, string text)
        {
            this.width = width;
            this.text = text;
        }
    }
}
