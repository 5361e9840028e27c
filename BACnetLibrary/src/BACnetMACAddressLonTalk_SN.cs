/*
 * Holds a LonTalk address as a subnet and a node, printed as "subnet/node" in the same form
 * Factory parses, and encoded as a length byte 2 followed by those two values.
 */
using BaseLibrary;

namespace BACnetLibrary {
    public partial class BACnetMACAddressLonTalk_SN : BACnetMACaddress {
        public int subnet, node;

        public BACnetMACAddressLonTalk_SN(int s, int n) {
            subnet = s;
            node = n;
            length = 2;
        }

        internal override void EncodeGeneric(BuildBufferBase bbuf) {
            bbuf.AddByte(2);
            bbuf.AddByte(subnet);
            bbuf.AddByte(node);
        }

        public override bool Equals(object mad) {
            // A two-byte raw array matches when its first byte equals subnet and its second equals
            // node.
            if (mad is BACnetMACAddressByteArray) {
                BACnetMACAddressByteArray badr = mad as BACnetMACAddressByteArray;
                if (badr.length != 2)
                    return false;
                if (badr.value[0] != subnet)
                    return false;
                if (badr.value[1] != node)
                    return false;
                return true;
            } else if(mad is BACnetMACAddressLonTalk_SN) {
                BACnetMACAddressLonTalk_SN sn = mad as BACnetMACAddressLonTalk_SN;
                if (sn == null)
                    return false;
                if (sn.subnet != subnet)
                    return false;
                if (sn.node != node)
                    return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode() {
            // The sum makes 3/7 and 7/3 hash alike; Equals still tells them apart.
            return subnet.GetHashCode() + node.GetHashCode();
        }
        public override string ToString() {
            return subnet.ToString() + '/' + node.ToString();
        }

        public override int CompareTo(BACnetMACaddress other) {
            if(length < other.length)
                return -1;
            if(length > other.length)
                return 1;
            // Orders by length, then subnet, then node, so 2/9 sorts before 3/1 and 3/1 before
            // 3/2.
            if(subnet < ((BACnetMACAddressLonTalk_SN)other).subnet)
                return -1;
            if(subnet > ((BACnetMACAddressLonTalk_SN)other).subnet)
                return 1;
            if(node < ((BACnetMACAddressLonTalk_SN)other).node)
                return -1;
            if(node > ((BACnetMACAddressLonTalk_SN)other).node)
                return 1;
            return 0;
        }
    }
}
