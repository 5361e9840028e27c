using Reporters;

using BaseLibrary;
using System;

namespace BACnetLibrary
{
    /// <summary>
    /// 
    /// </summary>
    public partial class NetworkNumberAgent :  IComparable
    {
        public BACnetMACaddress macAddress;
        public ushort networkNumber;
        public byte configured;
        public bool directedRequest;

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkNumberAgent"/> class.
        /// </summary>
        /// <param name="macAddress">The mac address.</param>
        public NetworkNumberAgent(BACnetMACaddress macAddress, ushort networkNumber, byte configured, bool directedRequest)
        {
            this.macAddress = macAddress;
            this.networkNumber = networkNumber;
            this.configured = configured;
            this.directedRequest = directedRequest;
        }

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            var nna = obj as NetworkNumberAgent;
            if ( nna == null )
                return false;

            if ( nna.networkNumber != networkNumber )
                return false;

            return true;
        }

        #region IComparable Members

        /// <summary>
        /// Compares the current instance with another object of the same type and returns an integer that indicates whether the current instance precedes, follows, or occurs in the same position in the sort order as the other object.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>
        /// A signed number indicating the relative values of this instance and <paramref name="obj" />.Value Description Less than zero This instance is less than <paramref name="obj" />. Zero This instance is equal to <paramref name="obj" />. Greater than zero This instance is greater than <paramref name="obj" />.
        /// </returns>
        /// <exception cref="BaseLibrary.ProgrammingException"></exception>
        public int CompareTo(object obj)
        {
            var nna = obj as NetworkNumberAgent;
            if ( nna == null )
            {
                throw new ProgrammingException("m2653");
            }

            if ( networkNumber == nna.networkNumber )
            {
                if ( configured == nna.configured )
                {
                    return macAddress.CompareTo(nna.macAddress);
                }
                if ( configured < nna.configured )
                    return 1;
                return -1;
            }
            if ( networkNumber < nna.networkNumber )
                return -1;
            return 1;
        }

        #endregion
    }

    /// <summary>
    /// 
    /// </summary>
	/// <seealso cref="BACnetLibrary.MessageTypeNet" />
    public class NetworkMessageNetworkNumberIs : MessageTypeNet
    {
        public ushort networkNumber;
        public byte configured;

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkMessageNetworkNumberIs"/> class.
        /// </summary>
        /// <param name="pkt"></param>
        public NetworkMessageNetworkNumberIs(BACnetOutPacket pkt)
        : base(pkt, NETWORK_MESSAGE_TYPE.NETWORK_NUMBER_IS)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkMessageNetworkNumberIs"/> class.
        /// </summary>
        /// <param name="pkt"></param>
        public NetworkMessageNetworkNumberIs(BACnetInPacket pkt)
        : base(pkt, NETWORK_MESSAGE_TYPE.NETWORK_NUMBER_IS)
        {
            networkNumber = pkt.inbuf.DecodeUInt16();
            configured    = pkt.inbuf.GetByte();
        }

        /// <summary>
        /// Encodes this message into the output buffer.
        /// </summary>
        protected override byte? Encode2()
        {
            var bbuf = ((BACnetOutPacket) parentBACnetPacket).bbuf;

            EncodeNetworkMessageHeader();

            bbuf.AddUInt16(networkNumber);
            bbuf.AddByte(configured);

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
            return new ExchTypeNetworkNumberIs(parentBACnetInPacket);
        }

        /// <summary>
        /// Returns a <see cref="string" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="string" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return "Network-Number-Is " + networkNumber;
        }
    }
}
