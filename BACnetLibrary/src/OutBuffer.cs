/*
 * The buffer a BACnetOutPacket is built in: a BuildBuffer of one Ethernet frame, filled from the
 * start; ptr is the encoded length.
 */
namespace BACnetLibrary
{
    public class OutBuffer : BuildBuffer
    {
        public OutBuffer()
        {
        }
    }
}
