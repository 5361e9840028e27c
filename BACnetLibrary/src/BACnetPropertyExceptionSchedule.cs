/*
 * Represents the exception schedule property as an array decoded by the base class, where each
 * item is read as a special event. GetDummyDatatypeForWrite supplies a fixed special event to use
 * as sample data when a value to write is needed.
 */
using System.Collections.Generic;
using BaseLibrary;
namespace BACnetLibrary
{
    public class BACnetPropertyExceptionSchedule : BACnetPropertyTypeArray
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.EXCEPTION_SCHEDULE; }
        }

        public BACnetPropertyExceptionSchedule()
        {
        }

        public BACnetPropertyExceptionSchedule(BuildBuffer bbuf, uint? arrayIndex)
            :
            base(bbuf, arrayIndex)
        {
        }

        protected override BACnetDatatype DecodeOneArrayItem(BuildBuffer bbuf)
        {
            return new BACnetSpecialEvent(bbuf);
        }

        public override BACnetDatatype GetDummyDatatypeForWrite()
        {
            // The sample has a one-year date-range calendar entry and a single time value of 11:20
            // set to true, with 5 as its last argument.
            return new BACnetSpecialEvent(new BACnetCalendarEntryDateRange(new BACnetDatatypeDateRange(new BACnetDate(2017, 11, 1), new BACnetDate(2018, 11, 1))),
                                      new List<BACnetTimeValue>() { new BACnetTimeValue(new BACnetTime(11, 20, 0, 0), new BACnetDatatypeBoolean(true)) }, 5);
        }
 
    }
}
