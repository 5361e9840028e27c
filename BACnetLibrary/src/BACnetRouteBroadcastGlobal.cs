/*
 * Every node on every network: broadcast on the channel with DNET 0xFFFF, so routers pass it on.
 */
namespace BACnetLibrary
{
    public class BACnetRouteBroadcastGlobal : BACnetRoute
    {
        public BACnetRouteBroadcastGlobal(CommChannelBACnet commChannel) : base(commChannel)
        {
            bacnetAddress = new BACnetAddress(BACnetAddress.GLOBAL_BROADCAST_NETWORK, new BACnetMACAddressBroadcast());
        }

        public override bool isOnLocalBACnetNetwork
        {
            get { return false; }
        }

        public override string ToString()
        {
            return "Global Broadcast on " + commChannel;
        }
    }
}
