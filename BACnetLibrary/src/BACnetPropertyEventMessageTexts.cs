/*
 * Holds the event-message-texts property as an array of character strings, which the shared
 * string-array base decodes and indexes.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// 
    /// 135-2012, page 171
    /// </summary>
    public class BACnetPropertyEventMessageTexts : BACnetPropertyTypeStringArray
    {
        public override PROPERTY_ID? propertyID { get { return PROPERTY_ID.EVENT_MESSAGE_TEXTS; } }

        public BACnetPropertyEventMessageTexts(BuildBuffer bbuf, uint? arrayindex) : base(bbuf, arrayindex)
        { }
    }
}
