/*
 * Wraps a byte array with a single cursor, ptr, which both encoders and decoders advance, so one
 * instance either builds an outgoing packet or parses an incoming one. Multi-byte integers are
 * written and read big-endian with explicit shifts. Floating-point decoders reverse the bytes
 * before handing them to BitConverter. Writes past the end of the array raise
 * IndexOutOfRangeException directly, while several readers turn that into ProtocolException. The
 * valid data is taken to be the first ptr bytes: ToArray, Append and Equals all stop there.
 */
namespace BaseLibrary {

    /// <summary>
    /// BuildBufferBase has a byte array and an efficient set of methods to put  pack and unpack bytes.
    /// Along with metadata, functions to enumerate bytes and the disposition of them.
    /// </summary>
    public class BuildBufferBase {
        public const int SizeofEthernetFrame = 1514; // without preamble, to mirror RawSockets behaviour
        public byte[] buildbuf;  //contains the current byte being operated on
        public int ptr;   // the point in the buffer that is being operated on

        // getters and setters
        public byte CheckByte {
            // Peeks at the byte under ptr without moving it, throwing ProtocolException when ptr
            // is at or past the end.
            get {
                if (!(ptr < buildbuf.Length)) throw new ProtocolException("m1461 - Access off the end of the buffer.", this, ProtocolException.ExceptionType.None);
                return buildbuf[ptr];
            }
        }

        /// <summary>
        /// Measured against the full array length, not the data written, so a fresh 1514-byte
        /// buffer with ptr 10 reports 1504.
        /// </summary>
        public int remainingSpace { get { return bbuflen - ptr; } }
        public int bbuflen { get { return buildbuf.Length; } }
        public string asString { get { return ToString(); } }
        public MetaComment metaCommentsBuildBuffer;

        // constructors

        public BuildBufferBase() {
            // A default buffer is 1514 bytes, all zero, with ptr at 0.
            buildbuf = new byte[SizeofEthernetFrame];
        }

        public BuildBufferBase(byte[] bfr, int offset, int length = -1) {
            // A length of zero or less means the rest of bfr from offset; a 100-byte array with
            // offset 14 gives 86 bytes. ptr starts at 0, so the copy is ready to decode.
            if (!(length > 0)) {
                length = bfr.Length - offset;
            }
            buildbuf = new byte[length];
            ptr = 0;
            System.Buffer.BlockCopy(bfr, offset, buildbuf, 0, length);
        }

        public BuildBufferBase(BuildBufferBase oldBuf) {

            // Copies the whole backing array, not just the first ptr bytes, and keeps the same ptr
            // so work continues where the original stopped.
            buildbuf = new byte[oldBuf.bbuflen];
            System.Array.Copy(oldBuf.buildbuf, buildbuf, oldBuf.bbuflen);
            ptr = oldBuf.ptr;
        }

        public BuildBufferBase(BuildBufferBase oldbuf, int offset) {
            // copy offset n bytes of the old buffer.
            int remainder = oldbuf.bbuflen - offset;
            // Keeps only the bytes from offset onward and leaves ptr at their end. A 1514-byte
            // buffer with offset 14 gives 1500 bytes and ptr 1500, so ToArray and Append treat the
            // whole tail as data.
            this.buildbuf = new byte[remainder];
            this.ptr = remainder;
            System.Buffer.BlockCopy(oldbuf.buildbuf, offset, buildbuf, 0, remainder);
        }

        public void SetOptr(int op) {
            ptr = op;
        }


        /// <summary>
        /// Hex dump of the entire backing array, including bytes beyond ptr, with no window or
        /// truncation.
        /// </summary>
        public string ToStringNoClip() {
            string rs = "";
            for (int i = 0; i < bbuflen; i++) {
                rs += System.String.Format("{0,2:X2} ", buildbuf[i]);
            }
            return rs;
        }

        public byte[] ToArray() {
            byte[] jo = new byte[ptr];
            System.Buffer.BlockCopy(buildbuf, 0, jo, 0, ptr);
            return jo;
        }

        public override string ToString() {
            return ToStringHelper(bbuflen);
        }

