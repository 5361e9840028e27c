namespace BACnetLibrary
{
    /// <summary>
    /// Log_DeviceObjectProperty of a Trend_Log_Multiple object, a BACnetARRAY of BACnetDeviceObjectPropertyReference
    /// </summary>
    public class BACnetPropertyLogDeviceObjectPropertyArray : BACnetPropertyTypeArray, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.LOG_DEVICE_OBJECT_PROPERTY; }
        }

        public BACnetPropertyLogDeviceObjectPropertyArray()
        {
        }

        /// <summary>
        /// Decodes the whole array
        /// </summary>
        public BACnetPropertyLogDeviceObjectPropertyArray(BuildBuffer bbuf)
            : base(bbuf, null)
        {
        }

        protected override BACnetDatatype DecodeOneArrayItem(BuildBuffer bbuf)
        {
            return new BACnetDeviceObjectPropertyReference(bbuf);
        }
    }
}
