/*
 * Builds outgoing BACnet packets and sends them. Each constructor picks a route, creates the NPCI
 * and, on IP channels, a BVLC header, then usually attaches an application (APDU) or network
 * message. Setter methods fill in that message's fields, so the message has to exist before
 * SetPropertyID, SetIndex and similar calls. Encode writes BVLC, NPCI and message into bbuf and
 * records the invoke ID; SendPacket then hands the result to the comm channel chosen by its
 * concrete type. Forced-error flags can be set to build deliberately malformed requests for stress
 * testing.
 */
using BaseLibrary;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Reporters;

namespace BACnetLibrary
{
    /// <summary>
    /// encodes a packet for transmission
    /// </summary>
    public class BACnetOutPacket : BACnetPacket
    {
        /// <summary>
        /// ForceError ORs bits into this value, while ForceErrorWrongTagNumber,
        /// ForceErrorWrong8BitTagNumber and OversizeIndex replace the whole set with a single flag.
        /// </summary>
        public FORCED_ERRORS forcedErrorFlags;  // flags to turn on when stress testing
        public BACnetRoute bacnetRoute;  // We should primarily be working through this
        /// <summary>
        /// Encode sets this from the message's own Encode. SendConfirmedServicePacket and
        /// EncodeAndSendConfirmedServicePacket read .Value, so they throw InvalidOperationException
        /// if it is still null.
        /// </summary>
        public byte? invokeID = null;  // set when we send a packet - unconfirmed service requests don't need this
        public BACnetNode device;   // the node the packet is for, when it was built for one
        /// <summary>
        /// Forwards to the two-argument overload using the object's parent device, so the packet
        /// takes that device's route.
        /// </summary>
        public BACnetOutPacket(BACnetObject bacnetObject, APDUConfirmedService apdu) : this(bacnetObject.parentDevice, apdu)
        {
        }
        /// <summary>
        /// Encode appends the BVLC header, NPCI and message here in that order; the Encode* tag
        /// helpers below write straight into it at the current position.
        /// </summary>
        public OutBuffer bbuf = new OutBuffer();   // where we build the message before it is sent

        /// <summary>
        /// Only for BBMD or foreign-device-client channels. The route is a direct route on that
        /// channel, and the BVLC is always original-unicast, even for broadcast-style use.
        /// </summary>
        public BACnetOutPacket(CommChannelBACnet commChan)
        {
            // Any other channel type is rejected with a ProgrammingException carrying an empty
            // message.
            if (commChan is CommChannelBACnetBBMD==false && commChan is CommChannelBACnetFDClient==false)
                throw new ProgrammingException("");
           
            bacnetRoute = new BACnetRouteDirect( commChan);
            npci = new NPCI(this, bacnetRoute);
            bvlcInfo = BVLCinfo.Factory(BVLC_FUNCTION.ORIGINAL_UNICAST_NPDU);
        }
        /// <summary>
        /// Builds a ReadProperty request. The APDU is created before the Set calls because
        /// SetPropertyID and SetIndex throw when messageAPDU is null. The default indx of -1 leaves
        /// the array index unset, since SetIndex ignores negative values.
        /// </summary>
        public BACnetOutPacket(BACnetNode device, BACnetDatatypeObjectIdentifier oid, PROPERTY_ID prop, int indx = -1) : this(device.bacnetRoute)
        {
            this.device = device;
            bacnetManager = device.bacnetManager;
            messageAPDU = APDUconfirmedServiceRequest.Factory(this, APDUConfirmedService.CONFIRMED_SERVICE.READ_PROPERTY);
            SetObjectID(oid);
            SetPropertyID(prop);
            SetIndex(indx);

        }
        /// <summary>
        /// Unwraps the property identifier to its objectID and forwards; the bacnetManager
        /// assignment repeats what the chained constructor already did.
        /// </summary>
        public BACnetOutPacket(BACnetNode device, BACnetPropertyObjectIdentifier oid, PROPERTY_ID prop, int indx = -1) : this(device, oid.objectID, prop, indx)
        {
            bacnetManager = device.bacnetManager;
        }
        /// <summary>
        /// Base constructor that most others chain to. A BVLC is chosen only for IP channels; on
        /// other channels bvlcInfo stays null, and Encode and FinalizeEncoding skip it.
        /// </summary>
        public BACnetOutPacket(BACnetRoute destRoute)
        {
            bacnetRoute = destRoute;
            npci = new NPCI(this, destRoute);
            if(bacnetRoute.commChannel is CommChannelBACnetIP)    // add the BVLCI if IP. 
            {
                // Broadcast routes get a channel-specific BVLC. A foreign-device client sends
                // Distribute-Broadcast-To-Network. A BBMD gets BVLCinfoOriginalBroadcast, which
                // EncodeAndSendPacket tests to route the packet through BroadcastNPDU. Any other
                // IP channel uses Original-Broadcast-NPDU.
                if (bacnetRoute is BACnetRouteBroadcastGlobal || bacnetRoute is BACnetRouteBroadcastLocal)
                {
                    if (bacnetRoute.commChannel is CommChannelBACnetFDClient)
                        bvlcInfo = BVLCinfo.Factory(BVLC_FUNCTION.DISTRIBUTE_BROADCAST_TO_NETWORK);
                    else if (bacnetRoute.commChannel is CommChannelBACnetBBMD)
                        bvlcInfo = new BVLCinfoOriginalBroadcast();
                    else
                        bvlcInfo = BVLCinfo.Factory(BVLC_FUNCTION.ORIGINAL_BROADCAST_NPDU);
                }
                else
                    bvlcInfo = BVLCinfo.Factory(BVLC_FUNCTION.ORIGINAL_UNICAST_NPDU);
            }
        }
      
