/*
 * A router cache entry pairing a network number with a route on the local BACnet network, ordered
 * by network number and then by route.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BACnetLibrary
{
    public class RouterCacheEntry : IComparable<RouterCacheEntry>
    {
        public ushort networkNumber;
        public BACnetRouteDirect bacnetRoute;
        /// <summary>
        /// Only its count is used in this class, in ToString.
        /// </summary>
        public HashSet<BACnetRouteDirect> dupHashSet = new HashSet<BACnetRouteDirect>();

        public RouterCacheEntry(ushort networkNumber, BACnetRouteDirect route)
        {
            // Rejects any route not on the local BACnet network before any field is set.
            if (!route.isOnLocalBACnetNetwork)
                throw new BaseLibrary.ProgrammingException("m2453 - Cannot have a BACnet router cache entry for a remote router", null);
            bacnetRoute = route;
            this.networkNumber = networkNumber;
        }

        public int CompareTo(RouterCacheEntry other)
        {
            if (networkNumber < other.networkNumber) return -1;
            if (networkNumber > other.networkNumber) return 1;
            // Equal network numbers fall back to the route's own ordering, so two entries for
            // network 5 are ranked by route.
            return bacnetRoute.CompareTo(other.bacnetRoute);
        }

        public override string ToString()
        {
            return string.Format("NN:{0} Route:{1} Dupes:{2}", networkNumber, bacnetRoute, dupHashSet.Count());
        }
    }
}
