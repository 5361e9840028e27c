/*
 * Turns link-layer device addresses into concrete address objects, choosing the class by byte
 * count. The input can be raw bytes, a length-prefixed field in a packet buffer, or text. The
 * buffer and text paths both end in the raw-bytes factory or its length switch, so equal bytes
 * give the same class whichever way they arrive. The abstract base gives each overridable member a
 * default that throws, so a subclass must override whatever its callers use.
 */
using BaseLibrary;
using System;
using System.Globalization;
using System.Net.Sockets;
using System.Reflection;

namespace BACnetLibrary
{
    public abstract class BACnetMACaddress: IEquatable<object>, IComparable
    {
        // to be overridden

        public virtual string IDstring
        {
            get
            {
                throw new ExceptionNeedsAnOverrideMethod("m1861", MethodInfo.GetCurrentMethod(), this);
            }
        }


        /// <summary>
        /// By length: 0 gives broadcast, 1 and 2 give their fixed types, 3 to 5 and 7 give a
        /// byte-array address, and above 7 is a packet-format error. A null array throws on Length.
        /// </summary>
        public static BACnetMACaddress FactoryGeneric(byte[] bytearr)
        {
            switch (bytearr.Length)
            {
                case 0:
                    return new BACnetMACAddressBroadcast();

                case 1:
                    return new BACnetMACAddressMSTP(bytearr[0]);

                case 2:
                    return new BACnetMACAddressLonTalk_SN(bytearr[0], bytearr[1]);

                case 6:
                    // Six bytes become an IP endpoint only if the first is 10, 192 or 127; a
                    // six-byte value starting with 172 stays a byte-array address.
                    if ((bytearr[0] == 10) || (bytearr[0] == 192) || (bytearr[0] == 127))
                    {
                        myIPEndPoint ipep = new myIPEndPoint();
                        ipep.Decode(bytearr);
                        return new BACnetMACaddressIPEP(ipep);
                    }
                    else
                        return new BACnetMACAddressByteArray(bytearr, 0, bytearr.Length);

                default:
                    if (bytearr.Length > 7)
                        throw new ProtocolException("m1469-Illegal MAC address length. " + bytearr.Length.ToString(), ProtocolException.ExceptionType.PacketFormatError);
                    return new BACnetMACAddressByteArray(bytearr, 0, bytearr.Length);
            }
        }

        /// <summary>
        /// Reads a length byte and then exactly that many bytes, leaving the buffer position just
        /// past the address for the next field.
        /// </summary>
        public static BACnetMACaddress FactoryGeneric(BuildBufferBase bbuf)
        {
            int macaddrlen;
            macaddrlen = bbuf.GetByte();
            switch (macaddrlen)
            {
                case 0:
                    return new BACnetMACAddressBroadcast();

                case 1:
                    // A one-byte 0xFF is read as broadcast, like length 0. The byte that CheckByte
                    // looked at is then read off so the position still moves past it.
                    if (bbuf.CheckByte == 0xFF)
                    {
                        bbuf.GetByte();
                        return new BACnetMACAddressBroadcast();
                    }
                    else
                        return new BACnetMACAddressMSTP(bbuf.GetByte());

                case 2:
                    // Arguments are evaluated left to right, so the first byte read becomes the
                    // first argument.
                    return new BACnetMACAddressLonTalk_SN(bbuf.GetByte(), bbuf.GetByte());

                case 6:
                    byte[] bytearr;
                    bytearr = bbuf.ExtractByteArr(6);
                    return FactoryGeneric(bytearr);

                default:
                    if (macaddrlen > 7)
                        throw new ProtocolException("m0004-Illegal MAC address length. " + macaddrlen.ToString(), bbuf, ProtocolException.ExceptionType.PacketFormatError);
                    BACnetMACAddressByteArray ba;
                    // The constructor gets ptr as an int by value and cannot move the buffer, so
                    // ptr is advanced by hand. Without that, the next field would be parsed from
                    // the address bytes.
                    ba = new BACnetMACAddressByteArray(bbuf.buildbuf, bbuf.ptr, macaddrlen);
                    bbuf.ptr = bbuf.ptr + macaddrlen;
                    return ba;
            }
        }

