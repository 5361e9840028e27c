/*
 * Declares the base BVLL exchange and response types, and the exchange types built from received
 * network-layer messages. The network-message classes pass the packet to ExchangeType. They copy
 * the fields they need out of pkt.networkMessage by casting it to the concrete message class. The
 * packet must therefore already hold that kind of message, or the cast throws
 * InvalidCastException. The reserved and vendor-specific classes instead take the message type
 * from the caller and keep it only for display.
 */
using System;
using System.Collections.Generic;

using System.Xml.Serialization;
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    public class ExchTypeBVLL : ExchangeType
    {
        public ExchTypeBVLL() : base()
        {

        }

    }

    // -------------------------------------------------------------------------

    public class RespTypeBVLL : RespType
    {
        public RespTypeBVLL() : base()
        {

        }
    }

    // -------------------------------------------------------------------------

    public class ExchTypeRegisterForeignDevice : ExchangeType
    {
        public ExchTypeRegisterForeignDevice() : base()
        {

        }

    }

    // -------------------------------------------------------------------------

    public abstract class ExchTypeNetworkMessage : ExchangeType
    {
        public ExchTypeNetworkMessage(BACnetInPacket pkt):base(pkt)
        {
        }
    }

    public class ExchTypeNetworkMessageIAmRouter : ExchTypeNetworkMessage
    {
        public List<ushort> networkNumberList;
        public ExchTypeNetworkMessageIAmRouter(BACnetInPacket pkt) : base(pkt)
        {
            // Reads the list from the packet's already-decoded network message; nothing here
            // parses bytes.
            networkNumberList = ((NetworkMessageIAmRouter)pkt.networkMessage).networkNumberList;
        }

        public override string ToString()
        {
            string s = "Network Message - I-Am-Router-To-Network" + ", ";
            foreach (ushort u in this.networkNumberList)
                s += u.ToString() + ", ";
            // Trimming drops the trailing separator. Networks 5 and 7 build "...-To-Network, 5, 7,
            // " and return "...-To-Network, 5, 7". An empty list leaves only "Network Message -
            // I-Am-Router-To-Network".
            return s.Trim(new char[] { ' ', ',' });
        }

    }

    public class ExchTypeNetworkNumberIs : ExchTypeNetworkMessage
    {
        public ushort networkNumber;
        public byte configured;

        public ExchTypeNetworkNumberIs(BACnetInPacket pkt) : base(pkt)
        {
            networkNumber = ((NetworkMessageNetworkNumberIs)pkt.networkMessage).networkNumber;
            // configured is kept as the raw byte from the message, with no interpretation here.
            configured = ((NetworkMessageNetworkNumberIs)pkt.networkMessage).configured;
        }

        public override string ToString()
        {
            return "Network Message - Network-Number-Is " + networkNumber.ToString();
        }

    }

    public class ExchTypeNetworkASHRAEreserved : ExchTypeNetworkMessage
    {
        public MessageTypeNet.NETWORK_MESSAGE_TYPE ashraeReservedFunction;

        public ExchTypeNetworkASHRAEreserved(BACnetInPacket pkt, MessageTypeNet.NETWORK_MESSAGE_TYPE function) : base(pkt)
        {
            // The function code comes from the caller rather than from the packet, so it reflects
            // whatever the caller decoded.
            ashraeReservedFunction = function;
        }

        public override string ToString()
        {
            return "Network Message - ASHRAE Reserved " + ashraeReservedFunction.ToString();
        }

    }

    public class ExchTypeNetworkVendorSpecific : ExchTypeNetworkMessage
    {
        public MessageTypeNet.NETWORK_MESSAGE_TYPE vendorSpecificFunction;

        public ExchTypeNetworkVendorSpecific(BACnetInPacket pkt, MessageTypeNet.NETWORK_MESSAGE_TYPE function) : base(pkt)
        {
            vendorSpecificFunction = function;
        }

        public override string ToString()
        {
            return "Network Message - Vendor Specific " + vendorSpecificFunction.ToString();
        }

    }
}
