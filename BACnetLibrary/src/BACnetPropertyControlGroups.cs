/*
 * Represents the control groups property as an array decoded by the base class, with an optional
 * array index, where each item is read as an unsigned 32-bit datatype.
 */
namespace BACnetLibrary
{
    public class BACnetPropertyControlGroups : BACnetPropertyTypeArray
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.CONTROL_GROUPS; }
        }
        public BACnetPropertyControlGroups(BuildBuffer bbuf, uint? arrayIndex)
            :
            base(bbuf, arrayIndex)
        {
        }

        protected override BACnetDatatype DecodeOneArrayItem(BuildBuffer bbuf)
        {
            return new BACnetDatatypeUnsigned32(bbuf);
        }
    }
}
