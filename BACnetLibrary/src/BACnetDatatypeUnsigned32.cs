/*
 * Unsigned subtype built from a BuildBuffer, reading either an application-tagged value or the
 * context tag with the given number into the inherited uint value field.
 */
using BaseLibrary;

namespace BACnetLibrary
{
    public class BACnetDatatypeUnsigned32 : BACnetDatatypeUnsignedInt
    {
        public BACnetDatatypeUnsigned32(BuildBuffer bbuf)
        {
            value = bbuf.DecodeApplicationTagUInt();
        }

        public BACnetDatatypeUnsigned32(BuildBuffer bbuf, int context)
        {
            value = bbuf.DecodeContextTagUInt(context);
            if (value > uint.MaxValue)
                throw new ProtocolException(string.Format("m1112 - Illegal value [{0}] for Uint32", value), bbuf);
        }
    }
}
