/*
 * Represents the location property as a character string property. It can be built from an
 * encoding and text, from a BACnet object, empty with its property ID, or decoded from a build
 * buffer, and every constructor hands its input to the base.
 */
namespace BACnetLibrary
{
    public class BACnetPropertyLocation : BACnetPropertyTypeCharacterString
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.LOCATION; }
        }

        public BACnetPropertyLocation(BACnetDatatypeCharacterString.BACnetEncoding encoding, string s)
            : base(encoding, s)
        {
        }

		public BACnetPropertyLocation (BACnetObject bo)
			: base (bo)
		{}

        public BACnetPropertyLocation()
            : base(PROPERTY_ID.LOCATION)
        {
        }

        public BACnetPropertyLocation(BuildBuffer bbuf)
            : base(bbuf)
        {
        }
    }
}
