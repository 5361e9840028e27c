/*
 * Represents a time of day as the four bytes BACnet carries: hours, minutes, seconds and
 * hundredths, where 255 marks an unspecified field. It converts from DateTime and TimeSpan. It
 * decodes from a tagged buffer or from a payload whose tag byte is already consumed, and it
 * encodes with an application or a context tag. ToInt, AddSeconds and the tolerance comparison
 * work in whole seconds since midnight and leave hundredths out.
 */
using System;
using BaseLibrary;

namespace BACnetLibrary
{

    public class BACnetTime : BACnetPrimitiveDatatype
    {

        internal int hours;
        internal int minutes;
        internal int seconds;
        internal int hundredths;

        public static BACnetTime Now
        {
            get
            {
                return new BACnetTime(DateTime.Now);
            }
        }

        public BACnetTime()
        {
        }

        public BACnetTime(int hr, int min, int sec, int hun = 0)
        {
            this.hours = hr;
            this.minutes = min;
            this.seconds = sec;
            this.hundredths = hun;
        }

        public BACnetTime(TimeSpan time)
        {
            this.hours = time.Hours;
            this.minutes = time.Minutes;
            this.seconds = time.Seconds;
            // Milliseconds are truncated to hundredths, so 456 ms gives 45. Whole days in the span
            // are dropped.
            this.hundredths = time.Milliseconds / 10;
        }

        public BACnetTime(DateTime time)
        {
            this.hours = time.Hour;
            this.minutes = time.Minute;
            this.seconds = time.Second;
            this.hundredths = time.Millisecond / 10;
        }

        public BACnetTime(BuildBuffer bbuf)
        {
            // Only the 0x4 length bit is checked, so both the application byte 0xb4 and a context
            // byte such as 0x2C pass.
            if ((bbuf.GetByte() & 0x4) != 0x4)
                throw new ProtocolException("m0057 - Time Value not correctly formatted.");
            DecodeBBuf(this, bbuf);
        }

        private static void DecodeBBuf(BACnetTime newTime, BuildBuffer bbuf)
        {
            newTime.hours = bbuf.GetByte();
            newTime.minutes = bbuf.GetByte();
            newTime.seconds = bbuf.GetByte();
            newTime.hundredths = bbuf.GetByte();
        }

        /// <summary>
        /// Factory for a time, but without first byte of tag.
        /// In other words: we already stripped the first byte
        /// </summary>
        /// <param name="bbuf"></param>
        /// <returns></returns>
        public static BACnetTime FactoryPayload(BuildBuffer bbuf)
        {
            BACnetTime newTime = new BACnetTime();
            DecodeBBuf(newTime, bbuf);
            return newTime;
        }

        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            // 0xb4 is application tag 11 (Time) with length 4, the form the buffer constructor
            // accepts.
            bbuf.AddByte(0xb4);
            bbuf.AddByte(this.hours);
            bbuf.AddByte(this.minutes);
            bbuf.AddByte(this.seconds);
            bbuf.AddByte(this.hundredths);
        }

        public override void EncodeContextTag(BuildBuffer bbuf, int contextNo)
        {
            // The tag byte holds the context number in the upper four bits plus class bit 8 and
            // length 4, so context 1 gives 0x1C. There is no extended form here, unlike
            // BACnetDate.EncodeContextTag.
            bbuf.AddByte(contextNo << 4 | (8 | 4));
            bbuf.AddByte(this.hours);
            bbuf.AddByte(this.minutes);
            bbuf.AddByte(this.seconds);
            bbuf.AddByte(this.hundredths);
        }

