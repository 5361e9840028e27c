/*
 * Reads BBMD_Foreign_Device_Table as a list: the BuildBuffer constructor defers to the base list
 * type, and DecodeOneListItem builds one BACnetFDTEntry from the buffer.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// BBMD_Foreign_Device_Table, a BACnetLIST of BACnetFDTEntry
    /// </summary>
    public class BACnetPropertyBBMDForeignDeviceTable : BACnetPropertyTypeList, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.BBMD_FOREIGN_DEVICE_TABLE; }
        }

        public BACnetPropertyBBMDForeignDeviceTable(BuildBuffer bbuf)
            : base(bbuf)
        {
        }

        public override BACnetDatatype DecodeOneListItem(BuildBuffer bbuf)
        {
            return new BACnetFDTEntry(bbuf);
        }
    }
}
