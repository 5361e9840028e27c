/*
 * Represents a recurring day as three bytes: month, week of month and day of week, sharing the
 * month codes and text helpers of BACnetDate. It decodes from a buffer positioned at the three
 * bytes, a tagless buffer, or a context tag, and it encodes only in context form.
 */
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{

    public class BACnetWeekNDay : BACnetDatatype

    {
        public BACnetDate.Month month;
        public WeekOfMonth weekOfMonth;
        public BACnetEnums.DAYS_OF_WEEK dayOfWeek;

        /// <summary>
        /// Bytes 3 to 5 and 7 to 9 have no names here, but they are still decoded and
        /// CleverFormatWeek still prints them.
        /// </summary>
        public enum WeekOfMonth
        {
            Days_1_to_7 = 1,
            Days_8_to_14 = 2,
            Last_7_days = 6,
            Any_Week_of_Month = 255,
        }

        public BACnetWeekNDay(BuildBuffer bbuf)
        {
            DecodeCommon(bbuf);
        }

        public BACnetWeekNDay(BBufWithoutTag bbuf)
        {
            DecodeCommon(bbuf.tagless);
        }

        public BACnetWeekNDay(BuildBuffer bbuf, int contextTag)
        {
            // The low four bits must be 11: context class bit 8 plus length 3.
            if ((bbuf.GetByte() & 0xF) != 11)
                throw new ProtocolException("m1519 - Expected Context Encoded BACnetWeekNDay", bbuf);

            DecodeCommon(bbuf);
        }

        public BACnetWeekNDay(BACnetDate.Month month, WeekOfMonth week, BACnetEnums.DAYS_OF_WEEK day)
        {
            this.month = month;
            this.weekOfMonth = week;
            this.dayOfWeek = day;
        }

        private void DecodeCommon(BuildBuffer bbuf)
        {
            this.month = (BACnetDate.Month)bbuf.GetByte();
            this.weekOfMonth = (WeekOfMonth)bbuf.GetByte();
            this.dayOfWeek = (BACnetEnums.DAYS_OF_WEEK)bbuf.GetByte();

        }

        public override string ToString()
        {
            string s = "";
            s += BACnetDate.CleverFormatMonth(this.month, "*");
            s += " ";
            // Week codes that CleverFormatWeek does not know are logged on this datatype's meta
            // comments and print "Err". The day of week prints as a two-digit number, or "*" for
            // 255. For example, month 13, week 6 and day 5 give "Odd Last7 05".
            s += BACnetDate.CleverFormatWeek(ref this.metaCommentsDatatype, (int)this.weekOfMonth);
            s += " ";
            s += BACnetDate.CleverFormatDay((int)this.dayOfWeek, "*");
            return s;
        }

        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            // Only context encoding is available, so this form always throws.
            throw new ProgrammingException("m0280");
        }

        public override void EncodeContextTag(BuildBuffer bbuf, int contextNo)
        {
            // Context 2 gives tag byte 0x2B, followed by the month, week and day bytes.
            bbuf.AddByte(contextNo << 4 | 8 | 3);
            bbuf.AddByte((byte)this.month);
            bbuf.AddByte((byte)this.weekOfMonth);
            bbuf.AddByte((byte)this.dayOfWeek);
        }

    }

}
