/*
 * Holds an address of any length as bytes and supplies the overrides the base requires. Encoding
 * writes a length byte and then the bytes reversed. Ordering compares length first, then bytes in
 * turn, and Equals is built on that ordering.
 */
using BaseLibrary;
using System;
using System.Linq;

namespace BACnetLibrary
{
    public class BACnetMACAddressByteArray : BACnetMACaddress
    {
        protected byte[] bytearr;

        public override myIPEndPoint ipEndPoint
        {
            get
            {
                return BACnetMACaddressIPEP.GetIPEndPoint(bytearr);
            }
        }

        public override string IDstring
        {
            get
            {
                return "BACnetMACAddressByteArray/" + btos.bytesToHex(bytearr);
            }
        }

        /// <summary>
        /// ptr is an int passed by value, so the caller must advance its own read position past the
        /// macaddrlen bytes.
        /// </summary>
        public BACnetMACAddressByteArray(byte[] buildbuf, int ptr, int macaddrlen)
        {
            bytearr = Funcs.ExtractByteArray(buildbuf, ptr, macaddrlen);
        }

        public override byte[] GetBytes()
        {
            return bytearr;
        }

        /*
         * Size of MAC address encoding = 1 + length of MAC address.
         */

        internal override void EncodeGeneric(BuildBufferBase bbuf)
        {
            bbuf.InsertByte(0, bytearr.Length);

            byte[] b = Funcs.ReverseByteArray(bytearr);
            bbuf.Append(b);
        }

        public override bool Equals(object obj)
        {
            return CompareTo(obj) == 0;
        }

        /// <summary>
        /// Null sorts higher, so Equals(null) is false. Another address subclass throws
        /// ApplicationException rather than comparing unequal, and Equals throws with it.
        /// </summary>
        public override int CompareTo(object other)
        {
            if (other == null)
                return 1;

            if (!(other is BACnetMACAddressByteArray))
                throw new ApplicationException("Unsupported comparetype");

            BACnetMACAddressByteArray te = (BACnetMACAddressByteArray)other;

            // Length decides first: {9} sorts before {0, 0}.
            if (bytearr.Length < te.bytearr.Length)
                return -1;

            if (bytearr.Length > te.bytearr.Length)
                return 1;

            for (int i = 0; i < bytearr.Length; i++)
            {
                if (bytearr[i] < te.bytearr[i])
                    return -1;
                if (bytearr[i] > te.bytearr[i])
                    return 1;
            }

            return 0;
        }
    }
}
