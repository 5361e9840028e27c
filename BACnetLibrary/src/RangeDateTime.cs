/*
 * Range selector for reading by time: a reference date-time and a signed count, enclosed in
 * context tag 7. Decoding reads the two values in the same order Encode writes them.
 */
using System;
using BaseLibrary;

namespace BACnetLibrary
{
	public class RangeDateTime : Range
	{
		private BACnetDateTime refDateTime;
        public RangeDateTime(BACnetDateTime refDateTime, int count) : base(count)
        {
            // Applies the same bounds the base constructor already checked, then stores the count
            // again.
            if (count > 32762 || count < -32768) throw new ProgrammingException("m1493");
            this.count = (Int16)count;
			this.refDateTime = refDateTime;
		}
		public RangeDateTime(BuildBuffer bbuf)
		{
			// Decoding starts after the opening tag that Range.Factory consumed, and the closing
			// tag is left for the factory to check.
			this.refDateTime = new BACnetDateTime(bbuf);
			this.count = (Int16)bbuf.DecodeApplicationTagSignedInt();
		}
		public override void Encode(BuildBuffer bbuf)
		{
			bbuf.EncodeContextOpeningTag(7);
			refDateTime.EncodeConstructedData(bbuf);
			bbuf.EncodeApplicationTagSignedInt(count);
			bbuf.EncodeContextClosingTag(7);
		}

		public override string ToString()
		{
			return "Range(Time): " + refDateTime.ToString() + ", " + count.ToString();
		}

	}
}
