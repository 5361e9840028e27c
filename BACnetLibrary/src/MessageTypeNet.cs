/*
 * Maps network-layer message function codes to message classes in both directions. The outbound
 * Factory builds a message ready for encoding. The inbound Factory reads the function byte from a
 * received packet and lets the chosen subclass constructor decode the rest. It then records errors
 * for address fields that some of these messages must not carry. Codes 20–127 and 128–255 that
 * have no case of their own go to reserved and vendor-specific catch-all classes, and any other
 * unhandled code throws. EncodeNetworkMessageHeader writes the function byte, plus a two-byte
 * vendor ID for codes of 128 or more, for any subclass Encode2 that calls it.
 */
using System.Reflection;
using BaseLibrary;

namespace BACnetLibrary
{
    /// <summary>
    /// Base class of all network layer messages.
    /// </summary>
    /// <seealso cref="BACnetLibrary.MessageType" />
    public abstract class MessageTypeNet : MessageType
    {
        /// <summary>
        /// Function code of this message, set once by the constructor; its byte value is what goes
        /// on the wire.
        /// </summary>
        public NETWORK_MESSAGE_TYPE function;
        /// <summary>
        /// Read by EncodeNetworkMessageHeader only when the function code is 128 or more; it must
        /// then hold a nonzero value.
        /// </summary>
        public VendorID? vendorID;
        /// <summary>
        /// Assigned by the outbound Factory only when a value is passed in.
        /// </summary>
        public byte? performanceIndex;

        /// <summary>
        /// Member values are the function byte itself. The FIRST/LAST members bound the ranges that
        /// the factories test. INVALID (256) lies outside the byte range, so a received byte can
        /// never produce it, and the checked casts in EncodeNetworkMessageHeader would throw for
        /// it.
        /// </summary>
        public enum NETWORK_MESSAGE_TYPE
        {
            WHO_IS_ROUTER_TO_NETWORK = 0,
            I_AM_ROUTER_TO_NETWORK = 1,
            I_COULD_BE_ROUTER_TO_NETWORK = 2,
            REJECT_MESSAGE_TO_NETWORK = 3,
            ROUTER_BUSY_TO_NETWORK = 4,
            ROUTER_AVAILABLE_TO_NETWORK = 5,
            INIT_RT_TABLE = 6,
            INIT_RT_TABLE_ACK = 7,
            ESTABLISH_CONNECTION_TO_NETWORK = 8,
            DISCONNECT_CONNECTION_TO_NETWORK = 9,
            /// <summary>
            /// Codes 10 to 17 have no members here. A code in that gap matches no case and no
            /// range, so it reaches the throw in either factory.
            /// </summary>
            WHAT_IS_NETWORK_NUMBER = 18,
            NETWORK_NUMBER_IS = 19,
            ASHRAE_RESERVED_FIRST = 20,
            ASHRAE_RESERVED_LAST = 127,
            TEST_ASHRAE_RESERVED = 127,
            VENDOR_SPECIFIC_FIRST = 128,
            VENDOR_SPECIFIC_LAST = 255,
            TEST_VENDOR_SPECIFIC = 153,
            INVALID = 256,
        }

        /// <summary>
        /// Encodes this message into the output buffer.
        /// </summary>
        protected abstract override byte? Encode2();

        /// <summary>
        /// Returns a <see cref="string" /> that represents this instance.
        /// </summary>
        public abstract override string ToString();

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageTypeNet"/> class.
        /// </summary>
        /// <param name="pkt">The PKT.</param>
        /// <param name="type">The network message type.</param>
        protected MessageTypeNet(BACnetPacket pkt, NETWORK_MESSAGE_TYPE type)
        : base(pkt)
        {
            function = type;
        }

