/*
 * Decodes and encodes the three forms of a calendar entry: a single date under context tag 0, a
 * date range under constructed tag 1 and a week-and-day pattern under tag 2. Factory reads the
 * leading tag itself and picks the subclass from its number. For tags 0 and 2 it passes the rest
 * of the buffer on wrapped in BBufWithoutTag, because the tag is already consumed. When DecodeTag
 * reports a constructed tag, Factory asserts the matching closing tag after the subclass has read
 * its body. Each subclass writes the same tag number back when encoding, so decoding and encoding
 * use the same numbering.
 */
using BaseLibrary;
using Reporters;
using System;
using System.Linq;

namespace BACnetLibrary
{
    /// <summary>
    /// 21.3 BACnetCalendarEntry from 135/2011
    /// </summary>
    public abstract class BACnetCalendarEntry : BACnetDatatype
    {
        /// <summary>
        /// Example: an opening tag 1 makes DecodeTag return true, the DateRange constructor reads
        /// the body from the still-open buffer, and closing tag 1 is then asserted. A tag number of
        /// 3 or more throws m1176 before any value is read.
        /// </summary>
        public static BACnetCalendarEntry Factory(BuildBuffer bbuf)
        {
	        int tagNo;
            int lvt;
            bool isContextTag;
            bool implicitContext = bbuf.DecodeTag(out tagNo, out lvt, out isContextTag);
	        BACnetCalendarEntry retVal;

            switch (tagNo)
            {
                case 0: // date ... context only
                    retVal = new BACnetCalendarEntryDate (new BBufWithoutTag(bbuf));
		            break;
	            case 1: // DateRange
	                // A date range has two parts, so it is accepted only in constructed form and a
	                // primitive tag 1 is rejected here.
	                if (!implicitContext)
                        throw new ProtocolException("Expected construction (0x1f) here", (BuildBufferBase)(object)bbuf);
                    retVal = new BACnetCalendarEntryDateRange (bbuf);
	                break;
                case 2: // WeekNDay
		            retVal = new BACnetCalendarEntryWeekNDay(new BBufWithoutTag(bbuf));
		            break;
	            default:
		            throw new ProtocolException("m1176 - Not a legal BACnetCalendarEntry type");
            }
	        // Applies to any case whose tag came back as constructed, including 0 and 2, so a
	        // constructed date or week-and-day entry also needs its closing tag.
	        if (implicitContext)
		        bbuf.AssertConstructedContextClosingTag(tagNo);
	        return retVal;
        }
    }
    /// <summary>
    /// Overloading for calling in a different way
    /// </summary>
    public class BBufWithoutTag
    {
        /// <summary>
        /// Factory wraps the buffer here after DecodeTag has read the tag, so the BBufWithoutTag
        /// overloads of BACnetDate and BACnetWeekNDay are chosen instead of the BuildBuffer ones.
        /// </summary>
        public BuildBuffer tagless;
        public BBufWithoutTag(BuildBuffer bbuf)
        {
            tagless = bbuf;
        }
    }
    /// <summary>
    /// BACnetCalendarEntryDate is used when retrieving Date from calendar objects
    /// </summary>
    public class BACnetCalendarEntryDate : BACnetCalendarEntry
    {
        private BACnetDate date;

        public BACnetCalendarEntryDate(BACnetDate date)
        {
            this.date = date;
        }

        public BACnetCalendarEntryDate(BuildBuffer bbuf)
        {
            date = new BACnetDate(bbuf);
        }
        public BACnetCalendarEntryDate(BBufWithoutTag bbuf)
        {
            date = new BACnetDate(bbuf);
        }
        public BACnetCalendarEntryDate(BuildBuffer bbuf, int contextTag)
        {
            date = new BACnetDate(bbuf, contextTag);
        }

        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            date.EncodeContextTag(bbuf,0);  // BACnetDate has no contextOpen/close, so 
                                            // Tag is attached to this element and not the date
        }
        public override string ToString()
        {
            return date.ToString();
        }
        public override BACnetDatatype CloneDifferent()
        {
            BACnetCalendarEntryDate ce = new BACnetCalendarEntryDate(date);
            ce.MakeMeUnique();
            return ce;
        }
    }
    /// <summary>
    /// EncodeConstructedData always wraps the range in tag 1, matching Factory.
    /// EncodeConstructedContextData puts the caller's context outside and tag 1 for the range
    /// inside.
    /// </summary>
    public class BACnetCalendarEntryDateRange : BACnetCalendarEntry
    {
        private BACnetDatatypeDateRange dateRange;
        public BACnetCalendarEntryDateRange(BuildBuffer bbuf)
        {
            dateRange = new BACnetDatatypeDateRange(bbuf);
        }
        public BACnetCalendarEntryDateRange(BACnetDatatypeDateRange dateRange)
        {
            this.dateRange = dateRange;
        }
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            bbuf.EncodeContextOpeningTag(1);
            dateRange.EncodeConstructedData(bbuf);
            bbuf.EncodeContextClosingTag(1);
        }
        public override void EncodeConstructedContextData(BuildBuffer bbuf, int context)
        {
            bbuf.EncodeContextOpeningTag(context);
            dateRange.EncodeConstructedContextData(bbuf, 1);
            bbuf.EncodeContextClosingTag(context);
        }
        public override string ToString()
        {
            return dateRange.ToString();
        }
        /// <summary>
        /// Equal only when both are date-range entries with equal ranges, so a date or week-and-day
        /// entry never compares equal to this one.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is BACnetCalendarEntryDateRange))
                return false;
            return dateRange.Equals(((BACnetCalendarEntryDateRange)obj).dateRange);
        }
        public override BACnetDatatype CloneDifferent()
        {
            BACnetCalendarEntryDateRange ce = new BACnetCalendarEntryDateRange(dateRange);
            ce.MakeMeUnique();
            return ce;
        }
        public override void MakeMeUnique()
        {
            dateRange.MakeMeUnique();
        }
        public override void SetDefaultValue()
        {
            // The default runs from the local current time to one day later. DateTime.Now is read
            // twice, so the end can be a few ticks more than 24 hours after the start.
            dateRange = new BACnetDatatypeDateRange(DateTime.Now, DateTime.Now.AddDays(1));
        }
    }
    /// <summary>
    /// Encodes its pattern with context tag 2, the same number Factory maps to this class.
    /// </summary>
    public class BACnetCalendarEntryWeekNDay : BACnetCalendarEntry
    {
        private BACnetWeekNDay weekNDay;
        public BACnetCalendarEntryWeekNDay(BuildBuffer bbuf)
        {
            weekNDay = new BACnetWeekNDay(bbuf);
        }
        public BACnetCalendarEntryWeekNDay(BBufWithoutTag bbuf)
        {
            weekNDay = new BACnetWeekNDay(bbuf);
        }
        public BACnetCalendarEntryWeekNDay(BACnetWeekNDay weekNDay)
        {
            this.weekNDay = weekNDay;
        }

        public BACnetCalendarEntryWeekNDay(BuildBuffer bbuf, int contextTag)
        {
            weekNDay = new BACnetWeekNDay(bbuf, contextTag);
        }

        public override string ToString()
        {
            return weekNDay.ToString();
        }
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            weekNDay.EncodeContextTag(bbuf, 2);
        }
        public override BACnetDatatype CloneDifferent()
        {
            BACnetCalendarEntryWeekNDay ce = new BACnetCalendarEntryWeekNDay(weekNDay);
            ce.MakeMeUnique();
            return ce;
        }
    }
}
