/*
 * Every node on one remote network: sent to the router for that network (or broadcast locally
 * when no router is known) with DNET set to the network and an empty DADR.
 */
namespace BACnetLibrary
{
    public class BACnetRouteBroadcastRemote : BACnetRoute
    {
        public ushort networkNumber;

        /// <summary>
        /// The router that leads to the network; null broadcasts on the channel's own network.
        /// </summary>
        public BACnetMACaddress localMACaddress;

        public BACnetRouteBroadcastRemote(BACnetRouteDirect routerRoute, ushort networkNumber) : base(routerRoute.commChannel)
        {
            this.networkNumber = networkNumber;
            localMACaddress = routerRoute.localMACaddress;
            bacnetAddress = new BACnetAddress(networkNumber, new BACnetMACAddressBroadcast());
        }

        public override bool isOnLocalBACnetNetwork
        {
            get { return false; }
        }

        public override bool Equals(object obj)
        {
            BACnetRouteBroadcastRemote other = obj as BACnetRouteBroadcastRemote;
            if (other == null || !base.Equals(obj))
                return false;
            return localMACaddress == null ? other.localMACaddress == null : localMACaddress.Equals(other.localMACaddress);
        }

        public override int GetHashCode()
        {
            return unchecked(base.GetHashCode() * 31 + MacText(localMACaddress).GetHashCode());
        }

        public override string ToString()
        {
            return string.Format("Broadcast to NN:{0} via {1}", networkNumber, localMACaddress == null ? commChannel?.ToString() : MacText(localMACaddress));
        }
    }
}
