/*
 * Fault_Parameters holds one fault parameter, decoded through BACnetFaultParameter.Factory. Since
 * only the buffer constructor exists, instances come solely from decoding.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Fault_Parameters, of type BACnetFaultParameter
    /// </summary>
    public class BACnetPropertyFaultParameters : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.FAULT_PARAMETERS; }
        }

        public BACnetPropertyFaultParameters(BuildBuffer bbuf)
        {
            value = BACnetFaultParameter.Factory(bbuf);
        }
    }
}
