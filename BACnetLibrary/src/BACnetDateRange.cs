/*
 * Represents a BACnet date range as a start and end BACnetDate. It is decoded from a buffer in
 * wire order, or built from DateTime values or existing dates. It encodes as two primitive dates,
 * and the context form wraps those between opening and closing context tags.
 */
using System;
using BaseLibrary;

namespace BACnetLibrary
{
    public class BACnetDateRange : BACnetDatatype
    {
        BACnetDate startDate;
        BACnetDate endDate;

        public BACnetDateRange(BuildBuffer bbuf)
        {
            // The start date must be decoded before the end date because both reads consume the
            // same buffer in sequence.
            this.startDate = new BACnetDate(bbuf);
            this.endDate = new BACnetDate(bbuf);
        }

        public BACnetDateRange(System.DateTime startDateTime, System.DateTime endDateTime)
        {
            this.startDate = new BACnetDate(startDateTime);
            this.endDate = new BACnetDate(endDateTime);
        }

        public BACnetDateRange(BACnetDate startDate, BACnetDate endDate)
        {
            this.startDate = startDate;
            this.endDate = endDate;
        }

        public override string ToString()
        {
            // The null-conditional calls make a missing date print as empty text rather than
            // throw.
            return startDate?.ToString() + " to " + endDate?.ToString();
        }

        public override bool Equals(object obj)
        {
            if (!(obj is BACnetDateRange))
                return false;
            // Two ranges are equal only when both their start and end dates are equal.
            if (!this.startDate.Equals(((BACnetDateRange)obj).startDate))
                    return false;
            if (!this.endDate.Equals(((BACnetDateRange)obj).endDate))
                    return false;
            return true;
        }

        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            startDate.EncodePrimitive(bbuf);
            endDate.EncodePrimitive(bbuf);
        }

        public override void EncodeConstructedContextData(BuildBuffer bbuf, int context)
        {
            bbuf.EncodeContextOpeningTag(context);
            // Encodes the start date and then the end date, matching the decode order.
            this.EncodeConstructedData(bbuf);
            bbuf.EncodeContextClosingTag(context);
        }

        public override void MakeMeUnique()
        {
            startDate.MakeMeUnique();
            endDate.MakeMeUnique();
        }

        public override BACnetDatatype Clone()
        {
            // Jan 2018 We don't have a BACnetDateRange copy function
            return new BACnetDateRange(startDate, endDate);
        }
    }
}
