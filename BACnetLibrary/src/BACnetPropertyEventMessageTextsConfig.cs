/*
 * Holds event-message-texts-config as a string array. A null arrayindex reads all strings, 0 reads
 * the count, and any other index reads one string.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// 
    /// 135-2012, page 171
    /// </summary>
    public class BACnetPropertyEventMessageTextsConfig : BACnetPropertyTypeStringArray
    {
        public override PROPERTY_ID? propertyID { get { return PROPERTY_ID.EVENT_MESSAGE_TEXTS_CONFIG; } }

        public BACnetPropertyEventMessageTextsConfig(BuildBuffer bbuf, uint? arrayindex) : base(bbuf, arrayindex)
        { }

    }
}
