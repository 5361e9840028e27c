/*
 * Represents the event algorithm inhibit reference property, whose single value is an object
 * property reference decoded from a build buffer.
 */
namespace BACnetLibrary
{
    public class BACnetPropertyEventAlgorithmInhibitReference : BACnetPropertyWithSingleValue
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.EVENT_ALGORITHM_INHIBIT_REF; }
        }

        public BACnetPropertyEventAlgorithmInhibitReference(BuildBuffer bbuf)
        {
            value = new BACnetObjectPropertyReference(bbuf);
        }

    }
}
