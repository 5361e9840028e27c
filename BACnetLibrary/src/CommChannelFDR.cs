/*
 * Works out which local IPv4 endpoint this channel presents to its remote peer. MatchIP narrows
 * the host's IPv4 addresses, one leading bit at a time, to the single address that shares the
 * longest prefix with a target. ResolveSourceIPEP tries the peer address first, then the host's
 * single non-zero gateway, and otherwise falls back to loopback or throws.
 */
using System;
using System.Collections.Generic;

using System.Net.Sockets;
using System.Net;
using System.Net.NetworkInformation;

using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    // This sets up a UDP communication channel, with an option to
    // indicate the remote endpoint...

    public abstract class CommChannelFDR : CommChannelBACnetWithRemotePort
    {
        public bool connected;
       
        /// <summary>
        /// This form has no remote endpoint; the base gets null in its place.
        /// </summary>
        public CommChannelFDR(BACnetManager bacnetManager, string sIPaddr, int port, myQueue<BACnetInPacket> incomingQueue):
            base(bacnetManager, sIPaddr, port, null, incomingQueue)
        {
            
        }


        public CommChannelFDR(BACnetManager bacnetManager, string sIPaddr, int localPort, myIPEndPoint peerEndpoint, 
            myQueue<BACnetInPacket> incomingQueue, bool behindNat = false): 
            base(bacnetManager, sIPaddr, localPort, peerEndpoint, incomingQueue, behindNat)
        {

        }



        public myIPEndPoint ResolveSourceIPEP()
        {
            myIPEndPoint ansMatch = MatchIP(((IPEndPoint)staticRemoteEndPoint).Address);

            if (ansMatch != null)
                return ansMatch;

            IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();

            List<IPAddress> addr = new List<IPAddress>();
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (ni.OperationalStatus == OperationalStatus.Up)
                {
                    IPInterfaceProperties addrProps = ni.GetIPProperties();
                    foreach (GatewayIPAddressInformation addr2 in ni.GetIPProperties().GatewayAddresses)
                    {
                        if (addr2.Address.AddressFamily == AddressFamily.InterNetwork && addr2.Address.Address != 0)   // static == 0
                        {
                            addr.Add(addr2.Address);
                        }
                    }
                }
            }

            if (addr.Count == 1)
                return MatchIP(addr[0]);
            else if (addr.Count == 0)
            {
                return new myIPEndPoint(IPAddress.Parse("127.0.0.1"), 0);     // fudge that last 0 in there as port
            }
            else
                throw new ProgrammingException("m0625 - Could not resolve local IP address");
        }



        /// <summary>
        /// Returns the matching local address paired with this socket's port, or null when no pass
        /// leaves exactly one candidate.
        /// </summary>
        myIPEndPoint MatchIP(IPAddress ipaddr)
        {
            // guess/discover our local IP address and port socket

            IPAddress[] ipv4Addresses = Dns.GetHostAddresses("");      // returns the IP addresses of our network interfaces

            // cull out any non IPv4 addresses
            List<IPAddress> ourIPs = new List<IPAddress>();
            foreach (IPAddress ip in ipv4Addresses)
            {
                if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    ourIPs.Add(ip);
            }

            // On a little-endian host, the 8-byte NetworkToHostOrder swap below places the 32-bit
            // address in the upper half of the long. The inverted mask therefore keeps its leading
            // bits: the first pass keeps only the top bit, and each shift right adds one more.
            long subnetMask = long.MaxValue;

            for (int i = 0; i < 32; i++)
            {   // get smarter as you go...
                long subnetMaskInv = ~subnetMask;

                List<IPAddress> ourMatchingAddresses = new List<IPAddress>();
                foreach (IPAddress ip in ourIPs)
                {

                    // convert the IP address into just the role that it plays in our subnet
                    byte[] a = ip.GetAddressBytes();
                    UInt32 a2 = BitConverter.ToUInt32(a, 0);
                    long a3 = IPAddress.NetworkToHostOrder((long)a2);
                    a3 &= subnetMaskInv;

                    // convert the remote IP address into just the role that it plays in our subnet
                    byte[] b = ipaddr.GetAddressBytes();
                    UInt32 b2 = BitConverter.ToUInt32(b, 0);
                    long b3 = IPAddress.NetworkToHostOrder((long)b2);
                    b3 &= subnetMaskInv;

                    if (a3 == b3)
                    {
                        ourMatchingAddresses.Add(ip);
                    }
                }

                if (ourMatchingAddresses.Count == 1)
                {
                    //we match our addresses to the remote IP address
                    myIPEndPoint ourRemoteEP = new myIPEndPoint(ourMatchingAddresses[0], 
                        udpComms.commChannelSocket.ourSocketPort);
                    return ourRemoteEP;
                }

                ourIPs = ourMatchingAddresses;
                subnetMask >>= 1;
            }
            return null;

        }
           
    }
}
