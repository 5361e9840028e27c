/*
 * Declares myIPEndPointNull, a myIPEndPoint subclass whose parameterless constructor sets nothing
 * itself, for places needing an endpoint object without a real endpoint.
 */
using System.Net.Sockets;

namespace BaseLibrary
{
    /// <summary>
    /// This is just a placeholder to hold a value if needed.
    /// You need this to break a circular reference between CommChannelPacket and PhysChannelUDP
    /// It might not ever be needed since we could do what Bootstrap.NET does and hard-define it
    /// </summary>
    public class myIPEndPointNull : myIPEndPoint
    {
        public myIPEndPointNull()
        {

        }
    }
}