        /// <summary>
        /// Like the ReadProperty node constructor, but for any confirmed service on an explicit
        /// route. It has no device, so bacnetManager is not set here.
        /// </summary>
        public BACnetOutPacket(BACnetRoute destRoute, APDUConfirmedService.CONFIRMED_SERVICE svc, BACnetDatatypeObjectIdentifier oid,PROPERTY_ID prop, int indx = -1) : this(destRoute)
        {
            messageAPDU = APDUconfirmedServiceRequest.Factory(this, svc);
       
            SetObjectID(oid);
            SetPropertyID(prop);
            SetIndex(indx);
        }

        /// <summary>
        /// Records the destination node and takes its manager; no message is attached yet.
        /// </summary>
        public BACnetOutPacket(BACnetNode destDevice) : this(destDevice.bacnetRoute)
        {
            this.device = destDevice;
            bacnetManager = destDevice.bacnetManager;
        }

        /// <summary>
        /// Replies straight back to where the incoming packet came from, through a direct route
        /// built from it.
        /// </summary>
        public BACnetOutPacket(BACnetInPacket pkt) : this(new BACnetRouteDirect(pkt))
        {
        } // used by TESTS

        // used for Confirmed Services
        public BACnetOutPacket(BACnetDevice device, APDUConfirmedService.CONFIRMED_SERVICE bacSvc) : this(device.bacnetRoute)
        {
            this.device = device;
            bacnetManager = device.bacnetManager;
            // A device off the local network needs a destination address in the NPCI. Hop count
            // starts at 255, the largest value a byte can hold, so routers can forward the packet.
            if (!device.bacnetRoute.isOnLocalBACnetNetwork)
            {
                npci.dadr = ADR.Factory(device);
                npci.hopcount = (byte)255;
            }
            messageAPDU = APDUconfirmedServiceRequest.Factory(this, bacSvc);   // build the message type
        }
        // Used for network messages
        public BACnetOutPacket(BACnetNode device, MessageTypeNet.NETWORK_MESSAGE_TYPE netMessageType, byte? performanceIndex = null) : this(device.bacnetRoute)
        {
            this.device = device;
            bacnetManager= device.bacnetManager;
            networkMessage = MessageTypeNet.Factory(this, netMessageType, performanceIndex);
        }
        // Used for network messages
        public BACnetOutPacket(BACnetRoute bacnetRoute, MessageTypeNet.NETWORK_MESSAGE_TYPE netMessageType, byte? performanceIndex = null) : this(bacnetRoute)
        {
            // With no device available, the manager comes from the route's comm channel.
            bacnetManager = bacnetRoute.commChannel.bacnetManager;
            networkMessage = MessageTypeNet.Factory(this, netMessageType, performanceIndex);
        }
        /// <summary>
        /// Device and route are passed separately, so the packet can travel a route other than
        /// device.bacnetRoute. networkNumber is passed on to the network message factory.
        /// </summary>
        public BACnetOutPacket(BACnetNode device, BACnetRoute route, MessageTypeNet.NETWORK_MESSAGE_TYPE netMessageType, byte? performanceIndex = null, ushort? networkNumber = null) : this(route)
        {
            this.device = device;
            bacnetManager = device.bacnetManager;
            networkMessage = MessageTypeNet.Factory(this, netMessageType, performanceIndex, networkNumber);
        }
        /// <summary>
        /// Adopts an APDU built by the caller and points it back at this packet. For confirmed
        /// requests, the NPCI is flagged as expecting a reply.
        /// </summary>
        public BACnetOutPacket(BACnetRoute route, MessageTypeApp apdu) : this(route)
        {
            apdu.parentBACnetOutPacket = this;
            messageAPDU = apdu;
            if (apdu is APDUconfirmedServiceRequest)
                npci.expectingReply = true;
        }

