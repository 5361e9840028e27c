using BaseLibrary;
using Reporters;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BACnetLibrary
{
    public class BuildBuffer : BuildBufferBase
    {
        #region Comments
        public MetaComment metacomments = null;
        #endregion

        #region Context Tag Checking and Decoding
        private int mmaxBits;
        private int dataLengthInOctets = 0;
        private int nextBit = 0;
        #region Check Decode
        public int CheckContextTag()
        {
            if ((buildbuf[ptr] & 0x08) != 0x08) throw new ProtocolException("m1439 - Not a context tag", this, ProtocolException.ExceptionType.CorruptedMessage);
            return ((buildbuf[ptr] >> 4) & 0x0f);
        }

        /// <summary>
        /// This is just a check - it doesn't advance the pointer
        /// </summary>
        /// <param name="contextValue"></param>
        /// <returns></returns>
        public bool CheckContext(int contextValue)
        {
            if (remainingSpace <= 0) return false;
            if ((buildbuf[ptr] & 0x08) != 0x08) return false;    // not a context encoding
            if ((buildbuf[ptr] & 0x0f) == 0x0f) return false;    // low nibble of 15 is a closing tag
            return (((buildbuf[ptr] >> 4) & 0x0f) == contextValue);    // note that high nibble of 15 is a marker for extended octets
        }

        /// <summary>
        /// Check whether the next bytes coming up are a constructed tag opening tag for the context identified.
        /// It does not advance the pointer.
        /// </summary>
        /// <returns></returns>
        public bool CheckConstructedContextOpeningTag(int contextValue)
        {
            Reports.MessageTodo("m2272 - decode extended tags, watching for end of buffer all along.", ReleaseTarget.Future);
            if (remainingSpace <= 0) return false;
            if ((CheckByte & 0x0f) != 0x0e) return false;    // this is not a constructed context encoding
            return ((CheckByte >> 4 & 0x0f) == contextValue);   // compare to the rest

        }

        /// <summary>
        /// check whether the next bytes coming up are the closing constructed context tag for the contextValue
        /// It does not advance the pointer
        /// </summary>
        /// <param name="contextValue"></param>
        /// <returns></returns>
        public bool CheckConstructedContextClosingTag(int contextValue)
        {
            if ((CheckByte & 0x0f) != 0x0f) return false;    // this is not a constructed context closing tag
            return ((CheckByte >> 4 & 0x0f) == contextValue);   // compare to the rest
        }

        /// <summary>
        /// check whether the next bytes coming up are any closing constructed context tag.
        /// It does not advance the pointer
        /// </summary>
        /// <returns></returns>
        public bool CheckConstructedContextClosingTag()
        {
            if ((CheckByte & 0x0f) != 0x0f) return false;    // this is not a constructed context closing tag
            return true;
        }

        /// <summary>
        /// Return the next context tag in the buffer. Returns true also 
        /// if the tag is a constructed open tag, in which case the pointer is advanced. Returns false if the tag is not a context tag. 
        /// It might be a constructed closing tag though, or the application tag.
        /// </summary>
        /// <param name="tag">The context tag of the encoding</param>
        /// <returns>If the tag is a context tag</returns>
        public bool GetContextTag(out byte tag)

        {
            var b = this.CheckByte;    // don't use GetByte since I need to preserve the tag type indication
            tag = (byte)(b >> 4);
            if ((b & 0x07) == 6)    // this is a constructed tag
            {
                if ((b & 0x0f) != 0x0e)  // this is not a constructed context encoding
                    throw new ProtocolException("Not a Context Tag", this, ProtocolException.ExceptionType.CorruptedMessage);
                ptr +=1;    // we have a constructed datatype open tag, move pointer forward
                return true;
            }
            else if ((b & 0x08) == 0x08)   // it is indeed a context tag
            {
                return true;
            }
            else
                return false;

        }

        /// <summary>
        /// If the next thing in the buffer is a constructed tag opening context tag, return it's value, or throw if 
        /// it ain't. The routine advances the pointer past the tag.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="ProtocolException">
        /// If the next encoding in the buffer is not a constructed tag opening tag.
        /// </exception>
        public int GetConstructedContextOpeningTag()
        {
            int t, l;
            bool c;

            bool r = DecodeTag(out t, out l, out c);
            if (!r) throw new ProtocolException("m1115 - Not a constructed Opening Tag", ProtocolException.ExceptionType.CorruptedMessage);
            else
                return t;

        }

        public void AssertConstructedContextOpeningTag(int a)
        {
            int b = this.GetConstructedContextOpeningTag();
            if (b != a)
                throw new ProtocolException(string.Format("m1170 - Expecting tag {0} but received {1}", a, b), ProtocolException.ExceptionType.CorruptedMessage);
        }
        /// <summary>
        /// Checks if the first byte in the buffer is a constructed opening tag and 
        /// sets the tag value and returns true.
        /// If not a constructed opening tag, false is returned and tag value is zero.
        /// Will throw an exception if byte is a ctonstructed closing tag.
        /// Advances the buffer pointer only when an opening tag is found.
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public bool CheckConstructedOpeningTag(out int tag)
        {
            if ((CheckByte & 0x0f) == 0x0f) throw new ProtocolException("m1695 - Found a closing tag, not an opening one", this, ProtocolException.ExceptionType.CorruptedMessage);
            if ((CheckByte & 0x0f) != 0x0e)
            {
                tag = 0;
                return false;
            }
            else
            {
                tag = GetByte() >> 4;
                if (tag == 0x0f) throw new ProgrammingException("m1315 - need to deal with extended tag here");
                return true;
            }
        }

        /// <summary>
        /// Checks if the next bytes are the closing context tag for the context tag value requested
        /// </summary>
        /// <param name="a"></param>
        public void AssertConstructedContextClosingTag(int a)
        {
            int tag, len;
            bool ctxtag;
            DecodeTag(out tag, out len, out ctxtag);  // returns true for OPENING tags. You thus expect this to be FALSE!
            if (!ctxtag) throw new ProtocolException("m2245 - Expected a context tag here", this, ProtocolException.ExceptionType.CorruptedMessage);
            if (len != 0) throw new ProtocolException("m2246 - Expected a Closing Context Tag here", this, ProtocolException.ExceptionType.CorruptedMessage);
            if (tag != a) throw new ProtocolException(String.Format("m2247 - Expected Closing Tag value {0} here, but received {1}", a, tag), ProtocolException.ExceptionType.CorruptedMessage);
        }
        #endregion

        #endregion
        public BuildBuffer()
        {
        }
        public BuildBuffer(byte[] bfr, int offset, int length = -1) : base(bfr, offset, length)
        {
        }

        public BuildBuffer(BuildBuffer oldBuf)
        {
            buildbuf = new byte[oldBuf.bbuflen];
            Array.Copy(oldBuf.buildbuf, buildbuf, oldBuf.bbuflen);
        }

        public BuildBuffer(BuildBufferBase oldBuf)
        {
            buildbuf = oldBuf.buildbuf;
        }

        public bool isApplication { get { return ((CheckByte & 0x8) != 0x8); } }
        public MessageTypeApp.APPLICATION_TAG applicationTag { get { return (MessageTypeApp.APPLICATION_TAG)((CheckByte & 0xf0) >> 4); } }
        #region Decoding

        public int DecodeGenericInt(bool contextflag, int contextOrTag)
        {
            int a = GetByte();
            #region Check Tag
            if (contextflag)
            {
                if ((a & 0x08) != 0x08)
                {
                    int offset = -7;
                    foreach (byte b in new byte[] { 0x10, 0x08, 0x0B, 0x03, 0xF7, 0xA2 })
                        if (buildbuf[ptr + offset++] != b)
                        {
                            throw new ProtocolException("m0298 - Not a context tag");
                        }
                    throw new SilentProtocolException();
                }
            }
            #endregion
            int len = a & 0b111;

            if (len > 4)
            {
                Reports.SendDebugString(Reports.MESSAGE_TYPE.DEBUG, "m0299 - we are surprised: " + this.ToString());
                len = GetByte();
            }

            if ((a >> 4) != contextOrTag)
            {
                int offset = -5;
                foreach (byte b in new byte[] { 11, 3, 0xF7, 0xA2, 11, 3, 0xF7, 0xA2 })
                    if (buildbuf[ptr + offset++] != b)
                    {
                        throw new ProtocolException("m0300 - Illegal context tag or application tag: ", this);
                    }
                throw new SilentProtocolException();
            }
            // now handle the data
            int bd = 0;
            try
            {
                byte vt = GetByte();
                bd = (sbyte)vt;
            }
            catch (Exception) { }   // this is just so the debug compiler knows what's going on

            for (int i = 0; i < (len - 1); i++)
            {
                bd = ((bd << 8) | GetByte());
            }
            return bd;
        }

        public uint DecodeGenericUIntBytes(int len)
        {
            uint bd = GetByte();
            if (bd == 0 && len > 1)
            {
                MetaComment.AddError(ref metacomments, "m2173 - Unsigned Int must not have leading 0. Position indicated with [] : " + this.ToString());
            }

            for (int i = 0; i < (len - 1); i++)
            {
                bd = ((bd << 8) | GetByte());
            }
            return bd;

        }
        public int DecodeGenericIntBytes(int len)
        {
            byte vt = GetByte();

            int bd = vt;  // note the first octet has to be handled differently because of the signing

            if ((vt & 0x80) == 0x80) bd -= (2 << 7);
            if (bd == 0 && len > 1 && (buildbuf[ptr] & 0x80) == 0)
            {
                MetaComment.AddError(ref metacomments, "m2248 - Signed Int must not have leading 0. Position indicated with [] : " + this.ToString());
            }
            for (int i = 0; i < (len - 1); i++)
            {
                bd = ((bd << 8) | GetByte());
            }
            return bd;

        }
        public uint DecodeGenericUInt(bool contextflag, int contextOrTag)
        {
            int a = GetByte();

            #region Check Tag
            if (contextflag)
            {
                if ((a & 0x08) != 0x08)
                {
                    int offset = -7;
                    foreach (byte b in new byte[] { 0x10, 0x08, 0x0B, 0x03, 0xF7, 0xA2 })
                        if (buildbuf[ptr + offset++] != b)
                        {
                            throw new ProtocolException("m0075 - Not a context tag");
                        }
                    throw new SilentProtocolException();
                }

            }
            #endregion
            int len = a & 7;
            if (len > 4)
            {
                Reports.SendDebugString(Reports.MESSAGE_TYPE.DEBUG, "m0545 - we are surprised: " + this.ToString());
                len = GetByte();
            }

            if ((a >> 4) != contextOrTag)
            {
                int offset = -5;
                foreach (byte b in new byte[] { 11, 3, 0xF7, 0xA2, 11, 3, 0xF7, 0xA2 })
                    if (buildbuf[ptr + offset++] != b)
                    {
                        if (contextflag)
                        {
                            throw new ProtocolException(string.Format("m2631 - Unexpected context tag [{0}], we were expecting [{1}] in [{2}]", (a >> 4), contextOrTag, this));
                        }
                        else
                        {
                            throw new ProtocolException(string.Format("m2632 - Unexpected application tag [{0}], we were expecting [{1}] in [{2}]", (a >> 4), contextOrTag, this));
                        }
                    }
                throw new SilentProtocolException();
            }
            return DecodeGenericUIntBytes(len);
        }

        public List<BACnetDatatype> DecodeConstruction()
        {
            bool send;
            int tag, len;
            List<BACnetDatatype> res = new List<BACnetDatatype>();

            bool constructed_open = DecodeTagWithPossibleApplicationBool(out tag, out len, out send, out bool? val);

            if (constructed_open)
            {
                while (!CheckConstructedContextClosingTag(tag))
                {
                    List<BACnetDatatype> res2 = DecodeConstruction();
                    res.AddRange(res2);
                }
                AssertConstructedContextClosingTag(tag);
            }
            else
            {
                if (send)   // this might get a little more complicated when extending paths
                {
                    CheckPayloadLength(len);
                    ptr += len;
                }
                else
                {
                    if (val==null) { 
                        BACnetDatatype bd = DecodeApplicationPrimitive(tag, len);
                        res.Add(bd);
                    }
                    else res.Add(new BACnetDatatypeBoolean(val.Value));
                }
            }
            return res;
        }
        public BACnetDatatype DecodeApplicationDatatype()
        {
            DecodeApplicationTag(out int tag, out int len);
            return DecodeApplicationPrimitive(tag, len);
        }

        public BACnetDatatype DecodeApplicationPrimitive(int tag, int length)
        {
            switch (tag)
            {
                case 0: // null
                    return new BACnetDatatypeNull();
                case 1: // boolean
                    if (length == 0)
                        return new BACnetDatatypeBoolean(false);
                    if (length == 1)
                        return new BACnetDatatypeBoolean(true);
                    throw new ProtocolException("m2249 - Boolean encoding in error (length > 1)", ProtocolException.ExceptionType.CorruptedMessage);
                case 2: // unsignedinteger
                    return new BACnetDatatypeUnsignedInt(DecodeGenericUIntBytes(length));
                case 3: // signedinteger
                    return new BACnetDatatypeSignedInt(DecodeGenericIntBytes(length));
                case 4: // real
                    return new BACnetDatatypeReal(DecodePayloadReal());
                case 5: // double
                    return new BACnetDatatypeDouble(DecodeDouble());
                case 6: // octetstring
                    return new BACnetDatatypeOctetString(DecodePayloadOctetString(length));
                case 7: // characterstring
                    return BACnetDatatypeCharacterString.FactoryPayload(this, length);
                case 8: // bitstring
                    return new BACnetDatatypeBitString(this, length, length);
                case 9: // enumerated
                    return new BACnetDatatypeEnumerated(DecodeGenericUIntBytes(length));
                case 10: // date
                    return new BACnetDate(new BBufWithoutTag(this));
                case 11: // time
                    return BACnetTime.FactoryPayload(this);
                case 12: // objectidentifier
                    return new BACnetDatatypeObjectIdentifier(DecodeGenericUIntBytes(length));
                default:
                    throw new ProgrammingException("m1540 - tag " + tag);
            }
        }

        public bool DecodeApplicationTagBoolean()
        {
            //   Application 00010000
            if (GetByte() == 0x10)
                return false;

            // Application 00010001
            return true;
        }

        public double DecodeApplicationTagDouble()
        {
            if (GetByte() == 0x55)
            {
                GetByte();  // ignoring length
                return DecodeDouble();
            }
            else
                throw new ProgrammingException("m0081 - Unhandled data type");
        }

        public uint DecodeApplicationTagEnum()
        {
            return DecodeGenericUInt(false, 9);
        }

        public float DecodeApplicationTagReal()
        {
            // Application Real - 01000100
            if (GetByte() == 0x44)
                return DecodePayloadReal();
            else
                throw new ProgrammingException("m1005 - Unhandled data type");
        }

        public float DecodeBACnetDatatypeFloatContext(int contextNo)
        {
            int i = GetByte();
            if ((i >> 4) != contextNo) throw new ProtocolException("m0834 - Incorrect Context Number", this, ProtocolException.ExceptionType.CorruptedMessage);
            if ((i & 0x07) != 4) throw new ProtocolException("m0835 - not prepared to handle this length of REAL", this, ProtocolException.ExceptionType.CorruptedMessage);
            return DecodePayloadReal();
        }

        public double DecodeBACnetDatatypeDoubleContext(int contextNo)
        {
            DecodeContextTag(out int tag, out int length);
            if (tag != contextNo) throw new ProtocolException(string.Format("m2250 - Incorrect Context Number {0}, we were expecting {1}", tag, contextNo), this, ProtocolException.ExceptionType.CorruptedMessage);
            if (length != 8) throw new ProtocolException("m2251 - not prepared to handle this length of Double", this, ProtocolException.ExceptionType.CorruptedMessage);

            return DecodePayloadDouble();
        }

        /// <summary>
        /// This is called when the type is chosen by the buffer. Can only be used  for a single, and generates error if the type is bad.
        /// </summary>
        /// <returns></returns>
        public uint DecodeApplicationTagUInt()
        {
            return DecodeGenericUInt(false, 2);
        }

        public int DecodeApplicationTagSignedInt()
        {
            return DecodeGenericInt(false, 3);
        }

        public byte[] DecodePayloadOctetString(int len)
        {
            CheckPayloadLength(len);
            byte[] val = new byte[len];

            for (int q = 0; q < len; q++)
            {
                val[q] = buildbuf[ptr++];
            }
            return val;
        }

        /// <summary>
        /// This is called when you know its there
        /// </summary>
        /// <returns></returns>
        public byte[] DecodeApplicationTagOctetString()
        {
            if (((buildbuf[ptr] & 0xf0) >> 4) != 6)
                throw new ProgrammingException("m0511 - Not an octet string");
            int len = buildbuf[ptr++] & 0x0f;
            if (len == 5)
                len = buildbuf[ptr++];
            return DecodePayloadOctetString(len);
        }
        public bool DecodeTag(out int tag, out int len, out bool contextTag)
        {
            int op = GetByte();

            contextTag = ((op & 0x08) == 0x08);
            tag = op >> 4;

            int lt = op & 0x07;
            if (contextTag)
            {
                if (tag == 15) { tag = GetByte(); } // extended tag class
                if (lt == 7) { len = 0; return false; }    // closing custom constructed datatype tag
                if (lt == 6) { len = 0; return true; }    // opening custom constructed datatype tag
                if (lt == 5) { len = GetByte(); if (len == 254) len = ExtractUInt16(); return false; }    // extended length 
                len = lt;
                return false;
            }
            else
            {
                if (tag > 12) throw new ProgrammingException("m1803 - Reserved for ASHRAE");

                if (lt == 5) { len = GetByte(); if (len == 254) len = ExtractUInt16(); }    // extended length 
                else len = lt;

                return false;
            }
        }

        /// <summary>
        /// decode context tag which contains useful length information. This throws an error if it is not context tag.
        /// Otherwise the tag is returned and length and point advanced prepared for the extended type.
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="len"></param>
        public void DecodeContextTag(out int tag, out int len)
        {
            bool contextTag;
            DecodeTag(out tag, out len, out contextTag);
            if (!contextTag) throw new ProgrammingException("m2252 - We were expecting a Context Tag here", this);
       }

        /// <summary>
        /// Decode application tag which contains useful length information. This throws an error if it is not application tag.
        /// Otherwise the tag is returned and length returned. Pointer advanced exceeding the tag and upwards if extended length.
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="len"></param>
        public void DecodeApplicationTag(out int tag, out int len)
        {
            bool contextTag;
            DecodeTag(out tag, out len, out contextTag);
            if (contextTag) throw new ProgrammingException("m2253 - We were expecting an Application Tag here", this);
        }

        public bool DecodeTagWithPossibleApplicationBool(out int tag, out int len, out bool contextTag, out bool? val)
        {
            bool r = DecodeTag(out tag, out len, out contextTag);
            if (tag == 1 && !contextTag)
            {
                if (len == 0) { val = false; len = 0; }
                else if (len == 1) { val = true; len = 0; }
                else { val = null; }
            }
            else
                val = null;

            return r;
        }

        public int DecodeContextTagAny(out int contextNo)
        {
            contextNo = CheckByte >> 4;
            return DecodeGenericInt(true, contextNo);
        }

        public uint DecodeContextTagUInt(int contextNo)
        {
            return DecodeGenericUInt(true, contextNo);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="contextNo"></param>
        /// <param name="optional">If the token doesn't match the context, return null, else it  will throw an error if there is no tag</param>
        /// <returns></returns>
        public uint? DecodeContextTagUInt(int contextNo, bool optional = false)
        {
            if (remainingSpace == 0) return null;
            if (optional && (CheckByte >> 4) != contextNo) { return null; }
            return DecodeGenericUInt(true, contextNo);
        }

        public uint DecodeContextTagUInt32(int contextNo)
        {
            return DecodeGenericUInt(true, contextNo);
        }

        public ushort DecodeContextTagUInt16(int contextNo)
        {
            uint r = DecodeGenericUInt(true, contextNo);
            if (r > ushort.MaxValue) throw new ProtocolException("m2273 - We were expecting a UInt16 here", ProtocolException.ExceptionType.CorruptedMessage);
            return (ushort)r;
        }

        public uint DecodeContextTagEnum(int contextNo, bool optional = false)
        {
            if (optional && (CheckByte >> 4) != contextNo)
            {
                return 0;
            }
            return DecodeGenericUInt(true, contextNo);
        }

        /// <summary>
        /// This requires a context tag, any other requires different method, otherwise error
        /// </summary>
        /// <param name="contextNo"></param>
        /// <returns></returns>
        public float DecodeContextTagFloat(int contextNo)
        {
            return DecodeContextTagFloat(contextNo, false).Value;
        }

        /// <summary>
        /// This requires a context tag, any other requires different method, otherwise error
        /// </summary>
        /// <param name="contextNo"></param>
        /// <returns></returns>
        public float? DecodeContextTagFloat(int contextNo, bool optional = false)
        {
            if (optional)
            {
                if (remainingSpace == 0) return null;
                if ((CheckByte >> 4) != contextNo) { return null; }
            }
            return DecodeBACnetDatatypeFloatContext(contextNo);
        }

        public int DecodeContextTagSignedInt(int contextNo)
        {
            return DecodeGenericInt(true, contextNo);
        }

        /// <summary>
        /// This requires a context tag, any other requires different method, otherwise error
        /// </summary>
        /// <param name="contextNo"></param>
        /// <returns></returns>
        public bool DecodeContextTagBool(int contextNo)
        {
            if ((CheckByte >> 4) != contextNo)
            {
                throw new ProtocolException("m1544", this, ProtocolException.ExceptionType.CorruptedMessage);
            }
            return DecodeGenericInt(true, contextNo) == 0 ? false : true;
        }

        public bool? DecodeContextTagBool(int contextNo, bool optional = false)
        {
            if (optional && remainingSpace == 0) return null;
            if ((CheckByte >> 4) != contextNo) { return null; }

            return DecodeGenericInt(true, contextNo) == 0 ? false : true;
        }


        [Obsolete("Use DecodeContextTagUInt / DecodeContextTagInt or some other suitable. The usage below is VERY bad")]
        public uint DecodeBACnetDatatypeUIntContext(int contextNo)
        {
            return DecodeGenericUInt(true, contextNo);
        }
        public BACnetDatatypeCharacterString DecodeContextTagString(int contextNo)
        {
            return new BACnetDatatypeCharacterString(this);
        }

        public BACnetDatatypeObjectIdentifier DecodeContextTagObjectID(int contextNo)
        {
            return new BACnetDatatypeObjectIdentifier(this, contextNo);
        }
        /// <summary>
        /// This requires an application tag, any other requires different method, otherwise error
        /// </summary>
        /// <returns></returns>
        public List<bool> DecodeApplicationTagBitString()
        {
            if ((CheckByte & 0x08) == 0x08) throw new ProtocolException("m0301 - Not an application tag", this, ProtocolException.ExceptionType.CorruptedMessage);
            return DecodeGenericBitString();
        }

        /// <summary>
        /// This requires an context tag, any other requires different method, otherwise error
        /// </summary>
        /// <returns></returns>
        public List<bool> DecodeContextBitString(int context)
        {
            if ((CheckByte >> 4) != context) throw new ProtocolException("m1013 - Not an application tag", this, ProtocolException.ExceptionType.CorruptedMessage);
            return DecodeGenericBitString();
        }

        public List<bool> DecodePayloadBitString(int lengthInBytes)
        {
            int numUnusedBits = GetByte();    // first octet is the number of unused trailing bits (i.e. when there's not an explicit boolean for these).
            CheckPayloadLength(lengthInBytes - 1);
            int bitCount = (lengthInBytes - 1)*8 - numUnusedBits;

            List<bool> result = new List<bool>();

            for (int i=0; i<bitCount; i++)
            {
                // alright, time to access the relevant bit
                int byteIndex = i / 8;    // start at 0 we are using binary and lowest bit index is zero
                int bitMask = 0x80 >> (i % 8); // start at 0 we are using binary and lowest bit index is zero

                if ((buildbuf[ptr + byteIndex ] & bitMask) != 0)
                {
                    result.Add(true);
                }
                else
                {
                    result.Add(false);
                }


            }
            ptr += (lengthInBytes - 1);  // move pointer forward. We haven't gone by them manually
            return result;
        }

        public List<bool> DecodeGenericBitString()
        {
            int len = GetByte() & 7;

            if (len == 5)
            {
                len = GetByte();
            }
            int numUnusedBits = GetByte();
            CheckPayloadLength(len - 1);

            int bitCount = (len - 1) * 8 - numUnusedBits;

            List<bool> result = new List<bool>();

            for (int i = 0; i < bitCount; i++)
            {
                // alright, time to access the relevant bit
                int byteIndex = i / 8;    // start at 0 we are using binary and lowest bit index is zero
                int bitMask = 0x80 >> (i % 8); // start at 0 we are using binary and lowest bit index is zero

                if ((buildbuf[ptr + byteIndex] & bitMask) != 0)
                {
                    result.Add(true);
                }
                else
                {
                    result.Add(false);
                }
            }

            ptr += (len - 1);  // move pointer forward. We haven't gone by them manually
            return result;
        }

        private void CheckPayloadLength(int len)
        {
            if (len < 0 || len > remainingSpace)
                throw new ProtocolException("Encoded length does not fit the remaining message", this, ProtocolException.ExceptionType.CorruptedMessage);
        }

        #endregion

        #region Encoding

        /// <summary>
        /// Encodes the tag octet(s) and, where needed, the extended length octet.
        /// </summary>
        /// <param name="contextFlag"></param>
        /// <param name="tagOrContext"></param>
        /// <param name="payloadlen"></param>
        public void EncodeGenericTag(bool contextFlag, int tagOrContext, int payloadlen)
        {
            int len;

            if (tagOrContext > 14)
            {
                buildbuf[ptr] = 0xf0;
                buildbuf[ptr + 1] = (byte)tagOrContext;
                len = 2;

            }
            else
            {
                buildbuf[ptr] = (byte)(tagOrContext << 4);
                len = 1;
            }
            if (contextFlag)
                buildbuf[ptr] |= 8;

            if (payloadlen <= 4)
            {
                buildbuf[ptr] |= (byte)payloadlen;
            }
            else if (payloadlen < 254)
            {
                buildbuf[ptr] |= 5;
                buildbuf[ptr + len] = (byte)payloadlen;
                len += 1;
            }
            else
            {
                throw new ProgrammingException("m2256");
            }
            Reports.MessageTodo("m2257 - to some fuzz testing of IUTs with diff lengths here");
            ptr += len;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="contextFlag"></param>
        /// <param name="tagOrContext"></param>
        /// <param name="value"></param>
        public void EncodeGenericTagWithInt(bool contextFlag, int tagOrContext, int value)
        {
            if (tagOrContext > 15) throw new ProgrammingException("m1528 - Illegal tag/context");
            int octets;

            if ((value >= -128) && (value < 128))
            {
                octets = 1;
            }
            else if ((value >= -32768) && (value < 32768))
            {
                octets = 2;
            }
            else if ((value > -0x800000) && (value < 0x800000)) // that dodgy 23 + 1 bit thing (signs..)
            {
                octets = 3;
            }
            else
            {
                octets = 4;
            }
            // next tag of appropriate length
            EncodeGenericTag(contextFlag, tagOrContext, octets);
            for (int i = 0; i < octets; i++)
            {
                buildbuf[ptr++] = (byte)((value >> (8 * (octets - 1 - i))) & 0xff);
            }
        }

        public void EncodeGenericTagWithUInt(bool contextFlag, int tagOrContext, uint value)
        {

            int octets;

            if (value < 0x100)      // 1 byte
            {
                octets = 1;
            }
            else if (value < 0x10000u)  // 2 bytes
            {
                octets = 2;
            }
            else if (value < 0x1000000)
            {
                octets = 3;
            }
            else     // 4 bytes
            {
                octets = 4;
            }
            // next tag of appropriate length
            EncodeGenericTag(contextFlag, tagOrContext, octets);
            for (int i=0; i<octets; i++)
            {
                buildbuf[ptr++] = (byte)((value >> (8 * (octets-1-i))) & 0xff);
            }
        }
        /// <summary>
        /// Expects a context tag 
        /// </summary>
        /// <param name="contextNumber"></param>
        public void EncodeContextClosingTag(int contextNumber)
        {
            EncodeGenericTag(true, contextNumber, 0);
            buildbuf[ptr - 1] |= 7;
        }

        /// <summary>
        /// Expects a context tag
        /// </summary>
        /// <param name="contextNumber"></param>
        public void EncodeContextTagLen(int contextNumber, int len)
        {
            EncodeGenericTag(true, contextNumber, len);
        }

        /// <summary>
        /// Expects a context tag
        /// </summary>
        /// <param name="contextNumber"></param>
        public void EncodeContextOpeningTag(int contextNumber)
        {
            EncodeGenericTag(true, contextNumber, 0);
            buildbuf[ptr - 1] |= 6;
        }

        public void EncodeContextTag(int contextTagNumber, uint val)
        {
            EncodeGenericTagWithUInt(true, contextTagNumber, val);
        }
        public void EncodeContextTagUInt(int contextTagNumber, uint val)
        {
            EncodeGenericTagWithUInt(true, contextTagNumber, val);
        }

        public void EncodeContextTag(int contextTagNumber, float val)
        {
            EncodeGenericTagFloat(true, contextTagNumber, val);
        }

        public void EncodeContextTag(int contextTagNumber, PROPERTY_ID val)
        {
            EncodeGenericTagWithUInt(true, contextTagNumber, (uint)val);
        }
        public void EncodeContextTag(int contextTagNumber, int val)
        {
            EncodeGenericTagWithInt(true, contextTagNumber, val);
        }

        public void EncodeContextTag(int contextTagNumber, bool val)
        {
            EncodeGenericTagWithInt(true, contextTagNumber, val ? 1 : 0);
        }

        public void EncodeContextTagEnumerated(int contextTagNumber, int val)
        {
            EncodeGenericTagWithUInt(true, contextTagNumber, (uint)val);
        }

        public void EncodeContextTagNull(int contextTagNumber)
        {
            AddByte((contextTagNumber << 4) | 0x08);
        }

        public void EncodeContextTagUInt16(int contextTagNumber, UInt16 val)
        {
            EncodeContextTagLen(contextTagNumber, 2);
            AddByte(val >> 8);
            AddByte(val);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="contextNumber"></param>
        /// <param name="value"></param>
        /// <param name="len">Length in bytes</param>
        public void EncodeContextTag_deprecated(int contextNumber, int value, int len)
        {
            if (contextNumber > 14)
            {
                PutByte = (byte)(0xf8 | len);
                PutByte = (byte)contextNumber;
            }
            else
            {
                PutByte = (byte)((contextNumber << 4) | 0x08 | len);
            }

            for (int i = 0; i < len; ++i)
                buildbuf[ptr + i] = (byte)((value >> ((len - i - 1) * 8)) & 0xff);

            ptr += len;

        }

        public void EncodeContextTagOversized(int contextNumber, int value)
        {
            EncodeContextTag_deprecated(contextNumber, value, 0x4);
        }

        private void EncodeOctetString(byte[] data)
        {
            if (data.Length < 4)
                buildbuf[ptr++] |= (byte)data.Length;
            else if (data.Length < 254)
            {
                buildbuf[ptr++] |= 5;
                buildbuf[ptr++] = (byte)data.Length;
            }
            else
            {
                buildbuf[ptr++] |= 5;
                buildbuf[ptr++] = 254;
                buildbuf[ptr++] = (byte)(data.Length >> 8);
                buildbuf[ptr++] = (byte)data.Length;
            }

            for (int i = 0; i < data.Length; i++)
                buildbuf[ptr++] = data[i];
        }

        public void EncodeApplicationTagOctetString(byte[] data)
        {   // One needs to set the tag first so that the pointer operates correctly
            buildbuf[ptr] = 0x60;
            EncodeOctetString(data);
        }
        public void EncodeApplicationTagString(BACnetDatatypeCharacterString name)
        {   // One needs to set the tag first so that the pointer operates correctly
            buildbuf[ptr] = 0x70;
            EncodeString(name);
        }

        public void EncodeApplicationTagBitStringStart(int maxBits)
        {
            mmaxBits = maxBits;
            nextBit = 0;
            dataLengthInOctets = mmaxBits / 8;
            int trailingBitsUnused;
            // round up
            if ((mmaxBits % 8) != 0)
            {
                dataLengthInOctets++;
                trailingBitsUnused = 8 - (mmaxBits % 8);
            }
            else
            {
                trailingBitsUnused = 0;
            }
            if (dataLengthInOctets > 3)
            {
                buildbuf[ptr++] = 0x85;
                buildbuf[ptr++] = (byte)(dataLengthInOctets + 1);
            }
            else
            {
                buildbuf[ptr++] = (byte)(0x80 | (dataLengthInOctets + 1));
            }


            // This is a supression - the 1st octet is the number of extra bits (when not full byte) Therefore finalisation here and not after encoding. Spec 20.2.10.
            buildbuf[ptr++] = (byte)(trailingBitsUnused);
        }

        public void EncodeApplicationTagBitStringNext(bool value)
        {
            EncodeApplicationTagBitString(nextBit++, value);
        }
        public void EncodeApplicationTagBitString(int bitOffset, bool value = false)
        {
            if (value == false) return;

            if (mmaxBits == 0) throw new ProgrammingException("m0739 - Use EncodeBitStringStart() first");
            if (bitOffset > mmaxBits) throw new ProgrammingException("m1006 - Bitstring range exceeded");

            // DONT move the pointer, leave it at the start!
            // Note: the wrong bit order in doc ASHRAE_135-2008
            this.buildbuf[ptr + bitOffset / 8] |= (byte)(0x80 >> (bitOffset % 8));
        }

        public void EncodeApplicationTagBitStringFinish()
        {
            ptr += dataLengthInOctets;
        }

        public void EncodeApplicationTagBitString(List<bool> bitstring)
        {
            EncodeApplicationTagBitStringStart(bitstring.Count);
            foreach (bool b in bitstring)
            {
                EncodeApplicationTagBitStringNext(b);
            }
            EncodeApplicationTagBitStringFinish();
        }
        public void EncodeApplicationTag(BACnetTime time)
        {
            time.EncodeConstructedData(this);
        }

        public void EncodeApplicationTag(MessageTypeApp.APPLICATION_TAG apptag, uint value)
        {
            EncodeGenericTagWithUInt(false, (int)apptag, value);
            return;
        }

        public void EncodeApplicationTagBoolean(bool v)
        {
            if (v)
            {
                PutByte = 0x11;
            }
            else
                PutByte = 0x10;
        }

        public void EncodeApplicationTagDouble(double val)
        {
            EncodeGenericTag(false, (int)MessageTypeApp.APPLICATION_TAG.DOUBLE, 8);

            byte[] b = System.BitConverter.GetBytes(val);

            PutByte = b[7];
            PutByte = b[6];
            PutByte = b[5];
            PutByte = b[4];
            PutByte = b[3];
            PutByte = b[2];
            PutByte = b[1];
            PutByte = b[0];
        }

        public void EncodeApplicationTagEnumerated(uint enumv)
        {
            EncodeGenericTagWithUInt(false, (int)MessageTypeApp.APPLICATION_TAG.ENUMERATED, enumv);
        }

        public void EncodeGenericTagFloat(bool contextFlag, int tagOrContext, double value)
        {
            EncodeGenericTag(contextFlag, tagOrContext, 4);

            byte[] b = System.BitConverter.GetBytes((float)value);

            PutByte = b[3];
            PutByte = b[2];
            PutByte = b[1];
            PutByte = b[0];

        }

        public void EncodeApplicationTagFloat(double val)
        {
            EncodeGenericTagFloat(false, (int)MessageTypeApp.APPLICATION_TAG.REAL, val);
        }

        /// <summary>
        /// Encodes the given value in the minimum number of bytes.
        /// </summary>
        /// <param name="value"></param>
        public void EncodeApplicationTagUnsignedInt(uint value)
        {
            // Application unsigned int case: 0x2n
            // store the header byte for now, bump the vuffer position
            // adding the number of bytes the data actually uses
            int headerposition = ptr++;
            int bytesencoded;

            if (value < 0x100)  // 1 byte will do it
            {
                bytesencoded = 1;
                buildbuf[ptr++] = (byte)(value);
            }
            else if (value < 0x10000)   // 2 bytes
            {
                bytesencoded = 2;
                buildbuf[ptr++] = (byte)(value >> 8);
                buildbuf[ptr++] = (byte)(value & 0xff);
            }
            else if (value < 0x1000000)  // 3 bytes
            {
                bytesencoded = 3;
                buildbuf[ptr++] = (byte)(value >> 16);
                buildbuf[ptr++] = (byte)((value >> 8) & 0xff);
                buildbuf[ptr++] = (byte)(value & 0xff);
            }
            else  // 4 bytes
            {
                bytesencoded = 4;
                buildbuf[ptr++] = (byte)(value >> 24);
                buildbuf[ptr++] = (byte)((value >> 16) & 0xff);
                buildbuf[ptr++] = (byte)((value >> 8) & 0xff);
                buildbuf[ptr++] = (byte)(value & 0xff);
            }

            // once we know how many bytes the value was shrunk down to,
            // we can reserve set the header correctly
            buildbuf[headerposition] |= (byte)(0x20 | bytesencoded);
        }
        public void EncodeApplicationTagSignedInt(int val)
        {
            EncodeGenericTagWithInt(false, (int)MessageTypeApp.APPLICATION_TAG.SIGNED_INT, val);
        }

        public void EncodeApplicationTag(BACnetDatatypeObjectIdentifier objectID)
        {
            EncodeGenericTagWithInt(false, (int)MessageTypeApp.APPLICATION_TAG.OBJECT_ID, objectID.ToInt());
        }
        public void EncodeContextTag(int contextTagNumber, BACnetDatatypeObjectIdentifier bobj)
        {
            bobj.EncodeContextTag(this, contextTagNumber);
        }
        public void EncodeContextTag(int contextTagNumber, string name)
        {
            EncodeContextTag(contextTagNumber, new BACnetDatatypeCharacterString(name));
        }
        public void EncodeContextTag(int contextTagNumber, BACnetDatatypeCharacterString name)
        {
            // Note: actual UTF8 string has 1 byte tag - this will be one ahead at least
            EncodeGenericTag(true, contextTagNumber, (name.bytes.Length + 1));
            buildbuf[ptr++] = (byte)(name.encoding);
            name.bytes.CopyTo(buildbuf, ptr);
            ptr += name.Length;
        }
        private void EncodeString(BACnetDatatypeCharacterString name)
        {

            // Note: actual UTF8 string has 1 byte tag - this will be one ahead at least
            EncodeGenericTag(false, (int)MessageTypeApp.APPLICATION_TAG.CHARACTER_STRING, (name.Length + 1));
            buildbuf[ptr++] = (byte)(name.encoding);
            name.bytes.CopyTo(buildbuf, ptr);
            ptr += name.Length;
        }

        /// <summary>
        /// Expects context tag entry, local function assumes that the tag will take one byte.
        /// </summary>
        /// <param name="contextTagNumber"></param>
        /// <param name="data"></param>
        public void EncodeContextTag(int contextTagNumber, byte[] data)
        {
            buildbuf[ptr] = (byte)(8 | (contextTagNumber << 4));
            EncodeOctetString(data);
        }

        public void EncodeBitString(int maxbytes, int bit)
        {
            if ((bit / 8 + 1) > maxbytes) throw new ProgrammingException("m0093 - Bitstring range exceeded");
            this.buildbuf[ptr + bit / 8] |= (byte)(0x80 >> bit % 8);
        }
        #endregion
    }
}
