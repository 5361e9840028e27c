/*
 * An error result with no packet; the constructor taking a packet is private to the class.
 */
namespace BACnetLibrary
{
	public class  ExchangeTypeError : ExchangeType
	{
		public ExchangeTypeError()
		{
		}

		ExchangeTypeError(BACnetInPacket pkt)
			: base (pkt)
		{
		}

	}
}
