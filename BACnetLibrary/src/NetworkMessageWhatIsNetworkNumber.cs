using Reporters;

namespace BACnetLibrary
{
    /// <summary>
    /// 
    /// </summary>
    public class NetworkMessageWhatIsNetworkNumber : MessageTypeNet
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkMessageWhatIsNetworkNumber" /> class.
        /// </summary>
        /// <param name="pkt">The PKT.</param>
        public NetworkMessageWhatIsNetworkNumber(BACnetPacket pkt)
            : base(pkt, NETWORK_MESSAGE_TYPE.WHAT_IS_NETWORK_NUMBER)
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
        /// Responds this instance.
        /// </summary>
        public override void Respond()
        {
            if ( (Reports.applicationID != ApplicationID.who_is_tool) && (Reports.applicationID != ApplicationID.device_scanner) )
                Reports.MessageTodo("m2475 - Only respond if NN is known, and then only as a local broadcast!");
        }

        /// <summary>
        /// Gets the exchange allocator.
        /// </summary>
        /// <returns></returns>
        public override ExchangeType ExchangeAllocator()
        {
            return new ReqTypeNetworkMessageWhatIsNetworkNumber(parentBACnetInPacket);
        }

        /// <summary>
        /// Returns a <see cref="string" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="string" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return "What-Is-Network-Number";
        }
    }
}
