/*
 * Decodes an unsigned value that follows a one-byte tag in a byte buffer. The high nibble of the
 * tag byte selects the tag, and its low three bits give how many value bytes follow; those bytes
 * are read most significant first. The method returns the number of bytes it consumed, so a caller
 * can advance its offset. For a tag and length pair it does not handle, it returns zero and sets
 * the value to zero.
 */
using Reporters;

namespace BACnetLibrary
{
    ///<summary>
    /// Class for encoding and decoding bacnet primitive data types, ref Annex F
    ///</summary>
    class BACnetEncoding
    {
        /// <summary>
        /// Expects buffer[offset] to be the tag byte, followed by the value bytes. For example,
        /// 0x22 0x01 0x2C gives tag 2 and length 2, so the value is 1*256+44 = 300 and the method
        /// returns 3.
        /// </summary>
        public static int BACnetDecode_uint_deprecated(byte[] buffer, int offset, out uint value)
        {
            // The mask 0x07 drops bit 3, so that bit never changes the length that is read.
            int len_value_type = (int)buffer[offset] & 0x07;
            int tag_number = ((int)buffer[offset] & 0xF0) >> 4;

            switch (tag_number)
            {
                case 0x0: // padding bits. Shouldn't be seen when decoding.
                case 0x1:
                case 0x2:
                    switch (len_value_type)
                    {
                        case 0x1:
                            value = (uint)buffer[offset + 1];
                            return 2;
                        case 0x2:
                            value = (uint)(buffer[offset + 1] * 256 + buffer[offset + 2]);
                            return 3;
                        case 0x3:
                            value = ((uint)buffer[offset + 1] << 16) + ((uint)buffer[offset + 2] << 8) + buffer[offset + 3];
                            return 4;
                        case 0x4:
                            value = ((uint)buffer[offset + 1] << 24) + ((uint)buffer[offset + 2] << 16) + ((uint)buffer[offset + 3] << 8) + buffer[offset + 4];
                            return 5;
                        default:
                            break;
                    }
                    break;
                case 0xC:
                    Reports.MessageTodo("mxxxx - Who uses this?");
                    switch (len_value_type)
                    {
                        case 0x4:
                            value = ((uint)buffer[offset + 1] << 24) + ((uint)buffer[offset + 2] << 16) + ((uint)buffer[offset + 3] * 256) + buffer[offset + 4];
                            return 5;
                    }
                    break;
                // Tag 9 decodes exactly like tags 0 to 2.
                case 0x9:
                    switch (len_value_type)
                    {
                        case 0x1:
                            value = (uint)buffer[offset + 1];
                            return 2;
                        case 0x2:
                            value = (uint)(buffer[offset + 1] * 256 + buffer[offset + 2]);
                            return 3;
                        case 0x3:
                            value = ((uint)buffer[offset + 1] << 16) + ((uint)buffer[offset + 2] << 8) + buffer[offset + 3];
                            return 4;
                        case 0x4:
                            value = ((uint)buffer[offset + 1] << 24) + ((uint)buffer[offset + 2] << 16) + ((uint)buffer[offset + 3] << 8) + buffer[offset + 4];
                            return 5;
                        default:
                            break;
                    }
                    break;
            }
            // Reached for any tag that no case handles, and for lengths 0 and 5 to 7.
            value = 0;
            return 0;
        }
    }
}
