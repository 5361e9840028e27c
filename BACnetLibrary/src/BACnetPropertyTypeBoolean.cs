namespace BACnetLibrary
{
    /// <summary>
    /// Base of the properties whose datatype is BOOLEAN, and the property for those without a class of their own.
    /// </summary>
    public class BACnetPropertyTypeBoolean : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public BACnetPropertyTypeBoolean()
        {
        }

        public BACnetPropertyTypeBoolean(bool flag)
        {
            value = new BACnetDatatypeBoolean(flag);
        }

        public BACnetPropertyTypeBoolean(PROPERTY_ID pid) : base(pid)
        {
        }

        public BACnetPropertyTypeBoolean(BuildBuffer bbuf)
        {
            value = new BACnetDatatypeBoolean(bbuf);
        }

        public BACnetPropertyTypeBoolean(PROPERTY_ID pid, BuildBuffer bbuf) : base(pid)
        {
            value = new BACnetDatatypeBoolean(bbuf);
        }
    }
}