        /// <summary>
        /// The route and APDU are handled by the chained constructor; this one only records the
        /// node.
        /// </summary>
        public BACnetOutPacket(BACnetNode bacnetNode, MessageTypeApp apdu) : this(bacnetNode.bacnetRoute, apdu)
        {
            this.device = bacnetNode;
        }

        // Used for Confirmed Services when the device is only to be remembered and we aren't actually going to send it. This could be a bug
        public BACnetOutPacket(BACnetRoute route, APDUConfirmedService.CONFIRMED_SERVICE bacSvc) : this(route)
        {
            messageAPDU = APDUconfirmedServiceRequest.Factory(this, bacSvc);   // build the message type
        }

        // this constructor is used when sending an unconfirmed PDU (typically who-is-here)
        public BACnetOutPacket(CommChannelBACnet cchan, APDUUnconfirmedServiceRequest svc) :  this(cchan)
        {
            // The unconfirmed request is attached as given. This channel constructor builds a
            // direct route with an original-unicast BVLC.
            messageAPDU = svc;
        }

        /// <summary>
        /// SetDestinationAddress assigns the device's route to bacnetRoute, the same route already
        /// passed to the chained constructor.
        /// </summary>
        public BACnetOutPacket(BACnetDevice device, APDUConfirmedService.CONFIRMED_SERVICE bacSvc, BACnetDatatypeObjectIdentifier oid,PROPERTY_ID prop): this(device.bacnetRoute)
        {
            this.device = device;
            bacnetManager = device.bacnetManager;
            messageAPDU = APDUconfirmedServiceRequest.Factory(this, bacSvc);
            SetDestinationAddress(device);
            SetObjectID(oid);
            SetPropertyID(prop);
        }
        /// <summary>
        /// The manager is supplied explicitly because a route alone does not carry one here.
        /// </summary>
        public BACnetOutPacket(BACnetManager manager, BACnetRoute destRoute, APDUUnconfirmedService.UNCONFIRMED_SERVICE bacSvc) : this(destRoute)
        {
            bacnetManager = manager;
            messageAPDU = APDUUnconfirmedServiceRequest.Factory(this, bacSvc);   // build the message type
        }
        // new stuff follows
        public BACnetOutPacket(BACnetDevice device, APDUUnconfirmedService.UNCONFIRMED_SERVICE bacSvc) : this(device.bacnetRoute)
        {
            this.device = device;
            bacnetManager = device.bacnetManager;
            messageAPDU = APDUUnconfirmedServiceRequest.Factory(this, bacSvc);   // build the message type
        }
        /// <summary>
        /// Same as the route-based network message constructor, except the manager is supplied
        /// rather than taken from the channel.
        /// </summary>
        public BACnetOutPacket(BACnetManager manager, BACnetRoute route, MessageTypeNet.NETWORK_MESSAGE_TYPE netMessageType, byte? performanceIndex = null) : this(route)
        {
            bacnetManager = manager;
            networkMessage = MessageTypeNet.Factory(this, netMessageType, performanceIndex);
        }
        /// <summary>
        /// The chained constructor stores manager, but it is then overwritten with
        /// device.bacnetManager, so the device's manager is the final value.
        /// </summary>
        public BACnetOutPacket(BACnetManager manager, BACnetDevice device, MessageTypeNet.NETWORK_MESSAGE_TYPE netMessageType) : this(manager, device.bacnetRoute, netMessageType)
        {
            this.device = device;
            bacnetManager = device.bacnetManager;
        }

