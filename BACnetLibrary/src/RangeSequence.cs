/*
 * Range selector for reading by sequence number: an unsigned reference sequence number and a
 * signed count, enclosed in context tag 6. The outgoing constructor repeats the base class's count
 * check. The decoding constructor reads both values between the tags that Range.Factory handles.
 */
using System;
using BaseLibrary;

namespace BACnetLibrary
{
	public class RangeSequence : Range
	{
		private UInt32 refSequenceNumber;
		public RangeSequence(int sequenceStart , int count) : base(count)
        {
            if (count > 32762 || count < -32768) throw new ProgrammingException("m1450");
            this.refSequenceNumber = (UInt32)sequenceStart;
            this.count = (Int16)count;
		}
        public RangeSequence(BuildBuffer bbuf)
        {
            this.refSequenceNumber = bbuf.DecodeApplicationTagUInt();
            // The decoded count is cast straight to Int16 without the bounds check the outgoing
            // constructor applies.
            this.count = (Int16)bbuf.DecodeApplicationTagSignedInt();
        }
		public override void Encode(BuildBuffer bbuf)
		{
			bbuf.EncodeContextOpeningTag(6);
			bbuf.EncodeApplicationTagUnsignedInt(refSequenceNumber);
			bbuf.EncodeApplicationTagSignedInt(count);
			bbuf.EncodeContextClosingTag(6);
		}

		public override string ToString()
		{
			return "Range(seq): " + refSequenceNumber.ToString() + ", " + count.ToString();
		}
	}
}
