/*
 * Exchange wrapper for an incoming Router-Available-To-Network message. It copies the message's
 * network number list and formats it for display; the packet's network message must be a
 * NetworkMessageRouterAvailableToNetwork.
 */
using System;
using System.Collections.Generic;

namespace BACnetLibrary
{
	/// <summary>
	/// Newtwork Message - Router To - Network
	/// </summary>
	public class ExchTypeNetworkMessageRouterAvailableToNetwork : ExchTypeNetworkMessage	
	{
		public List<UInt16> networkNumberList;

		public ExchTypeNetworkMessageRouterAvailableToNetwork(BACnetInPacket pkt) : base(pkt)
		{
			networkNumberList = ((NetworkMessageRouterAvailableToNetwork)pkt.networkMessage).networkNumberList;
		}

		public override string ToString()
		{
			string ret = "Network Message - Router-Available-To-Network: ";
			if (networkNumberList == null)
			{
				ret += "All";
			}
			else
			{
				foreach(UInt16 nn in networkNumberList)
					ret += nn + ", ";
			}

			// Trim strips the ", " left after the last number.
			return ret.Trim(new char[] { ',', ' ' });
		}

	}
}
