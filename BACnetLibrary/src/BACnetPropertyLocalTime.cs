using System;

namespace BACnetLibrary
{
    /// <summary>
    /// Local_Time, of type Time
    /// </summary>
    public class BACnetPropertyLocalTime : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.LOCAL_TIME; }
        }

        public BACnetPropertyLocalTime()
        {
        }

        public BACnetPropertyLocalTime(BuildBuffer bbuf)
        {
            value = new BACnetTime(bbuf);
        }

        /// <summary>
        /// True when the time of day is within toleranceSeconds of that of dateTime
        /// </summary>
        public bool Equals(DateTime dateTime, int toleranceSeconds)
        {
            return ((BACnetTime)value).Equals(new BACnetTime(dateTime), toleranceSeconds);
        }
    }
}
