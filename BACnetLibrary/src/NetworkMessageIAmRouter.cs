using System.Collections.Generic;
using Reporters;
using BaseLibrary;
using System;

namespace BACnetLibrary
{
    /// <summary>
    /// 
    /// </summary>
    /// <seealso cref="BACnetLibrary.NetworkDiscoveryMessage" />
    public class NetworkMessageIAmRouter : NetworkDiscoveryMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkMessageIAmRouter" /> class.
        /// </summary>
        /// <param name="pktContext">The PKT context.</param>
        public NetworkMessageIAmRouter(BACnetPacket pktContext)
        : base(pktContext, NETWORK_MESSAGE_TYPE.I_AM_ROUTER_TO_NETWORK)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkMessageIAmRouter"/> class.
        /// </summary>
        /// <param name="pktContext">The PKT context.</param>
        /// <param name="netMsgFunc">The net MSG function.</param>
        public NetworkMessageIAmRouter(BACnetInPacket pktContext, NETWORK_MESSAGE_TYPE netMsgFunc)
        : base(pktContext, netMsgFunc)
        {
            if ( pktContext.inbuf.remainingSpace < 2 )
            {
                MetaComment.AddError(ref pktContext.metaComments, "m1572 - I-Am-Router message is missing a list of Network Numbers");
            }


            networkNumberList = new System.Collections.Generic.List<ushort>();

            int count = pktContext.inbuf.remainingSpace / 2;
            for ( int i = 0; i < count; i++ )
            {
                var nn = pktContext.inbuf.DecodeUInt16();

                if ( networkNumberList.Contains(nn) )
                {
                    MetaComment.AddError(ref pktContext.metaComments, "tpde00922 - Duplicate Network Number detected");
                }

                networkNumberList.Add(nn);
            }

            

            SanityCheckNoSADR();
        }

        /// <summary>
        /// Encodes this message into the output buffer.
        /// </summary>
        protected override byte? Encode2()
        {
            var bbuf = ((BACnetOutPacket) parentBACnetPacket).bbuf;

            if (function != NETWORK_MESSAGE_TYPE.I_AM_ROUTER_TO_NETWORK) 
                throw new ProgrammingException("m1948 - wtf");

            EncodeNetworkMessageHeader();

            if ( networkNumberList != null )
            {
                foreach ( ushort nn in networkNumberList )
                {
                    bbuf.AddInt16(nn);
                }
            }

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
            return new ExchTypeNetworkMessageIAmRouter(parentBACnetInPacket);
        }

        /// <summary>
        /// Returns a <see cref="string" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="string" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            string result = "I-Am-Router-To-Network";
                  
            if ( networkNumberList != null )
            {
                result += " / ";
                foreach ( ushort nn in networkNumberList )
                {
                    result += " " + nn.ToString() + ", ";
                }

            }
            return result.TrimEnd(new char[] {' ', ','});
        }
    }
}