        /// <summary>
        /// Check that this time is within allowable error
        /// </summary>
        /// <param name="toCheck"></param>
        /// <param name="toleranceSeconds"></param>
        /// <returns></returns>
        public bool Equals(BACnetTime toCheck, int toleranceSeconds)
        {
			// Compares in seconds since midnight and also accepts a gap across midnight. For
			// example, 23:59:58 against 00:00:02 gives a diff of 86396, and 86400 - 86396 = 4
			// passes a tolerance of 5.
			int d1 = toCheck.hours * 3600 + toCheck.minutes * 60 + toCheck.seconds;
			int d2 = this.hours * 3600 + this.minutes * 60 + this.seconds;
            int diff = Math.Abs(d1 - d2);
            if (diff > toleranceSeconds && Math.Abs(86400 - diff) > toleranceSeconds)
                return false;

            return true;
        }


        public override bool Equals(object obj)
        {
            BACnetTime other = obj as BACnetTime;
            // A null or non-time argument throws ProgrammingException. Otherwise all four fields
            // must match, hundredths included.
            if (other == null)
                throw new ProgrammingException("m1687");

            if (this.hours != other.hours)
                return false;
            if (this.minutes != other.minutes)
                return false;
            if (this.seconds != other.seconds)
                return false;
            if (this.hundredths != other.hundredths)
                return false;
            return true;
        }


        public override BACnetDatatype Clone()
        {
            return new BACnetTime(this.hours, this.minutes, this.seconds, this.hundredths);
        }

        public override BACnetDatatype CloneDifferent()
        {
            // Only minutes change, wrapping without carrying into hours: 10:59 becomes 10:00.
            return new BACnetTime(this.hours, (this.minutes + 1) % 60, this.seconds, this.hundredths);
        }


        public override string ToString()
        {
            string t = "";
            t += BACnetDate.CleverFormat(this.hours, "hh") + ".";
            t += BACnetDate.CleverFormat(this.minutes, "mm") + ".";
            t += BACnetDate.CleverFormat(this.seconds, "ss") + ".";
            t += BACnetDate.CleverFormat(this.hundredths, "uu");
            return t;
        }

        public override void Increment(int val)
        {
        }

        /// <returns>The total time as number of seconds</returns>
        public override int ToInt(int? index = null)
        {
            // Hundredths are left out, so 01:02:03 gives 3723. The index argument is not used.
            int totalTime = 0;
            totalTime += this.seconds;
            totalTime += this.minutes * 60;
            totalTime += this.hours * 3600;
            return totalTime;
        }

        /// <summary>
        /// Adds the given number of seconds, wrapping around at midnight
        /// </summary>
        /// <param name="seconds"></param>
        /// <returns>Returns true if it wrapped around to next day</returns>
        public bool AddSeconds(int seconds)
        {
            bool didWrap = false;
            // Convert to seconds
            int totalSeconds = this.ToInt();

            totalSeconds += seconds;
            // For example, 23:59:58 plus 4 gives 86402, which reports a wrap and becomes 2, that
            // is 00:00:02. Hundredths are not touched.
            if (totalSeconds / (24 * 3600) > 0)
                didWrap = true;
            totalSeconds %= 86400;

            // Convert back
            this.hours = totalSeconds / 3600;
            totalSeconds %= 3600;
            this.minutes = totalSeconds / 60;
            totalSeconds %= 60;
            this.seconds = totalSeconds;
            return didWrap;
        }



        public BACnetTime DeepClone()
        {
            return new BACnetTime(this.hours, this.minutes, this.seconds, this.hundredths);
        }

        public override void MakeMeUnique()
        {
            // Shifts the time four seconds forward and discards the wrap flag.
            this.AddSeconds(4);
        }

        public bool isDefault
        {
            get
            {
                if (this.hours != 255)
                    return false;
                if (this.minutes != 255)
                    return false;
                if (this.seconds != 255)
                    return false;
                if (this.hundredths != 255)
                    return false;

                return true;

            }
        }


        public override void SetDefaultValue()
        {
            // Hundredths keep their previous value.
            var now = System.DateTime.Now;
            this.hours = now.Hour;
            this.minutes = now.Minute;
            this.seconds = now.Second;
        }
    }
}
