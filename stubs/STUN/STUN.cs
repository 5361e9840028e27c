/*
 * Stand-in for a STUN client (NAT discovery against a public STUN server). That server is outside
 * this machine and is never contacted: Query answers UdpBlocked, so a channel behind NAT keeps
 * using its local endpoint. Only PhysChannelUDP calls it, and only for a channel opened behind NAT.
 */
using System.Net;
using System.Net.Sockets;

namespace BaseLibrary
{
    public class STUN_Result
    {
        public STUN_NetType NetType = STUN_NetType.UdpBlocked;
        public IPEndPoint PublicEndPoint;
    }

    public static class STUN_Client
    {
        public static STUN_Result Query(string host, int port, Socket socket)
        {
            return new STUN_Result();
        }
    }
}
