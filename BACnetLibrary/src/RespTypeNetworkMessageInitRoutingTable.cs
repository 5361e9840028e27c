/*
 * Wraps an incoming routing-table message for display; the packet's network message must be a
 * NetworkMessageInitRoutingTable.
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
	public class RespTypeNetworkMessageInitRoutingTable : RespTypeNetworkMessage
	{
		public List<RoutingTableEntry> routingTable;

		public RespTypeNetworkMessageInitRoutingTable(BACnetInPacket pkt) : base (pkt)
		{
			  routingTable = ((NetworkMessageInitRoutingTable)pkt.networkMessage).routerTableList;
		}

		public override string ToString()
		{
			string ret = "Init Routing Table: ";
			if (routingTable != null)
			{
				foreach (RoutingTableEntry rte in routingTable)
				{
					ret += rte.ToString() + ", ";
				}
			}

			// Dropping two characters removes the last ", ", or with no entries the prefix's ": ",
			// giving "Init Routing Table".
			return ret.Substring(0, ret.Length - 2);
		}

	}
}
