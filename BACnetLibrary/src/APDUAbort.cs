/*
 * Decodes and re-encodes a three-byte BACnet Abort APDU: a header byte whose low bit is the server
 * flag, then the invoke ID, then the abort reason. Allocation of an exchange goes to
 * ResponseAllocator, which wraps the parent packet in a RespTypeAbortPDU, and Respond does
 * nothing.
 */
using Reporters;
using BaseLibrary;


namespace BACnetLibrary
{
    public class APDUAbort : APDUConfirmedService
    {
        internal ABORT_REASON localAbortReason;
        bool srv;

        public APDUAbort(BACnetInPacket parentPkt, BuildBuffer bbuf):base(PDU_TYPE.ABORT, parentPkt)
        {
            byte w;

            w = bbuf.GetByte();
            // Only bit 0 of the header byte is kept; the PDU type in the upper bits is already
            // fixed as ABORT by the base constructor.
            if ((w & 1) == 1)
                srv = true;

            simpleInvokeId = bbuf.GetByte();
            localAbortReason = (ABORT_REASON)bbuf.GetByte();
        }





        protected override byte? Encode2()
        {
            int w;

            // The PDU type is masked to one byte and the server flag is ORed into bit 0, matching
            // the decode in the constructor.
            w = ((int)pduType & 0xFF);
            if (srv)
                w |= 0x01;
            bbuf.AddByte((byte)w);
            bbuf.AddByte(invokeID);
            bbuf.AddByte((byte)localAbortReason);
            return simpleInvokeId;
        }

        public override ExchangeType ExchangeAllocator()
        {
            return ResponseAllocator();
        }
        public override RespType ResponseAllocator()
        {
            return new RespTypeAbortPDU(parentBACnetInPacket);
        }

        public override void Respond()
        {
        }

        public override string ToString()
        {
            return string.Format("Abort APDU: [{0}], {1}", (int)abortReason, BACnetEnums.EnumToDescription(abortReason));
        }
    }
}
