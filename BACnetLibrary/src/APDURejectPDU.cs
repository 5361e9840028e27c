/*
 * Models a BACnet Reject APDU and its reason codes. It can be decoded from three received bytes,
 * created from an invoke ID and a reason, or tied to an outgoing packet, and it encodes back to
 * the same three bytes.
 */
using Reporters;
using BaseLibrary;


namespace BACnetLibrary
{
    public class APDURejectPDU : APDUConfirmedService
    {
        /// <summary>
        /// Values 0 to 9 are the standard reasons, and MAX_REJECT_REASON is one past them. Values
        /// 64 to 65535 bound the proprietary range.
        /// </summary>
        public enum REJECT_REASON
        {
            OTHER = 0,
            BUFFER_OVERFLOW = 1,
            INCONSISTENT_PARAMETERS = 2,
            INVALID_PARAMETER_DATA_TYPE = 3,
            INVALID_TAG = 4,
            MISSING_REQUIRED_PARAMETER = 5,
            PARAMETER_OUT_OF_RANGE = 6,
            TOO_MANY_ARGUMENTS = 7,
            UNDEFINED_ENUMERATION = 8,
            UNRECOGNIZED_SERVICE = 9,
            MAX_REJECT_REASON = 10,
            FIRST_PROPRIETARY_REJECT_REASON = 64,
            LAST_PROPRIETARY_REJECT_REASON = 65535
        }
        public REJECT_REASON pduRejectReason;

        public APDURejectPDU(BACnetInPacket parentPkt, BuildBuffer bbuf): base(PDU_TYPE.REJECT, parentPkt)
        {
            bbuf.GetByte();
            simpleInvokeId = bbuf.GetByte();
            // The reason arrives as one byte, so only values 0 to 255 can be decoded here, despite
            // the wider enum range.
            pduRejectReason = (REJECT_REASON)bbuf.GetByte();
        }
        public APDURejectPDU(BACnetOutPacket pkt) : base(PDU_TYPE.REJECT, pkt)
        {
        }

        /// <summary>
        /// For use without any packet: only the invoke ID and the reason are set.
        /// </summary>
        public APDURejectPDU(byte invokeID, REJECT_REASON reason):base(PDU_TYPE.REJECT)
        {
            simpleInvokeId = invokeID;
            pduRejectReason = reason;
        }

        protected override byte? Encode2()
        {
            bbuf.AddByte((byte)((int)pduType & 0xFF));
            bbuf.AddByte(invokeID);
            // The reason is cast to a byte, so only its low eight bits are written.
            bbuf.AddByte((byte)pduRejectReason);
            return null;
        }

        public override ExchangeType ExchangeAllocator()
        {
            return ResponseAllocator();
        }
        public override RespType ResponseAllocator()
        {
            return new RespTypeRejectPDU(parentBACnetInPacket);
        }

        public override void Respond()
        {
        }

        public override string ToString()
        {
            return string.Format("Reject APDU: [{0}], {1}", (int)pduRejectReason, BACnetEnums.EnumToDescription(pduRejectReason));
        }
    }
}
