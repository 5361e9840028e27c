/*
 * Builds, encodes and decodes the network-layer header that comes before the network or
 * application message in a packet. One constructor takes the destination address and hop count
 * from an outgoing route. Encode later writes the version byte, the control byte, the destination,
 * the source and the hop count into the out-packet's buffer, after any BVLC header. The decoding
 * constructors read the same fields back in that order and reject reserved bits, a wrong version
 * byte and a zero hop count. Encoding needs the parent packet to be a BACnetOutPacket, and decode
 * errors are attached to a BACnetInPacket.
 */
using System;

using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
	public class NPCI
	{
		public const int PROTOCOL_VERSION = 0x01;

		public uint NPCIcontrol;
		public MESSAGE_PRIORITY messagePriority;	// 2 bits
		public bool npduPresent;
		public bool apduPresent { get { return !npduPresent; } }
		public bool expectingReply;
        // 0x10 and 0x40 is reserved for future use
        public bool prioLifesafety;
		public bool prioNormal;

		public BACnetAddress dadr = null;
		public BACnetAddress sourceAdr = null;
		/// <summary>
		/// Present only when dadr is; the encoder writes it after both addresses and refuses a dadr
		/// without it.
		/// </summary>
		public byte? hopcount = null;

		public BACnetPacket parentBACnetPacket;

		public enum MESSAGE_PRIORITY
		{
			NORMAL = 0,
			URGENT = 1,
			CRITICAL_EQUIPMENT = 2,
			LIFE_SAFETY = 3,
		}

		public NPCI(BACnetAddress sadr)
		{
			sourceAdr = new ADR(sadr.networkNumber, sadr.mac);
		}

		/// <summary>
		/// Encode used locally for emitting messages
		/// </summary>
		/// <param name="outPkt">Out pkt.</param>
		/// <param name="destRoute">Destination route.</param>
		public NPCI(BACnetOutPacket outPkt, BACnetRoute destRoute)
		{
			//  
			// Extract the destination (dadr) from the route
			// 

			parentBACnetPacket = outPkt;

			// The route kind decides the destination. A global broadcast uses network 0xFFFF with
			// a broadcast MAC, a remote broadcast uses the route's network number, and a direct
			// route off the local network uses its full address; these three set hop count 255. A
			// local broadcast or a local direct route leaves dadr null, so neither a destination
			// nor a hop count is encoded.
			if (destRoute is BACnetRouteBroadcastGlobal)
			{
				dadr = new BACnetAddress(BACnetAddress.GLOBAL_BROADCAST_NETWORK, new BACnetMACAddressBroadcast());
				hopcount = 255;
			}
			else if (destRoute is BACnetRouteBroadcastRemote)
			{
				// The values are read from outPkt.bacnetRoute, not from destRoute, so that route
				// must be of the same kind or the cast yields null.
				dadr = new BACnetAddress((int)(outPkt.bacnetRoute as BACnetRouteBroadcastRemote).networkNumber, new BACnetMACAddressBroadcast());
				hopcount = 255;
			}
			else if (destRoute is BACnetRouteDirect)
			{
				if (!(destRoute.isOnLocalBACnetNetwork))
				{
					dadr = (outPkt.bacnetRoute as BACnetRouteDirect).bacnetAddress;
					hopcount = 255;
				}
			}
			else if (destRoute is BACnetRouteBroadcastLocal)
			{
				dadr = null;
			}
			else
				throw new ProgrammingException("m1193 - Trying to create an NPCI without a valid Route");
		}

		/// <summary>
		/// Decoding
		/// </summary>
		/// <param name="bbuf">Bbuf.</param>
		public NPCI(BACnetInPacket refpkt, BuildBuffer bbuf)
		{
			parentBACnetPacket = refpkt;
			DecodeWithRefpkt(bbuf);
		}

		public NPCI(BuildBuffer bbuf)
		{
			DecodeWithoutRefpkt(bbuf);
		}

		public void Copy(NPCI src)
		{
			expectingReply = src.expectingReply;
		}

		uint DecodeCommon(BuildBuffer bbuf)
		{
			if(!(bbuf.GetByte() == PROTOCOL_VERSION))
				throw new ProtocolException("m1122 BVLC microprotocol problem", BaseLibrary.ProtocolException.ExceptionType.ERROR);
			NPCIcontrol = bbuf.GetByte();

			// Validate against NPCI (BACnet Part 6.2.1
			if ((NPCIcontrol & 0x40) == 0x40) throw new ProtocolException("m0666 - Illegal bit set", BaseLibrary.ProtocolException.ExceptionType.ERROR);   // message type of 0x40
			if ((NPCIcontrol & 0x10) == 0x10) throw new ProtocolException("m0667 - Illegal bit set", BaseLibrary.ProtocolException.ExceptionType.ERROR);  // 0x10 is reserved for future use

			// Example: control byte 0x2D gives priority 1 (URGENT), expectingReply from 0x04, a
			// destination from 0x20 and a source from 0x08, all read in that wire order and
			// followed by a hop count byte.
			messagePriority = (MESSAGE_PRIORITY)(NPCIcontrol & 0x03);
			if ((NPCIcontrol & 0x04) == 0x04) expectingReply = true;
			else expectingReply = false;

			if ((NPCIcontrol & 0x20) == 0x20)
			{
				dadr = BACnetAddress.DecodeGeneric(bbuf);
			}

			if ((NPCIcontrol & 0x08) == 0x08)
			{
				// SADR present
				sourceAdr = BACnetAddress.DecodeGeneric(bbuf);

				// A source network number of 0 is not rejected. It is recorded as errors, with a
				// buffer dump, in the in-packet's metaComments and decoding continues; without an
				// in-packet only a report is made.
				if (sourceAdr.networkNumber == 0)
				{
					BACnetInPacket p = parentBACnetPacket as BACnetInPacket;

					if (p == null)
					{
                        Reports.MessageTodoBecauseSomeoneInTheFieldGotHere("m1125");
                    }
					else
					{
						BaseLibrary.MetaComment.AddError(ref p.metaComments, "m1126 - Network Number of 0 has been detected");
						BaseLibrary.MetaComment.AddError(ref p.metaComments, "Found near the [ ] below");
						BaseLibrary.MetaComment.AddError(ref p.metaComments, bbuf.ToString());
					}

					
				}

			}


			// A hop count byte exists only when there is a destination, and a value of 0 aborts
			// decoding.
			if (dadr != null)
			{
				hopcount = bbuf.GetByte();
				if (hopcount == 0)
					throw new ProtocolException("m1127 - Hopcount of 0 detected. " + Environment.NewLine + bbuf.ToString(),BaseLibrary.ProtocolException.ExceptionType.ERROR);
			}

			if ((NPCIcontrol & 0x02) == 0x02) prioLifesafety= true;
			if ((NPCIcontrol & 0x01) == 0x01) prioNormal = true;

			return NPCIcontrol;
		}

		// Here we augment the generic decode
		uint DecodeWithRefpkt(BuildBuffer bbuf)
		{
			// Before the common decode, the parent must be a BACnetInPacket, and on an IP channel
			// it must already hold the directly connected MAC address.
			if (parentBACnetPacket == null)
				throw new ProtocolException("m0274 - No From-Address can be determined",BaseLibrary.ProtocolException.ExceptionType.BVLC);
			BACnetInPacket p = parentBACnetPacket as BACnetInPacket;
			if (p == null)
				throw new ProtocolException("m0275 - Wrong type of packet", BaseLibrary.ProtocolException.ExceptionType.BVLC);

			if(p.commChannelBACnet is CommChannelBACnetIP)
			{
				if (p.directlyConnectedBACnetMACAddress == null) throw new ProtocolException("m0276 - no directlyconnected..", BaseLibrary.ProtocolException.ExceptionType.BVLC);
			}

			return DecodeCommon(bbuf);
		}

		// here we augment the generic decode
		uint DecodeWithoutRefpkt(BuildBuffer bbuf)
		{
			return DecodeCommon(bbuf);
		}

		// This is the main encoding

		//Has suffix to not conflict with other classes
		public void EncodeNPCI()
		{
			BACnetOutPacket bo = (BACnetOutPacket)parentBACnetPacket;
			OutBuffer ob = bo.bbuf;
			ob.AddByte(PROTOCOL_VERSION);	// Version microprotocol

			// Get a place to put the NPCIcontrol-byte
			int ptr = ob.ptr;
			// Placeholder for the control byte. Its position is saved first because flag bits are
			// ORed into it as each later field is appended.
			ob.AddByte(0x00);

			// Bits start at right, but data starts at left, hence typically 0x08 rather then 0x01
			ob.buildbuf[ptr] |= (byte)messagePriority;

			// The 0x80 bit marks the body as a network-layer message rather than an application
			// message.
			if (parentBACnetPacket.bacnetMessage is MessageTypeNet)
			{
				ob.buildbuf[ptr] |= 0x80;
			}

			if (expectingReply)
			{
				ob.buildbuf[ptr] |= 0x04;
			}

			//destination address

			if (dadr != null)
			{
				ob.buildbuf[ptr] |= 0x20;
				dadr.EncodeGeneric(ob);
			}


			// encode the source address (SADR)

			if (sourceAdr != null)
			{
				ob.buildbuf[ptr] |= 0x08;
				sourceAdr.EncodeGeneric(ob);
			}

			if (dadr != null)
			{
				// The hop count is decremented after it is written, so 255 goes out and the field
				// then holds 254; Encode's flag stops a second write.
				if (hopcount.HasValue)
				{
					ob.AddByte(hopcount.Value);
					hopcount -= 1;
                }
				else
				{
					throw new ProgrammingException("m2277");
				}
			}

			_flagNPCIencoded = true;
		}

		// The  normal NPCI encode  
		bool _flagNPCIencoded;
		public void Encode()
		{
			if (_flagNPCIencoded) return;

			if(!(parentBACnetPacket is BACnetOutPacket))
				throw new ProgrammingException("m0278 - Only allowed to Encode BACnetOutPackets");

			BACnetOutPacket bo = (BACnetOutPacket)parentBACnetPacket;
			// A BVLC header that has not been started is written first, because it comes before
			// the network header in the buffer.
			if (bo.bvlcInfo != null)
				if (!(bo.bvlcInfo.started))
					bo.bvlcInfo.Encode(bo.bbuf);

			EncodeNPCI();
		}

		public override string ToString()
		{
			string ret = "";
			if (dadr != null) ret += "D:" + dadr?.ToString() + ", ";
			if (sourceAdr != null) ret += "S:" + sourceAdr?.ToString() + ", ";

			return ret.TrimEnd(new[] { ',', ' ' });
		}
	}
}
