/*
 * Manipulated_Variable_Reference holds one BACnetObjectPropertyReference decoded from the buffer.
 * There is no parameterless constructor, so instances come only from decoding.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Manipulated_Variable_Reference, of type BACnetObjectPropertyReference
    /// </summary>
    public class BACnetPropertyManipulatedVariableReference : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.MANIPULATED_VARIABLE_REFERENCE; }
        }

        public BACnetPropertyManipulatedVariableReference(BuildBuffer bbuf)
        {
            value = new BACnetObjectPropertyReference(bbuf);
        }
    }
}
