/*
 * Decodes and encodes the network-layer message in which a router says it could reach listed
 * networks. The decoding constructor reads network numbers and then a performance index from the
 * packet's input buffer. Encode2 appends to the parent out-packet's build buffer, and
 * ExchangeAllocator wraps incoming messages in an exchange object.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

using BaseLibrary;
using Reporters;


namespace BACnetLibrary
{
	public class NetworkMessageIcouldBeRouter : NetworkDiscoveryMessage
	{
		public NetworkMessageIcouldBeRouter(BACnetPacket pkt) : base(pkt, MessageTypeNet.NETWORK_MESSAGE_TYPE.I_COULD_BE_ROUTER_TO_NETWORK)
		{
		}
		public NetworkMessageIcouldBeRouter(BACnetInPacket pkt, MessageTypeNet.NETWORK_MESSAGE_TYPE netMsgFunc) : base (pkt, netMsgFunc)
		{
			// Three bytes is the minimum: one two-byte network number plus the one-byte
			// performance index.
			if(pkt.inbuf.remainingSpace < 3)
			{
				throw new ProtocolException("m1368 - I-Could-Be-Router message is missing the list of Network Numbers and/or performance index", pkt.inbuf,BaseLibrary.ProtocolException.ExceptionType.ERROR);
			}
			networkNumberList = new List<ushort>();

			// get the list of network numbers
			int remaining = pkt.inbuf.remainingSpace/2;
			// Halving leaves any odd last byte for the index: with 5 bytes left, 2 numbers take 4
			// bytes and the fifth byte is the index.
			for(int i=0; i < remaining; i++)
			{
				networkNumberList.Add(pkt.inbuf.DecodeUInt16());
			}

			// get the performance index
			performanceIndex = pkt.inbuf.GetByte();

			Reports.MessageTodo("m2478 - record this router (create the device) and enter the NN in local accessible networks, but we also have to add a flag indicating 'could' be router");

			SanityCheckNoSADR();
		}
		protected override byte? Encode2()
		{
			BuildBuffer bbuf = ((BACnetOutPacket)parentBACnetPacket).bbuf;
			bbuf.AddByte((byte) NETWORK_MESSAGE_TYPE.I_COULD_BE_ROUTER_TO_NETWORK);
			bbuf.AddInt16((int)networkNumberList[0]);
			bbuf.AddByte(performanceIndex.Value);
			return null;
		}



		public override void Respond()
		{
		}

		public override ExchangeType ExchangeAllocator ()
		{
            return new ExchTypeNetworkMessageICouldBeRouter(parentBACnetInPacket);
		}		public override string ToString()
		{
			return "I-Could-Be-Router-To-Network";
		}
	}
}
