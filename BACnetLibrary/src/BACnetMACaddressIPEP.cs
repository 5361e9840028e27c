/*
 * Wraps an IP address and port as a six-byte MAC address, built from a myIPEndPoint, an
 * IPEndPoint, an address and port, or six bytes inside a buffer. It matches a six-byte raw array
 * carrying the same address and port, sorts by delegating to myIPEndPoint.CompareTo, and is the
 * only address type that returns an endpoint from ipEndPoint.
 */
using System;
using System.Linq;
using System.Net;
using BaseLibrary;

namespace BACnetLibrary {
    public partial class BACnetMACaddressIPEP : BACnetMACaddress {
        public myIPEndPoint value;

        public BACnetMACaddressIPEP(myIPEndPoint mac) {
            value = mac;
            length = 6;
        }
        public BACnetMACaddressIPEP(IPEndPoint mac) {
            value = new myIPEndPoint(mac);
            length = 6;
        }

        public BACnetMACaddressIPEP(byte[] buffer, int offset) {
            // Reads four address bytes at offset, then the port high byte first, so bytes 0xBA,
            // 0xC0 give port 47808; the buffer needs at least six bytes from offset.
            byte[] addr = new byte[4];
            Buffer.BlockCopy(buffer, offset, addr, 0, 4);
            IPAddress ipaddr = new IPAddress(addr);
            int port = (buffer[offset + 4] << 8) + buffer[offset + 5];

            value = new myIPEndPoint(ipaddr, port);
            length = 6;
        }

        public BACnetMACaddressIPEP(IPAddress ipaddr, int port) {
            value = new myIPEndPoint(ipaddr, port);
            length = 6;
        }

        public override bool Equals(object mad) {
            if (mad is BACnetMACAddressByteArray) {
                BACnetMACAddressByteArray badr = mad as BACnetMACAddressByteArray;
                if (badr.length != 6)
                    return false;
                byte[] ip = new byte[4];
                Array.Copy(badr.value, ip, 4);
                // Compares the endpoint's address bytes with the first four raw bytes, then each
                // port byte with raw bytes 4 and 5.
                if (!((IPEndPoint)value).Address.GetAddressBytes().SequenceEqual(ip))
                    return false;
                if (((((IPEndPoint)value).Port >> 8) & 0xFF) != badr.value[4])
                    return false;
                if ((((IPEndPoint)value).Port & 0xFF) != badr.value[5])
                    return false;
                return true;
            } else if (mad is BACnetMACaddressIPEP) {
                BACnetMACaddressIPEP ipmad = mad as BACnetMACaddressIPEP;
                if (ipmad == null)
                    return false;
                if (ipmad.value.Equals(value))
                    return true;
                return false;
            }
            return false;
        }

        public override int GetHashCode() {
            throw new ProgrammingException("m0817 - madr", null);
        }

        public override string ToString() {
            return string.Format("{0,-18}", value.ToString());
        }

        internal override void EncodeGeneric(BuildBufferBase bbuf) {
            bbuf.AddByte(6);
            // Writes the length 6 and leaves the address and port bytes to myIPEndPoint.Encode.
            value.Encode(bbuf);
        }

        public override myIPEndPoint ipEndPoint {
            get {
                return value;
            }
        }

        public override int CompareTo(BACnetMACaddress other) {
            if(length < other.length)
                return -1;
            if(length > other.length)
                return 1;

            // Both addresses have length 6 here, so other is taken as this type (a raw six-byte
            // array is read as address and port) and the order follows myIPEndPoint.CompareTo.
            BACnetMACaddressIPEP ipOther = other as BACnetMACaddressIPEP;
            if (ipOther == null && other is BACnetMACAddressByteArray)
                ipOther = new BACnetMACaddressIPEP(((BACnetMACAddressByteArray)other).value, 0);
            return value.CompareTo(((BACnetMACaddressIPEP)(ipOther ?? other)).value);
        }
    }
}
