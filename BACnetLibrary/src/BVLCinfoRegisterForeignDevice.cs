/*
 * Represents a Register-Foreign-Device message whose only payload is a 16-bit time-to-live in
 * seconds. The parsing constructor decodes that value after the header, and Encode writes the base
 * header and then the value, in the same order.
 */
using BaseLibrary;

namespace BACnetLibrary
{
    public class BVLCinfoRegisterForeignDevice : BVLCinfo
    {
        public ushort timeToLiveInSeconds;

        public BVLCinfoRegisterForeignDevice(BuildBuffer inbuf) : base(BVLC_FUNCTION.REGISTER_FOREIGN_DEVICE)
        {
            // The two bytes after the header are the time-to-live, and a message received this way
            // is flagged BVLC-only.
            timeToLiveInSeconds = inbuf.DecodeUInt16();
            bvlcOnlyMessage = true;
        }

        public BVLCinfoRegisterForeignDevice(ushort timeToLiveInSeconds) : base(BVLC_FUNCTION.REGISTER_FOREIGN_DEVICE)
        {
            this.timeToLiveInSeconds = timeToLiveInSeconds;
        }

        public override void Encode(BuildBuffer bbuf)
        {
            base.Encode(bbuf);
            // Written after base.Encode so that the time-to-live follows the header, matching the
            // order the parsing constructor reads.
            bbuf.AddInt16((int)timeToLiveInSeconds);
        }

        public override RespType ResponseAllocator()
        {
            return new RespTypeBVLLregisterForeignDevice();
        }

        public override ExchangeType ExchangeAllocator()
        {
            return new RespTypeBVLLregisterForeignDevice();
        }
    }
}