        /// <summary>
        /// Chains to the single-argument constructor for the object's parent device, then sets the
        /// manager from that device.
        /// </summary>
        public BACnetOutPacket(BACnetObject bo) : this(bo.parentDevice)
        {
            bacnetManager = bo.parentDevice.bacnetManager;
        }
        /// <summary>
        /// Reads the channel through the route and throws m1219 when no route is set. The setter
        /// writes into the route object itself, so every holder of that same route sees the change.
        /// </summary>
        public CommChannelBACnet commChannelBACnet
        {
            get
            {
                if (bacnetRoute == null)
                    throw new ProgrammingException("m1219");

                return bacnetRoute.commChannel;
            }
            private set
            {
                bacnetRoute.commChannel = value;
            }
        } // will throw exception if not set
        /// <summary>
        /// Needs messageAPDU set beforehand; this overload does not create one.
        /// </summary>
        public void EncodeAPDUheader()
        {
            if (messageAPDU == null)
                throw new ProgrammingException("m0200 - To use parameterless encodeAPDU header you need to set up messageAPDU object first");
            messageAPDU.EncodeAPDUheader();
        }

        /// <summary>
        /// Creates an unconfirmed request only when there is no message yet. An existing message is
        /// kept, and only its header is encoded with svcChoice.
        /// </summary>
        public void EncodeAPDUheader(APDUUnconfirmedService.UNCONFIRMED_SERVICE svcChoice)
        {
            if (messageAPDU == null)
                messageAPDU = APDUUnconfirmedServiceRequest.Factory(this, svcChoice);
            messageAPDU.EncodeAPDUheader(svcChoice);
        }

        /// <summary>
        /// Requires a message to exist, even though the tag is written directly into bbuf. The
        /// leading true marks it as a context tag rather than an application tag.
        /// </summary>
        public void EncodeContextTag(int contextTagNumber, int val)
        {
            if (messageAPDU == null)
                throw new ProgrammingException("m0337 - To use parameterless encodeAPDU header you need to set up messageAPDU object first");

            bbuf.EncodeGenericTagWithInt(true, contextTagNumber, val);
        }
        /// <summary>
        /// These tag helpers append at bbuf's current position, so callers must invoke them in the
        /// order the fields appear on the wire.
        /// </summary>
        public void EncodeApplicationTag(MessageTypeApp.APPLICATION_TAG apptag, uint value)
        {
            bbuf.EncodeApplicationTag(apptag, value);
        }

        public void EncodeApplicationTagUnsignedInt(uint val)
        {
            bbuf.EncodeApplicationTagUnsignedInt(val);
        }

        public void EncodeApplicationTagSignedInt(int val)
        {
            bbuf.EncodeApplicationTagSignedInt(val);

        }

        /// <summary>
        /// The identifier encodes itself into this packet's buffer.
        /// </summary>
        public void EncodeApplicationTagObjectID(BACnetPropertyObjectIdentifier bobj)
        {
            bobj.EncodeApplicationTag(this.bbuf);
        }

        public void EncodeContextTag(int context, BACnetPropertyObjectIdentifier bobj)
        {
            bobj.EncodeContextTag(this.bbuf, context);
        }

        public void EncodeApplicationTagEnumerated(uint enumv)
        {
            bbuf.EncodeApplicationTagEnumerated(enumv);
        }

        public void EncodeContextTag(int contextTagNumber, PROPERTY_ID val)
        {
            bbuf.EncodeContextTag(contextTagNumber, val);
        }

        public void EncodeContextOpeningTag(int contextNumber)
        {
            bbuf.EncodeContextOpeningTag(contextNumber);
        }

        public void EncodeContextClosingTag(int contextNumber)
        {
            bbuf.EncodeContextClosingTag(contextNumber);
        }

