namespace BACnetLibrary
{
    /// <summary>
    /// Base of the properties whose datatype is ENUMERATED. The value is a BACnetDatatypeEnumerated.
    /// </summary>
    public class BACnetPropertyTypeEnum : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public uint uintValue
        {
            get { return value.ToUInt(); }
        }

        public BACnetPropertyTypeEnum()
        {
        }

        public BACnetPropertyTypeEnum(uint enumValue)
        {
            value = new BACnetDatatypeEnumerated(enumValue);
        }

        public BACnetPropertyTypeEnum(PROPERTY_ID pid) : base(pid)
        {
        }

        public BACnetPropertyTypeEnum(BACnetProperty orig) : base(orig)
        {
        }

        public BACnetPropertyTypeEnum(BuildBuffer bbuf)
        {
            value = new BACnetDatatypeEnumerated(bbuf);
        }

        /// <summary>
        /// Decodes the enumeration under a context tag
        /// </summary>
        public BACnetPropertyTypeEnum(BuildBuffer bbuf, int contextTag)
        {
            value = new BACnetDatatypeEnumerated(bbuf, (uint)contextTag);
        }
    }
}
