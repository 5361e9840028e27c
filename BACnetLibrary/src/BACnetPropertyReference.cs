/*
 * BACnetPropertyReference: a property identifier [0] and an optional array index [1], as used
 * in ReadPropertyMultiple and SubscribeCOVProperty.
 */
namespace BACnetLibrary
{
    public class BACnetPropertyReference
    {
        public PROPERTY_ID propertyID;
        public int? index;

        public BACnetPropertyReference(PROPERTY_ID propertyID)
        {
            this.propertyID = propertyID;
        }

        public BACnetPropertyReference(BuildBuffer bbuf)
        {
            propertyID = (PROPERTY_ID)bbuf.DecodeContextTagEnum(0);
            if (bbuf.CheckContext(1))       // not the closing tag [1] of a ReadAccessSpecification
                index = checked((int)bbuf.DecodeContextTagUInt(1));
        }

        public void Encode(BuildBuffer bbuf)
        {
            bbuf.EncodeContextTag(0, propertyID);
            if (index.HasValue)
                bbuf.EncodeContextTag(1, checked((uint)index.Value));
        }

        public override string ToString()
        {
            string s = BACnetEnums.EnumToDescription(propertyID);
            if (index.HasValue)
                s += "[" + index.Value + "]";
            return s;
        }
    }
}
