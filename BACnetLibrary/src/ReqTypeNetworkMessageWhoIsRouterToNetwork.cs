/*
 * Wraps an incoming Who-Is-Router-To-Network request, taking its network number list from the
 * packet's network message.
 */
using System;
using System.Collections.Generic;

namespace BACnetLibrary
{
	/// <summary>
	/// Network Message - Who Is Router To Network
	/// </summary>
	public class ReqTypeNetworkMessageWhoIsRouterToNetwork : ReqTypeNetworkMessage
	{
		public List<UInt16> networkNumberList;

		public ReqTypeNetworkMessageWhoIsRouterToNetwork(BACnetInPacket pkt) : base(pkt)
		{
			networkNumberList = ((NetworkMessageWhoIsRouterToNetwork)pkt.networkMessage).networkNumberList;	// if null, it means us all
		}

		public override string ToString()
		{
			string ret = "Network Message - Who-Is-Router-To-Network: ";
			// A null list means all networks; otherwise a list of 5 and 7 prints as "...: 5, 7"
			// once Trim strips the trailing separator.
			if (networkNumberList == null)
			{
				ret += "All";
			}
			else
			{
				foreach(UInt16 nn in networkNumberList)
					ret += nn + ", ";
			}

			return ret.Trim(new char[] { ',', ' ' });
		}

	}
}
