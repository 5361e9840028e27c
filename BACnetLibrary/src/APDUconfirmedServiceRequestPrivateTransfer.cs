using System;
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    public class APDUconfirmedServiceRequestPrivateTransfer : APDUconfirmedServiceRequest
    {
        public BACnetDate date;
        public BACnetTime time;
        public UInt16 vendorId;
        public UInt32 serviceNumber;

        // buffers for sending message:
        public APDUconfirmedServiceRequestPrivateTransfer(BACnetOutPacket pkt) : base(pkt, APDUConfirmedService.CONFIRMED_SERVICE.PRIVATE_TRANSFER)
        {
        }


        public APDUconfirmedServiceRequestPrivateTransfer(BACnetInPacket pkt, ConfRequestHeader invokeID) : base(MessageTypeApp.PDU_TYPE.CONFIRMED_SERVICE_REQUEST, pkt, invokeID, APDUConfirmedService.CONFIRMED_SERVICE.PRIVATE_TRANSFER)
        {
            pduType = MessageTypeApp.PDU_TYPE.CONFIRMED_SERVICE_REQUEST;
            vendorId = bbuf.DecodeContextTagUInt16(0);
            serviceNumber = bbuf.DecodeContextTagUInt(1);
            if (vendorId == (ushort)VendorID.Siemens)
            {
                if (serviceNumber == 511)   // ping service
                {
                    pkt.inbuf.ptr = pkt.inbuf.bbuflen;      // Move the buffer index pointer to the end of the message
                    return;
                }
                else
                {
                    Reports.MessageTodo("m1099 - do we want to skip this packet too?");
                }
            }
            bbuf.AssertConstructedContextOpeningTag(2);     // move past to the end - we don't want the developer to have to specify
            while (!bbuf.CheckConstructedContextClosingTag(2))
            {
                bbuf.DecodeConstruction();
            }
            bbuf.AssertConstructedContextClosingTag(2);
        }

        // this is a constructor for the APDU when it contains a specfic service, i.e. the type of message required.
        public APDUconfirmedServiceRequestPrivateTransfer(BuildBuffer inbuf) : base(APDUConfirmedService.CONFIRMED_SERVICE.PRIVATE_TRANSFER, MAX_APDU.UP_TO_1476)
        {
            this.confirmedServiceChoice_local = APDUConfirmedService.CONFIRMED_SERVICE.PRIVATE_TRANSFER;     // This is a bit clunky, but don't know of a better way yet

            while (inbuf.remainingSpace > 0)
            {
                vendorId = (UInt16)inbuf.DecodeContextTagUInt(0);
                serviceNumber = inbuf.DecodeContextTagUInt(1);
                inbuf.DecodeConstruction();
            }
        }

        protected override byte? Encode2()
        {
            EncodeAPDUheader();
            if (vendorId == (ushort)VendorID.Siemens)
            {
                if (serviceNumber == 511)       // this is their ping service
                {
                    return invokeID;
                }
            }
            throw new ProgrammingException("m1050 - Implement: " + this?.ToString());
        }

        public override void Respond()
        {

        }

        public override string ToString()
        {
            return "Confirmed Private Transfer";
        }
    }
}
