namespace BACnetLibrary
{
    /// <summary>
    /// Fault_Values, a BACnetLIST of the object's present value datatype (Unsigned for multi-state objects,
    /// BACnetLifeSafetyState for life safety objects, ...), decoded by application tag
    /// </summary>
    public class BACnetPropertyFaultValues : BACnetPropertyTypeList, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.FAULT_VALUES; }
        }

        public BACnetPropertyFaultValues()
        {
        }

        public BACnetPropertyFaultValues(BuildBuffer bbuf)
            : base(bbuf)
        {
        }
    }
}
