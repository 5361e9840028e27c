/*
 * A BACnet/IP packet that is only a BVLC message, here the BVLC-Result a BBMD sends back to a
 * foreign device. Encode writes the header and result code; the length is filled in unless
 * noFinalize is set.
 */
namespace BACnetLibrary
{
    public class BVLCoutPacket : BACnetOutPacket
    {
        public BVLCoutPacket(CommChannelBACnetBBMD commChannel, BVLC_RESULT resultCode) : base(commChannel)
        {
            bvlcInfo = new BVLCinfoResult(resultCode);
        }
    }
}
