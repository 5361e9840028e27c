/*
 * Application_Software_Version as a character-string property with three constructors: from an
 * encoding and a string, empty with the property identifier passed to the base, or decoded from a
 * BuildBuffer by the base.
 */
namespace BACnetLibrary
{
    public class BACnetPropertyApplicationSoftwareVersion : BACnetPropertyTypeCharacterString, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.APPLICATION_SOFTWARE_VERSION; }
        }

        public BACnetPropertyApplicationSoftwareVersion(BACnetDatatypeCharacterString.BACnetEncoding encoding, string s)
            : base(encoding, s)
        {
        }

        public BACnetPropertyApplicationSoftwareVersion()
            : base(PROPERTY_ID.APPLICATION_SOFTWARE_VERSION)
        {
        }

        public BACnetPropertyApplicationSoftwareVersion(BuildBuffer bbuf)
            : base(bbuf)
        {
        }
    }
}
