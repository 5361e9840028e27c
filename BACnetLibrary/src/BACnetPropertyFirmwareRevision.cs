/*
 * Firmware_Revision as a character-string property. It can be built from an encoding and text,
 * decoded from a buffer, or created empty; the empty form passes its property identifier to the
 * string base class.
 */
namespace BACnetLibrary
{
    public class BACnetPropertyFirmwareRevision : BACnetPropertyTypeCharacterString, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.FIRMWARE_REVISION; }
        }

        public BACnetPropertyFirmwareRevision(BACnetDatatypeCharacterString.BACnetEncoding encoding, string s)
            : base(encoding, s)
        {
        }

        public BACnetPropertyFirmwareRevision()
            : base(PROPERTY_ID.FIRMWARE_REVISION)
        {
        }

        public BACnetPropertyFirmwareRevision(BuildBuffer bbuf)
            : base(bbuf)
        {
        }
    }
}