        // Naming Convention: This may be the only way that the outside world calles SendPacket, because we don't want anybody using the stock SendPacket
        [Obsolete("Should be using commchannel.Sendpacket(pkt)")]
        public byte SendPacket(Stopwatch latencyStopwatch=null)      // must have been encoded first
        {
            // Dispatches on the concrete channel type, with the specific channel types tested
            // before the general IP case. On a BBMD channel, bytes are sent only when bvlcInfo
            // carries a payload, and then to the direct route's endpoint; a non-direct route makes
            // the cast throw. The pcap channel sends nothing and only reports.
            if (commChannelBACnet is CommChannelBACnetBBMD)
            {
                CommChannelBACnetBBMD commChannel2 = (CommChannelBACnetBBMD)commChannelBACnet;
                if (bvlcInfo is BVLCinfoWithPayload)
            { 
                // Sends bbuf as already encoded; nothing is re-encoded here.
                commChannel2.OurSendTo(bbuf, ((BACnetRouteDirect)bacnetRoute).localMACaddress.ipEndPoint ,latencyStopwatch);

            }
            } else if (commChannelBACnet is CommChannelBACnetFDClient)
                commChannelBACnet.SendPacket( this,latencyStopwatch);
            else if (commChannelBACnet is CommChannelBACnetDirect)
                commChannelBACnet.OurSendTo( bbuf, (commChannelBACnet as CommChannelBACnetDirect).staticRemoteEndPoint, latencyStopwatch);
            else if(commChannelBACnet is CommChannelBACnetIP)
            commChannelBACnet.SendPacket(this, latencyStopwatch);
            else if (commChannelBACnet is CommChannelBACnetPcapFile)
                Reports.MessageTodo("m2341 - should avoid building packets when capturing pCap. Revisit soon",new DateTime(2021,04,21));
            else 
                throw new ProgrammingException("Unknown commChannelBACnet type: " + commChannelBACnet?.ToString());

            // Returns the confirmed request's invoke ID from its header; every other message type
            // returns 0.
            if (messageAPDU is APDUconfirmedServiceRequest)
                return ((APDUconfirmedServiceRequest)messageAPDU).confReqHeader.crHeaderInvokeID;
            return 0;
        }

        /// <summary>
        /// On a BBMD channel, only the NPDU is encoded, so noFinalize has no effect there. An
        /// original broadcast goes through BroadcastNPDU; anything else gets its BVLC header built
        /// in a separate buffer. On other channels, an encode failure is reported and rethrown,
        /// while a send failure is reported and swallowed.
        /// </summary>
        public void EncodeAndSendPacket( bool noFinalize = false, Stopwatch latencyStopwatch = null)
        {
            if (commChannelBACnet is CommChannelBACnetBBMD)
            {
                if(bvlcInfo is BVLCinfoOriginalBroadcast)
                {
                    EncodeNPDU();
                    ((CommChannelBACnetBBMD)commChannelBACnet).BroadcastNPDU(bbuf);
                }
                else {
                    EncodeNPDU();
                    BuildBuffer bBuffer = new BuildBuffer();
                    // The header is built with bbuf's write position, so it is sized against the
                    // NPDU already encoded. The NPDU bytes are then appended after it.
                    bvlcInfo.Encode(bBuffer,bbuf.ptr);
                    bBuffer.Append(bbuf);
                    ((CommChannelBACnetBBMD)commChannelBACnet).OurSendTo(bBuffer,((BACnetRouteDirect)bacnetRoute).localMACaddress.ipEndPoint,latencyStopwatch);
                }
            } else {
                try
                {
                    Encode(noFinalize);
                }
                catch( Exception ex)
                {
                    Reports.MessagePanic("m0433 - Encode failed " + ex.ToString());
                    throw;
                }
                
                try
                { 
                // ThreadAbortException is caught with no report, unlike other send errors.
                SendPacket(latencyStopwatch);
            }
                catch(System.Threading.ThreadAbortException) {
                }
                catch (Exception ex)
            {
                    Reports.MessagePanic("m0434 - Send failed " + ex.ToString());
            }
            }
        }

        /// <summary>
        /// Alias substitution is handled entirely by the attached message.
        /// </summary>
        public override void ApplyAlias(List<DeviceAlias> aliasList)
        {
            bacnetMessage.ApplyAlias(aliasList);
        }

        /// <summary>
        /// Encodes NPCI and message without any BVLC header, for channels that wrap the NPDU
        /// themselves. Returns null when there is no message.
        /// </summary>
        public byte? EncodeNPDU()
        {
            if (bacnetMessage == null)
                return null;
            npci.EncodeNPCI();
            return bacnetMessage.Encode();
        }
        /// <summary>
        /// Writes the BVLC header first, only on IP channels that have one, then the NPCI and
        /// message, which yields the invoke ID. With noFinalize set, FinalizeEncoding must be
        /// called later to complete the BVLC. If there is no message, invokeID keeps its earlier
        /// value.
        /// </summary>
        public byte? Encode(bool noFinalize = false)      // operation depends on whether we are actually transmitting the packet or if we are saving it for later use
        {
            if (commChannelBACnet is CommChannelBACnetIP) {
                if (bvlcInfo != null) {
                    bvlcInfo.Encode(bbuf);
                }
            }
            if (bacnetMessage != null) {
                npci.Encode();
                invokeID = bacnetMessage.Encode();  // sets up invokeID if it needs to be
            }
            if (!noFinalize && bvlcInfo != null)
                 bvlcInfo.FinalizeEncoding(bbuf);
            return invokeID;
        }