        /// <summary>
        /// Shows at most 50 bytes, sliding the window to keep ptr visible and bracketing the byte
        /// at ptr. Example, 1514-byte buffer with ptr 100: 100 exceeds 50 - 7 = 43, so start
        /// becomes 100 - 43 = 57. Bytes 57 to 106 are shown with brackets at 100, prefixed by "...
        /// " and followed by "..." because 107 is below 1514.
        /// </summary>
        protected string ToStringHelper(int lenLimit) {
            if (bbuflen == 0) return "Empty";

            int window = 50;
            int slop = 7;// margin of error for edges between truncation and the pointer, a little bit more because has to display two hex nums
            int end = System.Math.Min(bbuflen, lenLimit);
            int tobeDisplayedLen = System.Math.Min(window, bbuflen);
            int start = System.Math.Min(0, bbuflen - tobeDisplayedLen);

            // converge on the pointer with spaces, showing 
            if (ptr > (start + tobeDisplayedLen - slop)) {
                start = System.Math.Max(0, ptr - (tobeDisplayedLen - slop));     // should avoid negatives
                // Clamps start so the window never runs past the end of the array.
                start = System.Math.Min(start, bbuflen - tobeDisplayedLen);
            }

            string retStr = "";
            if (start != 0) retStr = "... ";
            for (int i = start; i < System.Math.Min(start + tobeDisplayedLen, end); i++) {
                if (i == ptr) {   // These bucket brackets were causing confusion with meta-comments
                    retStr += string.Format("[{0,2:X2}] ", buildbuf[i]);
                } else {
                    retStr += string.Format("{0,2:X2} ", buildbuf[i]);
                }
            }
            // Added once ptr has reached or passed the display limit, as after a buffer is
            // completely filled or consumed.
            if (!(ptr < end)) retStr += " [at end]";
            if ((start + tobeDisplayedLen) < end) retStr += "...";

            return retStr;
        }



        /// <summary>
        /// Reads a big-endian 16-bit value at an absolute offset without touching any cursor; bytes
        /// 01 02 give 258. An offset leaving fewer than two bytes raises ProtocolException.
        /// </summary>
        static public ushort DecodeUInt16(byte[] buffer, uint offset = 0) {
            ushort sc = 0;
            try {
                sc = (ushort)(buffer[offset] << 8);
                sc |= buffer[offset + 1];
            } catch {
                throw new ProtocolException("m2279 - end of buffer reached unexpectedly", ProtocolException.ExceptionType.None);
            }
            return sc;
        }

        /// <summary>
        /// Big-endian 32-bit read at an absolute offset, first byte most significant; bytes 00 00
        /// 01 00 give 256.
        /// </summary>
        static public uint DecodeUInt32(byte[] buffer, uint offset = 0) {
            uint msgLenUInt = 0;
            try {
                msgLenUInt = ((uint)(buffer[offset])) << 24;
                msgLenUInt |= (((uint)(buffer[offset + 1])) << 16);
                msgLenUInt |= (((uint)(buffer[offset + 2])) << 8);
                msgLenUInt |= ((uint)(buffer[offset + 3]));
            } catch {
                throw new ProtocolException("m2280 - end of buffer reached unexpectedly", ProtocolException.ExceptionType.None);
            }
            return msgLenUInt;
        }

        #region encoders

        [System.Obsolete("Use Addbyte()")]
        public byte PutByte { set { AddByte(value); } }
        /// <summary>
        /// Only the low eight bits are stored, so 0x1FF writes 0xFF; writing at the end of the
        /// array throws IndexOutOfRangeException.
        /// </summary>
        public void AddByte(int val) { buildbuf[ptr++] = (byte)val; }
        public void AddByte(uint val) { buildbuf[ptr++] = (byte)val; }
        public void AddBytes(byte[] buf) { AddBytes(buf, buf.Length); }

        /// <summary>
        /// Copies the first len bytes of buf at ptr one at a time. If len exceeds buf or the space
        /// left, IndexOutOfRangeException is thrown partway, after the bytes that fit have been
        /// written.
        /// </summary>
        public void AddBytes(byte[] buf, int len) {
            for (int i = 0; i < len; i++) {
                buildbuf[ptr++] = buf[i];
            }
        }

        public void AddBytes(byte[] buf, int start, int len) {
            for (int i = 0; i < len; i++) {
                buildbuf[ptr++] = buf[start + i];
            }
        }

        /// <summary>
        /// Appends only the filled part of another buffer, its first ptr bytes.
        /// </summary>
        public void Append(BuildBufferBase bbuf) {
            AddBytes(bbuf.buildbuf, bbuf.ptr);
        }

