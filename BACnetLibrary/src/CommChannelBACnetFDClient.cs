using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Diagnostics;
using BaseLibrary;
using Reporters;
using DeviceKnowledgebase;

namespace BACnetLibrary
{
    public class CommChannelBACnetFDClient : CommChannelFDR
    {
        bool shutdown;
        const int heartBeatIntervalSeconds = 60;
        public bool connectedViaNAT;

        // nat detection, used only for announcing of incoming I-Am to a not yet established FD session
        Dictionary<IPAddress, uint> dupNATdetect = new Dictionary<IPAddress, uint>();

        public CommChannelBACnetFDClient(BACnetManager bacnetManager, ConnectionDetails connectionDetails, int localPort, myQueue<BACnetInPacket> incomingQueue) :
            base(bacnetManager, connectionDetails.ifName, localPort, connectionDetails.iPEndPoint, incomingQueue, connectionDetails.Local_NAT)
        {
            ThreadPool.QueueUserWorkItem(MaintainConnection);
        }


        protected override void PacketArrivedForQueue(CommChannelPacket packet)
        {
            // the point where incoming packets from the network get put on queue for the Application Layer - because, in general, the packet
            // still has to rise UP the protocol stack.  So far, it has only been decoded as far as the BVLC Layer.
            // this is running in the tempServer.Listen Thread

            // We might have run out of memory two Steps earlier, never having even thought of the idea that the received packet sent from the local Port is just an echo of
            // one that was sent.
            BACnetInPacket bip = new BACnetInPacket(this, packet);

            // catch 'I am' and remember who are you - for detecting NAT and therefore no announcements of COV notification
            myIPEndPoint remoteEndPoint = new myIPEndPoint(((CommChannelPacketUDP)packet).localIPEP);

            if (BACnetTrafficAnalyzer.enableBTA)
            {
                BTA.SendBTAbacnetPacketCapture(udpComms.localIPEP, bip.directlyConnectedBACnetMACAddress.ipEndPoint, remoteEndPoint, bip);
            }
            if (bip.messageAPDU is APDUUnconfirmedServiceRequestIAm)
            {
                APDUUnconfirmedServiceRequestIAm apdu = bip.messageAPDU as APDUUnconfirmedServiceRequestIAm;
                if (bip.npci.sourceAdr == null)
                {
                    CommChannelPacketUDP cp = packet as CommChannelPacketUDP;
                    IPAddress theAddresss = (cp.remoteIPEP as IPEndPoint).Address;
                    uint newdeviceInstance = (bip.messageAPDU as APDUUnconfirmedServiceRequestIAm).objectID.objectInstance;
                    // dictionary addresses will overwrite differing enddpoints for same ip-address (NAT?)
                    if (dupNATdetect.ContainsKey(theAddresss))
                    {
                        if (dupNATdetect[theAddresss] == newdeviceInstance)
                        {
                        }
                        else
                        {
                            Reports.MessageTodo("m1195", ReleaseTarget.NeverRelease);    // A duplicate IP address for a different device has arrived.
                        }
                    }
                    else
                    {
                        dupNATdetect.Add(theAddresss, newdeviceInstance);
                    }
                }
                else
                {
                    if (bip.bvlcInfo.function == BVLC_FUNCTION.FORWARDED_NPDU)
                    {
                        // we now are expecting that a FD or BBMD CommChannel will have database of BACnetManager.
                        Reports.MessageTodo("m1967 - figure out how to update treeview", ReleaseTarget.NeverRelease);
                    }
                    Reports.MessageTodo("m1202 - figure out how to update treeview", ReleaseTarget.NeverRelease);
                }
            }

            // these are messages addressed to a BBMD, not expected by a Foreign Device
            if (bip.bvlcInfo is BVLCinfoOriginalBroadcast ||
                bip.bvlcInfo is BVLCinfoDistributeBroadcastToNetwork ||
                bip.bvlcInfo is BVLCinfoRegisterForeignDevice ||
                bip.bvlcInfo is BVLCinfoReadBroadcastDistTable)
            {
                MetaComment.AddError(ref bip.metaComments, "btcfxxxxx - Unexpected packet for Foreign Device: " + bip);
            }
            else
            {
                PacketArrivedForQueueBackend(bip);
            }
        }

        public override void ShutDown()
        {
            shutdown = true;
            base.ShutDown();
        }
        void MaintainConnection(object nothing)
        {
            while (!shutdown)
            {
                BACnetOutPacket bop = new BACnetOutPacket(this);
                bop.bvlcInfo = new BVLCinfoRegisterForeignDevice(heartBeatIntervalSeconds);
                bop.Encode(false);
                try
                {
                    BTA.SendBTAbacnetPacketCapture(new myIPEndPoint((IPEndPoint)udpComms.localIPEP), new myIPEndPoint((IPEndPoint)udpComms.localIPEP), staticRemoteEndPoint, bop);
                    OurSendTo(bop.bbuf, staticRemoteEndPoint, null);
                }
                catch { }   // if we are not connected, don't raise a stink

                if (!connected)
                {
                    Thread.Sleep(1000);
                }
                else
                {
                    Thread.Sleep(heartBeatIntervalSeconds * 1000);      // seconds to ms
                }
            }
        }
        public override string ToString()
        {
            string str;

            str = "FD Client Chan: Local:" + udpComms.localIPEP.ToString();
            str += ", Remote:" + staticRemoteEndPoint.ToString();

            if (connectedViaNAT)
                str += " (Via NAT)";

            str += string.Format(" (NN:{0})", PredefinedLocalNetworkNumber);

            return str;
        }
        public override void SendPacket(BACnetOutPacket pkt, Stopwatch latencyStopwatch = null)
        {
            // OBSV - for now, Foreign Device is sending it back to where it came from for any network. Is this going to remain?
            // So far, we are expecting only local network packets
            // Is this needed to ReEncode in BVLC?
            if (pkt.bacnetRoute is BACnetRouteDirect)
            {
                BACnetRouteDirect brd = pkt.bacnetRoute as BACnetRouteDirect;

                if (!(brd.localMACaddress is BACnetMACaddressIPEP))
                    throw new ProgrammingException("m0304 - Unexpected MAC address: " + brd.localMACaddress, null);

                OurSendTo(pkt.bbuf, (brd.localMACaddress as BACnetMACaddressIPEP).value, latencyStopwatch);
            }
            else
            {
                // not taking the hint for this one
                if (!connected)
                {
                    Reports.MessageLog("Foreign Device connection is not established.");
                }
                else
                    OurSendTo(pkt.bbuf, staticRemoteEndPoint, latencyStopwatch);
            }
        }
    }
}