        /// <summary>
        /// Assumes Encode has already filled bbuf and set invokeID.
        /// </summary>
        public byte SendConfirmedServicePacket(Stopwatch latencyStopwatch=null)
        {
            SendPacket(latencyStopwatch);
            return invokeID.Value;
        }

        /// <summary>
        /// Only application messages are accepted; network-layer packets throw m0202.
        /// </summary>
        public byte EncodeAndSendConfirmedServicePacket(Stopwatch latencyStopwatch=null)
        {
            MessageTypeApp apdu = bacnetMessage as MessageTypeApp;
            if (apdu == null)
                throw new ProgrammingException("m0202");

            invokeID = Encode();
            SendPacket(latencyStopwatch);
            return invokeID.Value;
        }
        /// <summary>
        /// Resends the bytes already in bbuf, so the invoke ID and contents match the first
        /// transmission.
        /// </summary>
        public void ResendConfirmedServicePacket(Stopwatch latencyStopwatch=null)
        {
            SendPacket(latencyStopwatch);
        }

        #region BUFFER A LA BYTE STUFF
        /// <summary>
        /// Big-endian, low 16 bits only. For example, 0x1234 writes 0x12 then 0x34, and optr
        /// advances by 2. The buffer must have room, or indexing throws.
        /// </summary>
        public static void InsertInt16(byte[] buffer, ref int optr, int val)
        {
            buffer[optr++] = (byte)((val >> 8) & 0xFF);
            buffer[optr++] = (byte)(val & 0xFF);
        }

        /// <summary>
        /// Big-endian. For example, 0x01020304 writes 01 02 03 04, and optr advances by 4.
        /// </summary>
        public static void InsertUint32(byte[] buffer, ref int optr, UInt32 val)
        {
            buffer[optr++] = (byte)((val >> 24) & 0xFF);
            buffer[optr++] = (byte)((val >> 16) & 0xFF);
            buffer[optr++] = (byte)((val >> 8) & 0xFF);
            buffer[optr++] = (byte)(val & 0xFF);
        }

        #endregion



        /// <summary>
        /// True only when every bit of fef is set. With flags 0x03, fef 0x02 gives true and 0x04
        /// gives false; fef 0 is always true.
        /// </summary>
        bool checkForForcedError(FORCED_ERRORS fef)
        {
            if ((forcedErrorFlags & fef) == fef)
                return true;
            return false;
        }

        /// <summary>
        /// Completes the BVLC header after an Encode(noFinalize: true); does nothing when there is
        /// no BVLC.
        /// </summary>
        public void FinalizeEncoding()
        {
            if(bvlcInfo!=null)
                bvlcInfo.FinalizeEncoding(bbuf);
        }

        /// <summary>
        /// Each value is a distinct bit, so the flags combine with OR.
        /// </summary>
        [Flags]
        public enum FORCED_ERRORS : int
        {
            oversizedIndex = 0x01,  // want to send an array index that is too big if the target probably can't handle it
            wrongTagNumber = 0x02,  // intentionally send the wrong tage number in some situations
            wrong8BitTagNumber = 0x04,
            ForgetObjectID = 0x08,
            UndefinedService = 0x10,
            ForgetPropertyID = 0x20
        }

        public void ForceError(FORCED_ERRORS err) { forcedErrorFlags |= err; }

        public void ForceErrorWrongTagNumber()
        {
            forcedErrorFlags = FORCED_ERRORS.wrongTagNumber;
        }
        public void ForceErrorWrong8BitTagNumber()
        {
            forcedErrorFlags = FORCED_ERRORS.wrong8BitTagNumber;
        }

        public void SetApplicationMessageFunction(APDUConfirmedService.CONFIRMED_SERVICE service)
        {
            messageAPDU = APDUconfirmedServiceRequest.Factory(this, service);
        }

        public void SetApplicationMessageFunctionSimpleAck(BACnetInPacket resp)
        {
            messageAPDU = new APDUConfirmedServiceSimpleAck( this);
            throw new ProgrammingException("m1164");
        }

