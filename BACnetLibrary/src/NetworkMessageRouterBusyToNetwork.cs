using Reporters;

namespace BACnetLibrary
{
    /// <summary>
    /// 
    /// </summary>
    /// <seealso cref="BACnetLibrary.NetworkDiscoveryMessage" />
    public class NetworkMessageRouterBusyToNetwork : NetworkDiscoveryMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkMessageRouterBusyToNetwork"/> class.
        /// </summary>
        /// <param name="pkt">The PKT.</param>
        public NetworkMessageRouterBusyToNetwork(BACnetInPacket pkt) : base(pkt, NETWORK_MESSAGE_TYPE.ROUTER_BUSY_TO_NETWORK)
        {
            networkNumberList = new System.Collections.Generic.List<ushort>();

            while ( pkt.inbuf.remainingSpace >= 2 )
            {
                networkNumberList.Add(pkt.inbuf.DecodeUInt16());
            }

            SanityCheckNoSADR();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkMessageRouterBusyToNetwork"/> class.
        /// </summary>
        /// <param name="pkt">The PKT.</param>
        public NetworkMessageRouterBusyToNetwork(BACnetOutPacket pkt, ushort? networkNumber = null) : base(pkt, NETWORK_MESSAGE_TYPE.ROUTER_BUSY_TO_NETWORK)
        {
            networkNumberList = new System.Collections.Generic.List<ushort>();

            if ( networkNumber != null )
            {
                networkNumberList.Add((ushort)networkNumber);
            }
        }

        /// <summary>
        /// Returns a <see cref="string" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="string" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            string result = "Router-Busy-to-Network(s) ";

            foreach ( ushort nn  in  networkNumberList )
            {
                result += nn.ToString() + ", ";
            }

            return result.TrimEnd(new char[] {' ', ','});
        }

        /// <summary>
        /// Encodes this message into the output buffer.
        /// </summary>
        protected override byte? Encode2()
        {
            var bbuf = ((BACnetOutPacket) parentBACnetPacket).bbuf;

            bbuf.AddByte(checked((byte)function));

            foreach (ushort nn  in  networkNumberList)
            {
                bbuf.AddUInt16(nn);
            }

            return null;
        }

        /// <summary>
        /// Gets the exchange allocator.
        /// </summary>
        /// <returns></returns>
        public override ExchangeType ExchangeAllocator()
        {
            return new RespTypeNetworkMessageRouterBusyToNetwork(parentBACnetInPacket);
        }

        /// <summary>
        /// Responds this instance.
        /// </summary>
        public override void Respond()
        {
        }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <seealso cref="BACnetLibrary.NetworkDiscoveryMessage" />
    public class NetworkMessageRouterAvailableToNetwork : NetworkDiscoveryMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkMessageRouterAvailableToNetwork"/> class.
        /// </summary>
        /// <param name="pkt">The PKT.</param>
        public NetworkMessageRouterAvailableToNetwork(BACnetInPacket pkt) : base(pkt, NETWORK_MESSAGE_TYPE.ROUTER_AVAILABLE_TO_NETWORK)
        {
            networkNumberList = new System.Collections.Generic.List<ushort>();

            while ( pkt.inbuf.remainingSpace >= 2 )
            {
                networkNumberList.Add(pkt.inbuf.DecodeUInt16());
            }

            SanityCheckNoSADR();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkMessageRouterAvailableToNetwork"/> class.
        /// </summary>
        /// <param name="pkt">The PKT.</param>
        public NetworkMessageRouterAvailableToNetwork(BACnetOutPacket pkt, ushort? networkNumber = null) : base(pkt, NETWORK_MESSAGE_TYPE.ROUTER_AVAILABLE_TO_NETWORK)
        {
            networkNumberList = new System.Collections.Generic.List<ushort>();

            if ( networkNumber != null )
            {
                networkNumberList.Add((ushort)networkNumber);
            }
        }

        /// <summary>
        /// Returns a <see cref="string" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="string" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            string result = "Router-Available-to-Network(s) ";

            foreach ( ushort nn  in  networkNumberList )
            {
                result += nn.ToString() + ", ";
            }

            return result.TrimEnd(new char[] {' ', ','});
        }

        /// <summary>
        /// Encodes this message into the output buffer.
        /// </summary>
        protected override byte? Encode2()
        {
            var bbuf = ((BACnetOutPacket) parentBACnetPacket).bbuf;

            EncodeNetworkMessageHeader();

            foreach (ushort nn  in  networkNumberList)
            {
                bbuf.AddUInt16(nn);
            }

            return null;
        }

        /// <summary>
        /// Gets the exchange allocator.
        /// </summary>
        /// <returns></returns>
        public override ExchangeType ExchangeAllocator()
        {
            return new RespTypeNetworkMessageRouterAvailableToNetwork(parentBACnetInPacket);
        }

        /// <summary>
        /// Responds this instance.
        /// </summary>
        public override void Respond()
        {
        }
    }
}