        /// <summary>
        /// Creates the network message to be sent for the given function.
        /// </summary>
        public static MessageTypeNet Factory(BACnetOutPacket opkt, NETWORK_MESSAGE_TYPE function, byte? performanceIndex = null, ushort? networkNumber = null)
        {
            // Assigned in every case of the switch below; the default branch throws when neither
            // range matches, so msg is always set when the return is reached.
            MessageTypeNet msg;

            switch ( function )
            {
                case NETWORK_MESSAGE_TYPE.I_AM_ROUTER_TO_NETWORK:
                    msg = new NetworkMessageIAmRouter((BACnetPacket) opkt);
                    break;
                case NETWORK_MESSAGE_TYPE.I_COULD_BE_ROUTER_TO_NETWORK:
                    msg = new NetworkMessageIcouldBeRouter((BACnetPacket) opkt);
                    break;
                case NETWORK_MESSAGE_TYPE.INIT_RT_TABLE_ACK:
                    msg = new NetworkMessageInitRtTableAck((BACnetPacket) opkt);
                    break;
                // Most cases create an empty message; its payload fields are filled by the caller
                // before encoding.
                case NETWORK_MESSAGE_TYPE.WHO_IS_ROUTER_TO_NETWORK:
                    msg = new NetworkMessageWhoIsRouterToNetwork((BACnetPacket) opkt);
                    break;
                case NETWORK_MESSAGE_TYPE.INIT_RT_TABLE:
                    msg = new NetworkMessageInitRoutingTable((BACnetPacket) opkt);
                    break;
                case NETWORK_MESSAGE_TYPE.REJECT_MESSAGE_TO_NETWORK:
                    msg = new NetworkMessageRejectMessageToNetwork((BACnetPacket) opkt);
                    break;
                case NETWORK_MESSAGE_TYPE.WHAT_IS_NETWORK_NUMBER:
                    msg = new NetworkMessageWhatIsNetworkNumber(opkt);
                    break;
                case NETWORK_MESSAGE_TYPE.NETWORK_NUMBER_IS:
                    msg = new NetworkMessageNetworkNumberIs(opkt);
                    break;
                case NETWORK_MESSAGE_TYPE.ROUTER_BUSY_TO_NETWORK:
                    // The optional network number is forwarded only to the busy and available
                    // messages; the other types never see it.
                    msg = new NetworkMessageRouterBusyToNetwork(opkt, networkNumber);
                    break;
                case NETWORK_MESSAGE_TYPE.ROUTER_AVAILABLE_TO_NETWORK:
                    msg = new NetworkMessageRouterAvailableToNetwork(opkt, networkNumber);
                    break;
                default:
                    // For example, function 150 fails the first test and passes the second, giving
                    // NetworkMessageVendorSpecific. Function 12 fails both tests and throws.
                    if ( function >= NETWORK_MESSAGE_TYPE.ASHRAE_RESERVED_FIRST && function <= NETWORK_MESSAGE_TYPE.ASHRAE_RESERVED_LAST )
                    {
                        msg = new NetworkMessageASHRAEreserved(opkt, function);
                        break;
                    }
                    if ( function >= NETWORK_MESSAGE_TYPE.VENDOR_SPECIFIC_FIRST && function <= NETWORK_MESSAGE_TYPE.VENDOR_SPECIFIC_LAST )
                    {
                        msg = new NetworkMessageVendorSpecific(opkt, function);
                        break;
                    }
                    // ESTABLISH_CONNECTION_TO_NETWORK (8) and DISCONNECT_CONNECTION_TO_NETWORK (9)
                    // also end here, because they are defined but have no case.
                    throw new ProgrammingException("m1552 - Implement Missing network message constructor: " + function.ToString());
            }

            // A null argument leaves whatever value the constructor set.
            if ( performanceIndex != null )
                msg.performanceIndex = performanceIndex;

            return msg;
        }

