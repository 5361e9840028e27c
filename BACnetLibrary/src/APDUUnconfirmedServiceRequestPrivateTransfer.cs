/*
 * Decodes an unconfirmed private-transfer request, whose parameters after the vendor identifier
 * and service number are vendor-specific. Decoding reads context tags 0 and 1 in that order, then
 * consumes the constructed parameter block. If that block can't be decoded, the error is recorded
 * in metaComments instead of being thrown, so the packet still yields an object. Respond does
 * nothing, and ToString gives a fixed label.
 */
using System.Text;
using BaseLibrary;
using Reporters;
using static BACnetLibrary.BACnetEnums;

namespace BACnetLibrary
{
	public class APDUUnconfirmedServiceRequestPrivateTransfer : APDUUnconfirmedServiceRequest
	{
        public BACnetDate date;
        public BACnetTime time;


        public APDUUnconfirmedServiceRequestPrivateTransfer()
            : base(UNCONFIRMED_SERVICE.PRIVATE_TRANSFER)

        {
        }


        public APDUUnconfirmedServiceRequestPrivateTransfer(BACnetOutPacket pkt)
            : base(pkt, UNCONFIRMED_SERVICE.PRIVATE_TRANSFER)
        {
        }


        /// <summary>
        /// Decode side. When we get a Private Transfer Request in a BACnetPacket, this is the constructor we call to decode it.
        /// </summary>
        public APDUUnconfirmedServiceRequestPrivateTransfer(BuildBuffer inbuf) :
            base(UNCONFIRMED_SERVICE.PRIVATE_TRANSFER)
        {
            unconfirmedServiceChoice_local = UNCONFIRMED_SERVICE.PRIVATE_TRANSFER;

            // Reading tags 0 and 1 first moves the buffer to the start of the parameter block that
            // DecodeConstruction consumes; skipping them would misalign it.
            var vendor = new BACnetPropertyVendorIdentifier(inbuf.DecodeContextTagUInt(0));

            var pServiceNumber = inbuf.DecodeContextTagUInt(1);


            // Any exception from the vendor-specific block is caught here, leaving a usable object
            // that carries an error note.
            try
            {
	            inbuf.DecodeConstruction();
            }
            catch
            {
	            MetaComment.AddError(ref metaComments, "m0807 - Could not decode Private Transfer - Vendor Encoding error");
            }

        }


        protected override byte? Encode2()
        {
            EncodeAPDUheader();

            throw new ProgrammingException("m0846 - implement: " + this);
        }

        public override void Respond()
        {
            return;
        }

        public override string ToString()
        {
            return "Unconfirmed Private Transfer";
        }
	}
}
