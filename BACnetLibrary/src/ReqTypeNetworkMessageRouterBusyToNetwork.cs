/*
 * Wraps an incoming Router-Busy-To-Network request, using the network number list that the base
 * class takes from the packet.
 */
using System;

namespace BACnetLibrary
{
	/// <summary>
	/// Network Message - Router Busy To Network
	/// </summary>
	public class ReqTypeNetworkMessageRouterBusyToNetwork : ReqTypeNetworkMessageWithRoutingTable
	{
		public ReqTypeNetworkMessageRouterBusyToNetwork(BACnetInPacket pkt) : base(pkt)
		{
		}

		public override string ToString()
		{
			string ret = "Network Message - Router-Busy-To-Network: ";
			if (networkNumberList == null)
			{
				ret += "All";
			}
			else
			{
				foreach(UInt16 nn in networkNumberList)
					ret += nn + ", ";
			}

			// A null list prints as All, and Trim removes the ", " left after the last number.
			return ret.Trim(new char[] { ',', ' ' });
		}

	}
}
