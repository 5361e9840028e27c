/*
 * Response wrapper for an incoming Router-Available-To-Network message, formatted as a fixed
 * label.
 */
namespace BACnetLibrary
{
	public class RespTypeNetworkMessageRouterAvailableToNetwork : RespTypeNetworkMessage
	{
		public RespTypeNetworkMessageRouterAvailableToNetwork(BACnetInPacket pkt) : base(pkt)
		{
		}

		public override string ToString()
		{
			return "Router-Available-to-Network";
		}

	}
}
