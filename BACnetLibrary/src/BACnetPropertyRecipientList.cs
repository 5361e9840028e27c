/*
 * Decodes Recipient_List as a list in which DecodeOneListItem reads each item as a
 * BACnetDestination for the list base class. The parameterless constructor decodes nothing.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Recipient_List, a BACnetLIST of BACnetDestination
    /// </summary>
    public class BACnetPropertyRecipientList : BACnetPropertyTypeList, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.RECIPIENT_LIST; }
        }

        public BACnetPropertyRecipientList()
        {
        }

        public BACnetPropertyRecipientList(BuildBuffer bbuf)
            : base(bbuf)
        {
        }

        public override BACnetDatatype DecodeOneListItem(BuildBuffer bbuf)
        {
            return new BACnetDestination(bbuf);
        }
    }
}
