/*
 * Turns a MAC address given as raw bytes, as a length-prefixed field in a frame buffer, or as
 * typed text into one of the BACnetMACaddress subclasses. The subclass is chosen mainly by byte
 * count: none for broadcast, one for MS/TP, two for LonTalk, six for an IP endpoint, and other
 * counts up to seven for raw bytes. The text parser and the buffer reader both hand six-byte and
 * parsed values to the byte-array factory, so the paths share one set of length rules. The virtual
 * members set what subclasses supply: encoding, sort ranking and, for IP only, the endpoint.
 */
using System;
using System.Linq;
using System.Globalization;
using System.Reflection;

using BaseLibrary;

namespace BACnetLibrary {
    public abstract partial class BACnetMACaddress : IEquatable<Object> {
        public uint length; // bytes of the address, as encoded after its length byte

        /// <summary>
        /// Creates a BACnetMACaddress from a byte array, depending on its length
        /// </summary>
        /// <param name="bytearr">Byte array to convert</param>
        /// <returns>BACnetMACaddress</returns>
        public static BACnetMACaddress FactoryGeneric(byte[] bytearr) {
            BACnetMACaddress madr; //Return value
            // Lengths 3, 4, 5 and 7 fall to the default branch and are kept as raw bytes; anything
            // longer than 7 throws a ProtocolException.
            switch (bytearr.Length) {
                case 0: //Broadcast
                        //Only happens in building
                    madr = new BACnetMACAddressBroadcast();
                    break;
                case 1: //MSTP
                    madr = new BACnetMACAddressMSTP(bytearr[0]);
                    break;
                case 2: //LonTalk
                    madr = new BACnetMACAddressLonTalk_SN(bytearr[0], bytearr[1]);
                    break;
                // Six bytes whose first byte is 10, 192 or 127 are decoded as an IP endpoint; any
                // other six-byte value stays a BACnetMACAddressByteArray, which does not supply
                // ipEndPoint.
                case 6: //IPEP
                    //Try to get it to be a myIPEndPoint type
                    //10.x.x.x, 192.x.x.x & 127.x.x.x haven't been seen bad
                    if(bytearr[0] == 10 || bytearr[0] == 192 || bytearr[0] == 127) {
                        myIPEndPoint iep = new myIPEndPoint();
                        iep.Decode(bytearr);
                        madr = new BACnetMACaddressIPEP(iep);
                    } else {
                        madr = new BACnetMACAddressByteArray(bytearr, 0, bytearr.Length);
                    }
                    break;
                default: //IP with NAT?
                    if(bytearr.Length > 7)
                        throw new ProtocolException("m1469-Illegal MAC address length. " + bytearr.Length.ToString(), ProtocolException.ExceptionType.MissingData);
                    madr = new BACnetMACAddressByteArray(bytearr, 0, bytearr.Length);
                    break;
            }
            return madr;
        }


        /// <summary>
        /// Reads a length byte and then that many address bytes from bbuf, leaving its read
        /// position just after the address; a length over 7 throws before any address byte is read.
        /// </summary>
        public static BACnetMACaddress FactoryGeneric(BuildBufferBase bbuf) {
            BACnetMACaddress madr; //Return value
            int length = bbuf.GetByte();
            switch (length) {
                case 0: //Broadcast
                    madr = new BACnetMACAddressBroadcast();
                    break;
                case 1: //MSTP
                    // A one-byte address of 0xFF becomes a broadcast address instead of MS/TP node
                    // 255, and that byte is consumed so the buffer position ends up the same as in
                    // the other branch.
                    if (bbuf.CheckByte == 0xff) { //0xFF used to indicate global broadcast address
                        bbuf.GetByte();
                        madr = new BACnetMACAddressBroadcast();
                    } else {
                        madr = new BACnetMACAddressMSTP(bbuf.GetByte());
                    }                        
                    break;
                case 2: //LonTalk
                    madr = new BACnetMACAddressLonTalk_SN(bbuf.GetByte(), bbuf.GetByte());
                    break;
                case 6: //IPEP
                    // Delegates to the byte-array factory, so the same first-byte test decides
                    // between IP endpoint and raw bytes.
                    madr = FactoryGeneric(bbuf.ExtractByteArr(6));
                    break;
                default: //IP with NAT?
                    if(length > 7)
                        throw new ProtocolException("m0004-Illegal MAC address length. " + length.ToString(), bbuf, ProtocolException.ExceptionType.MissingData);

                    // The constructor copies length bytes starting at bbuf.ptr, and ptr is then
                    // advanced by hand because no GetByte call moved it.
                    madr = new BACnetMACAddressByteArray(bbuf.buildbuf, bbuf.ptr, length);
                    bbuf.ptr += length;
                    break;
            }
            return madr;
        }