        /// <summary>
        /// Writes four bytes, most significant first; 0x01020304 becomes 01 02 03 04.
        /// </summary>
        public void AddInt32(int val) { // because of some problem with the byte endedness on rasp pie 32 bit we don't use getbytes here
            buildbuf[ptr++] = (byte)((val >> 0x18) & 0xff);
            buildbuf[ptr++] = (byte)((val >> 0x10) & 0xff);
            buildbuf[ptr++] = (byte)((val >> 0x08) & 0xff);
            buildbuf[ptr++] = (byte)((val >> 0x00) & 0xff);
        }
        public void AddUInt32(uint val) { AddInt32((int)val); }
        /// <summary>
        /// Takes a 32-bit value but writes eight bytes: four zeros, then the value big-endian, so
        /// 0x01020304 becomes 00 00 00 00 01 02 03 04.
        /// </summary>
        public void AddUInt64(uint val) {
            buildbuf[ptr++] = 0;
            buildbuf[ptr++] = 0;
            buildbuf[ptr++] = 0;
            buildbuf[ptr++] = 0;
            buildbuf[ptr++] = (byte)((val >> 0x18) & 0xff);
            buildbuf[ptr++] = (byte)((val >> 0x10) & 0xff);
            buildbuf[ptr++] = (byte)((val >> 0x08) & 0xff);
            buildbuf[ptr++] = (byte)((val >> 0x00) & 0xff);
        }
        /// <summary>
        /// Keeps only the low 16 bits, high byte first; 0x12345 writes 23 45.
        /// </summary>
        public void AddInt16(int val) {
            buildbuf[ptr++] = (byte)((val >> 0x08) & 0xff);
            buildbuf[ptr++] = (byte)((val >> 0x00) & 0xff);
        }
        public void AddUInt16(int val) { this.AddInt16(val); }
        public void EncodeGenericUInt16(uint val) { AddInt16((int)val); }

        public double DecodeDouble() {

            byte[] by = new byte[8];
            // Reverses the eight wire bytes because BitConverter reads in the machine's byte
            // order; on a little-endian host this turns big-endian wire data into the right value.
            for (int i = 0; i < 8; i++) by[7 - i] = buildbuf[ptr++];

            // success on one endedness...
            // this is what might be known as a hack
            // its clunky but it works.
            return System.BitConverter.ToDouble(by, 0);
        }


        public ushort DecodeUInt16() {
            ushort sc = 0;
            try {
                // If the buffer runs out, ptr has already moved past the end when
                // ProtocolException is thrown.
                sc = (ushort)(buildbuf[ptr++] << 8);
                sc |= buildbuf[ptr++];
            } catch {
                throw new ProtocolException("m1606 - End of buffer reached", this, ProtocolException.ExceptionType.None);
            }
            return sc;
        }

        public uint DecodeUInt32() {
            uint msgLenUInt = 0;
            try {
                msgLenUInt = ((uint)(buildbuf[ptr++])) << 24;
                msgLenUInt |= (((uint)(buildbuf[ptr++])) << 16);
                msgLenUInt |= (((uint)(buildbuf[ptr++])) << 8);
                msgLenUInt |= ((uint)(buildbuf[ptr++]));
            } catch {
                throw new ProtocolException("m2281 - End of buffer reached", ProtocolException.ExceptionType.None);
            }
            return msgLenUInt;
        }

        public float DecodePayloadReal() {
            byte[] by = new byte[4];
            // Four-byte single-precision read with the same byte reversal as the double decoders.
            for (int i = 0; i < 4; i++) by[3 - i] = buildbuf[ptr++];
            return System.BitConverter.ToSingle(by, 0);
        }

        public double DecodePayloadDouble() {
            byte[] by = new byte[8];
            for (int i = 0; i < 8; i++) by[7 - i] = buildbuf[ptr++];
            return System.BitConverter.ToDouble(by, 0);
        }


        #endregion encoders

        public void EncodeString(string strval) {
            EncodeString(strval, strval.Length);
        }

        /// <summary>
        /// Writes a length prefix, a zero byte, then the UTF-8 bytes of at most maxLen characters;
        /// the prefix counts the zero byte too. "Hi" (2 bytes) gives 03 00 48 69, while "Hello" (5
        /// bytes, over 3) gives the marker 05, then 06, then 00 and the text. maxLen limits
        /// characters, not bytes.
        /// </summary>
        public void EncodeString(string strval, int maxLen) {
            int len = strval.Length;
            if (len > maxLen) {
                len = maxLen;
            }
            System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
            int byteLen = enc.GetByteCount(strval.Substring(0, len));
            if (byteLen <= 3)
                this.buildbuf[ptr++] = (byte)(byteLen + 1);
            else {
                this.buildbuf[ptr++] = (byte)(0x5);
                this.buildbuf[ptr++] = (byte)(byteLen + 1);
            }
            this.buildbuf[ptr++] = 0;
            enc.GetBytes(strval, 0, len, this.buildbuf, ptr);
            ptr += byteLen;
        }


