/*
 * A BACnet address as it appears in an NPCI (SNET/SADR or DNET/DADR).
 */
namespace BACnetLibrary
{
    public class ADR : BACnetAddress
    {
        public ADR(int networkNumber, BACnetMACaddress mac) : base(networkNumber, mac)
        {
        }

        /// <summary>
        /// The address of a device as seen from here: its network and MAC address on that network.
        /// </summary>
        public static BACnetAddress Factory(BACnetDevice device)
        {
            BACnetAddress adr = device.bacnetRoute.bacnetAddress;
            return new ADR(adr.networkNumber, adr.mac);
        }
    }
}
