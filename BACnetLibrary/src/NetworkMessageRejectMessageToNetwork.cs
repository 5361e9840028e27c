using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    /// <summary>
    /// 
    /// </summary>
    /// <seealso cref="BACnetLibrary.MessageTypeNet" />
    public class NetworkMessageRejectMessageToNetwork : MessageTypeNet
    {
        public enum REJECT_REASON {UNKNOWN_ERROR, NO_ROUTE, ROUTER_BUSY, UNKNOWN_MESSAGE_TYPE, MESSAGE_TOO_LONG}
        public REJECT_REASON rejectReason;
        public ushort? networkNumber;

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkMessageRejectMessageToNetwork" /> class.
        /// </summary>
        /// <param name="pkt">The PKT.</param>
        public NetworkMessageRejectMessageToNetwork(BACnetPacket pkt)
        : base(pkt, NETWORK_MESSAGE_TYPE.REJECT_MESSAGE_TO_NETWORK)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkMessageRejectMessageToNetwork"/> class.
        /// </summary>
        /// <param name="pkt">The PKT.</param>
        /// <param name="netMsgFunc">The net MSG function.</param>
        public NetworkMessageRejectMessageToNetwork(BACnetInPacket pkt, NETWORK_MESSAGE_TYPE netMsgFunc)
        : base(pkt, netMsgFunc)
        {
            rejectReason = (REJECT_REASON) pkt.inbuf.GetByte();

            if ( (pkt.inbuf.remainingSpace < 2) )
            {
                Reports.MessageTodo($"mxxxx - Resolve how to handle this incorrect response: {pkt.directlyConnectedBACnetMACAddress?.ToString()}", new System.DateTime(2021, 6, 12));
                MetaComment.AddError(ref metaComments, $"mxxx - Expecting a Network Number - [{pkt.route}]");
            }
            else
                networkNumber = pkt.inbuf.DecodeUInt16();
        }

        /// <summary>
        /// Encodes this message into the output buffer.
        /// </summary>
        protected override byte? Encode2()
        {
            var bbuf = parentBACnetOutPacket.bbuf;

            EncodeNetworkMessageHeader();

            bbuf.AddByte((byte) rejectReason);

            if ( networkNumber != null )
                bbuf.AddUInt16((ushort) networkNumber);

            return (byte) 0;
        }

        /// <summary>
        /// Gets the exchange allocator.
        /// </summary>
        /// <returns></returns>
        public override ExchangeType ExchangeAllocator()
        {
            return new RespTypeNetworkMessageRejectMessageToNetwork(parentBACnetInPacket);
        }


        /// <summary>
        /// Responds this instance.
        /// </summary>
        public override void Respond()
        {
        }

        /// <summary>
        /// Returns a <see cref="string" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="string" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return "Reject-Message-To-Network: " + ((int)rejectReason).ToString() + ", " + this.rejectReason.ToString();
        }
    }
}
