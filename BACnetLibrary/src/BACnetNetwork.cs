using System;
using BaseLibrary;

namespace BACnetLibrary
{
    /// <summary>
    /// A BACnet network, identified by its network number and the route it was established by.
    /// </summary>
    public class BACnetNetwork : IComparable<BACnetNetwork>, IEquatable<BACnetNetwork>
    {
        /// <summary>
        /// May be null for a null network (i.e. local).
        /// </summary>
        public ushort? NetworkNumber;

        /// <summary>
        /// The route this was established by.
        /// This route must hold the target network number (if it has one)
        /// If this route has no network number then this BACnetNetwork has no network number.
        /// </summary>
        public BACnetRoute establishedBy;
        public bool isDirectlyConnected;

        /// <summary>
        /// The metacomments in the BACnetNetwork are a cache of the metacomments in the BACnetRoute.
        /// </summary>
        public MetaComment metacomments;

        public BACnetNetwork(BACnetRouteDirect route)
        {
            if (route.bacnetAddress.networkNumber != 0)
                NetworkNumber = route.bacnetAddress.networkNumber;
            else
                isDirectlyConnected = true;
            establishedBy = route;
        }

        /// <summary>
        /// IComparable.
        /// </summary>
        /// <seealso cref="BACnetNetwork"/>
        /// <param name="d"></param>
        /// <returns></returns>
        public int CompareTo(BACnetNetwork d)
        {
            if (NetworkNumber == null && d.NetworkNumber == null)
                return 0;
            if (NetworkNumber == null)
                return -1;
            if (d.NetworkNumber == null)
                return 1;
            if (NetworkNumber.Value > d.NetworkNumber.Value)
                return 1;
            if (NetworkNumber.Value < d.NetworkNumber.Value)
                return -1;
            return 0; // numerically equal
        }

        public bool Equals(BACnetNetwork d)
        {
            if (this.isDirectlyConnected != d.isDirectlyConnected)
                return false;

            int? i = (NetworkNumber == null) ? null : (int?)(NetworkNumber);
            int? j = (d.NetworkNumber == null) ? null : (int?)(d.NetworkNumber);
            if (i != j)
                return false;
            return true;
        }

        public string NetworkNumberAsString
        {
            get
            {
                return NetworkNumber == null ? "Unknown" : NetworkNumber.Value.ToString();
            }
        }

    } // class BACnetNetwork

} // namespace BACnetLibrary
