/*
 * Represents a BACnet Error PDU for a confirmed service. It is built either for sending, from an
 * error class and code or from an outgoing packet, or by decoding an incoming packet. The decoder
 * picks the Error subclass by the service that failed. Encode2 writes the same byte layout back:
 * the type byte, the invoke ID, the service choice, then the error.
 */
using Reporters;
using BaseLibrary;


namespace BACnetLibrary
{
    public class APDUConfirmedServiceErrorPDU : APDUConfirmedService
    {

        public Error error;

        public APDUConfirmedServiceErrorPDU(BACnetOutPacket pkt) : base(PDU_TYPE.ERROR, pkt)
        {
        }
        /// <summary>
        /// Only the simple class-and-code form of error is made here, whatever the service.
        /// </summary>
        public APDUConfirmedServiceErrorPDU(MessageTypeApp.ERROR_CLASS errclass, MessageTypeApp.ERROR_CODE errcode, APDUConfirmedService.CONFIRMED_SERVICE svc, byte newInvokeID):base(PDU_TYPE.ERROR)
        {
            confirmedServiceChoice_local = svc;
            simpleInvokeId = newInvokeID;
            error = new ErrorSimple(errclass, errcode);
        }

        public APDUConfirmedServiceErrorPDU(BACnetInPacket parentPkt, BuildBuffer bbuf):base(PDU_TYPE.ERROR, parentPkt)
        {
            // This first byte is read and dropped; it sits where Encode2 writes the byte from
            // pduType. The next two bytes are the invoke ID and the choice of the service that
            // failed.
            bbuf.GetByte();
            simpleInvokeId = bbuf.GetByte();
            confirmedServiceChoice_local = (CONFIRMED_SERVICE)bbuf.GetByte();
            // Services whose errors carry more than a class and code get their own decoder. Every
            // other service, including any value not in the enum, falls to ErrorSimple.
            switch(confirmedServiceChoice_local)
            {
                case CONFIRMED_SERVICE.SUBSCRIBE_COV_PROPERTY_MULTIPLE:
                    error = new ErrorSubscibeCovPropertyMultiple(bbuf);
                    break;
                case CONFIRMED_SERVICE.CREATE_OBJECT:
                    error = new ErrorCreateObject(bbuf);
                    break;
                case CONFIRMED_SERVICE.WRITE_PROP_MULTIPLE:
                    error = new ErrorWritePropertyMultiple(bbuf);
                    break;
                case CONFIRMED_SERVICE.PRIVATE_TRANSFER:
                    error = new ErrorConfirmedPrivateTransfer(bbuf);
                    break;
                case CONFIRMED_SERVICE.VT_CLOSE:
                    error = new ErrorVTClose(bbuf);
                    break;
                case CONFIRMED_SERVICE.ADD_LIST_ELEMENT:
                case CONFIRMED_SERVICE.REMOVE_LIST_ELEMENT:
                    error = new ErrorChangeList(bbuf);
                    break;
                default:
                    error = new ErrorSimple(bbuf);
                    break;
            }
            // The error type's meta comments are moved onto this PDU's list.
            MetaComment.Transfer(ref metaComments, error.errorType.metaComments);
        }

        protected override byte? Encode2()
        {
            bbuf.AddByte((byte)((int)pduType & 0xFF));
            bbuf.AddByte(invokeID);
            bbuf.AddByte((byte)confirmedServiceChoice);
            error.Encode(bbuf);
            return invokeID;
        }

        public override ExchangeType ExchangeAllocator()
        {
            return ResponseAllocator();
        }
        public override RespType ResponseAllocator()
        {
            return new RespTypeErrorPDU(parentBACnetInPacket);
        }

        public override string ToString()
        {
            return string.Format("ErrorPDU, {0}", error.errorType.ToString());
        }

        public override void Respond()
        {
        }


    }
}
