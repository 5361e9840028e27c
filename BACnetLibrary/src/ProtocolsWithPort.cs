/*
 * Names protocol numbers; UDP is 0x11, which is 17 in decimal.
 */
namespace BACnetLibrary
{
    internal enum ProtocolsWithPort
    {
        UDP = 0x11
    }
}
