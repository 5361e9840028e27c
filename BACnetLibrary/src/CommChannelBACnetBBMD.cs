/*
 * Serves foreign-device registration and broadcast forwarding on one UDP port. Arrivals are sorted
 * by BVLC type: registrations update a table of foreign devices and are answered with a success
 * result; unicast, forwarded and distribute-to-network packets are queued; original broadcasts and
 * results are dropped. BroadcastNPDU sends an outbound payload to each registered device as a
 * forwarded NPDU and also broadcasts it locally as an original broadcast.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Net.Sockets;
using System.Net;
using System.Net.NetworkInformation;

using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    public class CommChannelBACnetBBMD : CommChannelBACnetIP
    {
        /// <summary>
        /// Registrations add at most one entry per remote endpoint. Arrivals change the list under
        /// a lock on the list itself.
        /// </summary>
        public List<ForeignDeviceEntry> foreignDeviceTable = new List<ForeignDeviceEntry>();

        public CommChannelBACnetBBMD(BACnetManager bacnetManager, string sIPaddr, int port, myQueue<BACnetInPacket> incomingQueue) :
            base(bacnetManager, sIPaddr, port, incomingQueue, null)
        {

        }

        /// <summary>
        /// Every arrival is taken to be UDP, since the packet is cast to CommChannelPacketUDP to
        /// read the local endpoint it came in on.
        /// </summary>
        protected override void PacketArrivedForQueue(CommChannelPacket packet)
        {
            BACnetInPacket pkt = PacketArrivedForQueueFrontend(packet);

            myIPEndPoint ourIP = new myIPEndPoint(((CommChannelPacketUDP)packet).localIPEP);

            // I have to override the default Packet arrival so that I can handle
            // BBMD things like Register a Foreign Device

            if (pkt.bvlcInfo is BVLCinfoRegisterForeignDevice)
            {
                BVLCinfoRegisterForeignDevice bvlcInfo = pkt.bvlcInfo as BVLCinfoRegisterForeignDevice;
                // The sender's endpoint identifies the device and is where the result is sent.
                myIPEndPoint destinationIP = ((BACnetMACaddressIPEP)pkt.directlyConnectedBACnetMACAddress).value;
                
                lock (foreignDeviceTable)
                {
                    // A re-registration from a known endpoint refreshes the registration time and
                    // takes the requested time-to-live. A new endpoint gets an entry with the
                    // requested time-to-live.
                    ForeignDeviceEntry remoteBBMDentry = foreignDeviceTable.Find(
                        p => p.remoteIPEndPoint.Equals(destinationIP));

                    if (remoteBBMDentry != null)
                    {
                        // Monitor locks are re-entrant, so taking the same lock again here does
                        // not block.
                        lock (foreignDeviceTable)
                        {
                            remoteBBMDentry.timeOfRegistration = DateTime.UtcNow;
                            int entryIndex = foreignDeviceTable.IndexOf(remoteBBMDentry);
                            remoteBBMDentry = new ForeignDeviceEntry(this,
                                    ourIP, destinationIP, bvlcInfo.timeToLiveInSeconds);
                            foreignDeviceTable[entryIndex] = remoteBBMDentry;
                        }
                    }
                    else
                    {
                        remoteBBMDentry = new ForeignDeviceEntry(this,
                                ourIP, destinationIP, bvlcInfo.timeToLiveInSeconds);

                        foreignDeviceTable.Add(remoteBBMDentry);
                    }

                    // Success is sent whether the entry was new or refreshed.
                    remoteBBMDentry.SendBVLCResult(BVLC_RESULT.SUCCESSFUL_COMPLETION, destinationIP);
                }

                // Unlike on the plain IP channel, the registration packet is also queued for the
                // manager.
                PacketArrivedForQueueBackend(pkt);
                return;
            }

            // Original broadcasts are logged and discarded on this port.
            if (pkt.bvlcInfo is BVLCinfoOriginalBroadcast)
            {
                Reports.MessageLog(string.Format(
                   "Unexpected packet from [{0}] on BBMD Server connection: {1}",
                        pkt.route.localMACaddress, pkt.ToString()), true, false);
                return;
            }

            if (pkt.bvlcInfo is BVLCinfoOriginalUnicast)
            {
                PacketArrivedForQueueBackend(pkt);
                return;
            }

            // Results are only reported and never queued, whatever their code.
            if (pkt.bvlcInfo is BVLCinfoResult)
            {
                BVLCinfoResult bvlcResult = pkt.bvlcInfo as BVLCinfoResult;
                switch (bvlcResult.resultCode)
                {
                    case BVLC_RESULT.SUCCESSFUL_COMPLETION:
                    case BVLC_RESULT.WRITE_BROADCAST_DISTRIBUTION_TABLE_NAK:
                    case BVLC_RESULT.READ_BROADCAST_DISTRIBUTION_TABLE_NAK:
                    case BVLC_RESULT.REGISTER_FOREIGN_DEVICE_NAK:
                    case BVLC_RESULT.DELETE_FOREIGN_DEVICE_TABLE_ENTRY_NAK:
                    case BVLC_RESULT.DISTRIBUTE_BROADCAST_TO_NETWORK_NAK:

                        Reports.MessageTodo("m2404 - I dont think that these should be filtered simply " +
                            "because we are acting as a BBMD... application layer may be very interested....",
                            new DateTime(2016, 4, 4));

                        break;
                    default:
                        Reports.MessageTodo("m1524 - filter out other undesirables",
                                                new DateTime(2016, 4, 4));

                        break;
                }
                return;
            }

            if (pkt.bvlcInfo is BVLCinfoDistributeBroadcastToNetwork)
            {
                // I don't think we can receive these packets - they should be converted, presumably
                Reports.MessageTodo("m2199 - Actually, it is the BBMD responsibility to b'cast locally, as "+
                    "well as present to the application layer");
                PacketArrivedForQueueBackend(pkt);
                return;
            }

            if (pkt.bvlcInfo is BVLCinfoForwardedNPDU)
            {
                PacketArrivedForQueueBackend(pkt);
                return;
            }

            // Any other BVLC type is reported and not queued.
            Reports.MessageTodo("m2200 - What unexpected packet is this? " + pkt?.ToString());

        }


        // when a device ships a bcast to >> bcast to servers in this bbmd's foreign device list
        public void BroadcastNPDU(BuildBuffer bbuf)
        {
            // An exception stops the loop and is reported rather than thrown, so the remaining
            // devices and the local broadcast are skipped.
            try
            {
                List<ForeignDeviceEntry> devices;
                lock (foreignDeviceTable)
                {
                    devices = foreignDeviceTable.ToList();
                }
                foreach (ForeignDeviceEntry fd in devices)
                {
                    // Each device gets its own buffer: a Forwarded-NPDU header built from the
                    // entry's local endpoint and bbuf.ptr, followed by the payload.
                    BVLCinfo bvlcInfo = (new BVLCinfoForwardedNPDU(fd.localIPEndPoint));

                    BuildBuffer bbf = new BuildBuffer();    // need to front the arrival payload with BVLC Forwarded NPDU, and hipep
                    bvlcInfo.Encode(bbf, bbuf.ptr);

                    bbf.Append(bbuf);

                    OurSendTo(bbf, fd.remoteIPEndPoint, null);
                }

                Reports.MessageTodo("m2266 - do the above for remote bbmds too", ReleaseTarget.always);

                // The local copy carries an Original-Broadcast header and goes to the broadcast
                // address on this socket's own port.
                BVLCinfo bvlcInfo2 = (new BVLCinfoOriginalBroadcast());

                BuildBuffer bbf2 = new BuildBuffer();    // front the payload with a BVLC Original Broadcast header
                bvlcInfo2.Encode(bbf2, bbuf.ptr);

                bbf2.Append(bbuf);

                Broadcast(bbf2, ((IPEndPoint)udpComms.localIPEP).Port);
            }
            catch (Exception e)
            {
                Reports.MessagePanic("m2267", e);
            }
        }

        public override string ToString()
        {
            return "FD Server Port:" + udpComms.commChannelSocket.ourSocketPort.ToString(); 
                
        }
    }
}
