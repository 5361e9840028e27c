/*
 * Base class for responses carried by network-layer messages, with a factory that picks the
 * concrete response from the message's function code. Only the reject, init-routing-table-ack,
 * router-busy and router-available functions produce an object; every other function throws
 * ProgrammingException.
 */
using System;
using BACnetLibrary;
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    /// <summary>
    /// RespType layer for the pure network layer messages
    /// </summary>
    public abstract class RespTypeNetworkMessage : RespType, IRespType
    {
        public RespTypeNetworkMessage(BACnetInPacket pkt) : base(pkt) { }

        /// <summary>
        /// The Obsolete attribute makes the compiler warn every caller; the switch itself still
        /// runs.
        /// </summary>
        [Obsolete("Use Exch type as appropriate")]
        public static RespTypeNetworkMessage Factory(BACnetInPacket pkt)
        {
            switch (pkt.networkMessage.function)
            {
                case MessageTypeNet.NETWORK_MESSAGE_TYPE.REJECT_MESSAGE_TO_NETWORK:
                    return new RespTypeNetworkMessageRejectMessageToNetwork(pkt);
                case MessageTypeNet.NETWORK_MESSAGE_TYPE.INIT_RT_TABLE_ACK:
                    return new RespTypeNetworkMessageInitRoutingTableAck(pkt);
                case MessageTypeNet.NETWORK_MESSAGE_TYPE.I_AM_ROUTER_TO_NETWORK:
                    // I-Am-Router is reported and then refused with an exception, while
                    // router-busy and router-available are reported but still get a response
                    // object.
                    Reports.MessageTodo("m2481 - this message can be unsolicited, so should be implmented as an Exchange, not a resp", ReleaseTarget.Release);
                    throw new ProgrammingException("m2482");
                case MessageTypeNet.NETWORK_MESSAGE_TYPE.ROUTER_BUSY_TO_NETWORK:
                    Reports.MessageTodo("m2483 - this message can be unsolicited, so should be implmented as an Exchange, not a resp", ReleaseTarget.Release);
                    return new RespTypeNetworkMessageRouterBusyToNetwork(pkt);
                case MessageTypeNet.NETWORK_MESSAGE_TYPE.ROUTER_AVAILABLE_TO_NETWORK:
                    Reports.MessageTodo("m2484 - this message can be unsolicited, so should be implmented as an Exchange, not a resp", ReleaseTarget.Release);
                    return new RespTypeNetworkMessageRouterAvailableToNetwork(pkt);
                default:
                    throw new ProgrammingException("m2551 - Should not be attempting to allocate a 'Resp' to this type of message: " + pkt.networkMessage.function.ToString());
            }
        }
    }
}
