/*
 * A BACnet unsigned value that writes itself in the shortest of four widths and reads back the
 * one- and two-byte forms, advancing a caller-held position.
 */
namespace BACnetLibrary
{
    public class Unsigned
    {
        private uint value;

        public Unsigned(uint value)
        {
            this.value = value;
        }

        public uint Value
        {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// The tag's low digit equals the count of big-endian value bytes that follow; for example,
        /// 300 exceeds 255, so this writes 0x22, 0x01, 0x2C and pos moves by three. The buffer must
        /// have room from pos.
        /// </summary>
        public void Encode(byte[] buffer, ref int pos)
        {
            if (value <= byte.MaxValue)
            {
                // 8-bit encoding
                buffer[pos++] = 0x21;
                buffer[pos++] = (byte)(value & 0xFF);
            }
            else if (value <= ushort.MaxValue)
            {
                // 16-bit encoding
                buffer[pos++] = 0x22;
                buffer[pos++] = (byte)((value / 256) & 0xFF);
                buffer[pos++] = (byte)(value & 0xFF);
            }
            else if (value <= 0xFFFFFF)
            {
                // 24-bit encoding
                buffer[pos++] = 0x23;
                buffer[pos++] = (byte)((value >> 16) & 0xFF);
                buffer[pos++] = (byte)((value >> 8) & 0xFF);
                buffer[pos++] = (byte)(value & 0xFF);
            }
            else
            {
                // 32-bit encoding
                buffer[pos++] = 0x24;
                buffer[pos++] = (byte)((value >> 24) & 0xFF);
                buffer[pos++] = (byte)((value >> 16) & 0xFF);
                buffer[pos++] = (byte)((value >> 8) & 0xFF);
                buffer[pos++] = (byte)(value & 0xFF);
            }
        }

        public void Decode(byte[] buffer, ref ushort pos)
        {
            // Any tag other than 0x21 or 0x22 leaves value unchanged and advances pos past the tag
            // byte only.
            byte tag = buffer[pos++];

            if (tag == 0x21)
                value = buffer[pos++];

            if (tag == 0x22)
            {
                byte high = buffer[pos++];
                byte low = buffer[pos++];
                // Big-endian: high 0x01 and low 0x2C give 44 + 256 = 300.
                value = (ushort)(low + (high * 256));
            }
        }
    }
}