        public void SetApplicationMessageFunction(APDUUnconfirmedService.UNCONFIRMED_SERVICE service)
        {
            messageAPDU = APDUUnconfirmedServiceRequest.Factory(this, service);
        }
        /// <summary>
        /// Assumes messageAPDU exists; if it is null, a NullReferenceException results.
        /// </summary>
        public void SetAckProcessID(uint pid)
        {
            messageAPDU.processID = pid;
        }

        /// <summary>
        /// Replaces only the route; the bvlcInfo chosen at construction is left unchanged.
        /// </summary>
        public void SetDestinationAddress(BACnetRoute route)
        {
            bacnetRoute = route;
        }
        public void SetDestinationAddress(BACnetDevice device)
        {
            SetDestinationAddress(device.bacnetRoute);
        }
        /// <summary>
        /// Applies only to Who-Is or Who-Has requests; any other message throws m1153.
        /// </summary>
        public void SetInstanceRange(uint low, uint high)
        {
            // usually part of APDUUnconfirmedServiceRequestWhoIs or APDUUnconfirmedServiceRequestWhoHas
            if (messageAPDU is APDUUnconfirmedServiceRequestWhoIs srvc)
            {
                srvc.range = new BACnetDeviceRange(low, high);
            }
            else
            {
                APDUUnconfirmedServiceRequestWhoHas srvc2 = messageAPDU as APDUUnconfirmedServiceRequestWhoHas; // can be NULL
                if (srvc2 != null)
                {
                    srvc2.range = new BACnetDeviceRange(low, high);
                }
                else throw new ProgrammingException("m1153"); ;
            }
        }
        public void SetNetworkLayerMessageFunction(MessageTypeNet.NETWORK_MESSAGE_TYPE messageFunction)
        {
            networkMessage = MessageTypeNet.Factory(this, messageFunction);
        }

        /// <summary>
        /// A message other than SubscribeCOV is reported rather than thrown, and the flag is not
        /// applied.
        /// </summary>
        public void SetConfirmedNotifications(bool flag)
        {
            if (!(messageAPDU is APDUconfirmedServiceRequestSubscribeCOV apdu))
                Reports.MessagePanic("m1274 - apdu is not a subscibe COV");
            else 
                apdu.confirmed = flag;
        }


        /// <summary>
        /// The int is cast to uint, so a negative value wraps: -1 becomes 4294967295.
        /// </summary>
        public void SetLifetimeSeconds(int lifetim)
        {
            if (!(messageAPDU is APDUconfirmedServiceRequestSubscribeCOV apdu))
                Reports.MessagePanic("m1275 - apdu is not a subscibe COV");
            else
                apdu.lifeTime = (uint)lifetim;
        }

        public void SetDeviceObjectID(BACnetDatatypeObjectIdentifier oid)
        {
            messageAPDU.SetDeviceObjectID(oid);
        }
        public void SetObjectID(BACnetDatatypeObjectIdentifier oid)
        {
            messageAPDU.SetObjectID(oid);
        }
        public void SetObjectID(BACnetPropertyObjectIdentifier poid)
        {
            SetObjectID(poid.objectID);
        }

        public void SetBACnetPropertyToWrite(BACnetProperty prop)
        {
            messageAPDU.SetPropertyToWrite(prop);
        }
        /// <summary>
        /// Blocked by the library-wide writeEnabled switch, and it needs a message to exist first.
        /// </summary>
        public void SetBACnetPropertyToWrite(BACnetDatatype objToWrite)
        {
            if (staticsForBACnetLibrary.writeEnabled == false)
                throw new ProgrammingException("m1009 - Attempting to write when writes are disabled");

            if (messageAPDU == null)
            {
                throw new ProgrammingException("m0207 - Access Specifier not set");
            }
            messageAPDU.SetValueToWrite(objToWrite);
        }

        public void SetPassword(BACnetDatatypeCharacterString password)
        {
            messageAPDU.password = password;
        }

        /// <summary>
        /// Throws if the NPCI is missing, instead of failing later during encoding.
        /// </summary>
        public void SetMessagePriority(NPCI.MESSAGE_PRIORITY prio)
        {
            if( npci == null)
            {
                throw new ProgrammingException("m1556 - why is npci not set up?");
            }
            npci.messagePriority = prio;
        }
        /// <summary>
        /// Also guarded by writeEnabled; a null priority is passed through to the message
        /// unchanged.
        /// </summary>
        public void SetPriority(int? priority)
        {
            if (staticsForBACnetLibrary.writeEnabled == false)
                throw new ProgrammingException("m1010 - Attempting to write when writes are disabled");
            messageAPDU.SetPriority(priority);
        }

