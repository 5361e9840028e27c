/*
 * Adds a fixed remote endpoint to a UDP channel and makes that endpoint the channel's identity.
 * Equality and hashing both use it, so two such channels to the same peer compare equal whatever
 * their local ports.
 */
using System;

using System.Net.Sockets;
using System.Net.NetworkInformation;

using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    // Maintains a binding to a remote endpoint...
    // This class is abstract, so that meaning can be added to the derived classes
    // such that the user knows more context about which remote endpoint, and how 
    // the traffic should be treated (BBMD/FDR. etc.)... thus, difference in physical network
    // and application layer dispatches...

    public abstract class CommChannelBACnetWithRemotePort : CommChannelBACnetIP
    {
        public myIPEndPoint staticRemoteEndPoint;


        /// <summary>
        /// No user handler is passed to the base, so arrivals reach only the incoming queue unless
        /// one is attached later.
        /// </summary>
        public CommChannelBACnetWithRemotePort(BACnetManager bacnetManager, string sIPaddr, int localPort, myIPEndPoint remoteEndPoint, 
            myQueue<BACnetInPacket> incomingQueue, bool behindNat = false): 
            base(bacnetManager, sIPaddr, localPort, incomingQueue, null, behindNat)
        {
            this.staticRemoteEndPoint = remoteEndPoint;
        }


        public override bool Equals(object obj)
        {
            // cast it to a BACnetIPv4 object              
            CommChannelBACnetWithRemotePort sC = obj as CommChannelBACnetWithRemotePort;

            if (sC == null)         // not IP/v4 type or IP/v4 member is null
                return false;

            // check if the IP/V4
            if (sC.staticRemoteEndPoint.Equals(this.staticRemoteEndPoint))
                return true;

            return false;
        }


        /// <summary>
        /// Hashes the same field that Equals compares, so the two stay consistent.
        /// </summary>
        public override int GetHashCode()
        {
            return staticRemoteEndPoint.GetHashCode();
        }
    }
}
