/*
 * Builds and parses the BACnet/IP virtual link control header: a type byte, a function byte and a
 * two-byte length. Senders pick a subclass through the function-based Factory and call Encode.
 * With the payload length known, the length is written at once; without it, the length field is
 * reserved and later filled by FinalizeEncoding. Receivers pass the buffer to the other Factory,
 * which reads the header and lets the subclass constructor decode the rest, such as a forwarding
 * address or table entries. Subclasses also supply the exchange or response objects used to handle
 * each message.
 */
using System;
using System.Net;

using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    public abstract class BVLCinfo
    {
        public BVLC_FUNCTION function;
        /// <summary>
        /// Buffer offset of the reserved length field, set by the one-argument EncodeHeader; 0
        /// means none was reserved, which FinalizeEncoding rejects.
        /// </summary>
        public int bvlcLengthPosition;
        public bool started;    //  permits the header to be written without having 
                                //  several different header-only messages plus permits the final field to be explicitly written
        internal bool finalized;
        /// <summary>
        /// Set by decoders of messages that carry no NPDU, such as the broadcast table read and its
        /// ack.
        /// </summary>
        public bool bvlcOnlyMessage;

        /// <summary>
        /// The base versions throw, so only subclasses that override them can be handled as
        /// responses or exchanges.
        /// </summary>
        public virtual RespType ResponseAllocator()
        {
            throw new ExceptionNeedsAnOverrideMethod("m1234", System.Reflection.MethodBase.GetCurrentMethod(), this);
        }

        public virtual ExchangeType ExchangeAllocator()
        {
            throw new ExceptionNeedsAnOverrideMethod("m1235", System.Reflection.MethodBase.GetCurrentMethod(), this);
        }

        public BVLCinfo(BVLC_FUNCTION function)
        {
            this.function = function;
        }


        // This suggests that the encode should be separated in code, working the 
        // header with a call to encodeINit, a more sensible spelling of encodeHeader with 2 params
        // and a single finalize prams and have the header encoder self determine what is the bvlc only message
        public void FinalizeEncoding(BuildBuffer bbuf)
        {
            // Requires a header written by the one-argument form, with started set and a length
            // position reserved; either one missing throws.
            if (!started)
            {
                throw new ProgrammingException("m0048");
            }
            if (bvlcLengthPosition == 0)
            {
                throw new ProgrammingException("m0050");
            }
            if (finalized)
            {
                // If you need to spill info on this until the encoding is separated, you'll be 
                // happier if you just return. Pain is Resend logic, which is a smell 
                // of these wobbly, hard-to-document processes
                return;
            }
            // Writes the current write position as the total length, which counts the header
            // itself when the message starts at offset 0; a buffer filled up to 28 gets length 28.
            bbuf.InsertUInt16(bvlcLengthPosition, (uint)bbuf.ptr);

            finalized = true;
        }

        public override string ToString()
        {
            return function.EnumToDescription();
        }

        /// <summary>
        /// Writes the length straight away, so callers pass the full message size, header included.
        /// </summary>
        protected void EncodeHeader(BuildBuffer bbuf, int len)
        {
            bbuf.AddByte(BACnetEnums.BVLC_TYPE_BIP);
            bbuf.AddByte((byte)function);
            bbuf.AddUInt16(len);
            started = true;
        }

        /// <summary>
        /// Skips two bytes for the length and remembers where, so FinalizeEncoding can fill them
        /// once the whole message is in the buffer.
        /// </summary>
        protected void EncodeHeader(BuildBuffer bbuf)
        {
            bbuf.AddByte(BACnetEnums.BVLC_TYPE_BIP);
            bbuf.AddByte((byte)function);
            bvlcLengthPosition = bbuf.ptr;
            bbuf.ptr += 2;
            started = true;
        }

        /// <summary>
        /// Writes the header once; a later call sees started and adds nothing.
        /// </summary>
        public virtual void Encode(BuildBuffer bbuf)
        {
            if (started)
                return;

            EncodeHeader(bbuf);
        }

        public virtual void Encode(BuildBuffer bbuf, int npduLen)
        {
            throw new ExceptionNeedsAnOverrideMethod("m2275", System.Reflection.MethodBase.GetCurrentMethod(), this);

        }

        /// <summary>
        /// Used when sending: both original NPDU functions share the generic payload class, and the
        /// two table reads share the no-payload class; functions without a case throw.
        /// </summary>
        public static BVLCinfo Factory(BVLC_FUNCTION function)
        {
            switch (function)
            {
                case BVLC_FUNCTION.DISTRIBUTE_BROADCAST_TO_NETWORK:
                    return new BVLCinfoDistributeBroadcastToNetwork();
                case BVLC_FUNCTION.ORIGINAL_UNICAST_NPDU:
                case BVLC_FUNCTION.ORIGINAL_BROADCAST_NPDU:
                    return new BVLCinfoWithPayload(function);
                case BVLC_FUNCTION.READ_BROADCAST_DIST_TABLE:
                    // Simply a statement about what is NOT there in the packet
                    return new BVLCinfoNoPayload(function);
                case BVLC_FUNCTION.READ_FOREIGN_DEVICE_TABLE:
                    // Simply a statement about what is NOT there in the packet
                    return new BVLCinfoNoPayload(function);
                case BVLC_FUNCTION.RESULT:
                    return new BVLCinfoResult();
                case BVLC_FUNCTION.FORWARDED_NPDU:
                    return new BVLCinfoForwardedNPDU();
                default:
                    throw new ProgrammingException("m0053 - Unknown BVLC_FUNCTION " + function.ToString());
            }
        }

        /// <summary>
        /// Parses an incoming header and hands the rest of the buffer to a subclass constructor. A
        /// wrong type byte or an unknown function is reported and gives null, so callers must check
        /// for it.
        /// </summary>
        public static BVLCinfo Factory(BuildBuffer inbuf)
        {
            BVLCinfo bvlci = null;

            if (inbuf.GetByte() != BACnetEnums.BVLC_TYPE_BIP)
            {
                Reports.MessageProtocol("m0134 - Not a BACnet/IP message");
                return null;
            }


            BVLC_FUNCTION f = (BVLC_FUNCTION)inbuf.GetByte();

            int l = inbuf.DecodeUInt16();

            // With the header read from offset 0, ptr is 4, so this compares the declared length
            // with the buffer length; a 24-byte buffer must declare 24. A mismatch is only
            // reported, and parsing goes on.
            if (inbuf.ptr + l - 4 != inbuf.bbuflen)
            {
                Reports.MessageTodo("m0135-Calculate the BACnet part of this message based on the initial offset for the relay");
            }
            switch (f)
            {
                case BVLC_FUNCTION.FORWARDED_NPDU:
                    bvlci = new BVLCinfoForwardedNPDU(inbuf);
                    break;
                case BVLC_FUNCTION.ORIGINAL_UNICAST_NPDU:
                    bvlci = new BVLCinfoOriginalUnicast();
                    break;
                case BVLC_FUNCTION.ORIGINAL_BROADCAST_NPDU:
                    bvlci = new BVLCinfoOriginalBroadcast();
                    break;
                case BVLC_FUNCTION.REGISTER_FOREIGN_DEVICE:
                    bvlci = new BVLCinfoRegisterForeignDevice(inbuf);
                    break;
                case BVLC_FUNCTION.RESULT:
                    bvlci = new BVLCinfoResult(inbuf);
                    break;
                case BVLC_FUNCTION.DISTRIBUTE_BROADCAST_TO_NETWORK:
                    bvlci = new BVLCinfoDistributeBroadcastToNetwork(inbuf);
                    break;
                case BVLC_FUNCTION.READ_BROADCAST_DIST_TABLE_ACK:
                    bvlci = new BVLCinfoReadBroadcastDistTableAck(inbuf);
                    break;
                case BVLC_FUNCTION.READ_BROADCAST_DIST_TABLE:
                    bvlci = new BVLCinfoReadBroadcastDistTable(inbuf);
                    break;
                case BVLC_FUNCTION.READ_FOREIGN_DEVICE_TABLE:
                    bvlci = new BVLCinfoReadForeignDeviceTable(inbuf);
                    break;
                case BVLC_FUNCTION.READ_FOREIGN_DEVICE_TABLE_ACK:
                    bvlci = new BVLCinfoReadForeignDeviceTableAck(inbuf);
                    break;
                default:
                    Reports.MessagePanic("m0161 - no such bvlc function" + f.ToString());
                    return null;
            };

            return bvlci;
        }

    }

    /// <summary>
    /// Creates a BVLC message that wraps a payload, which might be encapsulating NPCI + APDU.
    /// </summary>
    public class BVLCinfoWithPayload : BVLCinfo
    {
        public BVLCinfoWithPayload(BVLC_FUNCTION function) : base(function) { }

        public override ExchangeType ExchangeAllocator()
        {
            return new ExchTypeBVLL();
        }

        public override void Encode(BuildBuffer bbuf, int npduLen)
        {
            // Total length is the 4-byte header plus the NPDU: a 20-byte NPDU gives 24.
            EncodeHeader(bbuf, 4 + npduLen);
        }
    }

    public class BVLCinfoNoPayload : BVLCinfo
    {
        public BVLCinfoNoPayload(BVLC_FUNCTION function) : base(function) { }
        public override void Encode(BuildBuffer bbuf, int npduLen)
        {
            // Header-only messages declare length 4 whatever npduLen is.
            EncodeHeader(bbuf,4);
        }
    }




    public class BVLCinfoOriginalBroadcast : BVLCinfoWithPayload
    {
        public BVLCinfoOriginalBroadcast() : base(BVLC_FUNCTION.ORIGINAL_BROADCAST_NPDU) { }

        public override void Encode(BuildBuffer bbuf, int npduLen)
        {
                EncodeHeader(bbuf, npduLen + 4);
        }
    }

    public class BVLCinfoOriginalUnicast : BVLCinfoWithPayload
    {
        public BVLCinfoOriginalUnicast() : base(BVLC_FUNCTION.ORIGINAL_UNICAST_NPDU) { }
    }

    public class BVLCinfoForwardedNPDU : BVLCinfo
    {
        public myIPEndPoint originator;

        public override void Encode(BuildBuffer bbuf, int npduLen)
        {
            // The extra 6 bytes are the originator's IP address and port, written right after the
            // header as in the Forwarded-NPDU layout; a 20-byte NPDU gives 30.
            EncodeHeader(bbuf, npduLen + 4 + 6);
            originator.Encode(bbuf);
        }

        public BVLCinfoForwardedNPDU(myIPEndPoint originatorIPEP) : base(BVLC_FUNCTION.FORWARDED_NPDU)
        {
            originator = originatorIPEP;
        }
        public BVLCinfoForwardedNPDU() : base(BVLC_FUNCTION.FORWARDED_NPDU) { }

        /// <summary>
        /// Decoding reads the originator address that follows the header.
        /// </summary>
        public BVLCinfoForwardedNPDU(BuildBuffer inbuf) : base(BVLC_FUNCTION.FORWARDED_NPDU)
        {
            originator = new myIPEndPoint(inbuf);
        }

        /// <summary>
        /// Without an NPDU length the header reserves its length field, so FinalizeEncoding must be
        /// called after the payload is added.
        /// </summary>
        public override void Encode(BuildBuffer bbuf)
        {
            EncodeHeader(bbuf);
            originator.Encode(bbuf);
        }

        public override string ToString()
        {
            return "Fwd NPDU: [" + originator + "]";
        }

    }

    public class BVLCinfoDistributeBroadcastToNetwork : BVLCinfoWithPayload
    {
        /// <summary>
        /// The buffer is not read here; what follows the header is left for later decoding.
        /// </summary>
        public BVLCinfoDistributeBroadcastToNetwork(BuildBuffer inbuf)
            : base(BVLC_FUNCTION.DISTRIBUTE_BROADCAST_TO_NETWORK) { }
        public BVLCinfoDistributeBroadcastToNetwork()
            : base(BVLC_FUNCTION.DISTRIBUTE_BROADCAST_TO_NETWORK) { }

        public override ExchangeType ExchangeAllocator()
        {
            return new ExchTypeBVLL();
        }

        public override void Encode(BuildBuffer bbuf, int npduLen)
        {
            EncodeHeader(bbuf, npduLen + 4);
        }
    }

    public class BDTentry : IComparable<BDTentry>
    {
        public myIPEndPoint ipEndPoint;
        public IPAddress broadcastMask;

        /// <summary>
        /// Reads the endpoint, then a 4-byte broadcast mask; sorting compares only the endpoint.
        /// </summary>
        public BDTentry(BuildBuffer bbuf)
        {
            ipEndPoint = new myIPEndPoint(bbuf);
            broadcastMask = new IPAddress(bbuf.ExtractByteArr(4));
        }

        public override string ToString()
        {
            return ipEndPoint + " : " + broadcastMask;
        }

        public int CompareTo(BDTentry other)
        {
            return ipEndPoint.CompareTo(other.ipEndPoint);
        }
    }


    public class FDTentry : IComparable<FDTentry>
    {
        public myIPEndPoint ipAddr;
        public uint time_to_live;
        private uint remaining_time_to_live;

        /// <summary>
        /// Reads the endpoint, then the configured and remaining time-to-live as two 16-bit values,
        /// shown in seconds by ToString.
        /// </summary>
        public FDTentry(BuildBuffer bbuf)
        {
            ipAddr = new myIPEndPoint(bbuf);
            time_to_live = bbuf.ExtractUInt16();
            remaining_time_to_live = bbuf.ExtractUInt16();
        }

        public override string ToString()
        {
            return ipAddr + " : " + remaining_time_to_live + "/" + time_to_live + "s";
        }

        /// <summary>
        /// When pertinent is false the remaining time shows as "*"; the remaining time is
        /// right-aligned in 5 characters.
        /// </summary>
        public string ToString(bool pertinent)
        {
            string remtime = pertinent ? remaining_time_to_live.ToString() : "*";
            return String.Format("{0} : {1,5}/{2}s", ipAddr.ToStringTabFormat(), remtime, time_to_live);
        }

        public int CompareTo(FDTentry other)
        {
            return ipAddr.CompareTo(other.ipAddr);
        }
    }

    public class BVLCinfoReadBroadcastDistTableAck : BVLCinfo
    {
        public System.Collections.Generic.List<BDTentry> bdt = new System.Collections.Generic.List<BDTentry>();

        public BVLCinfoReadBroadcastDistTableAck(BuildBuffer inbuf)
            : base(BVLC_FUNCTION.READ_BROADCAST_DIST_TABLE_ACK)
        {
            // Reads entries until the buffer has no bytes left; an ack with no entries gives an
            // empty table.
            while (inbuf.remainingSpace > 0)
            {
                bdt.Add(new BDTentry(inbuf));
            }
            this.bvlcOnlyMessage = true;
        }

        public BVLCinfoReadBroadcastDistTableAck() : base(BVLC_FUNCTION.READ_BROADCAST_DIST_TABLE_ACK) { }

        public override ExchangeType ExchangeAllocator()
        {
            return new RespTypeBVLLreadBroadcastDistributionTableAck(this);
        }

        public override RespType ResponseAllocator()
        {
            return new RespTypeBVLLreadBroadcastDistributionTableAck(this);
        }
    }

    public class BVLCinfoReadBroadcastDistTable : BVLCinfo
    {
        public System.Collections.Generic.List<BDTentry> bdt = new System.Collections.Generic.List<BDTentry>();

        /// <summary>
        /// The request has no fields after the header, so the buffer is not read.
        /// </summary>
        public BVLCinfoReadBroadcastDistTable(BuildBuffer inbuf)
            : base(BVLC_FUNCTION.READ_BROADCAST_DIST_TABLE) {
            this.bvlcOnlyMessage = true;
        }

        public BVLCinfoReadBroadcastDistTable() : base(BVLC_FUNCTION.READ_BROADCAST_DIST_TABLE) { }

        public override RespType ResponseAllocator()
        {
            throw new ExceptionTodo("m1788");
        }
    }



}
