/*
 * Object_Name as a character-string property. It can be built from an encoding and text, decoded
 * from a buffer, or created empty; the empty form passes its property identifier to the base
 * class.
 */
namespace BACnetLibrary
{
    public class BACnetPropertyObjectName : BACnetPropertyTypeCharacterString, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.OBJECT_NAME; }
        }

        public BACnetPropertyObjectName(BACnetDatatypeCharacterString.BACnetEncoding encoding, string s)
            : base(encoding, s)
        {
        }

        public BACnetPropertyObjectName()
            : base(PROPERTY_ID.OBJECT_NAME)
        {
        }

        public BACnetPropertyObjectName(BuildBuffer bbuf)
            : base(bbuf)
        {
        }
    }
}
