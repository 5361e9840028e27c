namespace BACnetLibrary
{
    /// <summary>
    /// Alarm_Values. Its datatype depends on the object type: a BACnetLIST of Unsigned (multi-state objects),
    /// of BACnetLifeSafetyState (life safety objects), of BACnetDoorAlarmState (access door), or a BACnetARRAY
    /// of BIT STRING (bitstring value); every element carries an application tag, so each is decoded by it.
    /// </summary>
    public class BACnetPropertyAlarmValues : BACnetPropertyTypeList, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.ALARM_VALUES; }
        }

        private BACnetPropertyAlarmValues()
        {
        }

        private BACnetPropertyAlarmValues(BuildBuffer bbuf)
            : base(bbuf)
        {
        }

        public static BACnetPropertyAlarmValues Factory(BACnetEnums.OBJECT_TYPE objectType)
        {
            return new BACnetPropertyAlarmValues();
        }

        /// <param name="arrayIndex">For the array form: index 0 returns the size (an Unsigned), any other index one element</param>
        public static BACnetPropertyAlarmValues Factory(BACnetEnums.OBJECT_TYPE objectType, BuildBuffer bbuf, uint? arrayIndex)
        {
            return new BACnetPropertyAlarmValues(bbuf);
        }
    }
}
