/*
 * Response wrapper for an incoming Reject-Message-To-Network message.
 */
namespace BACnetLibrary
{
	/// <summary>
	/// Network Message - Reject Message To Network
	/// </summary>
	public class RespTypeNetworkMessageRejectMessageToNetwork : RespTypeNetworkMessage
	{
		public NetworkMessageRejectMessageToNetwork.REJECT_REASON rejectReason
		{
			get
			{
				// Read on every access; the packet's network message must be a
				// NetworkMessageRejectMessageToNetwork or the cast throws.
				return ((NetworkMessageRejectMessageToNetwork)bacnetInPacket.networkMessage).rejectReason;
			}
		}

		public RespTypeNetworkMessageRejectMessageToNetwork(BACnetInPacket pkt) : base(pkt)
		{
		}

		public override string ToString()
		{
			return "Network Message - Reject-Message-To-Network";
		}
	}
}
