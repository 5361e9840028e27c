/*
 * Every node on the channel's own network: a BACnet/IP original broadcast without DNET.
 */
namespace BACnetLibrary
{
    public class BACnetRouteBroadcastLocal : BACnetRoute
    {
        public BACnetRouteBroadcastLocal(CommChannelBACnet commChannel) : base(commChannel)
        {
            bacnetAddress = new BACnetAddress(0, new BACnetMACAddressBroadcast());
        }

        public override bool isOnLocalBACnetNetwork
        {
            get { return true; }
        }

        public override string ToString()
        {
            return "Local Broadcast on " + commChannel;
        }
    }
}
