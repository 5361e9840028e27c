using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    /// <summary>
    /// 
    /// </summary>
    public class NetworkMessageASHRAEreserved : MessageTypeNet
    {
        public NetworkMessageASHRAEreserved(BACnetPacket pkt, NETWORK_MESSAGE_TYPE function)
        : base(pkt, function)
        {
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
            return new ExchTypeNetworkASHRAEreserved(parentBACnetInPacket, function);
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
