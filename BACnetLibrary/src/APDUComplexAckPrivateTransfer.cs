/*
 * Decodes a ConfirmedPrivateTransfer complex ack: the vendor id from context tag 0, the service
 * number from tag 1, and then any constructed data under tag 2, which is passed to
 * DecodeConstruction. Encode2 writes back the two numbers.
 */
using Reporters;
using BaseLibrary;

namespace BACnetLibrary
{
    public class APDUComplexAckPrivateTransfer : APDUComplexAckIn
    {
        uint vendorid;
        uint servicenumber;

        public APDUComplexAckPrivateTransfer(BACnetInPacket pkt, BuildBuffer bbuf) : base(pkt)
        {
            vendorid = bbuf.DecodeContextTagUInt(0);
            servicenumber = bbuf.DecodeContextTagUInt(1);
            if (vendorid == (uint)VendorID.Siemens)
            {
                // For that vendor with service number 0x1FF, moving ptr to bbuflen skips the rest
                // of the packet, and tag 2 is not read.
                if (servicenumber == 0x1FF)
                {
                    // skip the rest of the buffer
                    bbuf.ptr = bbuf.bbuflen;
                    return;
                }
                Reports.MessageTodo("m1002 - review this message too");
            }
            BACnetPropertyVendorIdentifier vendorSpecific = new BACnetPropertyVendorIdentifier(vendorid);

            if (bbuf.CheckConstructedContextOpeningTag(2))
            {
                bbuf.DecodeConstruction();
                
            }

        }

        protected override byte? Encode2()
        {

            bbuf.EncodeContextTagUInt(0, vendorid);
            bbuf.EncodeContextTagUInt(1, servicenumber);

            return invokeID;
        }
    }
}
