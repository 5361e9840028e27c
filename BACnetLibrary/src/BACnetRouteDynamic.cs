/*
 * A route to a node whose address is not bound yet, or may change (dynamic binding through
 * Who-Is/I-Am). It is used like any direct route; BACnetDevice.Bind replaces it once the node
 * answers.
 */
namespace BACnetLibrary
{
    public class BACnetRouteDynamic : BACnetRouteDirect
    {
        public BACnetRouteDynamic(CommChannelBACnet commChannel) : base(commChannel)
        {
        }

        public BACnetRouteDynamic(CommChannelBACnet commChannel, BACnetMACaddress localMACaddress) : base(commChannel, localMACaddress)
        {
        }
    }
}
