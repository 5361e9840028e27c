/*
 * Models a special schedule event made of three parts. The period is either a calendar entry or a
 * calendar object reference, followed by a list of time/value entries and a priority. Decoding and
 * encoding follow the same layout: the period under context 0 (constructed) or 1, the time values
 * inside constructed context 2, and the priority under context 3.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
	public class BACnetSpecialEvent : BACnetDatatype
	{
		/// <summary>
		/// Calendar entry or reference to a calendar object
		/// </summary>
		public BACnetDatatype period;

		public List<BACnetTimeValue> timeValues = new List<BACnetTimeValue>();

		public uint priority;

		public BACnetSpecialEvent(BACnetDatatype period, List<BACnetTimeValue> timeValues, int priority)
		{
			this.period = period;
			this.timeValues = timeValues;
			this.priority = (uint)priority;
		}

		public BACnetSpecialEvent(BuildBuffer bbuf)
			: base()
		{
			// The next context tag number decides the period's form. Anything other than 0 or 1
			// throws ProtocolException.
			int tag = bbuf.CheckContextTag();
			switch (tag)
			{
				case 0:
					bbuf.AssertConstructedContextOpeningTag(0);
					period = BACnetCalendarEntry.Factory(bbuf);
					bbuf.AssertConstructedContextClosingTag(0);
					break;

				case 1:
					period = new BACnetDatatypeObjectIdentifier(bbuf, contextNo: 1);
					break;

				default:
					throw new ProtocolException("m2014", bbuf);

			}

			bbuf.AssertConstructedContextOpeningTag(2);

			while (bbuf.CheckConstructedContextClosingTag() == false)
			{
				timeValues.Add(new BACnetTimeValue(bbuf));
			}
			bbuf.AssertConstructedContextClosingTag(2);


			// Read as an unsigned value from context tag 3.
			priority = bbuf.DecodeContextTagUInt(3);
		}



		public override void EncodeConstructedData(BuildBuffer bbuf)
		{
			// Period types other than a calendar entry or an object identifier are reported
			// through Reports.MessagePanic.
			if (period is BACnetCalendarEntry)
			{
				period.EncodeConstructedContextData(bbuf, 0);
			}
			else if (period is BACnetDatatypeObjectIdentifier)
			{
				period.EncodeContextTag(bbuf, 1);
			}
			else Reports.MessagePanic( "m2015");


			bbuf.EncodeContextOpeningTag(2);
			foreach (var tv in timeValues) tv.EncodeConstructedData(bbuf);
			bbuf.EncodeContextClosingTag(2);

			bbuf.EncodeContextTag(3, this.priority);
		}

		public override string ToString()
		{
			string s = "";

			s += "Period:[" + period.ToString();

			s += "], TimeValues:[";
			foreach (var tv in timeValues) s += "[" + tv.ToString() + "], ";

			// For example: "Period:[p], TimeValues:[[a], [b]], Priority:16". With no time values
			// the list prints as "[]".
			s = s.TrimEnd(',', ' ') + "], Priority:" + priority.ToString();
			return s;
		}

		public override BACnetDatatype CloneDifferent()
		{
			BACnetSpecialEvent res = new BACnetSpecialEvent(this.period, new List<BACnetTimeValue>(this.timeValues), (int)this.priority);
			// The priority always changes. Above 2 it drops by one (16 to 15); otherwise it rises
			// by one (1 to 2, 2 to 3).
			if (this.priority > 2U)
				res.priority = this.priority - 1U;
			else
				res.priority = this.priority + 1;
			// The period is replaced by a differing clone. The time values list is new but holds
			// the same entries.
			res.period = this.period.CloneDifferent();
			return res;

		}

		public override bool Equals(object obj)
		{
			// A null or non-event argument throws ProgrammingException.
			if (!(obj is BACnetSpecialEvent))
				throw new ProgrammingException("m2016 - Unexpected object: " + obj?.ToString());
			var toCompare = obj as BACnetSpecialEvent;

			if (!this.period.Equals(toCompare.period))
				return false;

			// Time values must match in the same order, compared with BACnetTimeValue.Equals.
			if (!this.timeValues.SequenceEqual(((BACnetSpecialEvent)obj).timeValues))
                return false;

			if (!(this.priority == toCompare.priority))
				return false;

			return true;

		}
	}


}
