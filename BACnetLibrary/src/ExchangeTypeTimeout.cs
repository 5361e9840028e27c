/*
 * A result with no packet, for an exchange that timed out; the constructor taking a packet is
 * private.
 */
namespace BACnetLibrary
{
	public class ExchangeTypeTimeout : ExchangeType
	{
		public ExchangeTypeTimeout()
		{
		}

		ExchangeTypeTimeout(BACnetInPacket pkt) : base (pkt)
		{
		}
	}
}
