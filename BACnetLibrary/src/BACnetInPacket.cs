/*
 * A received packet, decoded once, on arrival. The channel constructor reads the BVLC header (on
 * BACnet/IP channels), then the NPCI, then either the network message (NPCI control bit 0x80) or
 * the APDU, each with the existing factory. The sender's MAC address is the UDP source, or the
 * originator named in a Forwarded-NPDU, and together with the NPCI source address it makes the
 * route back to the sender. A packet that fails to decode keeps what was decoded, records why in
 * metaComments, is marked DecodingError and is not answered; queues still receive it.
 * MS/TP frames from captures carry only an NPDU: they use the BuildBuffer constructor and
 * DecodeNPDU.
 */
using System;
using System.Threading;
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    public class BACnetInPacket : BACnetPacket
    {
        public enum RESPONSE_STATUS
        {
            NotDecoded,
            Good,
            DecodingError,
        }

        public BuildBuffer inbuf;
        public CommChannelBACnet commChannelBACnet;

        /// <summary>
        /// The MAC address of the node on our own network that handed us the packet: the UDP
        /// sender, or the originator of a Forwarded-NPDU. For a routed packet this is the router.
        /// </summary>
        public BACnetMACaddress directlyConnectedBACnetMACAddress;

        /// <summary>
        /// Time the datagram was received (UTC).
        /// </summary>
        public DateTime timeStamp = DateTime.UtcNow;

        public bool decoded;
        public RESPONSE_STATUS decodeStatus = RESPONSE_STATUS.NotDecoded;

        /// <summary>
        /// Set for packets the manager must not answer (e.g. ones that failed to decode).
        /// </summary>
        public bool dontRespond;

        /// <summary>
        /// Set for MS/TP frames, which carry no BVLC header.
        /// </summary>
        public bool isNPDUonly;

        BACnetProperty _bacnetProperty;

        /// <summary>
        /// The property a complex ack returned, unless a reader has stored another one here.
        /// </summary>
        public BACnetProperty bacnetProperty
        {
            get
            {
                if (_bacnetProperty != null)
                    return _bacnetProperty;
                return (messageAPDU as APDUConfirmedServiceComplexAck)?.returnedBacnetProperty;
            }
            set { _bacnetProperty = value; }
        }

        /// <summary>
        /// The route back to the sender: this channel, the directly connected MAC address and, for
        /// a routed packet, the source network and MAC address from the NPCI. Null until the
        /// channel and the directly connected address are known.
        /// </summary>
        public BACnetRouteDirect route
        {
            get
            {
                if (commChannelBACnet == null || directlyConnectedBACnetMACAddress == null)
                    return null;
                return new BACnetRouteDirect(this);
            }
        }

        /// <summary>
        /// An empty packet, filled in by the caller (synthetic I-Am packets of the tree view).
        /// </summary>
        public BACnetInPacket()
        {
        }

        /// <summary>
        /// A datagram received on a channel; decoded here.
        /// </summary>
        public BACnetInPacket(CommChannelBACnet commChannel, CommChannelPacket packet)
        {
            commChannelBACnet = commChannel;
            bacnetManager = commChannel.bacnetManager;
            inbuf = new BuildBuffer(packet.inbuf);
            timeStamp = packet.timeStamp;

            CommChannelPacketUDP udpPacket = packet as CommChannelPacketUDP;
            if (udpPacket != null)
            {
                srcIPEP = udpPacket.remoteIPEP;
                if (udpPacket.localIPEP != null)
                    dstIPEP = new myIPEndPoint(udpPacket.localIPEP);
                directlyConnectedBACnetMACAddress = new BACnetMACaddressIPEP(udpPacket.remoteIPEP);
            }

            Decode();
        }

        /// <summary>
        /// An NPDU without BVLC header (MS/TP). Call DecodeNPDU to decode it.
        /// </summary>
        public BACnetInPacket(BuildBuffer npdu)
        {
            inbuf = npdu;
            isNPDUonly = true;
        }

        void Decode()
        {
            try
            {
                if (!isNPDUonly && (commChannelBACnet is CommChannelBACnetIP || (inbuf.bbuflen > 0 && inbuf.buildbuf[0] == BACnetEnums.BVLC_TYPE_BIP)))
                {
                    DecodeBVLC();
                    if (bvlcInfo == null)
                    {
                        MetaComment.AddError(ref metaComments, "m2903 - Not a BACnet/IP packet: " + inbuf);
                        DecodeFailed();
                        return;
                    }

                    BVLCinfoForwardedNPDU fwd = bvlcInfo as BVLCinfoForwardedNPDU;
                    if (fwd != null && fwd.originator != null)
                        directlyConnectedBACnetMACAddress = new BACnetMACaddressIPEP(fwd.originator);

                    if (bvlcInfo.bvlcOnlyMessage)
                    {
                        decoded = true;
                        decodeStatus = RESPONSE_STATUS.Good;
                        return;
                    }
                }
                DecodeNPDU();
            }
            catch (ThreadAbortException)
            {
                throw;
            }
            catch (Exception e)
            {
                MetaComment.AddError(ref metaComments, e.Message);
                DecodeFailed();
            }
        }

        void DecodeFailed()
        {
            decoded = false;
            decodeStatus = RESPONSE_STATUS.DecodingError;
            dontRespond = true;
        }

        /// <summary>
        /// Reads the BVLC header from the start of the buffer, once. Leaves bvlcInfo null for a
        /// buffer that does not start with the BACnet/IP type 0x81.
        /// </summary>
        public void DecodeBVLC()
        {
            if (bvlcInfo != null || isNPDUonly)
                return;
            if (inbuf == null || inbuf.ptr != 0)
                return;     // built by hand, or already past the header
            bvlcInfo = BVLCinfo.Factory(inbuf);
        }

        /// <summary>
        /// Decodes the NPCI and then the network message or APDU that follows it, once.
        /// </summary>
        public void DecodeNPDU()
        {
            if (decoded || decodeStatus == RESPONSE_STATUS.DecodingError)
                return;
            try
            {
                npci = new NPCI(this, inbuf);
                if ((npci.NPCIcontrol & 0x80) == 0x80)
                {
                    npci.npduPresent = true;
                    networkMessage = MessageTypeNet.Factory(this);
                }
                else
                {
                    messageAPDU = MessageTypeApp.Factory(this);
                }
                decoded = true;
                if (decodeStatus == RESPONSE_STATUS.DecodingError) DecodeFailed(); else decodeStatus = RESPONSE_STATUS.Good;     // a message decoder may have marked it
            }
            catch (ThreadAbortException)
            {
                throw;
            }
            catch (SilentProtocolException)
            {
                DecodeFailed();
            }
            catch (Exception e)
            {
                MetaComment.AddError(ref metaComments, e.Message);
                DecodeFailed();
            }
        }

        /// <summary>
        /// True if the packet came in over the given route: same channel, same next hop and, for a
        /// routed packet, same source network address.
        /// </summary>
        public bool isFromRoute(BACnetRouteDirect otherRoute)
        {
            BACnetRouteDirect r = route;
            return r != null && r.Equals(otherRoute);
        }

        #region Allocators - typed wrappers for PacketQueue

        public ExchangeType ExchangeAllocator()
        {
            if (messageAPDU != null)
                return messageAPDU.ExchangeAllocator();
            if (networkMessage != null)
                return networkMessage.ExchangeAllocator();
            if (bvlcInfo != null)
                return bvlcInfo.ExchangeAllocator();
            throw new ProgrammingException("m2904 - Nothing decoded to allocate an exchange from: " + this);
        }

        public RespType ResponseAllocator()
        {
            if (messageAPDU != null)
                return messageAPDU.ResponseAllocator();
            if (networkMessage != null)
                return networkMessage.ExchangeAllocator() as RespType;
            if (bvlcInfo != null)
                return bvlcInfo.ResponseAllocator();
            throw new ProgrammingException("m2905 - Nothing decoded to allocate a response from: " + this);
        }

        public ReqType RequestAllocator()
        {
            if (bacnetMessage != null)
                return bacnetMessage.RequestAllocator();
            if (bvlcInfo != null)
                return bvlcInfo.ExchangeAllocator() as ReqType;
            return null;
        }

        #endregion

        public BACnetDatatype GetBACnetApplicationDatatype()
        {
            if (messageAPDU == null)
                throw new ProgrammingException("m2906 - No APDU in packet: " + this);
            return messageAPDU.GetBACnetApplicationData();
        }

        public ListReadAccessResultList GetReadAccessResultList()
        {
            return (messageAPDU as APDUConfirmedServiceComplexAck)?.readAccessResultsList;
        }

        public BACnetProperty GetPropertyFromPacket()
        {
            if (messageAPDU == null)
                throw new ProgrammingException("m2907 - No APDU in packet: " + this);
            return messageAPDU.GetBacnetProperty();
        }

        public override string ToString()
        {
            try
            {
                if (bacnetMessage != null)
                    return bacnetMessage.ToString();
                if (!decoded && metaComments != null)
                    return "Not decoded: " + metaComments;
                if (bvlcInfo != null)
                    return bvlcInfo.ToString();
                return "Empty packet";
            }
            catch
            {
                return "m2908 - Could not interpret";
            }
        }
    }
}
