/*
 * Bases for unconfirmed-service requests: one that may carry a device-instance range, and the
 * common parent that writes the APDU header and picks the concrete request class. Outbound, the
 * first Factory maps a service to a new request bound to an output packet, and Encode2 writes the
 * header followed by the range when one is set. Inbound, the static Factory reads the PDU-type and
 * service-choice bytes from the packet buffer and passes the rest to the matching subclass
 * constructor, decoding the Who-Is limits itself. Both factories return null for some services.
 */
using Reporters;
using BaseLibrary;
using static BACnetLibrary.BACnetEnums;

namespace BACnetLibrary
{
	/// <summary>
	/// This is a base type since so many of the Unconfirmed-Requests have a range in them.
	/// </summary>
    public abstract class APDUUnconfirmedRangedRequest : APDUUnconfirmedServiceRequest
    {
        /// <summary>
        /// When null, Encode2 writes only the header, giving a request with no instance limits.
        /// </summary>
        public BACnetDeviceRange range;

        public APDUUnconfirmedRangedRequest(BACnetPacket pkt, 
			                                UNCONFIRMED_SERVICE svc) :
            base(pkt, svc)
        {
        }

        /// <summary>
        /// Encode side constructor.
        /// </summary>
        /// <param name="svc"></param>
        public APDUUnconfirmedRangedRequest(
			UNCONFIRMED_SERVICE svc) : base(svc)
        {

        }

        /// <summary>
        /// A negative instance such as -1 leaves range null, so the request goes out unbounded; 0
        /// or more gives a one-instance range.
        /// </summary>
        public APDUUnconfirmedRangedRequest(UNCONFIRMED_SERVICE svc, int oneInstance) : base(svc)
        {
            if (oneInstance < 0) return;
            range = new BACnetDeviceRange((uint)oneInstance);
        }

        public APDUUnconfirmedRangedRequest(UNCONFIRMED_SERVICE svc, uint deviceLowInstance, uint deviceHighInstance):
            base (svc)
        {
                range = new BACnetDeviceRange(deviceLowInstance, deviceHighInstance);
        }

        public APDUUnconfirmedRangedRequest(UNCONFIRMED_SERVICE svc, 
			BACnetPacket pkt, uint deviceLowInstance, uint deviceHighInstance) : base(svc, pkt)
        {
            range = new BACnetDeviceRange(deviceLowInstance, deviceHighInstance);
        }

        /// <summary>
        /// Header must come first, since EncodeAPDUheader also encodes the NPCI ahead of the PDU
        /// type and service bytes.
        /// </summary>
        protected override byte? Encode2()
        {
            EncodeAPDUheader();

            if (range != null)
            {
                range.Encode(bbuf);
            }

            return null;
        }

        public BACnetDatatype GetBACnetApplicationData()
        {
            return range;
        }
    }

	/// <summary>
	/// Shared parent for unconfirmed requests; holds the service choice and provides header
	/// encoding and both factories.
	/// </summary>
	public abstract class APDUUnconfirmedServiceRequest : APDUUnconfirmedService
	{
        public APDUUnconfirmedServiceRequest(UNCONFIRMED_SERVICE svc,
			                                BACnetPacket parentPkt) : base(svc,parentPkt)
        {

        }

        /// <summary>
        /// Encode side.
        /// </summary>
        /// <param name="parentPkt"></param>
        public APDUUnconfirmedServiceRequest(BACnetPacket parentPkt, UNCONFIRMED_SERVICE svc):
            this(svc, parentPkt)
        {
            unconfirmedServiceChoice_local = svc;
        }

        /// <summary>
        /// Encode Side
        /// </summary>
        /// <param name="svc"></param>
        public APDUUnconfirmedServiceRequest(UNCONFIRMED_SERVICE svc):
	        base(svc)
        {
	        
        }

		/// <summary>
		/// Only Who-Is, Who-Has, I-Am and I-Have are built here; any other service is reported and
		/// yields null, so callers must check.
		/// </summary>
		public static APDUUnconfirmedServiceRequest Factory(BACnetOutPacket outPkt, UNCONFIRMED_SERVICE type)
		{

		switch (type)
        {
	        case UNCONFIRMED_SERVICE.WHO_IS:
	            return new APDUUnconfirmedServiceRequestWhoIs(outPkt);
						
            case UNCONFIRMED_SERVICE.WHO_HAS:
                return new APDUUnconfirmedServiceRequestWhoHas(outPkt);
					
            case UNCONFIRMED_SERVICE.I_AM:
                return new APDUUnconfirmedServiceRequestIAm(outPkt);
					
            case UNCONFIRMED_SERVICE.I_HAVE:
                return new APDUUnconfirmedServiceRequestIHave(outPkt);
        }

		Reports.MessageTodo("m1211");
            return null;
		}


		/// <summary>
		/// Writes, in order, the NPCI, one PDU-type byte and one service-choice byte.
		/// </summary>
		public override void EncodeAPDUheader()
		{
		    parentBACnetOutPacket.npci.Encode();
			

		    bbuf.AddByte((byte)((byte)pduType & 0xFF));

            // A forced UndefinedService error swaps the real service byte for 0x7E, which the
            // decode Factory then returns null for instead of throwing.
            if (checkForForcedError(BACnetOutPacket.FORCED_ERRORS.UndefinedService))
            {
                bbuf.AddByte(0x7E);  // leaving this one hard coded. It's the max for Unct Services.
            }
            else
		    {
		        if (this != null)
		        {
		            bbuf.AddByte((byte) unconfirmedServiceChoice_local);
		        }
		        else
		        {
		            throw new ProgrammingException("m1123");
                }
		    }
		}



