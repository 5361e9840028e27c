/*
 * Represents one routing table entry: a network number reached through a router port, plus flags
 * for routing table errors that ToString and the router's checks read. Entries decode from and
 * encode to a network number, a port ID and a port info length. Equality, hashing and ordering all
 * key on port ID and network number.
 */
using System;

using Reporters;

namespace BACnetLibrary
{
    public class RoutingTableEntry : IComparable<RoutingTableEntry>
    {
        /// <summary>
        /// BIBBS
        /// </summary>
        public UInt16 networkNumber;

        // Rule "Error, No direct connection and already directly Connected"
        public bool illegalNetworkNumber;                 // 5.4.2.3 case 2  

        // Rule "Error, Duplicate Network Number"
        public bool duplicateNetworkNumber;            // 5.4.2.3 case 3

        // Rule "Error, Duplicate Port ID"
        public bool multipleNetworkNumbersAssignedToPort;        // 5.4.2.

        public byte BACnetRouterPortID;

        /// <summary>
        /// Length of the port info that Decode skips; only Decode uses it.
        /// </summary>
        private int portInfoLen;
        public CommChannelBACnet commChannel;

        public RoutingTableEntry(UInt16 networkNumber, byte portID)
        {
            this.networkNumber = networkNumber;
            this.BACnetRouterPortID = portID;
        }

        /// <summary>
        /// Port ID stays 0 here, so this entry equals any other port-0 entry with the same network
        /// number.
        /// </summary>
        public RoutingTableEntry(UInt16 networkNumber, CommChannelBACnet commChan)
        {
            commChannel = commChan;
            this.networkNumber = networkNumber;
        }

        public RoutingTableEntry(BuildBuffer bbuf)
        {
            this.Decode(bbuf);
        }

        public RoutingTableEntry(UInt16 networkNumber)
        {
            this.networkNumber = networkNumber;
        }

        /// <summary>
        /// Two entries are equal only when both port ID and network number match; the flags and
        /// channel are ignored, which lets list Contains drop repeats.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is RoutingTableEntry)
            {
                UInt16 otherNetworkNumber = ((RoutingTableEntry)obj).networkNumber;
                if (this.BACnetRouterPortID != ((RoutingTableEntry)obj).BACnetRouterPortID)
                    return false;

                return (this.networkNumber == otherNetworkNumber);
            }
            return false;
        }

        public int CompareTo(RoutingTableEntry other)
        {
            // Sorts by port first, then network number, the same grouping that the routing table
            // text relies on for adjacent runs.
            int result = this.BACnetRouterPortID.CompareTo(other.BACnetRouterPortID);

            if (result != 0)
                return result;

            return networkNumber.CompareTo(other.networkNumber);
        }

        public override int GetHashCode()
        {
            // Puts the port in the upper bits and the network number in the lower 16, so equal
            // entries hash alike: port 2, network 5 gives 131077.
            return (BACnetRouterPortID << 16) | networkNumber;
        }

        public override string ToString()
        {
            string name = "P" + BACnetRouterPortID.ToString() + " NN:" + networkNumber.ToString();
            if (illegalNetworkNumber)
                name += " (Illegal)";
            if (duplicateNetworkNumber)
                name += " (Duplicate)";
            return name;
        }

        /// <summary>
        /// The order is a 2-byte network number, a port ID byte and a port info length byte; that
        /// many info bytes are skipped without being read, and the result is always true.
        /// </summary>
        public bool Decode(BuildBuffer bbuf)
        {
            networkNumber = bbuf.DecodeUInt16();
            BACnetRouterPortID = bbuf.GetByte();
            this.portInfoLen = bbuf.GetByte();
            if (portInfoLen != 0)
            {
                Reports.MessageTodo("m0289 - We are ignoring portInfo, let's display it.", ReleaseTarget.ALPHA); ;
            }
            bbuf.ptr += portInfoLen;
            return true;
        }

        public void Encode(BuildBuffer bbuf)
        {
            bbuf.AddUInt16(networkNumber);
            bbuf.AddByte(BACnetRouterPortID);
            Reports.MessageTodo("m1372 - deal with portinfo", ReleaseTarget.ALPHA);
            // Always writes a port info length of 0, so no port info follows.
            bbuf.AddByte(0);
        }



    }
}
