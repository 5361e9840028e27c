/*
 * Range selector for reading by position: an unsigned start position and a signed count, enclosed
 * in context tag 3. The count bounds are checked by the base constructor.
 */
using System;

namespace BACnetLibrary
{
	public class RangePosition : Range
	{
		private UInt32 refPosition;
        public RangePosition(int positionStart, int count) : base (count)
        {
            refPosition = (UInt32)positionStart;
		}
        public RangePosition(BuildBuffer bbuf)
        {
            // Both values are application-tagged inside the context-tagged wrapper. The opening
            // and closing tags are handled by Range.Factory.
            refPosition = bbuf.DecodeApplicationTagUInt();
            count = (Int16)bbuf.DecodeApplicationTagSignedInt();
        }
		public override void Encode(BuildBuffer bbuf)
		{
			bbuf.EncodeContextOpeningTag(3);
			bbuf.EncodeApplicationTagUnsignedInt(refPosition);
			bbuf.EncodeApplicationTagSignedInt(count);
			bbuf.EncodeContextClosingTag(3);
		}

		public override string ToString()
		{
			return "Range(Position): " + refPosition.ToString() + ", " + count.ToString();
		}

	}
}
