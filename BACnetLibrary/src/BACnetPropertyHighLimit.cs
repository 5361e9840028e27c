namespace BACnetLibrary
{
    /// <summary>
    /// High_Limit: REAL for analog objects, INTEGER, Unsigned or Double for the integer, positive integer and large analog
    /// value objects, so the application tag decides the datatype
    /// </summary>
    public class BACnetPropertyHighLimit : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.HIGH_LIMIT; }
        }

        public BACnetPropertyHighLimit()
        {
        }

        public BACnetPropertyHighLimit(BuildBuffer bbuf)
            : base(bbuf)
        {
        }

        public static BACnetPropertyHighLimit Factory(BACnetEnums.OBJECT_TYPE objectType, BACnetDatatype value, bool allowBadDatatype)
        {
            BACnetPropertyHighLimit newone = new BACnetPropertyHighLimit();
            newone.value = value;
            return newone;
        }
    }
}
