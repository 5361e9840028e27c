/*
 * The route to one node. localMACaddress is the next hop on the channel's own network: the node
 * itself, or the router in front of it. For a node behind a router, bacnetAddress holds its
 * network number and MAC address on that remote network, and the NPCI carries them as DNET/DADR.
 * A route built from a received packet leads back to its sender.
 */
using System;
using BaseLibrary;

namespace BACnetLibrary
{
    public class BACnetRouteDirect : BACnetRoute, IComparable<BACnetRouteDirect>
    {
        public BACnetMACaddress localMACaddress;

        /// <summary>
        /// The channel's own peer: the fixed remote endpoint of a Direct, foreign-device or static
        /// binding channel; no next hop for other channels.
        /// </summary>
        public BACnetRouteDirect(CommChannelBACnet commChannel) : base(commChannel)
        {
            CommChannelBACnetWithRemotePort withPeer = commChannel as CommChannelBACnetWithRemotePort;
            if (withPeer?.staticRemoteEndPoint != null)
                SetLocal(new BACnetMACaddressIPEP(withPeer.staticRemoteEndPoint));
        }

        /// <summary>
        /// A node on the channel's own network.
        /// </summary>
        public BACnetRouteDirect(CommChannelBACnet commChannel, BACnetMACaddress localMACaddress) : base(commChannel)
        {
            SetLocal(localMACaddress);
        }

        /// <summary>
        /// A node on a remote network, reached through the router at localMACaddress.
        /// </summary>
        public BACnetRouteDirect(CommChannelBACnet commChannel, BACnetMACaddress localMACaddress, int networkNumber, BACnetMACaddress remoteMACaddress) : base(commChannel)
        {
            this.localMACaddress = localMACaddress;
            bacnetAddress = new BACnetAddress(networkNumber, remoteMACaddress);
        }

        /// <summary>
        /// Back to the sender of a received packet.
        /// </summary>
        public BACnetRouteDirect(BACnetInPacket pkt) : base(pkt.commChannelBACnet)
        {
            BACnetAddress sadr = pkt.npci?.sourceAdr;
            if (sadr != null && sadr.networkNumber != 0)
            {
                localMACaddress = pkt.directlyConnectedBACnetMACAddress;
                bacnetAddress = new BACnetAddress(sadr.networkNumber, sadr.mac);
            }
            else
                SetLocal(pkt.directlyConnectedBACnetMACAddress);
        }

        void SetLocal(BACnetMACaddress mac)
        {
            localMACaddress = mac;
            if (mac != null)
                bacnetAddress = new BACnetAddress(0, mac);
        }

        public override bool Equals(object obj)
        {
            BACnetRouteDirect other = obj as BACnetRouteDirect;
            if (other == null)
                return false;
            if (!SameChannel(commChannel, other.commChannel))
                return false;
            if (!(localMACaddress == null ? other.localMACaddress == null : localMACaddress.Equals(other.localMACaddress)))
                return false;
            return SameAddress(bacnetAddress, other.bacnetAddress);
        }

        public override int GetHashCode()
        {
            int h = MacText(localMACaddress).GetHashCode();
            if (bacnetAddress != null)
                h = unchecked(h * 31 + bacnetAddress.networkNumber * 17 + MacText(bacnetAddress.mac).GetHashCode());
            return h;
        }

        /// <summary>
        /// Orders by network number, then next hop, then MAC address on the remote network.
        /// </summary>
        public int CompareTo(BACnetRouteDirect other)
        {
            if (other == null) return 1;
            int n1 = bacnetAddress?.networkNumber ?? 0;
            int n2 = other.bacnetAddress?.networkNumber ?? 0;
            if (n1 != n2) return n1.CompareTo(n2);
            int c = string.CompareOrdinal(MacText(localMACaddress), MacText(other.localMACaddress));
            if (c != 0) return c;
            return string.CompareOrdinal(MacText(bacnetAddress?.mac), MacText(other.bacnetAddress?.mac));
        }

        public override string ToString()
        {
            if (isOnLocalBACnetNetwork)
                return MacText(localMACaddress);
            return string.Format("{0} via {1}", bacnetAddress, MacText(localMACaddress));
        }
    }
}
