/*
 * Represents a date as the four bytes BACnet carries: year offset from 1900, month, day of month
 * and day of week. The value 255 or Any marks a wildcard, and the Month and DayOfMonth enums add
 * codes for odd, even and last day. Constructors take calendar values, a DateTime, or a buffer
 * that starts with an application tag (0xa4), a context tag or no tag. Every buffer path decodes
 * through DecodeCommon, and both encoders write through EncodeCommon. The static CleverFormat
 * helpers render wildcards and special codes, and BACnetTime and BACnetWeekNDay reuse them.
 */
using BaseLibrary;
using System;

namespace BACnetLibrary
{
	public class BACnetDate : BACnetPrimitiveDatatype
	{

		/// <summary>
		/// Stored as year minus 1900 so it fits the single encoded byte: 2024 is kept as 124, and
		/// 255 means any year.
		/// </summary>
		internal int year;
		internal Month month;
		internal DayOfMonth dayOfMonth;

		///<remarks>Monday = 1, Sunday = 7</remarks> 
		internal BACnetEnums.DAYS_OF_WEEK dayOfWeek;


		/// <summary>
		/// Day of month
		/// </summary>
		public enum DayOfMonth
		{
			Day1 = 1,

			Day31 = 31,

			/// <summary>
			/// Codes from 32 upward are not calendar days: 32 is the last day, 33 and 34 are odd
			/// and even days, and 255 is unspecified.
			/// </summary>
			LastDayOfMonth = 32,

			/// <summary>
			/// Odd numbered days of the month
			/// </summary>
			OddDays = 33,

			EvenDays = 34,

			Unspecified = 255
		}


		/// <summary>
		/// Month can be 13 for odd, 14 for even as well as the normal numerical values.
		/// </summary>
		public enum Month
		{
			January = 1,
			October = 10,
			November = 11,
			December = 12,

			/// <summary>
			/// Odd numbered months of the year.
			/// </summary>
			Odd_Months = 13,

			/// <summary>
			/// Even numbered months of the year.
			/// </summary>
			Even_Months = 14,

			Any_Month = 255
		}


		public BACnetDate(int year, BACnetDate.Month month, DayOfMonth day)
		{
			this.dayOfWeek = BACnetEnums.DAYS_OF_WEEK.Any;
			this.year = year - 1900;
			this.month = month;
			this.dayOfMonth = day;
		}

		public BACnetDate(int year, int month, int day)
		{
			this.dayOfWeek = BACnetEnums.DAYS_OF_WEEK.Any;
			this.year = year - 1900;
			this.month = (Month)month;
			this.dayOfMonth = (DayOfMonth)day;
		}

		public BACnetDate(System.DateTime date)
		{
			this.year = date.Year - 1900;
			this.month = (Month)date.Month;
			this.dayOfMonth = (DayOfMonth)date.Day;
			this.dayOfWeek = (BACnetEnums.DAYS_OF_WEEK)(date.DayOfWeek == 0 ? 7 : (int)date.DayOfWeek); // BACnet days of week are monday to sunday. DayOfWeek is sunday to monday.
		}

		public BACnetDate(BuildBuffer bbuf) : base()
		{
			// 0xa4 is application tag 10 (Date) with length 4. Any other first byte throws.
			if (bbuf.GetByte() != 0xa4)
				throw new ProtocolException("m1161 - Expected Primitive BACnetDate", bbuf);
			DecodeCommon(bbuf);
		}

		public BACnetDate(BBufWithoutTag bbuf)
		{
			DecodeCommon(bbuf.tagless);
		}


		public BACnetDate(BuildBuffer bbuf, int contextTag) : base()
		{
			// Only the low four bits are checked. The value 12 is the context class bit (8) plus
			// length 4, as in 0x3C for context 3.
			if ((bbuf.GetByte() & 0xF) != 12)
				throw new ProtocolException("m0171 - Expected Context Encoded BACnetDate", bbuf);

			DecodeCommon(bbuf);
		}

		public BACnetDate()
		{
		}


		public void DecodeCommon(BuildBuffer bbuf)
		{
			this.year = bbuf.GetByte();
			this.month = (Month)bbuf.GetByte();
			this.dayOfMonth = (DayOfMonth)bbuf.GetByte();
			this.dayOfWeek = (BACnetEnums.DAYS_OF_WEEK)bbuf.GetByte();

			// Page 17 of 27 - 135.1-2013
            if (this.year == 0 || 
                this.month == 0 ||
                this.dayOfMonth == 0 ||
                this.dayOfWeek == 0)
            {
                // A zero in any field is recorded as an error on the datatype's meta comments, but
                // the decoded values are kept.
                MetaComment.AddError(ref this.metaCommentsDatatype,
                    "tpde00022 - Date values cannot be 0. Must be 0xff if never occurred. (e.g. Spec 12.1.30)");
            }
		}

		/// <summary>
		/// Check whether this date has the same year, month, day of month and day of week as the date of the given date-time
		/// </summary>
		public bool WithinRange(BACnetDateTime t1)
		{
			// Every field must match exactly, so the wildcard 255 only matches another 255.
			if (year != t1.date.year)
				return false;
			if (month != t1.date.month)
				return false;
			if (dayOfMonth != t1.date.dayOfMonth)
				return false;
			if (dayOfWeek != t1.date.dayOfWeek)
				return false;

			return true;
		}



