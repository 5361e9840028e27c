/*
 * Manual_Slave_Address_Binding is a list of address bindings. The list base class handles decoding
 * from the buffer, and the override below decodes one element at a time.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Manual_Slave_Address_Binding, a BACnetLIST of BACnetAddressBinding
    /// </summary>
    public class BACnetPropertyManualSlaveAddressBinding : BACnetPropertyTypeList, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.MANUAL_SLAVE_ADDRESS_BINDING; }
        }

        public BACnetPropertyManualSlaveAddressBinding()
        {
        }

        public BACnetPropertyManualSlaveAddressBinding(BuildBuffer bbuf)
            : base(bbuf)
        {
        }

        /// <summary>
        /// Each element is decoded as a BACnetAddressBinding through that type's buffer
        /// constructor.
        /// </summary>
        public override BACnetDatatype DecodeOneListItem(BuildBuffer bbuf)
        {
            return new BACnetAddressBinding(bbuf);
        }
    }
}
