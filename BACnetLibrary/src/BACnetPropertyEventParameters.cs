/*
 * Event_Parameters holds one event parameter, decoded through BACnetEventParameter.Factory. Since
 * only the buffer constructor exists, instances come solely from decoding.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Event_Parameters, of type BACnetEventParameter
    /// </summary>
    public class BACnetPropertyEventParameters : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.EVENT_PARAMETERS; }
        }

        public BACnetPropertyEventParameters(BuildBuffer bbuf)
        {
            value = BACnetEventParameter.Factory(bbuf);
        }
    }
}