        public void SetPropertyID(PROPERTY_ID pid)
        {
            if (messageAPDU == null)
                throw new ProgrammingException("m0209 - Set message type before calling SetPropertyID");
            messageAPDU.SetPropertyID(pid);
        }

        /// <summary>
        /// The as-cast yields null for any other message type, so this throws
        /// NullReferenceException unless the message is a ReinitializeDevice request.
        /// </summary>
        public void SetReInitalizeState(BACnetEnums.REINITIALIZED_STATE state)
        {
            (messageAPDU as APDUconfirmedServiceRequestReinitializeDevice).reInitState = state;
        }
        public void SetSourceAddress(ADR adr)
        {
            npci.sourceAdr = adr;
        }

        /// <summary>
        /// Negative values mean "no index" and return before the message check, so the default -1
        /// never throws.
        /// </summary>
        public void SetIndex(int arrayInd)
        {
            if (arrayInd < 0)
                return;  // meaning not set
            if (messageAPDU == null)
                throw new ProgrammingException("m0211 - Set message type before calling SetObjectID");
            messageAPDU.SetIndex(arrayInd);
        }
        /// <summary>
        /// Vendor ID belongs to network-layer messages only.
        /// </summary>
        public void SetVendorID(VendorID vendorID)
        {
            if (networkMessage == null)
                throw new ProgrammingException("m1596");
            networkMessage.vendorID = vendorID;
        }

        /// <summary>
        /// Unlike SetBACnetPropertyToWrite(BACnetDatatype), this does not check writeEnabled.
        /// allowBadDatatype is passed through to the message.
        /// </summary>
        public void SetValueToWrite(BACnetDatatype val, bool allowBadDatatype = false)
        {
            if (messageAPDU == null)
                throw new ProgrammingException("m1026 - Set message type before calling SetValueToWrite");

            messageAPDU.SetValueToWrite(val, allowBadDatatype);
        }

        /// <summary>
        /// Clears any other forced errors and keeps only oversizedIndex.
        /// </summary>
        public void OversizeIndex()
        {
            forcedErrorFlags = FORCED_ERRORS.oversizedIndex;
        }

        /// <summary>
        /// Sets the field directly. A negative objID wraps when cast to uint.
        /// </summary>
        public void SetObjectID(BACnetEnums.OBJECT_TYPE objType, int objID)
        {
            messageAPDU.objectID = new BACnetDatatypeObjectIdentifier(objType, (uint)objID );
        }

        public void SetObjectName(BACnetDatatypeCharacterString objectN)
        {
            
            messageAPDU.bacnetObjectName = objectN;
                                          
        }

        /// <summary>
        /// This and the next three setters expect an AcknowledgeAlarm request; any other message
        /// gives a null cast and a NullReferenceException.
        /// </summary>
        public void SetEventStateAcknowledged(EVENT_STATE state)
        {
            var apdu = messageAPDU as APDUconfirmedServiceRequestAcknowledgeAlarm;
            apdu.eventStateAcknowledged = state;
        }

        /// <summary>
        /// Uses local DateTime.Now at the moment of the call, not at encode time.
        /// </summary>
        public void SetTimestamp()
        {
            var apdu = messageAPDU as APDUconfirmedServiceRequestAcknowledgeAlarm;
            apdu.timestamp = new BACnetTimeStampDateTime( new BACnetDateTime(DateTime.Now));
        }
        public void SetAckSource(string src)
        {
            var apdu = messageAPDU as APDUconfirmedServiceRequestAcknowledgeAlarm;
            apdu.source = new BACnetDatatypeCharacterString(src);
        }
        public void SetAckTimeStamp()
        {
            var apdu = messageAPDU as APDUconfirmedServiceRequestAcknowledgeAlarm;
            apdu.timeOfAck = new BACnetTimeStampDateTime(new BACnetDateTime(DateTime.Now));
        }
        #region DEBUGGING AIDS
        /// <summary>
        /// Shows the message if there is one, otherwise the BVLC. Any exception, including a null
        /// bvlcInfo, is caught and replaced with a fixed text.
        /// </summary>
        public override string ToString()
        {
            try
            {
                if (bacnetMessage != null)
                    return bacnetMessage.ToString();
                return bvlcInfo.ToString();
            }
            catch
            {
                return "m0585 - Could not interpret";
            }
        }
    }
    #endregion
}