        /// <summary>
        /// Reverses EncodeString. The low three bits of the first byte give the length, and a value
        /// of 5 means the real length is in the next byte. GetByte then skips the zero byte, and
        /// length - 1 bytes are decoded as UTF-8. For 03 00 48 69 this returns "Hi" and leaves ptr
        /// four bytes further on.
        /// </summary>
        public virtual string DecodeString() { // virtual for Consumers
            int se = buildbuf[ptr++] & 7; // behold you there's the magic 7, not 3
            if (se == 0x5) se = buildbuf[ptr++];
            string retS = "";
            GetByte();
            // trap NULL byte and report
            bool foundNull = false;
            // Scans the string bytes for a zero before decoding; if one is found the string is
            // still returned, but errors and a hex dump are recorded in metaCommentsBuildBuffer.
            for (int i = ptr; i < (ptr + se - 1); i++) {
                if (buildbuf[i] == 0) {
                    foundNull = true;
                    break;
                }
            }
            retS = System.Text.Encoding.UTF8.GetString(buildbuf, ptr, se - 1);
            ptr += (se - 1);
            if (foundNull) {
                Reporters.Reports.MessageTodo("m1142 - There is no consumer for this comment yet. Resolve this.");
                MetaComment.AddError(ref metaCommentsBuildBuffer, string.Format("NULL characters embedded in string: {0}", retS));
                // ptr is already past the string here, so ptr - se + 1 points back at its first
                // byte.
                MetaComment.AddError(ref metaCommentsBuildBuffer, "Hex Dump: " + BaseLib.HexDump(buildbuf, ptr - se + 1, se - 1));
            }
            return retS;
        }


        /// <summary>
        /// Returns the byte at ptr and advances. Off the end it throws ProtocolException, with ptr
        /// already incremented.
        /// </summary>
        public byte GetByte() {
            try {
                return buildbuf[ptr++];
            } catch {
                throw new ProtocolException("m1462 - Off the end of the buffer", this, ProtocolException.ExceptionType.None);
            }
        }

        #region insertionEncodes
        /// <summary>
        /// Writes a big-endian 16-bit value at an absolute position without touching ptr, so a
        /// value can be filled in after later bytes are written.
        /// </summary>
        public void InsertInt16(int address, int val) {
            this.buildbuf[address] = (byte)((val >> 0x8) & 0xff);
            this.buildbuf[address + 1] = (byte)((val >> 0x0) & 0xff);
        }

        public void InsertUInt16(int address, uint val) { InsertInt16(address, (int)val); }
        #endregion

        #region extractors
        public ushort ExtractUInt16() {
            // C# evaluates operands left to right, so the first byte read becomes the high byte.
            return (ushort)((GetByte() << 8) | (GetByte()));
        }


        /// <summary>
        /// Absolute read that returns 0 instead of throwing when fewer than two bytes remain, so
        /// that 0 cannot be told apart from stored zeros.
        /// </summary>
        public uint ExtractUInt16(int address) {
            if (!(address + 1 < buildbuf.Length)) return 0;
            return ((uint)buildbuf[address] << 8) | (buildbuf[address + 1]);
        }

        public uint ExtractUInt32(int offset) {
            return DecodeUInt32(buildbuf, (uint)offset);
        }
        #endregion



        /// <summary>
        /// Copies len bytes from ptr and advances. If fewer remain, BlockCopy throws
        /// ArgumentException and ptr is left unchanged.
        /// </summary>
        public byte[] ExtractByteArr(int len) {
            byte[] retval = new byte[len];
            System.Buffer.BlockCopy(buildbuf, ptr, retval, 0, len);
            ptr += len;
            return retval;
        }

        /// <summary>
        /// Sets bits in the byte at ptr without advancing ptr.
        /// </summary>
        public void OrByte(int val) {
            buildbuf[ptr] |= (byte)val;
        }

        /// <summary>
        /// Compares ptr and the first ptr bytes only, ignoring array lengths and anything beyond
        /// ptr. A 1514-byte buffer and a 4-byte one holding the same four bytes, both with ptr 4,
        /// are equal.
        /// </summary>
        public override bool Equals(object obj) {
            BuildBufferBase bb = obj as BuildBufferBase;
            if (bb == null) return false;  // don't know how to cast this
            if (!(bb.ptr == ptr)) return false;
            for (int i = 0; i < ptr; i++) {
                if (!(bb.buildbuf[i] == buildbuf[i])) return false;
            }
            return true;
        }


    }

}