        /// <summary>
        /// Splitting on '.' and ':' sorts the text. Five pieces mean four decimal bytes plus a
        /// port, one piece means a number or "a/b", and six pieces mean hex bytes; other counts
        /// throw.
        /// </summary>
        public static BACnetMACaddress Factory(string macAddress)
        {
            string[] macAddressElements;
            macAddressElements = macAddress.Split('.',':');

            if(macAddressElements.Length == 5)
            {
                byte[] macbytearr = new byte[6];
                macbytearr[0] = (byte)int.Parse(macAddressElements[0]);
                macbytearr[1] = (byte)int.Parse(macAddressElements[1]);
                macbytearr[2] = (byte)int.Parse(macAddressElements[2]);
                macbytearr[3] = (byte)int.Parse(macAddressElements[3]);

                string needtomatch = macAddressElements[4];
                bool ok;
                uint val;
                if (needtomatch.StartsWith("0x", StringComparison.CurrentCultureIgnoreCase) || needtomatch.StartsWith("&H", StringComparison.CurrentCultureIgnoreCase))
                {
                    needtomatch = needtomatch.Substring(2);
                    ok = UInt32.TryParse(needtomatch, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out val);
                }
                else
                {
                    ok = UInt32.TryParse(needtomatch, out val);
                }

                if (!ok)
                    throw new ProgrammingException("m2063 - Could not parse:" + macAddress);

                macbytearr[4] = (byte)((val >> 8) & 0xFF);
                macbytearr[5] = (byte)(val & 0xFF);


                return FactoryGeneric(macbytearr);
            }
            else if(macAddressElements.Length == 1)
            {
                string[] portElements = macAddressElements[0].Split('/');
                if (portElements.Length == 1)
                {
                    byte[] macbytearr = new byte[1];

                    bool ok;
                    uint val;
                    // Only the low byte is kept either way, so "0x1F" gives 31 and "300" gives 44.
                    if (macAddress.StartsWith("0x", StringComparison.CurrentCultureIgnoreCase) || macAddress.StartsWith("&H", StringComparison.CurrentCultureIgnoreCase))
                    {
                        macAddress = macAddress.Substring(2);
                        ok = UInt32.TryParse(macAddress, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out val);
                        macbytearr[0] = (byte)(val & 0xFF);
                    }
                    else
                    {
                        ok = UInt32.TryParse(macAddress, out val);
                        macbytearr[0] = (byte)val;
                    }

                    if (!ok)
                        throw new ProgrammingException("m2393 - Could not parse:" + macAddress);

                    return FactoryGeneric(macbytearr);
                }
                else if (portElements.Length == 2)
                {
                    byte[] macbytearr = new byte[2];

                    bool ok;
                    uint val;
                    ok = UInt32.TryParse(portElements[0], out val);
                    macbytearr[0] = (byte)val;
                    // &= keeps ok false if either side fails: "5/12" gives bytes 5 and 12, while
                    // "5/x" throws.
                    ok &= UInt32.TryParse(portElements[1], out val);
                    macbytearr[1] = (byte)val;

                    if (!ok)
                        throw new ProgrammingException("m2073 - Could not parse:" + macAddress);

                    return FactoryGeneric(macbytearr);
                }
            }
            else if (macAddressElements.Length == 6)
            {
                byte[] macbytearr = new byte[6];
                // No prefix is needed here. "0A:00:00:01:BA:C0" starts with 0x0A = 10, so the
                // factory makes it an IP endpoint.
                macbytearr[0] = (byte)int.Parse(macAddressElements[0], NumberStyles.HexNumber);
                macbytearr[1] = (byte)int.Parse(macAddressElements[1], NumberStyles.HexNumber);
                macbytearr[2] = (byte)int.Parse(macAddressElements[2], NumberStyles.HexNumber);
                macbytearr[3] = (byte)int.Parse(macAddressElements[3], NumberStyles.HexNumber);
                macbytearr[4] = (byte)int.Parse(macAddressElements[4], NumberStyles.HexNumber);
                macbytearr[5] = (byte)int.Parse(macAddressElements[5], NumberStyles.HexNumber);

                return FactoryGeneric(macbytearr);
            }

            // Also reached by one-piece text with three or more '/' parts.
            throw new ProgrammingException("m2149 - Could not parse:" + macAddress);
        }

        internal virtual void EncodeGeneric(BuildBufferBase bbuf)
        {
            throw new ProgrammingException("m0720 - Override this function: " + ToString());
        }

        public virtual int CompareTo(object other)
        {
            throw new ExceptionNeedsAnOverrideMethod("m1400", MethodInfo.GetCurrentMethod(), this);
        }

        public virtual byte[] GetBytes()
        {
            throw new ExceptionNeedsAnOverrideMethod("m2720", MethodInfo.GetCurrentMethod(), this);
        }

        /// <summary>
        /// Because this throws, hashing a subclass without its own override, for instance as a
        /// dictionary key, throws as well.
        /// </summary>
        public override int GetHashCode()
        {
            throw new ExceptionNeedsAnOverrideMethod("m2611", MethodInfo.GetCurrentMethod(), this);
        }

        public virtual myIPEndPoint ipEndPoint
        {
            get { throw new ExceptionNeedsAnOverrideMethod("m2394", MethodInfo.GetCurrentMethod(), this); }
        }
    }
}