        /// <summary>
        /// Decodes the network message contained in the received packet.
        /// </summary>
        public static MessageTypeNet Factory(BACnetInPacket pkt)
        {
            // The function byte is consumed here, so each constructor below starts reading at the
            // first payload byte.
            var function = (NETWORK_MESSAGE_TYPE) pkt.inbuf.GetByte();
            MessageTypeNet msg;

            switch ( function )
            {
                case NETWORK_MESSAGE_TYPE.I_AM_ROUTER_TO_NETWORK:
                    msg = new NetworkMessageIAmRouter(pkt, function);
                    break;
                case NETWORK_MESSAGE_TYPE.I_COULD_BE_ROUTER_TO_NETWORK:
                    msg = new NetworkMessageIcouldBeRouter(pkt, function);
                    break;
                case NETWORK_MESSAGE_TYPE.INIT_RT_TABLE_ACK:
                    msg = new NetworkMessageInitRtTableAck(pkt, function);
                    break;
                case NETWORK_MESSAGE_TYPE.WHO_IS_ROUTER_TO_NETWORK:
                    msg = new NetworkMessageWhoIsRouterToNetwork(pkt, function);
                    break;
                case NETWORK_MESSAGE_TYPE.INIT_RT_TABLE:
                    msg = new NetworkMessageInitRoutingTable(pkt, function);
                    break;
                case NETWORK_MESSAGE_TYPE.REJECT_MESSAGE_TO_NETWORK:
                    msg = new NetworkMessageRejectMessageToNetwork(pkt, function);
                    break;
                case NETWORK_MESSAGE_TYPE.NETWORK_NUMBER_IS:
                    msg = new NetworkMessageNetworkNumberIs(pkt);
                    break;
                case NETWORK_MESSAGE_TYPE.WHAT_IS_NETWORK_NUMBER:
                    msg = new NetworkMessageWhatIsNetworkNumber(pkt);
                    break;
                case NETWORK_MESSAGE_TYPE.ROUTER_BUSY_TO_NETWORK:
                    msg = new NetworkMessageRouterBusyToNetwork(pkt);
                    break;
                case NETWORK_MESSAGE_TYPE.ROUTER_AVAILABLE_TO_NETWORK:
                    msg = new NetworkMessageRouterAvailableToNetwork(pkt);
                    break;
                default:
                    if ( function >= NETWORK_MESSAGE_TYPE.ASHRAE_RESERVED_FIRST && function <= NETWORK_MESSAGE_TYPE.ASHRAE_RESERVED_LAST )
                    {
                        msg = new NetworkMessageASHRAEreserved(pkt, function);
                        break;
                    }
                    if ( function >= NETWORK_MESSAGE_TYPE.VENDOR_SPECIFIC_FIRST && function <= NETWORK_MESSAGE_TYPE.VENDOR_SPECIFIC_LAST )
                    {
                        msg = new NetworkMessageVendorSpecific(pkt, function);
                        break;
                    }
                    // Unlike the outbound factory, an unknown received code is reported as a
                    // protocol error with the BACnetMessage kind.
                    throw new ProtocolException("m1497 - Unknown Network Message Function: " + function.ToString(), ProtocolException.ExceptionType.BACnetMessage);
            }

            // Runs after the constructor has decoded the payload. Problems found here go into the
            // packet's metaComments instead of being thrown, so the message is still returned.
            switch ( function )
            {
                case NETWORK_MESSAGE_TYPE.I_AM_ROUTER_TO_NETWORK:
                case NETWORK_MESSAGE_TYPE.I_COULD_BE_ROUTER_TO_NETWORK:
                case NETWORK_MESSAGE_TYPE.ROUTER_BUSY_TO_NETWORK:
                case NETWORK_MESSAGE_TYPE.ROUTER_AVAILABLE_TO_NETWORK:
                case NETWORK_MESSAGE_TYPE.WHAT_IS_NETWORK_NUMBER:
                case NETWORK_MESSAGE_TYPE.NETWORK_NUMBER_IS:
                    if ( pkt.npci.sourceAdr != null )
                    {
                        MetaComment.AddError(ref pkt.metaComments, $"tpde01055 - Network Message [{function}] not allowed to have a SADR: {pkt.npci.sourceAdr}");
                    }
                    if ( pkt.npci.dadr != null )
                    {
                        MetaComment.AddError(ref pkt.metaComments, $"tpde01180 - Network Message [{function}] not allowed to have a DADR: {pkt.npci.dadr}");
                    }
                    break;
            }

            return msg;
        }

        /// <summary>
        /// Adds a network number to this message.
        /// </summary>
        /// <param name="networkNumber"></param>
        public virtual void AddNetworkNumber(ushort networkNumber)
        {
            // Subclasses that carry network-number lists must override this; calling it on any
            // other message type throws.
            throw new ExceptionNeedsAnOverrideMethod("m1539", this);
        }

        /// <summary>
        /// Gets the exchange allocator.
        /// </summary>
        /// <returns></returns>
        public virtual ExchangeType ExchangeAllocator()
        {
            // Each concrete message supplies its own exchange object; reaching the base version
            // throws.
            throw new ExceptionNeedsAnOverrideMethod("m1121", MethodBase.GetCurrentMethod(), this);
        }

        /// <summary>
        /// Encodes the message function and, for vendor specific messages, the vendor ID.
        /// </summary>
        protected void EncodeNetworkMessageHeader()
        {
            // Assumes the parent packet is an outbound packet; calling this on a message built
            // from a received packet fails the cast.
            var bbuf = ((BACnetOutPacket) parentBACnetPacket).bbuf;

            // checked makes a code above 255, such as INVALID, throw an OverflowException instead
            // of writing a truncated byte.
            bbuf.AddByte(checked((byte) function));

            // For example, function 150 writes one byte and then the two-byte vendor ID, while
            // function 5 writes the single byte only.
            if ( checked((byte) function) >= 128 )
            {
                // vendorID must be assigned before encoding: null makes .Value throw, and zero
                // raises ProgrammingException.
                if ( (int) vendorID.Value == 0 )
                    throw new ProgrammingException("m1601");

                // The checked cast throws for a vendor ID outside 0–65535 instead of silently
                // wrapping it.
                bbuf.AddUInt16(checked((ushort) vendorID.Value));
            }
        }
    }
}
