/*
 * A protocol channel over UDP. A PhysChannelUDP socket delivers each datagram to
 * PacketArrivedForQueue, which wraps it as an inbound packet, may copy it to the traffic analyzer,
 * queues it for the manager and then passes it to an optional user handler. Outbound packets are
 * dispatched by route type to a unicast send or to a broadcast on the channel's own port. Derived
 * channels replace only the arrival step and reuse the wrapping front end and the queueing back
 * end separately.
 */
using System;

using System.Net.Sockets;
using System.Net;
using System.Net.NetworkInformation;

using BaseLibrary;
using Reporters;
using System.Diagnostics;

namespace BACnetLibrary
{
    public class CommChannelBACnetIP : CommChannelBACnet
    {
        //
        // The Subclasses BACnetNet feed this class encoded BACnet buffers,
        // and it strips the IP header/footer and hands the BACnet buffers off to the Physical layer

        //Ushort BVLC Header
        //    Message Type = ?        // 1 byte BVLC Network Message Type
        //    BVLC Function = ?       // 1 byte BVLC function
        //    BVLC Length = ?         // 2 byte Length
        //    BVLC Payload = ?        // If BVLC Message Type == 0x0A, then the BVLC payload contains an NPDU
        //
        //    BVLC data...

        public PhysChannelUDP udpComms;

        /// <summary>
        /// Optional callback run after each accepted packet has been queued; it stays null when the
        /// constructor gets no handler.
        /// </summary>
        public BACnetPacketArrivedDelegate UserHandler;

        public CommChannelBACnetIP(
            BACnetManager bacnetManager,
            string ifName, 
            int localPort,
            myQueue<BACnetInPacket> incomingQueue,
            BACnetPacketArrivedDelegate incomingPacketHandler, bool behindNat = false):
                base(bacnetManager, incomingQueue)
        {
            // The delegate is built from a virtual method, so the socket calls the most-derived
            // override of PacketArrivedForQueue.
            udpComms = new PhysChannelUDP(ifName, localPort, 
                new UDPPacketArrivedDelegate(PacketArrivedForQueue), true, behindNat);

            if (incomingPacketHandler != null)
            {
                UserHandler += incomingPacketHandler;
            }
        }



        /// <summary>
        /// Wraps the raw packet. When traffic analysis is enabled, a capture with the socket's
        /// local endpoint and the sender's endpoint is sent before the packet is returned.
        /// </summary>
        protected BACnetInPacket PacketArrivedForQueueFrontend(CommChannelPacket packet)
        {
            BACnetInPacket bacInPacket = new BACnetInPacket(this, packet);
            if (BACnetTrafficAnalyzer.enableBTA)
            {

                if (packet is CommChannelPacketUDP)
                {
                    BTA.SendBTAbacnetPacketCapture(
                       new myIPEndPoint(udpComms.localIPEP),
                       ((CommChannelPacketUDP)packet).remoteIPEP,
                       new myIPEndPoint(udpComms.localIPEP), bacInPacket);
                }
                else
                {
                    BTA.SendBTAbacnetPacketCapture(
                       new myIPEndPoint(udpComms.localIPEP),
                       ((CommChannelPacketUDP)packet).remoteIPEP,
                       new myIPEndPoint(udpComms.localIPEP), bacInPacket);
                }
            }

            return bacInPacket;
        }


        /// <summary>
        /// Queueing never refuses a packet: past 1000 entries, each further arrival still goes in
        /// but also raises a warning.
        /// </summary>
        public void PacketArrivedForQueueBackend(BACnetInPacket pkt)
        {
            incomingBACnetPacketQueue.Enqueue(pkt);
            if (incomingBACnetPacketQueue.Count > 1000)
                Reports.MessagePanic("m1206 - " + incomingBACnetPacketQueue.ToString() + " is getting full");
        }

