/*
 * Represents the description property as a character string property. It can be built from an
 * encoding and text, from a BACnet object, empty with its property ID, or decoded from a build
 * buffer, and every constructor hands its input to the base class.
 */
namespace BACnetLibrary
{
    public class BACnetPropertyDescription : BACnetPropertyTypeCharacterString
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.DESCRIPTION; }
        }

        public BACnetPropertyDescription(BACnetDatatypeCharacterString.BACnetEncoding encoding, string s)
            : base(encoding, s)
        {
        }
		public BACnetPropertyDescription (BACnetObject bo)
			: base (bo)
		{}
        public BACnetPropertyDescription()
            : base(PROPERTY_ID.DESCRIPTION)
        {
        }

        public BACnetPropertyDescription(BuildBuffer bbuf)
            : base(bbuf)
        {
        }
    }
}
