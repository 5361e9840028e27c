/*
 * Models a time stamp that is one of three choices: a time of day (0), a sequence number (1) or a
 * date and time (2). Factory checks the next context tag number and lets the matching subclass
 * read the value. For choice 2 it also asserts the constructed opening and closing tags around the
 * date-time. The base class makes ToString, WithinRange, DeepClone, AddSeconds and isDefault throw
 * unless overridden, and only the date-time choice overrides all of them, so callers must know
 * which choice they hold. EncodeContextTag wraps the choice's own tag in the caller's context
 * number.
 */
namespace BACnetLibrary
{
    using BaseLibrary;
    using System;
    using System.Reflection;
    /// <summary>
    /// BACnetTimeStampChoice:: [Abstract] (0x0b or 0x1b)
    /// 
    /// BACnetTimeStampTime:: [SubClass of BACnetTimeStampChoice]
    /// BACnetTimeStampSequenceNumber:: [SubClass of BACnetTimeStampChoice]
    /// BACnetTimeStampDateTime:: [SubClass of BACnetTimeStampChoice]

    /// </summary>
    public abstract class BACnetTimeStampChoice : BACnetDatatype
    {
        /// <summary>
        /// Currently this only supports context tagged time stamps.
        /// </summary>
        public static BACnetTimeStampChoice Factory(BuildBuffer bbuf)
        {
            BACnetTimeStampChoice retVal = null;

            // Example: tag 2 leads to a date-time read between asserted tags 2, and tag 1 to a
            // sequence number decoded with context 1. Tag 3 or higher throws m0297.
            int conTag = bbuf.CheckContextTag();
            switch (conTag)
            {
                case 2:  // constructed application tag 2
                    {    
                        bbuf.AssertConstructedContextOpeningTag(2);
                        retVal = new BACnetTimeStampDateTime (bbuf);
                        bbuf.AssertConstructedContextClosingTag(2);
                    }
                    break;
                case 1:
                    retVal = new BACnetTimeStampSequenceNumber(bbuf, 1);
                    break;
                case 0:
                    {
                        retVal = new BACnetTimeStampTime(bbuf);
                    }
                    break;
                default:
                    throw new ProtocolException("m0297 - Unknown timestamp type");
            }
            return retVal;
        }

        public override string ToString()
        {
            throw new ExceptionNeedsAnOverrideMethod("m0844", MethodBase.GetCurrentMethod(), this);
        }
        /// <summary>
        /// May not be supportable on all subclasses
        /// </summary>
        public virtual bool WithinRange(BACnetDateTime t1, int toleranceSeconds=5, bool earlierOK = false)
        {
            throw new ExceptionNeedsAnOverrideMethod("m1182", MethodBase.GetCurrentMethod(),this);
        }
        public virtual BACnetTimeStampChoice DeepClone()
        {
            throw new ExceptionNeedsAnOverrideMethod("m1682", MethodBase.GetCurrentMethod(),this);
        }
        public virtual void AddSeconds(int seconds)
        {
            throw new ExceptionNeedsAnOverrideMethod("m1710", MethodBase.GetCurrentMethod(), this);

        }
        public virtual bool isDefault
        {
            get
            {
                throw new ExceptionNeedsAnOverrideMethod("m1764", MethodBase.GetCurrentMethod(), this);
            }

        }

    }

    /// <summary>
    /// Overrides DeepClone and AddSeconds but not WithinRange or isDefault, which still throw from
    /// the base class.
    /// </summary>
    public class BACnetTimeStampTime:BACnetTimeStampChoice
    {
        public BACnetTime time;
        public BACnetTimeStampTime(DateTime time)
        {
            this.time = new BACnetTime(time);
        }
        public BACnetTimeStampTime(BACnetTime time)
        {
            this.time = time;
        }
        public BACnetTimeStampTime(int hour, int minute, int second)
        {
            time = new BACnetTime(hour, minute, second,0);
        }

        public BACnetTimeStampTime(BuildBuffer bbuf)
        {
            time = new BACnetTime(bbuf);
        }