        protected virtual void PacketArrivedForQueue(CommChannelPacket packet)
        {
            BACnetInPacket bacInPacket = PacketArrivedForQueueFrontend(packet);

            // Registration requests belong to a foreign-device server channel, so here they are
            // logged and dropped before queueing and before the user handler sees them.
            if (bacInPacket.bvlcInfo is BVLCinfoRegisterForeignDevice)
            {
                Reports.MessageLog(string.Format(
            "A Foreign Device [{0}] is trying to register on a non-Foreign Device Server connection",
                bacInPacket.route.localMACaddress), true, false);
                return;
            }

            PacketArrivedForQueueBackend(bacInPacket);

            // The handler runs after queueing, so the packet is already in the queue when the
            // handler receives it.
            UserHandler?.Invoke(bacInPacket);
        }

       

        public void Broadcast(BuildBufferBase bbuf, int remotePort)
        {
            udpComms.Broadcast(bbuf, remotePort, false);
        }


        public override void OurSendTo(BuildBuffer bbuf, IPEndPoint ipep, Stopwatch latencyStopwatch)
        {
            udpComms.OurSendTo(bbuf, ipep, latencyStopwatch);
        }



        public override void ShutDown()
        {
            udpComms.ShutDown();
        }


        /// <summary>
        /// Only another IP channel can match, and an exception while reading socket ports makes the
        /// result false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is CommChannelBACnetIP)
            {
                CommChannelBACnetIP tlc = obj as CommChannelBACnetIP;
                if (tlc == null)
                    return false;
                try
                {
                    if (tlc.udpComms.commChannelSocket.ourSocketPort.Equals(udpComms.commChannelSocket.ourSocketPort))
                        return true;
                }
                catch
                {
                    return false;
                }
            }
            return false;
        }


        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            string s = udpComms.ToString();
            // With no network number learned yet, this yields the socket text followed by "
            // (NN:0)".
            s += string.Format(" (NN:{0})", PredefinedLocalNetworkNumber);
            return s;
        }

        /// <summary>
        /// Picks the send by route type. A direct route must carry an IP endpoint MAC address or
        /// the call throws, and the packet goes only there. A remote broadcast goes to its MAC
        /// endpoint when one is given, or else is broadcast on this socket's own port. Any other
        /// route is treated as a global broadcast on the same port.
        /// </summary>
        public override void SendPacket(BACnetOutPacket pkt, Stopwatch latencyStopwatch = null)
        {
            BACnetRoute route = pkt.bacnetRoute;

            if (route is BACnetRouteDirect)
            {
                BACnetRouteDirect directRoute = route as BACnetRouteDirect;
                if (!(directRoute.localMACaddress is BACnetMACaddressIPEP))
                    throw new ProgrammingException("m0842 - Unexpected MAC address");

                OurSendTo(pkt.bbuf, ((BACnetMACaddressIPEP)directRoute.localMACaddress).value, latencyStopwatch);
                return;
            }

            if (route is BACnetRouteBroadcastRemote)
            {
                BACnetRouteBroadcastRemote broadcastRoute = route as BACnetRouteBroadcastRemote;

                if (broadcastRoute.localMACaddress == null)
                {
                    int ourPort = udpComms.commChannelSocket.ourSocketPort;

                    udpComms.Broadcast(pkt.bbuf, ourPort, false);
                }
                else
                {
                    // Use case: Who is router to Network, for firewalling scenarios...
                    OurSendTo(pkt.bbuf, ((BACnetMACaddressIPEP)broadcastRoute.localMACaddress).value, latencyStopwatch);
                }
                return;
            }

            
            // If I am still here, then I must be doing a global bcast
            int ourPort2 = udpComms.commChannelSocket.ourSocketPort;
            // Only the global-broadcast branch passes the buffer to the manager's outgoing packet
            // log.
            if (bacnetManager.OutGoingPacketLog != null)
            {
                bacnetManager.OutGoingPacketLog(pkt.bbuf);
            }
            udpComms.Broadcast(pkt.bbuf, ourPort2, false);


        }

        /// <summary>
        /// Signature for handlers that receive each accepted inbound packet.
        /// </summary>
        public delegate void BACnetPacketArrivedDelegate(BACnetInPacket pkt);
    }
}
