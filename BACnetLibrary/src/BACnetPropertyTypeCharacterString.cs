/*
 * Holds a single CharacterString value, built either from an encoding and a string or decoded from
 * a buffer. The parent-object and PROPERTY_ID constructors hand those arguments to the base and
 * assign no value. The PROPERTY_ID-with-buffer form both passes the identifier and decodes.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Base of the properties whose datatype is CharacterString. The value is a BACnetDatatypeCharacterString.
    /// </summary>
    public class BACnetPropertyTypeCharacterString : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public BACnetPropertyTypeCharacterString()
        {
        }

        public BACnetPropertyTypeCharacterString(BACnetDatatypeCharacterString.BACnetEncoding encoding, string s)
        {
            value = new BACnetDatatypeCharacterString(encoding, s);
        }

        public BACnetPropertyTypeCharacterString(BACnetObject parentBACnetObject) : base(parentBACnetObject)
        {
        }

        public BACnetPropertyTypeCharacterString(PROPERTY_ID pid) : base(pid)
        {
        }

        public BACnetPropertyTypeCharacterString(BuildBuffer bbuf)
        {
            value = new BACnetDatatypeCharacterString(bbuf);
        }

        public BACnetPropertyTypeCharacterString(PROPERTY_ID pid, BuildBuffer bbuf) : base(pid)
        {
            value = new BACnetDatatypeCharacterString(bbuf);
        }
    }
}
