namespace BACnetLibrary
{
    /// <summary>
    /// Low_Limit: REAL for analog objects, INTEGER, Unsigned or Double for the integer, positive integer and large analog
    /// value objects, so the application tag decides the datatype
    /// </summary>
    public class BACnetPropertyLowLimit : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.LOW_LIMIT; }
        }

        public BACnetPropertyLowLimit()
        {
        }

        public BACnetPropertyLowLimit(BuildBuffer bbuf)
            : base(bbuf)
        {
        }

        public static BACnetPropertyLowLimit Factory(BACnetEnums.OBJECT_TYPE objectType, BACnetDatatype value, bool allowBadDatatype)
        {
            BACnetPropertyLowLimit newone = new BACnetPropertyLowLimit();
            newone.value = value;
            return newone;
        }
    }
}
