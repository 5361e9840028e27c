/*
 * Unsigned subtype decoded from a BuildBuffer; the context-tag constructor rejects values above
 * 255 with a ProtocolException, while the application-tag constructor keeps whatever it decodes.
 */
using BaseLibrary;

namespace BACnetLibrary
{
    public class BACnetDatatypeUnsigned8 : BACnetDatatypeUnsignedInt
    {
        public BACnetDatatypeUnsigned8(BuildBuffer bbuf)
        {
            value = bbuf.DecodeApplicationTagUInt();
        }

        public BACnetDatatypeUnsigned8(BuildBuffer bbuf, int context)
        {
            value = bbuf.DecodeContextTagUInt(context);
            if (value > 255)
                throw new ProtocolException(string.Format("m2718 - Illegal value [{0}] for Uint8", value), bbuf);
        }
    }
}
