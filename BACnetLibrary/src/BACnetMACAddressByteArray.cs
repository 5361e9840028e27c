/*
 * Keeps an address of any byte length as its own copy of the bytes, used when no typed form fits.
 * It compares byte by byte, prints as colon-separated hex and encodes as a length byte followed by
 * the bytes.
 */
using System;
using BaseLibrary;

namespace BACnetLibrary {
    public partial class BACnetMACAddressByteArray : BACnetMACaddress {
        public byte[] value;

        /// <summary>
        /// Six bytes read as an IP endpoint (four address bytes, then the port high byte first).
        /// </summary>
        public override myIPEndPoint ipEndPoint {
            get {
                if (length != 6)
                    return base.ipEndPoint;
                myIPEndPoint ipep = new myIPEndPoint();
                ipep.Decode(value);
                return ipep;
            }
        }

        public override byte[] GetBytes() {
            return value;
        }

        public BACnetMACAddressByteArray(byte[] bytes, int offset, int len) {
            value = new byte[len];
            // Copying means later writes to the source buffer leave this address unchanged.
            Buffer.BlockCopy(bytes, offset, value, 0, len);
            length = (uint)len;
        }

        public override bool Equals(object mad) {
            // Only another BACnetMACAddressByteArray with the same length and the same bytes is
            // equal.
            if(mad is BACnetMACAddressByteArray) {
                BACnetMACAddressByteArray ba = mad as BACnetMACAddressByteArray;
                if (ba == null)
                    return false;
                if (length != ba.length)
                    return false;
                for (int i = 0; i < length; i++) {
                    if (value[i] != ba.value[i])
                        return false;
                }
                return true;
            }
            return false;
        }

        public override int GetHashCode() {
            return ToString().GetHashCode();
        }

        /// <summary>
        /// Bytes 0A, 01, BA print as "0A:01:BA"; an empty array prints as an empty string.
        /// </summary>
        public override string ToString() {
            string repStr = "";
            foreach (byte bt in value)
                repStr += bt.ToString("X2") + ':';

            return repStr.TrimEnd(':');
        }

        internal override void EncodeGeneric(BuildBufferBase bbuf) {
            // The length goes first, matching the byte count FactoryGeneric(BuildBufferBase)
            // reads.
            bbuf.AddByte(length);
            for (int i = 0; i < length; i++) {
                bbuf.AddByte((int)value[i]);
            }
        }

        public override int CompareTo(BACnetMACaddress other) {
            // Sorts shorter arrays first, then compares bytes from the first onward, so 01:FF
            // sorts before 02:00.
            if (length < other.length)
                return -1;
            if (length > other.length)
                return 1;
            if (other is BACnetMACaddressIPEP)
                return -other.CompareTo(this);
            for (int i = 0; i < length; i++) {
                if (value[i] < ((BACnetMACAddressByteArray)other).value[i])
                    return -1;
                if (value[i] > ((BACnetMACAddressByteArray)other).value[i])
                    return 1;
            }
            return 0;
        }
    }
}
