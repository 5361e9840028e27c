/*
 * Unsigned subtype decoded from a BuildBuffer; the context-tag constructor rejects values above
 * 65535 with a ProtocolException, while the application-tag constructor keeps whatever it decodes.
 */
using BaseLibrary;

namespace BACnetLibrary
{
    public class BACnetDatatypeUnsigned16 : BACnetDatatypeUnsignedInt
    {
        public BACnetDatatypeUnsigned16(BuildBuffer bbuf)
        {
            value = bbuf.DecodeApplicationTagUInt();
        }

        public BACnetDatatypeUnsigned16(BuildBuffer bbuf, int context)
        {
            value = bbuf.DecodeContextTagUInt(context);
            if (value > 65535)
                throw new ProtocolException(string.Format("m2719 - Illegal value [{0}] for Uint16", value), bbuf);
        }
    }
}
