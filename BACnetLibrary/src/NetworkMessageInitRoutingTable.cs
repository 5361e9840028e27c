using Reporters;
using System;

namespace BACnetLibrary
{
    /// <summary>
    /// 
    /// </summary>
    /// <seealso cref="BACnetLibrary.NetworkDiscoveryMessage" />
    public class NetworkMessageInitRoutingTable : NetworkDiscoveryMessage
    {
        public System.Collections.Generic.List<RoutingTableEntry> routerTableList;

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkMessageInitRoutingTable" /> class.
        /// </summary>
        /// <param name="pkt">The PKT.</param>
        public NetworkMessageInitRoutingTable(BACnetPacket pkt)
            : base(pkt, NETWORK_MESSAGE_TYPE.INIT_RT_TABLE)
        {
            parentBACnetPacket.npci.expectingReply = true;
        }

        public NetworkMessageInitRoutingTable(BACnetInPacket pkt, NETWORK_MESSAGE_TYPE netMsgFunc)
        : base(pkt, netMsgFunc)
        {
            int numberInList = pkt.inbuf.GetByte();
            for (int i = 0; i < numberInList; i++ )
            {
                if ( routerTableList == null )
                    routerTableList = new System.Collections.Generic.List<RoutingTableEntry>();

                var rte = new RoutingTableEntry(pkt.inbuf);
                routerTableList.Add(rte);
            }

            ConfirmDERset();
        }

        /// <summary>
        /// Encodes this message into the output buffer.
        /// </summary>
        protected override byte? Encode2()
        {
            var bbuf = ((BACnetOutPacket) parentBACnetPacket).bbuf;

            bbuf.AddByte((byte) NETWORK_MESSAGE_TYPE.INIT_RT_TABLE);

            if ( routerTableList == null )
            {
                bbuf.AddByte((byte) 0);
            }
            else
            {
                bbuf.PutByte = checked((byte) routerTableList.Count);
                foreach (var rt in routerTableList)
                {
                    rt.Encode(bbuf);
                }
            }

            return (byte) 0;
        }

        /// <summary>
        /// Checks the received table for duplicate entries: a network number listed twice marks both
        /// entries and is noted in the message's and packet's comments.
        /// </summary>
        void ConfirmDERset()
        {
            if ( routerTableList == null )
                return;
            for ( int i = 0; i < routerTableList.Count; i++ )
            {
                for ( int j = 0; j < i; j++ )
                {
                    RoutingTableEntry a = routerTableList[j], b = routerTableList[i];
                    if ( a.networkNumber == b.networkNumber )
                    {
                        a.duplicateNetworkNumber = true;
                        b.duplicateNetworkNumber = true;
                        string msg = $"Duplicate Network Number {a.networkNumber} detected on ports P{a.BACnetRouterPortID} and P{b.BACnetRouterPortID}";
                        BaseLibrary.MetaComment.AddError(ref metaComments, msg);
                        if ( parentBACnetInPacket != null )
                            BaseLibrary.MetaComment.AddError(ref parentBACnetInPacket.metaComments, msg);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Responds this instance.
        /// </summary>
        public override void Respond()
        {
            Reports.MessageTodo("m1542");
        }

        /// <summary>
        /// Gets the exchange allocator.
        /// </summary>
        /// <returns></returns>
        public override ExchangeType ExchangeAllocator()
        {
            return new RespTypeNetworkMessageInitRoutingTable(parentBACnetInPacket);
        }

        /// <summary>
        /// Returns a <see cref="string" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="string" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            string result = "Init-Routing-Table";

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
    }
}
