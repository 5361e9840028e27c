using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
/// <seealso cref="BACnetLibrary.MessageTypeNet" />
    public class NetworkMessageInitRtTableAck : MessageTypeNet
{
        public System.Collections.Generic.List<RoutingTableEntry> routerTableList;

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkMessageInitRtTableAck" /> class.
        /// </summary>
        /// <param name="pkt">The PKT.</param>
        public NetworkMessageInitRtTableAck(BACnetPacket pkt)
        : base(pkt, NETWORK_MESSAGE_TYPE.INIT_RT_TABLE_ACK)
        {
        }

        public NetworkMessageInitRtTableAck(BACnetInPacket pkt, NETWORK_MESSAGE_TYPE netMsgFunc) : base(pkt, netMsgFunc)
        {
            /*
            Routers can respond with an empty routing confirmation if there are no known ports to route packets to.
            */

            if ( pkt.inbuf.remainingSpace != 0 )
            {
                var numberInList = pkt.inbuf.GetByte();

                routerTableList = new System.Collections.Generic.List<RoutingTableEntry>();

                for ( var i = 0; i < numberInList; i++ )
                {
                    if ( pkt.inbuf.remainingSpace < 4 )
                    {
                        Reports.MessageTodo("m2476 - check our embellishments get reported.", new System.DateTime(2021, 6, 11));
                        MetaComment.AddError(ref pkt.metaComments, $"Router [{pkt.route}] responds with a packet that is so long it got corrupted [{pkt.inbuf}]");

                        pkt.inbuf.ptr = pkt.inbuf.bbuflen;
                        break;
                    }

                    var rte = new RoutingTableEntry(pkt.inbuf);

                    // we should sanity check that we do not have a duplicate network number
                    // if we do, we ought to complain
                    foreach (var r in routerTableList)
                    {
                        if (r.networkNumber == rte.networkNumber)
                        {
                            rte.duplicateNetworkNumber = true;
                            r.duplicateNetworkNumber = true;
                            MetaComment.AddError(ref this.metaComments, $"Duplicate Network Number {r.networkNumber} detected on ports P{r.BACnetRouterPortID} and P{rte.BACnetRouterPortID}");
                            MetaComment.AddError(ref pkt.metaComments, $"Duplicate Network Number {r.networkNumber} detected on ports P{r.BACnetRouterPortID} and P{rte.BACnetRouterPortID}");
                            break;
                        }
                    }

                    routerTableList.Add(rte);
                }
            }
        }

        /// <summary>
        /// Encodes this message into the output buffer.
        /// </summary>
        protected override byte? Encode2()
        {
            var bbuf = ((BACnetOutPacket) parentBACnetPacket).bbuf; // used by encoders below

            if ( function != NETWORK_MESSAGE_TYPE.INIT_RT_TABLE_ACK )
                throw new ProgrammingException("m1947 - WTF");

            EncodeNetworkMessageHeader();

            bbuf.PutByte = checked((byte)routerTableList.Count);
            foreach (var rte in routerTableList)
            {
                bbuf.AddInt16(rte.networkNumber);
                bbuf.PutByte = rte.BACnetRouterPortID;
                bbuf.PutByte = 0; // length
            }

            return (byte) 0;
        }

        /// <summary>
        /// Gets the exchange allocator.
        /// </summary>
        /// <returns></returns>
        public override ExchangeType ExchangeAllocator()
        {
            return new RespTypeNetworkMessageInitRoutingTableAck(parentBACnetInPacket);
        }

        /// <summary>
        /// Returns a <see cref="string" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="string" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            string result = "Init-Routing-Table-Ack";

            if ( routerTableList != null )
            {
                result += " / ";
                foreach ( var rte in routerTableList )
                {
                    result += rte.ToString() + ", ";
                }
            }


            return result.TrimEnd(new char[] {' ', ','});
        }

        /// <summary>
        /// Requests the allocator.
        /// </summary>
        /// <returns></returns>
        public override ReqType RequestAllocator()
        {
            return null;
        }

        /// <summary>
        /// Responds this instance.
        /// </summary>
        public override void Respond()
        {
        }
    }
}
