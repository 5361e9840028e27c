/*
 * Wraps the Controlled_Variable_Reference property: the buffer constructor decodes one
 * BACnetObjectPropertyReference and stores it as the single value. There is no parameterless
 * constructor, so instances come only from decoding.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Controlled_Variable_Reference, of type BACnetObjectPropertyReference
    /// </summary>
    public class BACnetPropertyControlledVariableReference : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.CONTROLLED_VARIABLE_REFERENCE; }
        }

        public BACnetPropertyControlledVariableReference(BuildBuffer bbuf)
        {
            value = new BACnetObjectPropertyReference(bbuf);
        }
    }
}
