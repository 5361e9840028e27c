/*
 * Decodes Time_Synchronization_Recipients as a list in which DecodeOneListItem reads each item as
 * a BACnetRecipient for the list base class. The parameterless constructor decodes nothing.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Time_Synchronization_Recipients, a BACnetLIST of BACnetRecipient
    /// </summary>
    public class BACnetPropertyTimeSynchronizationRecipients : BACnetPropertyTypeList, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.TIME_SYNCHRONIZATION_RECIPIENTS; }
        }

        public BACnetPropertyTimeSynchronizationRecipients()
        {
        }

        public BACnetPropertyTimeSynchronizationRecipients(BuildBuffer bbuf)
            : base(bbuf)
        {
        }

        public override BACnetDatatype DecodeOneListItem(BuildBuffer bbuf)
        {
            return new BACnetRecipient(bbuf);
        }
    }
}
