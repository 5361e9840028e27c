using System.Collections.Generic;
using BaseLibrary;

namespace BACnetLibrary
{
  /// <summary>
  /// 
  /// </summary>
	/// <seealso cref="BACnetLibrary.MessageTypeNet" />
	public abstract class NetworkDiscoveryMessage : MessageTypeNet
	{
        public List<ushort> networkNumberList;

    /// <summary>
    /// Initializes a new instance of the <see cref="NetworkDiscoveryMessage"/> class.
    /// </summary>
    /// <param name="pkt">The PKT.</param>
        protected NetworkDiscoveryMessage(BACnetPacket pkt, NETWORK_MESSAGE_TYPE netMsgType)
		: base(pkt, netMsgType)
		{
		}

    /// <summary>
    /// Sanities the check no sadr.
    /// </summary>
        protected void SanityCheckNoSADR()
    {
      if ( parentBACnetInPacket.npci.sourceAdr != null )
      {
        MetaComment.AddError(ref parentBACnetInPacket.metaComments,
          $"m1576 - [{this.GetType()}] should never have a Source Address (SADR)");
      }
    }

        /// <summary>
        /// Used in cases where multiple network discovery messages are packed into a single packet
        /// </summary>
        /// <param name="networkNumber"></param>
        public override void AddNetworkNumber(ushort networkNumber)
        {
            if ( networkNumberList == null )
                networkNumberList = new List<ushort>();

            networkNumberList.Add(networkNumber);
        }
    }
}
