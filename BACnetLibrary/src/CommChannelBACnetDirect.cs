/*
 * A channel bound to one fixed remote endpoint. It queues every arrival as received, with no
 * BVLC-based filtering and no user handler call, and its text names the remote endpoint.
 */
using System.Net.Sockets;
using System.Net;
using System.Net.NetworkInformation;

using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    // Maintains a binding to a remote endpoint...

    public class CommChannelBACnetDirect : CommChannelBACnetWithRemotePort
    {
        public CommChannelBACnetDirect(BACnetManager bacnetManager, string sIPaddr, int localPort, myIPEndPoint remoteEndpoint, 
            myQueue<BACnetInPacket> incomingQueue): 
            base(bacnetManager, sIPaddr, localPort, remoteEndpoint, incomingQueue)
        {

        }

        /// <summary>
        /// Runs the front end and then the back end, so registration requests are queued too,
        /// unlike on the plain IP channel.
        /// </summary>
        protected override void PacketArrivedForQueue(CommChannelPacket packet)
        {
            BACnetInPacket pkt = PacketArrivedForQueueFrontend(packet);
            PacketArrivedForQueueBackend(pkt);
        }

        public override string ToString()
        {
            string s = staticRemoteEndPoint.ToString();
            return "Static Binding EndPoint:" + s;
        }
    }
}