        public override string ToString()
        {
            return time.ToString();
        }
        public override BACnetTimeStampChoice DeepClone()
        {
            // Rebuilds the time from hours, minutes and seconds with 0 as the fourth BACnetTime
            // argument, so only those three fields carry over.
            return new BACnetTimeStampTime(time.hours, time.minutes, time.seconds);
        }
        public override void EncodeContextTag(BuildBuffer bbuf, int contextNo)
        {
            // Example: with contextNo 3 this writes opening tag 3, the time under context tag 0,
            // then closing tag 3.
            bbuf.EncodeContextOpeningTag(contextNo);
            time.EncodeContextTag(bbuf, 0);
            bbuf.EncodeContextClosingTag(contextNo);
        }
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            time.EncodeConstructedData(bbuf);
        }
        /// <summary>
        /// Unlike DeepClone, this passes the same BACnetTime instance to the new stamp.
        /// </summary>
        public override BACnetDatatype Clone()
        {
            return new BACnetTimeStampTime(time);
        }
        public override void AddSeconds(int seconds)
        {
            time.AddSeconds(seconds);
        }
    }
    /// <summary>
    /// Overrides DeepClone, ToString and EncodeContextTag. AddSeconds, WithinRange and isDefault
    /// still throw from the base class.
    /// </summary>
    public class BACnetTimeStampSequenceNumber:BACnetTimeStampChoice
    {
        public BACnetDatatypeUnsignedInt sequenceNumber;
        public BACnetTimeStampSequenceNumber(BuildBuffer bbuf)
        {
            sequenceNumber= new BACnetDatatypeUnsignedInt(bbuf);
        }

        public BACnetTimeStampSequenceNumber(BACnetDatatypeUnsignedInt sn)
        {
            sequenceNumber=sn;
        }
        public BACnetTimeStampSequenceNumber(BuildBuffer bbuf, int context)
        {
            sequenceNumber = new BACnetDatatypeUnsignedInt(bbuf, context);
        }

        public override BACnetTimeStampChoice DeepClone()
        {
            return new BACnetTimeStampSequenceNumber(sequenceNumber.DeepClone());
        }
        public override string ToString()
        {
            return sequenceNumber.ToString();
        }
        public override void EncodeContextTag(BuildBuffer bbuf, int contextNo)
        {
            bbuf.EncodeContextOpeningTag(contextNo);
            // Inner tag 1 is the choice number that Factory maps to sequence numbers.
            sequenceNumber.EncodeContextTag(bbuf, 1);
            bbuf.EncodeContextClosingTag(contextNo);
        }

    }
    /// <summary>
    /// The only choice that overrides every base member. On the wire, its date and time are
    /// application-tagged items inside constructed tag 2.
    /// </summary>
    public class BACnetTimeStampDateTime:BACnetTimeStampChoice
    {
        private BACnetDateTime dateTime;
        public BACnetTimeStampDateTime(BuildBuffer bbuf)
        {
            dateTime = new BACnetDateTime(bbuf);
            // Copies meta comments recorded while decoding the date-time onto this stamp, so parse
            // problems stay visible at this level.
            MetaComment.Transfer(ref metaCommentsDatatype, dateTime.metaCommentsDatatype);
        }
        public BACnetTimeStampDateTime(BACnetDateTime datetime)
        {
            dateTime = datetime;
        }

        public override string ToString()
        {
            return dateTime.ToString();
        }

        public override bool WithinRange(BACnetDateTime t1, int toleranceSeconds = 5, bool earlierOK = false)
        {
            return dateTime.WithinRange(t1, toleranceSeconds, earlierOK);
        }
        public override BACnetTimeStampChoice DeepClone()
        {
            return new BACnetTimeStampDateTime(dateTime.DeepClone());
        }
        public override BACnetDatatype CloneDifferent()
        {
            return new BACnetTimeStampDateTime((BACnetDateTime)dateTime.CloneDifferent());
        }
        public override void MakeMeUnique()
        {
            dateTime.MakeMeUnique();
        }
        /// <summary>
        /// Writes opening contextNo, opening 2, the date and time, closing 2, closing contextNo.
        /// EncodeConstructedData writes the same without the outer pair, which is the layout
        /// Factory reads for choice 2.
        /// </summary>
        public override void EncodeContextTag(BuildBuffer bbuf, int contextNo)
        {
            bbuf.EncodeContextOpeningTag(contextNo);
            bbuf.EncodeContextOpeningTag(2);    // opening tag 2
            dateTime.EncodeConstructedData(bbuf);   // application tags
            bbuf.EncodeContextClosingTag(2);// closing tag 2
            bbuf.EncodeContextClosingTag(contextNo);
        }

        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            bbuf.EncodeContextOpeningTag(2);    // opening tag 2
            dateTime.EncodeConstructedData(bbuf);   // application tags
            bbuf.EncodeContextClosingTag(2);// closing tag 2
        }

        public override void AddSeconds(int seconds)
        {
            dateTime.AddSeconds(seconds);
        }
        public override bool isDefault
        {
            get
            {
                return dateTime.isDefault;
            }
        }
        /// <summary>
        /// Shares the same BACnetDateTime instance, whereas DeepClone and CloneDifferent pass a
        /// clone of it.
        /// </summary>
        public override BACnetDatatype Clone()
        {
            return new BACnetTimeStampDateTime(dateTime);
        }
        public override bool Equals(object obj)
        {
            var o = obj as BACnetTimeStampDateTime;
            if (o == null) return false;
            return dateTime.Equals(o.dateTime);
        }
    }
}