        /// <summary>
        /// Returns a BACnetMACaddress value from a string.  Will deal with decimal, hex &, hex 0x.
        /// </summary>
        public static BACnetMACaddress Factory(string macAddress) { //Throw ProgrammingException
            string[] items = macAddress.Split('.', ':'); //: means it's IPEP
            if(items.Length == 5) {
                // Octets go through int.Parse and a cast to byte, so a non-numeric octet throws a
                // FormatException rather than a ProgrammingException, and only the low eight bits
                // of each value are kept.
                byte[] ips = new byte[]{
                    (byte)(int.Parse(items[0])), (byte)(int.Parse(items[1])),
                    (byte)(int.Parse(items[2])), (byte)(int.Parse(items[3])), 0, 0};
                string portStr = items[4];
                uint port; bool bRet;
                // A port may be decimal or hex with a 0x or &H prefix, so "0xBAC0" and "47808"
                // give the same port.
                if(portStr.StartsWith("0x", StringComparison.CurrentCultureIgnoreCase) ||
                        portStr.StartsWith("&H", StringComparison.CurrentCultureIgnoreCase)) {
                    portStr = portStr.Substring(2);
                    bRet = uint.TryParse(portStr, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out port);
                } else
                    bRet = uint.TryParse(portStr, out port);

                if(!bRet)
                    throw new ProgrammingException("m2063 - Could not parse:" + macAddress, null);
                // The port is stored high byte first: 47808 is 0xBAC0, so ips[4] = 0xBA and ips[5]
                // = 0xC0.
                ips[4] = (byte)(port >> 8 & 0xFF);
                ips[5] = (byte)(port & 0xFF);
                return FactoryGeneric(ips);
            } else if(items.Length == 1) {
                string[] items2 = items[0].Split('/'); //Try NET/ADR for MS/TP or NET/DNET/DADR for APDU
                if(items2.Length == 1) {
                    byte[] mac = new byte[1];
                    uint ui;
                    bool bRet;
                    // A single number becomes a one-byte MS/TP address, so "0x1F" and "31" both
                    // give node 31; larger values keep only their low byte.
                    if(macAddress.StartsWith("0x", StringComparison.CurrentCultureIgnoreCase) ||
                                macAddress.StartsWith("&H", StringComparison.CurrentCultureIgnoreCase)) {
                        macAddress = macAddress.Substring(2);
                        //Majority of these will be the case, so put this one first
                        bRet = uint.TryParse(macAddress, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out ui);
                        mac[0] = (byte)(ui & 0xFF);
                    } else {
                        bRet = uint.TryParse(macAddress, out ui);
                        mac[0] = (byte)ui;
                    }
                    if(!bRet)
                        throw new ProgrammingException("m2393 - Could not parse:" + macAddress, null);
                    return FactoryGeneric(mac);
                } else if(items2.Length == 2) { //Try NET/ADR for Lontalk
                    byte[] mac = new byte[2];
                    uint ui;
                    bool bRet = uint.TryParse(items2[0], out ui);
                    mac[0] = (byte)ui;
                    bRet = bRet & uint.TryParse(items2[1], out ui);
                    mac[1] = (byte)ui;
                    if(!bRet)
                        throw new ProgrammingException("m2073 - Could not parse:" + macAddress, null);
                    return FactoryGeneric(mac);
                }
            } else if(items.Length == 6) {
                byte[] macbytearr = new byte[6];
                // No prefix is needed here. "0A:00:00:01:BA:C0" starts with 0x0A = 10, so the
                // factory makes it an IP endpoint.
                macbytearr[0] = (byte)int.Parse(items[0], NumberStyles.HexNumber);
                macbytearr[1] = (byte)int.Parse(items[1], NumberStyles.HexNumber);
                macbytearr[2] = (byte)int.Parse(items[2], NumberStyles.HexNumber);
                macbytearr[3] = (byte)int.Parse(items[3], NumberStyles.HexNumber);
                macbytearr[4] = (byte)int.Parse(items[4], NumberStyles.HexNumber);
                macbytearr[5] = (byte)int.Parse(items[5], NumberStyles.HexNumber);

                return FactoryGeneric(macbytearr);
            }
            throw new ProgrammingException("m2149 - Could not parse:" + macAddress, null);
        }

        /// <summary>
        /// Subclasses write a length byte followed by the address bytes, the layout that
        /// FactoryGeneric(BuildBufferBase) reads back.
        /// </summary>
        internal virtual void EncodeGeneric(BuildBufferBase bbuf) {
            throw new ProgrammingException("m0720 - Override this function: " + ToString(), null);
        }

        //It's just intended to rank these for sorting, but equality won't necessarily be
        public virtual int CompareTo(BACnetMACaddress other) {
            // Subclass overrides rank by byte length first and only then cast other to their own
            // type, so two addresses of equal length must be of the same subclass.
            throw new ExceptionNeedsAnOverrideMethod("m1400", System.Reflection.MethodBase.GetCurrentMethod(), this);
        }

        /// <summary>
        /// The address bytes without their length byte, as EncodeGeneric writes them.
        /// </summary>
        public virtual byte[] GetBytes() {
            BuildBufferBase bbuf = new BuildBufferBase();
            EncodeGeneric(bbuf);
            return bbuf.buildbuf.Skip(1).Take(bbuf.ptr - 1).ToArray();
        }

        public virtual myIPEndPoint ipEndPoint { //IsIPEP determines it is the right type
            get {
                // Only BACnetMACaddressIPEP overrides this; every other address type throws here.
                throw new ExceptionNeedsAnOverrideMethod("m2394", System.Reflection.MethodBase.GetCurrentMethod(), this);
            }
        }
    }
}
