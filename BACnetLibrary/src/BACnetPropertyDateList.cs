/*
 * Models Date_List as a list property. The buffer constructor hands decoding to the list base
 * class, and the override below supplies the per-item decoder, which produces calendar entries.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Date_List, a BACnetLIST of BACnetCalendarEntry
    /// </summary>
    public class BACnetPropertyDateList : BACnetPropertyTypeList, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.DATE_LIST; }
        }

        public BACnetPropertyDateList()
        {
        }

        public BACnetPropertyDateList(BuildBuffer bbuf)
            : base(bbuf)
        {
        }

        /// <summary>
        /// Decodes one element of the list. The calendar entry factory chooses the concrete entry
        /// type from what it reads in the buffer.
        /// </summary>
        public override BACnetDatatype DecodeOneListItem(BuildBuffer bbuf)
        {
            return BACnetCalendarEntry.Factory(bbuf);
        }
    }
}
