/*
 * Vendor-name property: a character-string property whose propertyID reports VENDOR_NAME whichever
 * constructor built it, made from an encoding and text, from the property ID, or by decoding a
 * buffer.
 */
namespace BACnetLibrary
{
    public class BACnetPropertyVendorName : BACnetPropertyTypeCharacterString, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.VENDOR_NAME; }
        }

        public BACnetPropertyVendorName(BACnetDatatypeCharacterString.BACnetEncoding encoding, string s)
            : base(encoding, s)
        {
        }

        public BACnetPropertyVendorName()
            : base(PROPERTY_ID.VENDOR_NAME)
        {
        }

        public BACnetPropertyVendorName(BuildBuffer bbuf)
            : base(bbuf)
        {
        }
    }
}