		public override BACnetDatatype Clone()
		{
			// Adds 1900 back because the constructor subtracts it again. The day of week is copied
			// separately because that constructor resets it to Any.
			return new BACnetDate(this.year + 1900, this.month, this.dayOfMonth) { dayOfWeek = this.dayOfWeek };
		}

		internal static string CleverFormat(int val, string fmt)
		{
			// 255 becomes the caller's placeholder. Any other value is padded to two digits, so 7
			// gives "07".
			if (val == 255) return fmt;
			return val.ToString("D2");

		}

		internal static string CleverFormatWeek(ref MetaComment metaComment, int val)
		{
			switch (val)
			{
				case 1:
					return "W1";
				case 2:
					return "W2";
				case 3:
					return "W3";
				case 4:
					return "W4";
				case 5:
					return "W5";
				case 6:
					return "Last7";
				case 7:
					return "Last14";
				case 8:
					return "Last21";
				case 9:
					return "Last28";
				case 255:
					return "*";
			}

			// Values outside 1 to 9 and 255 add an error to the given meta comment and print
			// "Err".
			MetaComment.AddError(ref metaComment, string.Format("Illegal Week format [{0}] for BACnetDate", val));
			return "Err";
		}

		internal static string CleverFormatMonth(Month val, string fmt)
		{
			if (val == Month.Odd_Months) return "Odd";
			if (val == Month.Even_Months) return "Even";

			return CleverFormat((int)val, fmt);
		}

		internal static string CleverFormatDay(int val, string fmt)
		{
			if (val == (int)DayOfMonth.LastDayOfMonth)
				return "Last";

			return CleverFormat(val, fmt);
		}

		public override void Increment(int val)
		{
		}

		/// <summary>
		/// For example, year 124, month 13 and day 32 give "2024.Odd.Last " followed by the
		/// day-of-week enum name. Year 255 prints "*".
		/// </summary>
		public override string ToString()
		{
			string s = "";
			if (this.year == 255)
				s += "*";
			else
				s += (year + 1900).ToString("D4");

			s += ".";

			s += CleverFormatMonth(this.month, "*") + ".";
			s += CleverFormatDay((int)this.dayOfMonth, "*");
			s = s + " " + dayOfWeek.ToString();

			return s;
		}

		public override bool Equals(object toCheck)
		{
			// Against a DateTime, only day, month and year are compared. Neither branch compares
			// the day of week or treats wildcards specially.
			if (toCheck is System.DateTime)
			{
				if ((int)this.dayOfMonth != ((System.DateTime)toCheck).Day)
					return false;
				if ((int)this.month != ((System.DateTime)toCheck).Month)
					return false;
				if (this.year + 1900 != ((System.DateTime)toCheck).Year)
					return false;
				return true;
			}
			else if (!(toCheck is BACnetDate))
				return false;
			else if (((BACnetDate)toCheck).dayOfMonth != dayOfMonth)
				return false;
			else if (((BACnetDate)toCheck).month != month)
				return false;
			else if (((BACnetDate)toCheck).year != year)
				return false;


			return true;
		}

		public void EncodeCommon(BuildBuffer bbuf)
		{
			// The byte order (year, month, day, day of week) matches DecodeCommon.
			bbuf.AddByte(this.year);
			bbuf.AddByte((byte)this.month);
			bbuf.AddByte((byte)this.dayOfMonth);
			bbuf.AddByte((byte)this.dayOfWeek);
		}

		public override void EncodePrimitive(BuildBuffer bbuf)
		{
			bbuf.AddByte(0xa4);
			EncodeCommon(bbuf);

		}

		public override void EncodeContextTag(BuildBuffer bbuf, int contextNo)
		{
			// Context numbers below 15 share the tag byte with the class bit and length 4, so
			// context 2 gives 0x2C. Larger numbers are written as 0xFC followed by the number in
			// its own byte.
			if (contextNo < 15)
				bbuf.AddByte((byte)((contextNo << 4) | 0x0C));
			else
			{
				bbuf.AddByte((byte)0xFC);
				bbuf.AddByte((byte)contextNo);
			}
			EncodeCommon(bbuf);
		}

		[System.Obsolete("Date encoding should always be primitive")]
		public override void EncodeConstructedData(BuildBuffer bbuf)
		{
			this.EncodePrimitive(bbuf);
		}

		public override void MakeMeUnique()
		{
			// Moves the date one year forward. Month, day and day of week stay as they are.
			this.year++;
		}

		public BACnetDate DeepClone()
		{
			return new BACnetDate(this.year + 1900, this.month, this.dayOfMonth) { dayOfWeek = this.dayOfWeek };
		}

		public bool isDefault
		{
			get
			{
				// True only when all four fields hold their wildcard values.
				if (year != 255)
					return false;
				if (month != Month.Any_Month)
					return false;
				if (dayOfMonth != DayOfMonth.Unspecified)
					return false;
				if (dayOfWeek != BACnetEnums.DAYS_OF_WEEK.Any)
					return false;

				return true;
			}
		}

		public override void SetDefaultValue()
		{
			// Uses today's local date, with Sunday mapped to 7 as in the DateTime constructor.
			var now = System.DateTime.Now;
			this.year = now.Year - 1900;
			this.month = (Month)now.Month;
			this.dayOfMonth = (DayOfMonth)now.Day;
			this.dayOfWeek = (BACnetEnums.DAYS_OF_WEEK)(now.DayOfWeek == 0 ? 7 : (int)now.DayOfWeek);
		}
	}
}
