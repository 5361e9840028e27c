/*
 * Represents a BACnet Simple-ACK APDU. It is built for sending from an invoke ID and a service
 * choice, or decoded from the three header bytes of a received packet, and it encodes those same
 * three bytes.
 */
using BaseLibrary;
using Reporters;
using System.Diagnostics;

namespace BACnetLibrary
{
    public class APDUConfirmedServiceSimpleAck : APDUConfirmedService
    {

        /// <summary>
        /// The service choice must be non-null, because reading .Value on null throws
        /// InvalidOperationException.
        /// </summary>
        public APDUConfirmedServiceSimpleAck(BACnetOutPacket pkt, byte invokeID, APDUConfirmedService.CONFIRMED_SERVICE? serviceChoice):base(PDU_TYPE.SIMPLE_ACK, pkt, invokeID, serviceChoice.Value)
        {

        }
        public APDUConfirmedServiceSimpleAck(BACnetOutPacket outpkt) : base(PDU_TYPE.SIMPLE_ACK, outpkt)
        {
        }
        public APDUConfirmedServiceSimpleAck(BACnetInPacket parentPkt, BuildBuffer bbuf) : base(PDU_TYPE.SIMPLE_ACK, parentPkt)
        {
            // Stops in an attached debugger when the VALUE_CORRUPTION break flag is set.
            if (BaseLib.CheckBreakPointFlag(BreakType.VALUE_CORRUPTION))
                Debugger.Break();

            // The PDU type byte is skipped because the type is already fixed as SIMPLE_ACK.
            bbuf.GetByte();                                         // eats it
            simpleInvokeId = bbuf.GetByte();
            confirmedServiceChoice = (CONFIRMED_SERVICE)bbuf.GetByte();
        }

        /// <summary>
        /// Writes the same three bytes the receiving constructor reads: PDU type, invoke ID,
        /// service choice.
        /// </summary>
        protected override byte? Encode2()
        {
            bbuf.AddByte((byte)((int)pduType & 0xFF));
            bbuf.AddByte(invokeID);
            bbuf.AddByte((byte)confirmedServiceChoice);
            return invokeID;
        }

        public override ExchangeType ExchangeAllocator()
        {
            return ResponseAllocator();
        }
        public override RespType ResponseAllocator()
        {
            return new RespTypeSimpleAck(parentBACnetInPacket);
        }

        public override void Respond()
        {
        }

        public override string ToString()
        {
            return string.Format("Simple ACK");
        }

    }


}
