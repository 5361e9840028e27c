/*
 * Decodes UTC_Time_Synchronization_Recipients as a list in which DecodeOneListItem reads each item
 * as a BACnetRecipient for the list base class. The only constructor takes a buffer.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// UTC_Time_Synchronization_Recipients, a BACnetLIST of BACnetRecipient
    /// </summary>
    public class BACnetPropertyUTCTimeSynchronizationRecipients : BACnetPropertyTypeList, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.UTC_TIME_SYNCHRONIZATION_RECIPIENTS; }
        }

        public BACnetPropertyUTCTimeSynchronizationRecipients(BuildBuffer bbuf)
            : base(bbuf)
        {
        }

        public override BACnetDatatype DecodeOneListItem(BuildBuffer bbuf)
        {
            return new BACnetRecipient(bbuf);
        }
    }
}
