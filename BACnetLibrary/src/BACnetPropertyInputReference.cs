/*
 * Input_Reference holds one BACnetObjectPropertyReference decoded from the buffer. There is no
 * parameterless constructor, so instances come only from decoding.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Input_Reference, of type BACnetObjectPropertyReference
    /// </summary>
    public class BACnetPropertyInputReference : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.INPUT_REFERENCE; }
        }

        public BACnetPropertyInputReference(BuildBuffer bbuf)
        {
            value = new BACnetObjectPropertyReference(bbuf);
        }
    }
}
