/*
 * Log_DeviceObjectProperty has a different shape depending on the owning object type, and the two
 * Factory methods are the only way to create it. A Trend_Log_Multiple object gets the array class;
 * every other object type gets this single-reference class.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Log_DeviceObjectProperty of a Trend_Log or Event_Log object: one BACnetDeviceObjectPropertyReference
    /// (a Trend_Log_Multiple object has an array of them, BACnetPropertyLogDeviceObjectPropertyArray)
    /// </summary>
    public class BACnetPropertyLogDeviceObjectPropertyChoice : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.LOG_DEVICE_OBJECT_PROPERTY; }
        }

        /// <summary>
        /// The constructors are private, so callers must go through Factory, which applies the
        /// object-type check.
        /// </summary>
        private BACnetPropertyLogDeviceObjectPropertyChoice()
        {
        }

        private BACnetPropertyLogDeviceObjectPropertyChoice(BuildBuffer bbuf)
        {
            value = new BACnetDeviceObjectPropertyReference(bbuf);
        }

        public static BACnetProperty Factory(BACnetEnums.OBJECT_TYPE objectType)
        {
            // The return type is BACnetProperty because the result may be either this class or the
            // array class.
            if (objectType == BACnetEnums.OBJECT_TYPE.TREND_LOG_MULTIPLE)
                return new BACnetPropertyLogDeviceObjectPropertyArray();
            return new BACnetPropertyLogDeviceObjectPropertyChoice();
        }

        public static BACnetProperty Factory(BACnetEnums.OBJECT_TYPE objectType, BuildBuffer bbuf)
        {
            // This is the same object-type decision as the overload above, but it also decodes
            // from the buffer. The array class's buffer constructor reads the whole array.
            if (objectType == BACnetEnums.OBJECT_TYPE.TREND_LOG_MULTIPLE)
                return new BACnetPropertyLogDeviceObjectPropertyArray(bbuf);
            return new BACnetPropertyLogDeviceObjectPropertyChoice(bbuf);
        }
    }
}
