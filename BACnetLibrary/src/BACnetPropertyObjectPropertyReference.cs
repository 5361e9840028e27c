/*
 * Represents the object property reference property, whose single value is an object property
 * reference decoded from a build buffer.
 */
namespace BACnetLibrary
{
    public class BACnetPropertyObjectPropertyReference : BACnetPropertyWithSingleValue
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.OBJECT_PROPERTY_REFERENCE; }
        }

        public BACnetPropertyObjectPropertyReference(BuildBuffer bbuf)
        {
            value = new BACnetObjectPropertyReference(bbuf);
        }

    }
}
