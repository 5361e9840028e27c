/*
 * Wraps a raw byte array as a BACnet octet string. It decodes from and encodes to application or
 * context tags, and EncodeGeneric writes the bytes with no tag at all. Equality compares the bytes
 * one by one, and ToString shows them through the hex dump helper. The four range getters supply
 * fixed samples of 0, 1, 4 and 64 bytes.
 */
using System;

using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    public class BACnetDatatypeOctetString : BACnetPrimitiveDatatype
    {
        public byte[] value;
        public BACnetDatatypeOctetString()
        {
            value = new byte[0];
        }
        public BACnetDatatypeOctetString(BuildBuffer bbuf)
        {
            value = bbuf.DecodeApplicationTagOctetString();
        }
        public BACnetDatatypeOctetString(byte[] s)
        {
            // The array is stored as given, so later changes to it show up in this object.
            value = s;
        }
        public override string ToString()
        {
            return BaseLib.HexDump(value);
        }

        [Obsolete("should use primitive here")]
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            bbuf.EncodeApplicationTagOctetString(value);
        }

        public override void EncodePrimitive(BuildBuffer bbuf)
        {
            bbuf.EncodeApplicationTagOctetString(value);
        }
        /// <summary>
        /// Adds the bytes with no tag or length, unlike EncodePrimitive.
        /// </summary>
        public void EncodeGeneric(BuildBuffer bbuf)
        {
            bbuf.AddBytes(value);
        }
        public override void EncodeContextTag(BuildBuffer bbuf, int contextNo)
        {
            bbuf.EncodeContextTag(contextNo, value);
        }
        public override void Increment(int val)
        {
        }
        public override bool Equals(object obj)
        {
            BACnetDatatypeOctetString temp = obj as BACnetDatatypeOctetString;
            // Comparing with anything other than an octet string, null included, throws instead of
            // returning false.
            if (temp == null)
                throw new ProgrammingException("m0891");
            if (value.Length != temp.value.Length)
                return false;
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] != temp.value[i])
                    return false;
            }
            return true;
        }
        public override BACnetDatatype Clone()
        {
            // Clone copies the array, so the two objects do not share bytes.
            return new BACnetDatatypeOctetString(value == null ? null : (byte[])value.Clone());
        }
        public override void MakeMeUnique()
        {
            // An empty value becomes the single byte 0x0C; otherwise the first byte is raised by
            // one, so {1, 2} becomes {2, 2}.
            if (value.Length == 0)
                value = new byte[] { 0xc };
            else
                value[0] += 1;
        }
        public override BACnetDatatype GetMinVal()
        {
            return new BACnetDatatypeOctetString(new byte[] { });
        }
        public override BACnetDatatype GetLoMed()
        {
            return new BACnetDatatypeOctetString(new byte[] { 0x1 });
        }
        public override BACnetDatatype GetHiMed()
        {
            return new BACnetDatatypeOctetString(new byte[] { 0x1, 2, 3, 4 });
        }
        public override BACnetDatatype GetMaxVal()
        {
            // Sixty-four bytes, all zero.
            return new BACnetDatatypeOctetString(new byte[64]);
        }
    }
}
