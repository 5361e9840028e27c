/*
 * Response wrapper for an incoming Router-Busy-To-Network message; it holds no network list and
 * formats as a fixed label.
 */
namespace BACnetLibrary
{
	/// <summary>
	/// Sets incoming message up as a router-busy - stop responding to all messages 
	/// for now. Note it doesn't have a list of networks in this overload
	/// </summary>
	public class RespTypeNetworkMessageRouterBusyToNetwork : RespTypeNetworkMessage
	{
		public RespTypeNetworkMessageRouterBusyToNetwork(BACnetInPacket pkt) : base(pkt)
		{
		}

		public override string ToString()
		{
			return "Router-Busy-to-Network";
		}

	}
}
