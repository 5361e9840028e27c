/*
 * Abstract base that marks a response as an error, with or without a packet.
 */
using BaseLibrary;

namespace BACnetLibrary
{
    /// <summary>
    /// base class for all RespTypeErrors
    /// </summary>
    public abstract class RespTypeError : RespType
    {
        protected RespTypeError() : base () {}

        public RespTypeError(BACnetInPacket pkt) : base(pkt) {}
     }
}
