using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
        /// <summary>
        /// 
        /// </summary>
        public class NetworkMessageVendorSpecific : MessageTypeNet
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkMessageVendorSpecific"/> class.
        /// </summary>
        /// <param name="pkt">The PKT.</param>
        /// <param name="function">The function.</param>
        public NetworkMessageVendorSpecific( BACnetPacket pkt, NETWORK_MESSAGE_TYPE function)
        : base(pkt, function)
        {
            // It is up to the proprietary extension to decode the rest of the packet
            // should they use a vendor ID to stake their claim on that packet

            if ( pkt is BACnetInPacket )
            {
                this.vendorID = (VendorID) (int) ((BACnetInPacket) pkt).inbuf.DecodeUInt16();
            }
        }

        /// <summary>
        /// Encodes this message into the output buffer.
        /// </summary>
        protected override byte? Encode2()
        {
            EncodeNetworkMessageHeader();
            return null;
        }

        /// <summary>
        /// Gets the exchange allocator.
        /// </summary>
        /// <returns></returns>
        public override ExchangeType ExchangeAllocator()
        {
            return new ExchTypeNetworkVendorSpecific(parentBACnetInPacket, function);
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
            return "Test message for Invalid case";
        }
    }
}
