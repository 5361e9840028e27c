/*
 * Maps a received unconfirmed-service request to its request type and exposes the packet's APDU.
 * Factory switches on the service choice, and five choices get a dedicated subclass. Event
 * notification gets this base class. Any other choice also gets the base class, after a to-do
 * report that names the packet. ToString and GetProperty both read from the stored packet's APDU.
 */
namespace BACnetLibrary
{
	public class ReqTypeUnconfirmedRequest : ReqTypeApp
    {
		public ReqTypeUnconfirmedRequest(BACnetInPacket pkt) : base(pkt)
		{
		}

        public static ReqTypeUnconfirmedRequest Factory(BACnetInPacket pkt)
        {
            switch (pkt.messageAPDU.unconfirmedServiceChoice)
            {
                case APDUUnconfirmedService.UNCONFIRMED_SERVICE.WHO_IS:
                    return new ReqTypeWhoIs(pkt);

                case APDUUnconfirmedService.UNCONFIRMED_SERVICE.WHO_HAS:
                    return new ReqTypeWhoHas(pkt);

                case APDUUnconfirmedService.UNCONFIRMED_SERVICE.I_AM:
                    return new ReqTypeIAm(pkt);

                case APDUUnconfirmedService.UNCONFIRMED_SERVICE.I_HAVE:
                    return new ReqTypeIHave(pkt);

                case APDUUnconfirmedService.UNCONFIRMED_SERVICE.COV_NOTIFICATION:
                    return new ReqTypeCOVunconfirmed(pkt);

                case APDUUnconfirmedService.UNCONFIRMED_SERVICE.EVENT_NOTIFICATION:
                    return new ReqTypeUnconfirmedRequest(pkt);

                default:
                    // The packet is concatenated into the message text, so the packet's own
                    // ToString decides what is reported.
                    Reporters.Reports.MessageTodo("m1225 - " + pkt);
                    return new ReqTypeUnconfirmedRequest(pkt);
            }
        }


		public override string ToString()
		{
			return bacnetInPacket.messageAPDU.ToString();
		}

		public override BACnetProperty GetProperty()
		{
			return bacnetInPacket.messageAPDU.GetBacnetProperty();
		}

        public override MessageTypeApp GetBACnetAPDU()
        {
            return bacnetInPacket.messageAPDU;
        }
    }

}
