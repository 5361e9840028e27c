/*
 * Object_Type stores the object type as an enumerated value through the enum base class. The
 * objectType property converts it back to BACnetEnums.OBJECT_TYPE for callers and for ToString.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Object_Type, of type BACnetObjectType (enumerated)
    /// </summary>
    public class BACnetPropertyObjectType : BACnetPropertyTypeEnum, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.OBJECT_TYPE; }
        }

        public BACnetEnums.OBJECT_TYPE objectType
        {
            // Reads the stored enumerated value as an int and casts it back to the object type
            // enumeration.
            get { return (BACnetEnums.OBJECT_TYPE)value.ToInt(); }
        }

        /// <summary>
        /// The enum is cast to uint for storage, so objectType returns the same member that was
        /// passed in.
        /// </summary>
        public BACnetPropertyObjectType(BACnetEnums.OBJECT_TYPE objectType)
            : base((uint)objectType)
        {
        }

        public BACnetPropertyObjectType(BuildBuffer bbuf)
            : base(bbuf)
        {
        }

        public BACnetPropertyObjectType()
        {
        }

        public override string ToString()
        {
            // Prints the enum's description text rather than its member name.
            return BACnetEnums.EnumToDescription(objectType);
        }
    }
}
