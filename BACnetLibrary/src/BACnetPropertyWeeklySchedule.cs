/*
 * Represents the weekly schedule property as an array of daily schedules. The parameterless
 * constructor appends seven empty days. Decoding goes through the base array decoder and then
 * checks the number of days read. GetBACnetApplicationData copies the days into a weekly schedule
 * datatype.
 */
using BaseLibrary;
namespace BACnetLibrary
{
    public class BACnetPropertyWeeklySchedule : BACnetPropertyTypeArray
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.WEEKLY_SCHEDULE; }
        }

        public BACnetPropertyWeeklySchedule()
        {
            for (int day = 0; day < 7; day++)
                Append(new BACnetDailySchedule());
        }

        public BACnetPropertyWeeklySchedule(BuildBuffer bbuf, uint? arrayIndex = null)
            :
            base(bbuf, arrayIndex)
        {
            // If decoding produced neither items nor a size, nothing usable was read, so it
            // throws.
            if (values == null && !size.HasValue)
                throw new ProtocolException("tpde00111 - Unable to read Weekly Schedule array - empty payload?", bbuf, ProtocolException.ExceptionType.IllegalDataRead);
            // A whole-array read must give exactly 7 days and an indexed read exactly 1. For
            // example, a whole read of 5 days throws. An index-0 read that gives only a size skips
            // this check.
            if (values != null)
            {
                // we can have the full 7 days or 1 day, only
                if ((!arrayIndex.HasValue && values.Length != 7) ||
                    (arrayIndex.HasValue && values.Length != 1))
                    throw new ProtocolException("tpde01644 - Weekly Schedule arrays are meant to be either 1 or 7 in length, not " + values.Length, ProtocolException.ExceptionType.IllegalDataRead);
            }
        }

        protected override BACnetDatatype DecodeOneArrayItem(BuildBuffer bbuf)
        {
            return new BACnetDailySchedule(bbuf);
        }

        // changes internal array of daily schedule to a weekly schedule 
        public override BACnetDatatype GetBACnetApplicationData()
        {
            BACnetWeeklySchedule ds = new BACnetWeeklySchedule();
            // With one day, the weekly schedule's array is replaced by a single-slot array holding
            // that day. Otherwise the first seven days are copied by day index into the weekly
            // schedule's existing array.
            if (values.Length == 1)    // only daily schedule was returned
            {
                ds.values = new BACnetDailySchedule[1];
                ds.values[0] = values[0] as BACnetDailySchedule;
            }
            else
            {
                for (int dayofweek = 0; dayofweek < 7; dayofweek++)
                    ds.values[dayofweek] = values[dayofweek] as BACnetDailySchedule;
            }
            return ds;
        }
    }
}
