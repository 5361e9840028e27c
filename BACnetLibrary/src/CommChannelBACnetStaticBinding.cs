using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    /// <summary>
    /// CommChannelBACnetStaticBinding is the communication channel that links BACnetRoutes to BACnnetIPClient
    /// Used for In-Process communications (e.g EasyPHY)
    /// The incoming queue is unbounded
    /// Overrides CommChannelBACnetBase methods - GetPacket, PacketArrivedForQueue, OnThreadStartup, OnExit
    /// Both GetPacket and PacketArrivedforQueue get the packet by the new BACnetXXXXFactory method.
    /// The BACnetXXXXFactory method handles the bipOriginalUnicastNpdu and bipOriginalBroadcastNpdu and 
    /// wraps in an empty BACnetPacketDescription class PLUS anything else like testexceptions.
    /// 
    /// Jan 2018: To be really useful for testing, we need the ability to wrap inbound packets.
    /// Solution: override PacketArrivedForQueue in this subclass to know when packets arrive.
    ///     Note: it's not quite as simple.... the in-packets are wrapped on this communication channel level
    ///     but then unwrapped on a lower level. So the 'minimal' solution is to override PacketArrivedForQueue
    ///     and factor out the BACnet Factory methods.
    /// 
    /// </summary>
    public class CommChannelBACnetStaticBinding : CommChannelBACnetWithRemotePort
    {
        /// <summary>
        /// Constructor for the CommChannelBACnetStaticBinding
        /// </summary>
        /// <param name="sIPaddr">The IP address in .toString format - e.g. - "10.0.0.1" or "localhost"</param>
        /// <param name="localPort">The UDP port on which the incoming socket is bound e.g. 47808</param>
        /// <param name="incomingQueue">The incoming packet queue for the BACnetIPClient. 
        /// The ownership is shared between this and the BACnetRoute. This is a thread-safe queue.</param>
        public CommChannelBACnetStaticBinding(BACnetManager bacnetManager, string sIPaddr, int localPort, myIPEndPoint remoteEndpoint, myQueue<BACnetInPacket> incomingQueue)
            : base(bacnetManager, sIPaddr, localPort, remoteEndpoint, incomingQueue, false)
        {
        }

        // Jan 2018: We need to override PacketArrivedForQueue to know when a packet is queued
        protected override void PacketArrivedForQueue(CommChannelPacket packet)
        {
            BACnetInPacket decodedPacket = PacketArrivedForQueueFrontend(packet);
            PacketArrivedForQueueBackend(decodedPacket);
        }

        public override string ToString()
        {
            string s = staticRemoteEndPoint.ToString();
            return "Static Binding EndPoint:" + s;
        }
    }
}
