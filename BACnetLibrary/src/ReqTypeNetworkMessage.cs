/*
 * Base class for requests carried by network-layer messages, with a factory that maps the incoming
 * message's function to a request object. Only Who-Is-Router-To-Network and Router-Busy-To-Network
 * produce requests. I-Am-Router, Init-Routing-Table-Ack and Router-Available throw with the name
 * of the type to use, and any other function throws m1655.
 */
using System;	// ProgrammingException
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    /// <summary>
    /// ReqType for the pure network-layer messages
    /// </summary>
    public abstract class ReqTypeNetworkMessage : ReqType, IRespType
    {
        public ReqTypeNetworkMessage(BACnetInPacket pkt) : base(pkt) { }

        public static ReqTypeNetworkMessage Factory(BACnetInPacket pkt)
        {
            switch (pkt.networkMessage.function)
            {
				case MessageTypeNet.NETWORK_MESSAGE_TYPE.I_AM_ROUTER_TO_NETWORK: throw new ProgrammingException("m2550 - Use ExchTypeNetworkMessage for this");
				case MessageTypeNet.NETWORK_MESSAGE_TYPE.INIT_RT_TABLE_ACK: throw new ProgrammingException("m1654 - Use RespTypeNetworkMessage for this");
				
				case MessageTypeNet.NETWORK_MESSAGE_TYPE.WHO_IS_ROUTER_TO_NETWORK:
                    return new ReqTypeNetworkMessageWhoIsRouterToNetwork(pkt);
                case MessageTypeNet.NETWORK_MESSAGE_TYPE.ROUTER_BUSY_TO_NETWORK:
					return new ReqTypeNetworkMessageRouterBusyToNetwork(pkt);
				case MessageTypeNet.NETWORK_MESSAGE_TYPE.ROUTER_AVAILABLE_TO_NETWORK: throw new ProgrammingException("m1654 - Use ExchTypeRouterAvailableToNetwork for this");

				
				default: throw new ProgrammingException("m1655 " + pkt.networkMessage.function.ToString()); // plus became catch all

			}
        }
    }
}
