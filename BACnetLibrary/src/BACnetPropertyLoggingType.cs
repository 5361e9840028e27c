/*
 * Logging_Type is an enumerated property whose decoding is handled by the enum base class. This
 * class adds a readable name for the value.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Logging_Type, of type BACnetLoggingType (enumerated)
    /// </summary>
    public class BACnetPropertyLoggingType : BACnetPropertyTypeEnum, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.LOGGING_TYPE; }
        }

        public BACnetPropertyLoggingType(BuildBuffer bbuf)
            : base(bbuf)
        {
        }

        public override string ToString()
        {
            // Converts the stored enumerated value to an int and casts it to BACnetLoggingType, so
            // the text comes from that type's ToString.
            return ((BACnetLoggingType)value.ToInt()).ToString();
        }
    }
}
