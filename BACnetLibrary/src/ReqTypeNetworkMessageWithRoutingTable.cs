/*
 * Abstract base for network requests that carry a list of network numbers; the list comes from the
 * packet's message, which must derive from NetworkDiscoveryMessage.
 */
using System;
using System.Collections.Generic;

namespace BACnetLibrary
{
	/// <summary>
	/// Network Message - Who Is Router To Network
	/// </summary>
	public abstract class ReqTypeNetworkMessageWithRoutingTable : ReqTypeNetworkMessage
	{
		public List<UInt16> networkNumberList;

		public ReqTypeNetworkMessageWithRoutingTable(BACnetInPacket pkt) : base(pkt)
		{
			networkNumberList = ((NetworkDiscoveryMessage)pkt.networkMessage).networkNumberList;	// if null, it means us all
		}

	}
}
