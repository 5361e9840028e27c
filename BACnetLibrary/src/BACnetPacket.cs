/*
 * What a sent (BACnetOutPacket) and a received (BACnetInPacket) packet have in common: the BVLC
 * header (BACnet/IP only), the NPCI and one message, which is either an application message
 * (messageAPDU) or a network message (networkMessage). Both are views on bacnetMessage.
 */
using System.Collections.Generic;
using BaseLibrary;

namespace BACnetLibrary
{
    public abstract class BACnetPacket
    {
        public BACnetManager bacnetManager;
        public BVLCinfo bvlcInfo;
        public NPCI npci;

        /// <summary>
        /// Decode errors and warnings about the packet. A field, so it can be passed by ref.
        /// </summary>
        public MetaComment metaComments;

        /// <summary>
        /// IP endpoints of sender and receiver, where known (received datagrams, capture files).
        /// </summary>
        public myIPEndPoint srcIPEP;
        public myIPEndPoint dstIPEP;

        /// <summary>
        /// Position of the packet in a capture; null for live traffic.
        /// </summary>
        public uint? packetIndex;

        /// <summary>
        /// Direction of a captured packet as seen by the capturing host. Both stay false for
        /// packets this program sends or receives itself.
        /// </summary>
        public bool isIncoming;
        public bool isOutgoing;

        MessageType _bacnetMessage;

        /// <summary>
        /// The message carried. Assigning a message also makes this packet its parent, so it
        /// encodes into this packet's buffer and reads this packet's route.
        /// </summary>
        public MessageType bacnetMessage
        {
            get { return _bacnetMessage; }
            set
            {
                _bacnetMessage = value;
                if (value != null)
                    value.parentBACnetPacket = this;
            }
        }

        public MessageTypeApp messageAPDU
        {
            get { return _bacnetMessage as MessageTypeApp; }
            set { bacnetMessage = value; }
        }

        public MessageTypeNet networkMessage
        {
            get { return _bacnetMessage as MessageTypeNet; }
            set { bacnetMessage = value; }
        }

        public virtual void ApplyAlias(List<DeviceAlias> aliasList)
        {
            bacnetMessage?.ApplyAlias(aliasList);
        }
    }
}
