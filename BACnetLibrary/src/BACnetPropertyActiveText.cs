/*
 * Represents the active-text property as a character string property, decoded from a build buffer
 * or created empty with its property ID passed to the base.
 */
namespace BACnetLibrary
{
    public class BACnetPropertyActiveText : BACnetPropertyTypeCharacterString, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.ACTIVE_TEXT; }
        }

        public BACnetPropertyActiveText(BuildBuffer bbuf)
            : base(bbuf)
        {
        }

        public BACnetPropertyActiveText()
            : base(PROPERTY_ID.ACTIVE_TEXT)
        {
        }
    }
}
