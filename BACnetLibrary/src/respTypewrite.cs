/*
 * Abstract base for write-type responses such as RespTypeSimpleAck; it always takes a packet.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// resp type given by STATIC, EXPLICIT SAMPLES that show write-type response types such as SimpleAck and RejectReason.
    /// </summary>
    public abstract class RespTypeWrite : RespType
    {
		public RespTypeWrite(BACnetInPacket pkt) : base(pkt) {}
    }
}
