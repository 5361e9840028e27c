/*
 * Base of every application-layer (MessageTypeApp) and network-layer (MessageTypeNet) message.
 * A message knows the packet it travels in: encoding writes into that packet's build buffer, and a
 * received message reads its route, addresses and manager through it. Encode runs the subclass's
 * Encode2 and returns the invoke ID when the message carries one.
 */
using System.Collections.Generic;
using BaseLibrary;

namespace BACnetLibrary
{
    public abstract class MessageType
    {
        /// <summary>
        /// The packet this message is carried in; set by the constructors that take a packet, and
        /// again whenever the message is assigned to a packet's bacnetMessage.
        /// </summary>
        public BACnetPacket parentBACnetPacket;

        /// <summary>
        /// Decode errors and warnings about this message. A field, so it can be passed by ref to
        /// MetaComment.AddError.
        /// </summary>
        public MetaComment metaComments;

        public BACnetInPacket parentBACnetInPacket
        {
            get { return parentBACnetPacket as BACnetInPacket; }
            set { parentBACnetPacket = value; }
        }

        public BACnetOutPacket parentBACnetOutPacket
        {
            get { return parentBACnetPacket as BACnetOutPacket; }
            set { parentBACnetPacket = value; }
        }

        /// <summary>
        /// The manager of the parent packet; null while the message has no packet.
        /// </summary>
        public BACnetManager bacnetManager
        {
            get { return parentBACnetPacket?.bacnetManager; }
        }

        protected MessageType()
        {
        }

        protected MessageType(BACnetPacket pkt)
        {
            parentBACnetPacket = pkt;
        }

        /// <summary>
        /// Writes the message into the parent BACnetOutPacket's buffer, after the NPCI.
        /// </summary>
        /// <returns>The invoke ID for confirmed services and their acks, otherwise null</returns>
        public byte? Encode()
        {
            return Encode2();
        }

        protected virtual byte? Encode2()
        {
            throw new ExceptionNeedsAnOverrideMethod("m2901", System.Reflection.MethodBase.GetCurrentMethod(), this);
        }

        /// <summary>
        /// Called by the manager for every received message. Messages that need an answer (a
        /// confirmed request, Who-Is, ...) override this; the rest need none.
        /// </summary>
        public virtual void Respond()
        {
        }

        /// <summary>
        /// Wraps a received request for PacketQueue.WaitForRequest. Null means this message is not
        /// a request, and the queue goes on to the next packet.
        /// </summary>
        public virtual ReqType RequestAllocator()
        {
            return null;
        }

        public virtual int ToInt(int? index = null)
        {
            throw new ExceptionNeedsAnOverrideMethod("m2902", System.Reflection.MethodBase.GetCurrentMethod(), this);
        }

        /// <summary>
        /// Replaces device instances named in the alias list; only messages that carry a device
        /// instance override this.
        /// </summary>
        public virtual void ApplyAlias(List<DeviceAlias> aliasList)
        {
        }
    }
}
