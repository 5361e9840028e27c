/*
 * How to reach a BACnet node or group of nodes: the channel to send on and the BACnet address
 * (network number and MAC address) of the destination. Subclasses: BACnetRouteDirect (one node,
 * possibly behind a router), BACnetRouteBroadcastLocal, -Global and -Remote. Routes compare by
 * value, so a route rebuilt from a later packet finds the node learnt from an earlier one.
 */
namespace BACnetLibrary
{
    public abstract class BACnetRoute
    {
        public CommChannelBACnet commChannel;

        /// <summary>
        /// BACnet address of the destination. Network number 0 stands for the network the channel
        /// is on (no DNET is encoded).
        /// </summary>
        public BACnetAddress bacnetAddress;

        protected BACnetRoute(CommChannelBACnet commChannel)
        {
            this.commChannel = commChannel;
        }

        /// <summary>
        /// True when the destination is on the network the channel is attached to, so the NPCI
        /// carries no destination address.
        /// </summary>
        public virtual bool isOnLocalBACnetNetwork
        {
            get { return bacnetAddress == null || bacnetAddress.networkNumber == 0; }
        }

        protected static bool SameChannel(CommChannelBACnet a, CommChannelBACnet b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (a == null || b == null) return false;
            return a.Equals(b);
        }

        protected static bool SameAddress(BACnetAddress a, BACnetAddress b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (a == null || b == null) return false;
            if (a.mac == null || b.mac == null)
                return a.networkNumber == b.networkNumber && a.mac == null && b.mac == null;
            return a.Equals(b);
        }

        protected static string MacText(BACnetMACaddress mac)
        {
            return mac == null ? "" : mac.ToString().Trim();
        }

        public override bool Equals(object obj)
        {
            BACnetRoute other = obj as BACnetRoute;
            if (other == null || other.GetType() != GetType())
                return false;
            return SameChannel(commChannel, other.commChannel) && SameAddress(bacnetAddress, other.bacnetAddress);
        }

        /// <summary>
        /// Built from the printed MAC addresses: channels that compare equal need not hash alike,
        /// and some MAC address types do not hash.
        /// </summary>
        public override int GetHashCode()
        {
            if (bacnetAddress == null)
                return GetType().GetHashCode();
            return unchecked(GetType().GetHashCode() * 31 + bacnetAddress.networkNumber * 17 + MacText(bacnetAddress.mac).GetHashCode());
        }

        public override string ToString()
        {
            return bacnetAddress == null ? "" : bacnetAddress.ToString();
        }
    }
}
