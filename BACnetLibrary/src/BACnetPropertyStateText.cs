/*
 * Holds the state-text property as an array of character strings.
 */
using Reporters;

namespace BACnetLibrary
{
    /// <summary>
    /// Also BinaryLightingOutputOff, On
    /// </summary>
    public class BACnetPropertyStateText : BACnetPropertyTypeStringArray
    {
        public override PROPERTY_ID? propertyID { get { return PROPERTY_ID.STATE_TEXT; } }

        /// <summary>
        /// Creates an empty holder with no values or size, to be filled in later.
        /// </summary>
        public BACnetPropertyStateText() : base()
        {
        }

        public BACnetPropertyStateText(BuildBuffer bbuf, uint? index) : base(bbuf, index)
        { }
    }
}
