/*
 * Represents the inactive-text property as a character string property, decoded from a build
 * buffer or created empty with its property ID passed to the base.
 */
namespace BACnetLibrary
{
    public class BACnetPropertyInactiveText : BACnetPropertyTypeCharacterString, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.INACTIVE_TEXT; }
        }

        public BACnetPropertyInactiveText(BuildBuffer bbuf)
            : base(bbuf)
        {
        }

        public BACnetPropertyInactiveText()
            : base(PROPERTY_ID.INACTIVE_TEXT)
        {
        }
    }
}
