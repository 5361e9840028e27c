/*
 * Builds and parses BACnet confirmed-request APDUs, the messages a client sends when it expects a
 * reply. For sending, a constructor gives each request a new invoke ID and a request header, and
 * the sending Factory picks the service subclass from the service choice. For receiving, the other
 * Factory decodes the header, reads the service-choice byte and hands the rest of the buffer to
 * the matching subclass. Subclasses call EncodeAPDUheader first from their Encode2 to write the
 * header and the choice byte. When the body fails to decode with a ProtocolException, the invoke
 * ID is attached before the rethrow so a reply can still name the request.
 */
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    /// <summary>
    /// ASHRAE 135-2020. 21.4 - Confirmed Request Header
    /// </summary>
    public class APDUconfirmedServiceRequest : APDUConfirmedService
    {
        /// <summary>
        /// Holds the invoke ID, segmentation flags and maximum response size. Every constructor
        /// sets it, and its crHeaderInvokeID is the value Encode2 implementations return and the
        /// value replies echo back.
        /// </summary>
        public ConfRequestHeader confReqHeader;

        /// <summary>
        /// FOR SENDING MESSAGES
        /// constructor for an outgoing confirmed APDU (client):   (not for receiving!)
        /// </summary>
        protected APDUconfirmedServiceRequest(APDUConfirmedService.CONFIRMED_SERVICE svc, MAX_APDU maxAPDU = MAX_APDU.UP_TO_1476) : base(svc)
        {
            Reports.MessageTodo("m2450 - move to device based invoke ID (or perhaps optional device/global??", ReleaseTarget.RELEASE_1);
            // The invoke ID is fixed when the object is built, not when it is sent, so every
            // request object uses up a new ID even if it is never encoded.
            confReqHeader = new ConfRequestHeader(staticsForBACnetLibrary.newInvokeID(), maxAPDU);
        }

        /// <summary>
        /// FOR SENDING MESSAGES
        /// constructor for an outgoing confirmed APDU (client): 
        /// </summary>
        protected APDUconfirmedServiceRequest(BACnetOutPacket packet, APDUConfirmedService.CONFIRMED_SERVICE svc) : base(MessageTypeApp.PDU_TYPE.CONFIRMED_SERVICE_REQUEST, packet, svc)   // To send
        {
            packet.npci.expectingReply=true;    // All confirmed requests must expect a reply
            // Unlike the other sending constructor, this one always asks for responses of up to
            // 1476 octets and takes no parameter for it.
            confReqHeader = new ConfRequestHeader(staticsForBACnetLibrary.newInvokeID(), MAX_APDU.UP_TO_1476);
        }

        /// <summary>
        /// Sending-side dispatch: each supported service maps to the subclass constructor that
        /// takes the out packet, and any other service throws a ProgrammingException. For example,
        /// READ_PROPERTY gives APDUconfirmedServiceRequestReadProperty(packet). The supported
        /// services differ from the receiving Factory's list; COV_NOTIFICATION, for instance, can
        /// only be received.
        /// </summary>
        public static APDUconfirmedServiceRequest Factory(BACnetOutPacket packet, APDUConfirmedService.CONFIRMED_SERVICE svc)
        {
            APDUconfirmedServiceRequest confSvc;

            switch (svc)
            {
                case CONFIRMED_SERVICE.READ_PROP_MULTIPLE: confSvc = new APDUconfirmedServiceRequestReadPropertyMultiple(packet); break;
                case CONFIRMED_SERVICE.READ_PROPERTY: confSvc = new APDUconfirmedServiceRequestReadProperty(packet); break;
                case CONFIRMED_SERVICE.SUBSCRIBE_COV: confSvc = new APDUconfirmedServiceRequestSubscribeCOV(packet); break;
                case CONFIRMED_SERVICE.WRITE_PROP_MULTIPLE: confSvc = new APDUconfirmedServiceRequestWritePropertyMultiple(packet); break;
                case CONFIRMED_SERVICE.WRITE_PROPERTY: confSvc = new APDUconfirmedServiceRequestWriteProperty(packet); break;
                case CONFIRMED_SERVICE.ACKNOWLEDGE_ALARM: confSvc = new APDUconfirmedServiceRequestAcknowledgeAlarm(packet); break;
                case CONFIRMED_SERVICE.DEVICE_COMMUNICATION_CONTROL: confSvc = new APDUconfirmedServiceRequestDeviceCommunicationControl(packet); break;
                case CONFIRMED_SERVICE.ADD_LIST_ELEMENT: confSvc = new APDUconfirmedServiceRequestAddListElement(packet); break;
                case CONFIRMED_SERVICE.REMOVE_LIST_ELEMENT: confSvc = new APDUconfirmedServiceRequestRemoveListElement(packet); break;
                case CONFIRMED_SERVICE.REINITIALIZE_DEVICE: confSvc = new APDUconfirmedServiceRequestReinitializeDevice(packet); break;
                case CONFIRMED_SERVICE.PRIVATE_TRANSFER: confSvc = new APDUconfirmedServiceRequestPrivateTransfer(packet); break;
                default: throw new ProgrammingException("m0097 - Need to add support for new service: " + svc.ToString());
            }
            packet.npci.expectingReply = true;  // All confirmed requests expect a reply
            return confSvc;
        }
        
        /// <summary>
        /// The header has already been decoded by the caller, so this constructor reads no header
        /// bytes. Subclasses decode their service parameters after this base call returns.
        /// </summary>
        public APDUconfirmedServiceRequest(MessageTypeApp.PDU_TYPE pduType, BACnetInPacket packet, ConfRequestHeader crheader, APDUConfirmedService.CONFIRMED_SERVICE service) : base(pduType, packet, service)
        {
            Reports.MessageTodo("m2451 - specifyingPduTypeIsCompletelyRedundant", ReleaseTarget.RELEASE_1);
            confReqHeader = crheader;
        }
        
        /// <summary>
        /// For (a) Receive and (b) inherited constructor for derived classes
        /// </summary>
        public static APDUconfirmedServiceRequest Factory(BACnetInPacket parentPkt, BuildBuffer bbuf)
        {
            // The header is decoded outside the try, so if it fails there is no invoke ID to
            // attach. It takes three octets, or five when the segmented flag is set, and leaves
            // the buffer at the service-choice byte.
            ConfRequestHeader hdr = new ConfRequestHeader(bbuf);        // ASHRAE 135-2020. 21.4

            try
            {
                // Any byte value casts to the enum. A value with no case falls through to the
                // default and throws ExceptionTodo.
                APDUConfirmedService.CONFIRMED_SERVICE cService = (APDUConfirmedService.CONFIRMED_SERVICE)bbuf.GetByte();    // ASHRAE 135-2020 20.1.2.1
                switch (cService)
                {
                    // Some subclasses take bbuf explicitly. Others take only the packet and header
                    // and decode from the inherited bbuf member.
                    case CONFIRMED_SERVICE.READ_PROPERTY: return new APDUconfirmedServiceRequestReadProperty(parentPkt, bbuf, hdr);                        // m0215
                    case CONFIRMED_SERVICE.COV_NOTIFICATION: return new APDUconfirmedServiceRequestCOVnotification(parentPkt, bbuf, hdr);
                    case CONFIRMED_SERVICE.ACKNOWLEDGE_ALARM: return new APDUconfirmedServiceRequestAcknowledgeAlarm(parentPkt, bbuf, hdr);
                    case CONFIRMED_SERVICE.WRITE_PROPERTY: return new APDUconfirmedServiceRequestWriteProperty(parentPkt, hdr);
                    case CONFIRMED_SERVICE.SUBSCRIBE_COV: return new APDUconfirmedServiceRequestSubscribeCOV(parentPkt, hdr);
                    case CONFIRMED_SERVICE.READ_PROP_MULTIPLE: return new APDUconfirmedServiceRequestReadPropertyMultiple(parentPkt, bbuf, hdr);
                    case CONFIRMED_SERVICE.WRITE_PROP_MULTIPLE: return new APDUconfirmedServiceRequestWritePropertyMultiple(parentPkt, hdr);
                    case CONFIRMED_SERVICE.DEVICE_COMMUNICATION_CONTROL: return new APDUconfirmedServiceRequestDeviceCommunicationControl(parentPkt, bbuf, hdr);
                    case CONFIRMED_SERVICE.ATOMIC_WRITE_FILE: return new APDUconfirmedServiceRequestAtomicWriteFile(parentPkt, hdr);
                    case CONFIRMED_SERVICE.REINITIALIZE_DEVICE: return new APDUconfirmedServiceRequestReinitializeDevice(parentPkt, hdr);
                    case CONFIRMED_SERVICE.EVENT_NOTIFICATION: return new APDUconfirmedServiceEventNotification(parentPkt, hdr);
                    case CONFIRMED_SERVICE.ADD_LIST_ELEMENT: return new APDUconfirmedServiceRequestAddListElement(parentPkt, hdr);
                    case CONFIRMED_SERVICE.GET_EVENT_INFORMATION: return new APDUconfirmedServiceGetEventInformation(parentPkt, hdr);
                    case CONFIRMED_SERVICE.SUBSCRIBE_COV_PROPERTY: return new APDUconfirmedServiceRequestSubscribeCOVproperty(parentPkt, hdr);
                    case CONFIRMED_SERVICE.PRIVATE_TRANSFER: return new APDUconfirmedServiceRequestPrivateTransfer(parentPkt, hdr);
                    // This is the byte that EncodeAPDUheader writes under the UndefinedService
                    // forced error. Receiving it raises ExceptionTodo instead of building a
                    // message.
                    case CONFIRMED_SERVICE.UNDEFINED_CONFIRMED_SERVICE_FOR_BTC: throw new ExceptionTodo("BTC undefined service test packet");
                    case CONFIRMED_SERVICE.READ_RANGE: return new APDUconfirmedServiceRequestReadRange(parentPkt, hdr);
                    default: throw new ExceptionTodo("m0226 - Implement constructor for: " + cService.ToString());
                }
            }
            catch (ProtocolException e)
            {
                // Puts the request's invoke ID on the exception so code that catches it higher up
                // can address an error reply to the right transaction.
                e.invokeID = hdr.crHeaderInvokeID;
                throw e;
            }
        }
        /// <summary>
        /// Writes the request header and then one service-choice octet. Under the UndefinedService
        /// forced error, the undefined-service code replaces the real choice so the packet carries
        /// a service the receiver cannot know.
        /// </summary>
        public override void EncodeAPDUheader()
        {
            byte invokeID = confReqHeader.Encode(bbuf);
            if (checkForForcedError(BACnetOutPacket.FORCED_ERRORS.UndefinedService))
            {
                bbuf.AddByte((byte)CONFIRMED_SERVICE.UNDEFINED_CONFIRMED_SERVICE_FOR_BTC);
            }
            else bbuf.AddByte((byte)confirmedServiceChoice_local);
        }

        /// <summary>
        /// Confirmed requests get their exchange object from RequestAllocator, which ties it to the
        /// incoming packet.
        /// </summary>
        public override ExchangeType ExchangeAllocator()
        {
            return RequestAllocator();
        }

        #region The following methods being destined for purposes I am not sure these things are still needed.      J2021

        public override ReqType RequestAllocator()
        {
            return new ReqTypeConfirmedRequest(this.parentBACnetInPacket);
        }
        #endregion

        /// <summary>
        /// Names the service, for example "APDU Confirmed Service Request READ_PROPERTY".
        /// </summary>
        public override string ToString()
        {
            return "APDU Confirmed Service Request " + confirmedServiceChoice.ToString();
        }
    }
}
