namespace BACnetLibrary
{
    /// <summary>
    /// Deadband: REAL for analog objects, INTEGER, Unsigned or Double for the integer, positive integer and large analog
    /// value objects, so the application tag decides the datatype
    /// </summary>
    public class BACnetPropertyDeadband : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.DEADBAND; }
        }

        public BACnetPropertyDeadband()
        {
        }

        public BACnetPropertyDeadband(BuildBuffer bbuf)
            : base(bbuf)
        {
        }

        public static BACnetPropertyDeadband Factory(BACnetEnums.OBJECT_TYPE objectType, BACnetDatatype value, bool allowBadDatatype)
        {
            BACnetPropertyDeadband newone = new BACnetPropertyDeadband();
            newone.value = value;
            return newone;
        }
    }
}
