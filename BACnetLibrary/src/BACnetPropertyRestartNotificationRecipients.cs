/*
 * Decodes Restart_Notification_Recipients as a list in which DecodeOneListItem reads each item as
 * a BACnetRecipient for the list base class. The only constructor takes a buffer.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Restart_Notification_Recipients, a BACnetLIST of BACnetRecipient
    /// </summary>
    public class BACnetPropertyRestartNotificationRecipients : BACnetPropertyTypeList, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.RESTART_NOTIFICATION_RECIPIENTS; }
        }

        public BACnetPropertyRestartNotificationRecipients(BuildBuffer bbuf)
            : base(bbuf)
        {
        }

        public override BACnetDatatype DecodeOneListItem(BuildBuffer bbuf)
        {
            return new BACnetRecipient(bbuf);
        }
    }
}
