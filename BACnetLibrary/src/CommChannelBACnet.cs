/*
 * Base for every channel that exchanges protocol packets: derived channels supply the transport by
 * overriding SendPacket, OurSendTo, ShutDown and Equals, which here only throw. On top of
 * SendPacket it builds request/response with resends, Who-Is broadcasts and discovery of the local
 * network number. The network number is cached in a field so that later calls skip the network.
 * Replies are gathered through a PacketQueue that is opened for each wait and disposed afterwards.
 */
using System.Collections.Generic;
using System.Net;

using System.Net.Sockets;
using BaseLibrary;
using Reporters;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace BACnetLibrary
{
    public abstract class CommChannelBACnet
    {
        // I need recieve only the incoming Queue...
        public CommChannelBACnet topLevelChannel;
        /// <summary>
        /// Received packets are handed on through this queue. It and topLevelChannel are set only
        /// by the constructor that takes a queue, so they stay null for channels built with the
        /// manager alone.
        /// </summary>
        public myQueue<BACnetInPacket> incomingBACnetPacketQueue;
        public BACnetManager bacnetManager;

        /// <summary>
        /// Zero means not yet learned; EstablishLocalNetworkNumber2 fills it in and returns the
        /// cached value once it is non-zero.
        /// </summary>
        ushort _localNetworkNumber;

        //it is used in determining whether we send and verify the device
        //id of a communication channel (IP/MSTP)
        public bool wasItConfigured;
        public CommChannelBACnet(BACnetManager bacnetManager, myQueue<BACnetInPacket> incomingQueue)
        {
            topLevelChannel = this;
            this.incomingBACnetPacketQueue = incomingQueue;
            this.bacnetManager = bacnetManager;
        }


        // for incoming arrangements, there is not a client queue to document
        public CommChannelBACnet(BACnetManager bacnetManager)
        {
            this.bacnetManager = bacnetManager;

        }

        /// <summary>
        /// Transports must override this and SendPacket; calling the base versions always throws.
        /// </summary>
        public virtual void OurSendTo(BuildBuffer bbuf, IPEndPoint ipep, Stopwatch latencyStopwatch)
        {
            throw new ExceptionNeedsAnOverrideMethod("m0818",
                System.Reflection.MethodInfo.GetCurrentMethod(), this);
        }


        public virtual void SendPacket(BACnetOutPacket pkt, Stopwatch latencyStopwatch = null)
        {
            throw new ExceptionNeedsAnOverrideMethod("m2461",
                System.Reflection.MethodInfo.GetCurrentMethod(), this);
        }


        /// <summary>
        /// Sends and then waits up to timeout ms, resending after each timeout; with retries = 3
        /// there are at most four sends. Any result other than a timeout, including an error
        /// response, returns at once, and only when every attempt times out does a new
        /// RespTypeTimeout come back.
        /// </summary>
        public RespType SendWaitResponse(BACnetOutPacket pkt, uint retries = 3, bool errorsTolerated = false,
            bool timeoutsTolerated = false, uint timeout = 5000)
        {
            // One queue serves every attempt and is disposed when the method returns.
            using (PacketQueue packetQueue = new PacketQueue(this.bacnetManager, this.ToString()))
            {
                for (int i = 0; i < retries + 1; i++)
                {
                    SendPacket(pkt);
                    RespType ans = packetQueue.WaitForResponse(timeout, 
                        timeoutsTolerated, errorsTolerated, false, null, null, null , null, pkt.device);
                    if (!(ans is RespTypeTimeout))
                        return ans;
                }
            }
            // timed out too many times...
            return new RespTypeTimeout();
        }

        public virtual void ShutDown()
        {
            throw new ExceptionNeedsAnOverrideMethod("m0722",
                System.Reflection.MethodInfo.GetCurrentMethod(), this);
        }

        /// <summary>
        /// Throws so that each derived channel must define its own equality; hashing here stays
        /// that of object.
        /// </summary>
        public override bool Equals(object obj)
        {
            throw new ExceptionNeedsAnOverrideMethod("m0996",
                System.Reflection.MethodInfo.GetCurrentMethod(), this);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        /// <summary>
        /// Not implemented; always throws.
        /// </summary>
        public void SendWhoIsRouter(BACnetRoute route)
        {
            throw new ProgrammingException("m1205 - todo");
        }


        /// <summary>
        /// Who-Is goes to every network via a global-broadcast route on this channel; the overload
        /// below uses whatever route the caller gives.
        /// </summary>
        public void SendWhoIs(BACnetManager manager)
        {
            BACnetOutPacket pkt = new BACnetOutPacket(manager, new BACnetRouteBroadcastGlobal(this),
                 APDUUnconfirmedService.UNCONFIRMED_SERVICE.WHO_IS);

            pkt.EncodeAndSendPacket(false, null);
        }


        public void SendWhoIs(BACnetManager manager, BACnetRoute route)
        {
            BACnetOutPacket pkt = new BACnetOutPacket(manager, route,APDUUnconfirmedService.UNCONFIRMED_SERVICE.WHO_IS);

            pkt.EncodeAndSendPacket(false, null);
        }

        /// <summary>
        /// Sent as a local broadcast on this channel; EstablishLocalNetworkNumber2 repeats it while
        /// it waits for a reply.
        /// </summary>
        public void SendWhatIsNetworkNumber(BACnetManager manager)
        {
            BACnetOutPacket pkt = new BACnetOutPacket(manager, new BACnetRouteBroadcastLocal(this),
                    MessageTypeNet.NETWORK_MESSAGE_TYPE.WHAT_IS_NETWORK_NUMBER);

            pkt.EncodeAndSendPacket(false, null);
        }

        public ushort PredefinedLocalNetworkNumber { get { return _localNetworkNumber; } }

        /// <summary>
        /// Polls for about 6.5 seconds and keeps the last Network-Number-Is value heard; it returns
        /// zero if none arrives. The loop does not stop at the first answer, so a later reply that
        /// differs is reported and then replaces the earlier one.
        /// </summary>
        public ushort EstablishLocalNetworkNumber2()
        {
            if (_localNetworkNumber != 0)
                return _localNetworkNumber;

            using (PacketQueue packetQueue = new PacketQueue(this.bacnetManager, "Waiting Network Number"))
            {

                long timeOfLastNpdu = 0;

                Stopwatch sw = Stopwatch.StartNew();
                while (sw.ElapsedMilliseconds < 6500)
                {
                    // Requests are scheduled 2000 ms apart, but one goes out only when the loop
                    // comes round. If the loop cycles quickly, sends happen just after 0, 2000,
                    // 4000 and 6000 ms; a long wait in WaitForExchange delays them.
                    if (sw.ElapsedMilliseconds >= timeOfLastNpdu)
                    {
                        timeOfLastNpdu += 2000;     // send another request every couple seconds...
                        SendWhatIsNetworkNumber(bacnetManager);
                    }

                    ExchangeType exchange = packetQueue.WaitForExchange(5000, true, false, false,
                        null, null, MessageTypeNet.NETWORK_MESSAGE_TYPE.NETWORK_NUMBER_IS);

                    if (exchange is ExchTypeNetworkNumberIs)
                    {
                        ushort nn = ((ExchTypeNetworkNumberIs)exchange).networkNumber;
                        if (_localNetworkNumber == 0)
                        {
                            _localNetworkNumber = nn;
                        }
                        else if (_localNetworkNumber != nn)
                        {
                            Reports.MessagePanic("m2163 - Network Number [{0}] conflicts with prior [{1}]", nn, _localNetworkNumber);
                            _localNetworkNumber = nn;
                        }
                    }
                }
            }
            return _localNetworkNumber;
        }
    }
}
