namespace BACnetLibrary
{
    /// <summary>
    /// Base of the properties whose datatype is REAL, and the property for those without a class of their own.
    /// </summary>
    public class BACnetPropertyTypeReal : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public BACnetPropertyTypeReal()
        {
        }

        public BACnetPropertyTypeReal(PROPERTY_ID pid) : base(pid)
        {
        }
    }
}
