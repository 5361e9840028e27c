/*
 * Decodes Slave_Address_Binding as a list in which DecodeOneListItem reads each item as a
 * BACnetAddressBinding for the list base class. The parameterless constructor decodes nothing.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Slave_Address_Binding, a BACnetLIST of BACnetAddressBinding
    /// </summary>
    public class BACnetPropertySlaveAddressBinding : BACnetPropertyTypeList, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.SLAVE_ADDRESS_BINDING; }
        }

        public BACnetPropertySlaveAddressBinding()
        {
        }

        public BACnetPropertySlaveAddressBinding(BuildBuffer bbuf)
            : base(bbuf)
        {
        }

        public override BACnetDatatype DecodeOneListItem(BuildBuffer bbuf)
        {
            return new BACnetAddressBinding(bbuf);
        }
    }
}
