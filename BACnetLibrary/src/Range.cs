/*
 * Base type for the range selectors of ReadRange. Factory reads a context opening tag and
 * dispatches on its number: 3 gives a position range, 6 a sequence range and 7 a date-time range.
 * It then requires the matching closing tag. Each subclass must override Encode.
 */
using System;
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
	public abstract class Range
	{
		public Int16 count=0;
		public Range()
		{}
        public Range(int count)
        {
            // The count is stored as a 16-bit signed value, and values outside the accepted bounds
            // throw.
            if (count > 32762 || count < -32768) throw new ProgrammingException("m1479");
            this.count = (Int16)count;
        }

		public virtual void Encode(BuildBuffer bbuf)
		{
			throw new ExceptionNeedsAnOverrideMethod("m1485", System.Reflection.MethodBase.GetCurrentMethod(), this);
		}

		public static Range Factory(BuildBuffer bbuf)
		{
			Range r = null;
			int tagNumber = bbuf.GetConstructedContextOpeningTag();
			switch (tagNumber)
			{
				case 3: r = new RangePosition(bbuf);break;
				case 6: r = new RangeSequence(bbuf); break; 
				case 7: r = new RangeDateTime(bbuf);break;
				// An unknown tag is reported, and r stays null while the closing-tag assertion
				// still runs.
				default: Reports.MessagePanic("m1162");break;
			}
			bbuf.AssertConstructedContextClosingTag(tagNumber);
			return r;
		}

	}
}
