/*
 * Makes all broadcast MAC addresses one value that is equal to itself, sorts first, and encodes as
 * a single zero byte.
 */
using BaseLibrary;

namespace BACnetLibrary
{
    public class BACnetMACAddressBroadcast : BACnetMACaddress
    {

        public override bool Equals(object mad)
        {
            // Only the runtime type is checked, so any two broadcast instances match.
            if ( !(mad is BACnetMACAddressBroadcast) ) return false;
            return true; ;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        public override string ToString()
        {
            return "B'cast MAC";
        }

        internal override void EncodeGeneric(BuildBufferBase bbuf)
        {
            bbuf.AddByte(0);
        }

        public override int CompareTo(BACnetMACaddress other)
        {
            if (other is BACnetMACAddressBroadcast) return 0;
            // Every non-broadcast address compares as greater, so broadcast sorts before them.
            return -1;
        }

    }
}
