/*
 * Wraps Setpoint_Reference as a single value: the buffer constructor decodes one
 * BACnetSetpointReference, and the parameterless one assigns no value.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Setpoint_Reference, of type BACnetSetpointReference
    /// </summary>
    public class BACnetPropertySetpointReference : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.SETPOINT_REFERENCE; }
        }

        public BACnetPropertySetpointReference()
        {
        }

        public BACnetPropertySetpointReference(BuildBuffer bbuf)
        {
            value = new BACnetSetpointReference(bbuf);
        }
    }
}
