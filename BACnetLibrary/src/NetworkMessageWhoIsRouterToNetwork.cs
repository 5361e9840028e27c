using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    /// <summary>
    /// 
    /// </summary>
    /// <seealso cref="BACnetLibrary.NetworkDiscoveryMessage" />
    public class NetworkMessageWhoIsRouterToNetwork : NetworkDiscoveryMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkMessageWhoIsRouterToNetwork" /> class.
        /// </summary>
        /// <param name="pkt">The PKT.</param>
        public NetworkMessageWhoIsRouterToNetwork(BACnetPacket pkt)
        : base(pkt, NETWORK_MESSAGE_TYPE.WHO_IS_ROUTER_TO_NETWORK)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkMessageWhoIsRouterToNetwork"/> class.
        /// </summary>
        /// <param name="pkt">The PKT.</param>
        /// <param name="netMsgFunc">The net MSG function.</param>
        public NetworkMessageWhoIsRouterToNetwork(BACnetInPacket pkt, NETWORK_MESSAGE_TYPE netMsgFunc)
        : base(pkt, netMsgFunc)
        {
            // Extract the specific network number of which we are looking for router information, if present
            if ( pkt.inbuf.bbuflen - pkt.inbuf.ptr > 0 )
            {
                networkNumberList = new System.Collections.Generic.List<ushort>();
                networkNumberList.Add(pkt.inbuf.DecodeUInt16());
            }

            if ( parentBACnetInPacket.npci.dadr != null )
            {
                MetaComment.AddError(ref parentBACnetInPacket.metaComments, "m1575 - Who-Is-Router-To-Network should never have a Destination Address (DADR)");
            }
        }

        /// <summary>
        /// Encodes this message into the output buffer.
        /// </summary>
        protected override byte? Encode2()
        {
            var bbuf = ((BACnetOutPacket) parentBACnetPacket).bbuf;

            bbuf.AddByte((byte) NETWORK_MESSAGE_TYPE.WHO_IS_ROUTER_TO_NETWORK);

            if ( networkNumberList != null )
            {
                foreach ( var nn in networkNumberList )
                {
                    bbuf.AddUInt16(nn);
                }
            }

            return null;
        }

        /// <summary>
        /// Responds this instance.
        /// </summary>
        public override void Respond()
        {
        }

        /// <summary>
        /// Gets the exchange allocator.
        /// </summary>
        /// <returns></returns>
        public override ExchangeType ExchangeAllocator()
        {
            return new ReqTypeNetworkMessageWhoIsRouterToNetwork(parentBACnetInPacket);
        }

        /// <summary>
        /// Returns a <see cref="string" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="string" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            string result = "Who-Is-Router-To-Network";

            if ( networkNumberList != null )
            {
                result += " / ";
                foreach ( ushort nn in networkNumberList )
                {
                    result += " " + nn.ToString() + ", ";
                }

                result = result.Trim(new char[] {',', ' '});
            }

            return result;
        }
    }
}
