/*
 * Two timestamp properties, Time_Of_Device_Restart and Last_Restore_Time, that differ only in
 * property identifier. Each decodes its value through BACnetTimeStampChoice.Factory, so the
 * value's concrete type follows whichever timestamp alternative the data carries.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Time_Of_Device_Restart, of type BACnetTimeStamp
    /// </summary>
    public class BACnetPropertyTimeOfDeviceRestart : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.TIME_OF_DEVICE_RESTART; }
        }

        public BACnetPropertyTimeOfDeviceRestart(BuildBuffer bbuf)
        {
            value = BACnetTimeStampChoice.Factory(bbuf);
        }
    }

    /// <summary>
    /// Last_Restore_Time, of type BACnetTimeStamp
    /// </summary>
    public class BACnetPropertyTimeOfLastRestore : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.LAST_RESTORE_TIME; }
        }

        /// <summary>
        /// Both classes have only a decoding constructor, so each is created from received data.
        /// </summary>
        public BACnetPropertyTimeOfLastRestore(BuildBuffer bbuf)
        {
            value = BACnetTimeStampChoice.Factory(bbuf);
        }
    }
}
