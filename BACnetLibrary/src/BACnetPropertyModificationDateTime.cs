/*
 * Provides an abstract base that holds one date-time value, either decoded from a build buffer or
 * left unset. Five concrete properties build on it and differ only in the property ID they report:
 * modification date, start time, stop time, update time and count change time. Each subclass
 * passes its buffer straight to this shared decoding, so a change here affects all five.
 */
namespace BACnetLibrary
{
    public abstract class BACnetPropertyTypeDateTime : BACnetPropertyWithSingleValue
    {

        public BACnetPropertyTypeDateTime()
        {
        }

        public BACnetPropertyTypeDateTime(BuildBuffer bbuf)
        {
			// Decodes the date and time from the buffer as the single value; the parameterless
			// constructor leaves the value unset.
			value = new BACnetDateTime(bbuf);
        }
    }

    /// <summary>
    /// Reports MODIFICATION_DATE as its property ID while holding a full date-time value.
    /// </summary>
    public class BACnetPropertyModificationDateTime: BACnetPropertyTypeDateTime
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.MODIFICATION_DATE; }
        }
        public BACnetPropertyModificationDateTime(BuildBuffer bbuf)
            : base(bbuf)
        {
        }
        public BACnetPropertyModificationDateTime()
        {
        }
    }

    /// <summary>
    /// Reports START_TIME but still holds a date-time value decoded by the shared base.
    /// </summary>
    public class BACnetPropertyStartDateTime : BACnetPropertyTypeDateTime
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.START_TIME; }
        }

        public BACnetPropertyStartDateTime()
        {
        }

        public BACnetPropertyStartDateTime(BuildBuffer bbuf)
            : base(bbuf)
        {
        }
    }

    /// <summary>
    /// Reports STOP_TIME but still holds a date-time value decoded by the shared base.
    /// </summary>
    public class BACnetPropertyStopDateTime : BACnetPropertyTypeDateTime
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.STOP_TIME; }
        }

        public BACnetPropertyStopDateTime()
        {
        }

        public BACnetPropertyStopDateTime(BuildBuffer bbuf)
            :
            base(bbuf)
        {
        }
    }

    public class BACnetPropertyUpdateTime : BACnetPropertyTypeDateTime
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.UPDATE_TIME; }
        }

        public BACnetPropertyUpdateTime()
        {
        }

        public BACnetPropertyUpdateTime(BuildBuffer bbuf)
            : base(bbuf)
        {
        }
    }

    public class BACnetPropertyCountChangeTime : BACnetPropertyTypeDateTime
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.COUNT_CHANGE_TIME; }
        }

        public BACnetPropertyCountChangeTime()
        {
        }

        public BACnetPropertyCountChangeTime(BuildBuffer bbuf)
            : base(bbuf)
        {
        }
    }
}
