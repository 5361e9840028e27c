/*
 * Pairs a protocol date and time and converts them to and from System.DateTime for arithmetic and
 * comparison. Decoding reads the date first, then the time, and merges both parts' meta comments
 * into this value. Clone shares the parts, while DeepClone copies them.
 */
using System;
using BaseLibrary;

namespace BACnetLibrary
{
	public class BACnetDateTime : BACnetDatatype
	{
		public BACnetDate date;
		public BACnetTime time;

		/// <summary>
		/// Constructor to be used for receive
		/// </summary>
		/// <param name="bbuf"></param>
		public BACnetDateTime(BuildBuffer bbuf)
		{
			// The date precedes the time on the wire. EncodeConstructedData keeps the same order.
			this.date = new BACnetDate(bbuf);
			this.time = new BACnetTime(bbuf);
			// copy metacomments
			MetaComment.Transfer(ref this.metaCommentsDatatype, date.metaCommentsDatatype);
			MetaComment.Transfer(ref this.metaCommentsDatatype, time.metaCommentsDatatype);
		}

		public BACnetDateTime()
		{
		}

		public BACnetDateTime(BACnetDate date, BACnetTime time)
		{
			this.date = date;
			this.time = time;
		}

		public BACnetDateTime(System.DateTime dateTime) : this(new BACnetDate(dateTime), new BACnetTime(dateTime))
		{
		}

		public override string ToString()
		{
			return this.date.ToString() + ":" + this.time.ToString();
		}

		/// <summary>
		/// Is default datetime if both date and time are default
		/// </summary>
		public bool isDefault
		{
			get
			{
				if (!this.date.isDefault) return false;
				if (!this.time.isDefault) return false;
				return true;
			}
		}


		/// <summary>
		/// gets true if same else false.
		/// </summary>
		/// <param name="t1"></param>
		/// <param name="toleranceSeconds"></param>
		/// <param name="earlierOK"></param>
		/// <returns></returns>
		public bool WithinRange(BACnetDateTime t1, int toleranceSeconds = 5, bool earlierOK = false)
		{
			// Returns true if earlierOK is set and this time is not after t1. Otherwise the result
			// depends on how far t1 is from this time. For example, t1 three seconds later gives 3
			// < 5 and true, while seven seconds later gives false.
			DateTime tt = this.ToDateTime();
			DateTime ot = t1.ToDateTime();
			if (earlierOK) if (tt <= ot) return true;
			if (Math.Abs((ot - tt).TotalSeconds) < toleranceSeconds) return true; else return false;
		}

		public override void EncodeConstructedData(BuildBuffer bbuf)
		{
			this.date.EncodeConstructedData(bbuf);
			this.time.EncodeConstructedData(bbuf);
		}


		public BACnetDateTime AddSeconds(uint seconds)
		{
			return AddSeconds((int)seconds);
		}

		/// <summary>
		/// Returns a new datetime moved by the given number of seconds.
		/// </summary>
		/// <param name="seconds"></param>
		/// <returns></returns>
		public BACnetDateTime AddSeconds(int seconds)
		{
			// The arithmetic goes through ToDateTime, so a value with a default date or time is
			// moved relative to the current local time.
			var dt = this.ToDateTime();
			dt = dt.AddSeconds(seconds);
			return new BACnetDateTime(dt);
		}

		public BACnetDateTime DeepClone()
		{
			BACnetDateTime rv = new BACnetDateTime();
			rv.date = this.date.DeepClone();
			rv.time = this.time.DeepClone();
			return rv;
		}

		public override void MakeMeUnique()
		{
			date.MakeMeUnique();
			time.MakeMeUnique();
		}

		public DateTime ToDateTime()
		{
			// When either part is default, the current local time is returned instead of a
			// conversion. The year field counts from 1900, so a stored 124 becomes 2024.
			if (this.time.isDefault || this.date.isDefault) return System.DateTime.Now;
			return new DateTime(1900 + this.date.year, (int)this.date.month, (int)this.date.dayOfMonth, this.time.hours, this.time.minutes, this.time.seconds);
		}

		public override bool Equals(object obj)
		{
			BACnetDateTime o = obj as BACnetDateTime;
			// Comparing against anything that is not a BACnetDateTime throws instead of returning
			// false.
			if (o == null) throw new ProgrammingException("m1628");
			if (!this.date.Equals(o.date)) return false;
			if (!this.time.Equals(o.time)) return false;
			return true;
		}

		public override BACnetDatatype Clone()
		{
			// The clone references the same date and time objects. Use DeepClone for independent
			// parts.
			return new BACnetDateTime(this.date, this.time);
		}
		public override BACnetDatatype CloneDifferent()
		{
			// Produces a value five months and three hours later. A default date or time is
			// shifted from the current time.
			var dt = this.ToDateTime();
			var later = dt.AddMonths(5);
			var different = later.AddHours(3);
			return new BACnetDateTime(different);
		}
	}
}
