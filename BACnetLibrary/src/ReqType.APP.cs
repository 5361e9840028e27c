/*
 * Abstract base for application-layer requests; it passes the received packet on to ReqType.
 */
namespace BACnetLibrary
{
    public abstract class ReqTypeApp : ReqType
    {
        public ReqTypeApp(BACnetInPacket pkt) : base(pkt)
        {
        }

    }
}
