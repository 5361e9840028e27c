using System;

namespace BACnetLibrary
{
    /// <summary>
    /// Local_Date, of type Date
    /// </summary>
    public class BACnetPropertyLocalDate : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.LOCAL_DATE; }
        }

        public BACnetPropertyLocalDate()
        {
        }

        public BACnetPropertyLocalDate(BuildBuffer bbuf)
        {
            value = new BACnetDate(bbuf);
        }

        /// <summary>
        /// True when the date is the day of dateTime
        /// </summary>
        public bool Equals(DateTime dateTime)
        {
            return value.Equals(dateTime);
        }
    }
}
