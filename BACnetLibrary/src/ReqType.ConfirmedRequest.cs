/*
 * Wraps a received confirmed-service request and can reply to it with a Simple-ACK. Factory
 * returns this same class for every service choice. It reports a to-do note for subscribe-COV and
 * for any choice outside the listed ones. RespondSimpleAck builds its reply from the stored
 * incoming packet.
 */
using Reporters;

namespace BACnetLibrary
{
	public class ReqTypeConfirmedRequest : ReqTypeApp
	{
        public ReqTypeConfirmedRequest(BACnetInPacket pkt) : base(pkt)
		{
		}

        public static ReqTypeConfirmedRequest Factory(BACnetInPacket pkt)
        {
            switch (pkt.messageAPDU.confirmedServiceChoice)
            {
                case APDUConfirmedService.CONFIRMED_SERVICE.SUBSCRIBE_COV:
                    Reports.MessageTodo("m1044 - Implement");
                    return new ReqTypeConfirmedRequest(pkt);   // need a special one here.

                case APDUConfirmedService.CONFIRMED_SERVICE.ATOMIC_WRITE_FILE:
                case APDUConfirmedService.CONFIRMED_SERVICE.ATOMIC_READ_FILE:
                case APDUConfirmedService.CONFIRMED_SERVICE.READ_PROPERTY:
                    return new ReqTypeConfirmedRequest(pkt);

                default:
                    Reports.MessageTodo("m1045 - Unexpected");
                    return new ReqTypeConfirmedRequest(pkt);
            }
        }

        // Default response to a ConfirmedServiceRequest...
        public void RespondSimpleAck()
		{
			// The outgoing packet is built from the incoming one. The request's invoke ID and
			// service choice are copied into the ack so the requester can match the reply to its
			// request.
			BACnetOutPacket outPacket = new BACnetOutPacket(bacnetInPacket);
			APDUConfirmedServiceSimpleAck sAck = new APDUConfirmedServiceSimpleAck(outPacket,
				((APDUconfirmedServiceRequest)bacnetInPacket.messageAPDU).confReqHeader.crHeaderInvokeID, 
				bacnetInPacket.messageAPDU.confirmedServiceChoice);
			outPacket.messageAPDU = sAck;
			outPacket.EncodeAndSendPacket(false);
		}


		public override string ToString()
		{
			return bacnetInPacket.messageAPDU.ToString();
		}

		public override BACnetProperty GetProperty()
		{
			return bacnetInPacket.messageAPDU.GetBacnetProperty();
		}

	}

}
