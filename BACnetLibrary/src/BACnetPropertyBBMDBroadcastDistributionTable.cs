/*
 * Reads BBMD_Broadcast_Distribution_Table as a list: the BuildBuffer constructor defers to the
 * base list type, and DecodeOneListItem builds one BACnetBDTEntry from the buffer's current
 * position.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// BBMD_Broadcast_Distribution_Table, a BACnetLIST of BACnetBDTEntry
    /// </summary>
    public class BACnetPropertyBBMDBroadcastDistributionTable : BACnetPropertyTypeList, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.BBMD_BROADCAST_DISTRIBUTION_TABLE; }
        }

        public BACnetPropertyBBMDBroadcastDistributionTable(BuildBuffer bbuf)
            : base(bbuf)
        {
        }

        public override BACnetDatatype DecodeOneListItem(BuildBuffer bbuf)
        {
            return new BACnetBDTEntry(bbuf);
        }
    }
}
