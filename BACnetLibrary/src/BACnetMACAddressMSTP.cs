/*
 * Holds a one-byte MS/TP station address that compares, hashes, prints and encodes by that byte
 * alone.
 */
using BaseLibrary;

namespace BACnetLibrary {
    public partial class BACnetMACAddressMSTP : BACnetMACaddress {
        public byte value;

        public BACnetMACAddressMSTP(int mac) {
            // Only the low eight bits of mac are kept, so 256 stores 0.
            value = (byte)mac;
            length = 1;
        }

        public override bool Equals(object mad) {
            // A BACnetMACAddressByteArray of length 1 holding the same byte also counts as equal,
            // so raw and typed forms of one station match.
            if (mad is BACnetMACAddressByteArray) {
                BACnetMACAddressByteArray badr = mad as BACnetMACAddressByteArray;
                if (badr.length != 1)
                    return false;
                if (badr.value[0] != value)
                    return false;
                return true;
            } else if(mad is BACnetMACAddressMSTP) {
                BACnetMACAddressMSTP mstpmad = mad as BACnetMACAddressMSTP;
                if (mad == null)
                    return false;
                if (mstpmad == null)
                    return false;
                if (mstpmad.value == value)
                    return true;
                return false;
            }
            return false;
        }

        public override int GetHashCode() {
            return value.GetHashCode();
        }

        public override string ToString() {
            return value.ToString();
        }
        internal override void EncodeGeneric(BuildBufferBase bbuf) {
            // Length byte 1, then the station byte.
            bbuf.AddByte(1);
            bbuf.AddByte((int)value);
        }

        public override int CompareTo(BACnetMACaddress other) {
            if(length < other.length)
                return -1;
            if(length > other.length)
                return 1;
            // After the length check other is cast to this type, so station 3 sorts before 200 and
            // equal bytes return 0.
            if(value < ((BACnetMACAddressMSTP)other).value)
                return -1;
            if(value > ((BACnetMACAddressMSTP)other).value)
                return 1;
            return 0;
        }
    }
}
