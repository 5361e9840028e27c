/*
 * Holds a start date and an end date, encoded as two application-tagged dates back to back and
 * optionally wrapped in a context tag the caller chooses. The default constructor leaves both
 * dates null. ToString and Clone tolerate that through ?., but Equals, encoding and MakeMeUnique
 * need both dates set, for example by SetDefaultValue.
 */
using System;
using BaseLibrary;

namespace BACnetLibrary
{

    public class BACnetDatatypeDateRange : BACnetDatatype
    {
        private BACnetDate startDate;
        private BACnetDate endDate;

        public BACnetDatatypeDateRange() : base()
        {
        }

        public BACnetDatatypeDateRange(BuildBuffer bbuf) : base()
        {
            this.startDate = new BACnetDate(bbuf);
            this.endDate = new BACnetDate(bbuf);
        }

        public BACnetDatatypeDateRange(DateTime startDateTime, DateTime endDateTime)
        {
            this.startDate = new BACnetDate(startDateTime);
            this.endDate = new BACnetDate(endDateTime);
        }

        public BACnetDatatypeDateRange(BACnetDate startDate, BACnetDate endDate)
        {
            this.startDate = startDate;
            this.endDate = endDate;
        }

        public override string ToString()
        {
            return this.startDate?.ToString() + " to " + this.endDate?.ToString();
        }

        public override bool Equals(object obj)
        {
            // A non-matching type yields false here rather than an exception.
            if (obj is BACnetDatatypeDateRange == false)
                return false;
            if (!this.startDate.Equals(((BACnetDatatypeDateRange)obj).startDate))
                return false;
            if (!this.endDate.Equals(((BACnetDatatypeDateRange)obj).endDate))
                return false;
            return true;
        }

        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            this.startDate.EncodePrimitive(bbuf);
            this.endDate.EncodePrimitive(bbuf);
        }

        /// <summary>
        /// Wraps the two dates in opening and closing tags of the given context number.
        /// </summary>
        public override void EncodeConstructedContextData(BuildBuffer bbuf, int context)
        {
            bbuf.EncodeContextOpeningTag(context);
            this.EncodeConstructedData(bbuf);
            bbuf.EncodeContextClosingTag(context);
        }

        public override void MakeMeUnique()
        {
            // Moves both dates one year forward through BACnetDate.MakeMeUnique.
            this.startDate.MakeMeUnique();
            this.endDate.MakeMeUnique();
        }
        public override BACnetDatatype Clone()
        {
            return new BACnetDatatypeDateRange((BACnetDate)this.startDate?.Clone(), (BACnetDate)this.endDate?.Clone());
        }

        public override void SetDefaultValue()
        {
            // Only the calendar date of each UTC time is kept, so both dates fall on the same day
            // unless it is 21:00 UTC or later. For example, at 22:30 UTC on the 5th the end date
            // becomes the 6th.
            this.startDate = new BACnetDate(DateTime.UtcNow);
            this.endDate = new BACnetDate(DateTime.UtcNow.AddHours(3));
        }
    }
}
