/*
 * Wraps an incoming routing-table acknowledgement, taking its routing table list from the packet's
 * network message, and formats it for display.
 */
using System.Collections.Generic;

using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
	/// <summary>
	/// About: This class is an example of exchange intended to illustrate the usage of a Response style ReqType, i.e. a Resptype
	///        with a send-n-response-with-possible-retries feature. 
	/// </summary>
	public class RespTypeNetworkMessageInitRoutingTableAck : RespTypeNetworkMessage
	{
		public List<RoutingTableEntry> routingTable;

		public RespTypeNetworkMessageInitRoutingTableAck(BACnetInPacket pkt) : base (pkt)
		{
			  routingTable = ((NetworkMessageInitRtTableAck)pkt.networkMessage).routerTableList;
		}

		public override string ToString()
		{
			string ret = "Init Routing Table Ack: ";
			if (routingTable != null)
			{
				foreach (RoutingTableEntry rte in routingTable)
				{
					ret += rte.ToString() + ", ";
				}
			}

			// Cutting two characters drops the last ", "; with a null or empty table it drops the
			// prefix's ": " instead, leaving "Init Routing Table Ack".
			return ret.Substring(0, ret.Length - 2);
		}

	}
}
