/*
 * Represents a BVLC-Result message that carries one 16-bit result code. The parsing constructor
 * checks the length field before decoding the code, and Encode writes the header and then the
 * code. Both allocators map success and the two table NAKs to matching response objects. For any
 * other code, ExchangeAllocator returns a generic ExchTypeBVLLresult, while ResponseAllocator
 * throws.
 */
using BaseLibrary;

namespace BACnetLibrary
{
    public class BVLCinfoResult : BVLCinfo
    {
        public BVLC_RESULT resultCode;

        public BVLCinfoResult() : base(BVLC_FUNCTION.RESULT)
        {
        }

        public BVLCinfoResult(BVLC_RESULT result) : base(BVLC_FUNCTION.RESULT)
        {
            resultCode = result;
        }

        public BVLCinfoResult(BuildBuffer inbuf) : base(BVLC_FUNCTION.RESULT)
        {
            // Offset 2 holds the BVLC length field. A Result message is 4 header bytes plus the
            // 2-byte code, giving 6; any other length is treated as corruption.
            if (inbuf.ExtractUInt16(2) != 6)
                throw new ProtocolException("m0616 - Bad length for message", inbuf, ProtocolException.ExceptionType.Corruption);
            resultCode = (BVLC_RESULT)inbuf.DecodeUInt16();

            bvlcOnlyMessage = true;
        }

        public override ExchangeType ExchangeAllocator()
        {
            switch (resultCode)
            {
                case BVLC_RESULT.SUCCESSFUL_COMPLETION:
                    return new RespTypeBVLLsuccess();

                case BVLC_RESULT.READ_FOREIGN_DEVICE_TABLE_NAK:
                    return new RespTypeBVLLreadForeignDeviceTableNak();

                case BVLC_RESULT.READ_BROADCAST_DISTRIBUTION_TABLE_NAK:
                    return new RespTypeBVLLreadBroadcastDistributionTableNak();

                default:
                    // Any code without its own case becomes a generic result exchange that keeps
                    // the code.
                    return new ExchTypeBVLLresult(resultCode);
            }
        }

        public override void Encode(BuildBuffer bbuf)
        {
            EncodeHeader(bbuf);
            bbuf.AddUInt16((int)resultCode);
        }

        public override RespType ResponseAllocator()
        {
            switch (resultCode)
            {
                case BVLC_RESULT.SUCCESSFUL_COMPLETION:
                    return new RespTypeBVLLsuccess();

                case BVLC_RESULT.READ_FOREIGN_DEVICE_TABLE_NAK:
                    return new RespTypeBVLLreadForeignDeviceTableNak();

                case BVLC_RESULT.READ_BROADCAST_DISTRIBUTION_TABLE_NAK:
                    return new RespTypeBVLLreadBroadcastDistributionTableNak();
            }
            // Reached for every code not handled above, so ResponseAllocator cannot produce a
            // response for such codes.
            throw new ProtocolException("m1282: " + resultCode.ToString(), ProtocolException.ExceptionType.Corruption);
        }

        public override string ToString()
        {
            return "Result: " + BACnetEnums.EnumToDescription(resultCode);
        }
    }
}
