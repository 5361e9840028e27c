/*
 * Stands for packets read back from a capture file rather than a live socket. It is built without
 * an incoming queue and is identified by the endpoint of the interface the capture was taken on.
 */
using System;
using System.Net.Sockets;
using System.Net;

using BaseLibrary;
using Reporters;


namespace BACnetLibrary
{
    public class CommChannelBACnetPcapFile : CommChannelBACnet
    {
        public IPEndPoint captureIPEP;      // who captured the packet?

        public CommChannelBACnetPcapFile(BACnetManager bacnetManager, IPEndPoint captureIPEP):
            base(bacnetManager)
        {
            this.captureIPEP = captureIPEP;
        }

        public override string ToString()
        {
            return "From File, seen on interface : " + captureIPEP?.ToString();
        }

        /// <summary>
        /// Two file channels are equal when their capture endpoints are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            CommChannelBACnetPcapFile other = obj as CommChannelBACnetPcapFile;

            if (other == null)
                return false;

            return captureIPEP.Equals(other.captureIPEP);
        }

        public override int GetHashCode()
        {
            return captureIPEP != null ? captureIPEP.GetHashCode() : 0;
        }


    }

}