		/// <summary>
        /// Decode Side....
		/// We need the Vendor ID that the unconfirmed request came from. This allows us to decode properly any private extensions in the I-Have message.                                                                                
		/// </summary>
		/// <param name="parentPkt"></param>
		/// <returns></returns>
		public new static APDUUnconfirmedServiceRequest Factory(BACnetInPacket parentPkt)
	    {
	        var buf = parentPkt.inbuf;

            // The first byte is the PDU-type byte; any bit set in its low nibble is a protocol
            // error and aborts decoding.
            int flag1 = (int)buf.GetByte();
			if ((flag1 & 0xF )!= 0)
			{
				Reports.MessageProtocol("m0130 this nibble should be zero for Unconfirmed services");
				throw new ProtocolException("m1212", buf);
			}


            // The service-choice byte is cast straight to the enum, so an unknown value falls
            // through to default.
            UNCONFIRMED_SERVICE type = (UNCONFIRMED_SERVICE)buf.GetByte();
			switch (type)
			{
			    case UNCONFIRMED_SERVICE.WHO_IS:
			        // No bytes after the service choice means an unbounded Who-Is; otherwise the
			        // low limit is tag 0.
			        if (buf.bbuflen > buf.ptr)
			        {
			            uint lowRange = buf.DecodeContextTagUInt(0);

			            // With fewer than 2 bytes left the high limit can't be there, so the
			            // packet is flagged as a decoding error and the request uses the low limit
			            // for both ends, e.g. low 5 gives range 5 to 5.
			            if (buf.remainingSpace < 2)
			            {
			                MetaComment.AddError(ref parentPkt.metaComments, "tpde00114 - Second field of Who-Is missing");
			                parentPkt.decodeStatus = BACnetInPacket.RESPONSE_STATUS.DecodingError;
			                return new APDUUnconfirmedServiceRequestWhoIs(parentPkt, lowRange, lowRange);
			            }

			            uint highRange = 0;

			            // A SilentProtocolException while reading tag 1 is handled like a missing
			            // high limit: the error is noted and a one-instance range is returned.
			            try
						{
							highRange = buf.DecodeContextTagUInt(1);
						}
						catch (SilentProtocolException)
			            {
				            MetaComment.AddError(ref parentPkt.metaComments, "tpde01054 - Test case error packet - ignore this.");
				            parentPkt.decodeStatus = BACnetInPacket.RESPONSE_STATUS.DecodingError;
				            return new APDUUnconfirmedServiceRequestWhoIs(parentPkt, lowRange, lowRange);
			            }

			            return new APDUUnconfirmedServiceRequestWhoIs(parentPkt, lowRange, highRange);
			        }
			        return new APDUUnconfirmedServiceRequestWhoIs(parentPkt);

			    case UNCONFIRMED_SERVICE.I_AM:
                    return new APDUUnconfirmedServiceRequestIAm(buf);


                    case UNCONFIRMED_SERVICE.I_HAVE:
                return new APDUUnconfirmedServiceRequestIHave(buf);

			    case UNCONFIRMED_SERVICE.WHO_HAS:
					return new APDUUnconfirmedServiceRequestWhoHas(buf);

			    // COV and event notifications take the whole packet rather than the buffer, since
			    // their constructors read from pkt.inbuf themselves.
			    case UNCONFIRMED_SERVICE.COV_NOTIFICATION:
                    return new APDUunconfirmedServiceRequestCOVnotification(parentPkt);


				case UNCONFIRMED_SERVICE.EVENT_NOTIFICATION:
                    return new APDUunconfirmedServiceRequestEventNotification(parentPkt);

			    case UNCONFIRMED_SERVICE.TIME_SYNCHRONIZATION:
				return new APDUUnconfirmedServiceRequestTimeSynch(buf);


				case UNCONFIRMED_SERVICE.PRIVATE_TRANSFER:
				    return new APDUUnconfirmedServiceRequestPrivateTransfer(buf);

			    case UNCONFIRMED_SERVICE.TEXT_MESSAGE:
				    return new APDUUnconfirmedServiceRequestTextMessage(buf);

			    // UTC time synchronization is only reported and gives null.
			    case UNCONFIRMED_SERVICE.UTC_TIME_SYNCHRONIZATION:
				    Reports.MessageTodo("m1004 - Do we want to implement this : " + type);
				    return null;

				default:
					// The 0x7E value written by the forced UndefinedService error gets a null
					// result; any other unlisted service throws a ProtocolException.
					if(type == (UNCONFIRMED_SERVICE)0x7E)
					{}
					else
						throw new ProtocolException("m0131"
		                               , ProtocolException.ExceptionType.Unexpected);
					break;
			}

			return null;
		}

		/* we don't provide one of these */
		public override string ToString()
		{
			// Concrete requests must override this; the base version throws.
			throw new ExceptionNeedsAnOverrideMethod("m1214",this);
		}

		/// <summary>
		/// For an unconfirmed request the exchange is the request itself, so this defers to the
		/// subclass's RequestAllocator.
		/// </summary>
		public override ExchangeType ExchangeAllocator()
		{
		return RequestAllocator();
		}

		public override void Respond()
		{
			// Subclasses must supply Respond; reaching this base version throws.
			throw new ExceptionNeedsAnOverrideMethod("m1216",this);
		}

	}
}
