/*
 * Base for confirmed-service APDUs: holds the service choice and an invoke ID, and lets the
 * confirmed-request and complex-ACK subclasses keep their invoke ID in their own headers. Inbound
 * constructors take the packet and the decoded service and ID, while outbound ones need only the
 * PDU type or the service. Subclasses must supply ToString, since the one here throws.
 */
using BaseLibrary;

namespace BACnetLibrary
{
	public abstract class APDUConfirmedService : MessageTypeApp
	{
		/// <summary>
		/// Members carry the numeric service codes but are listed out of numeric order
		/// (GET_EVENT_INFORMATION = 29 sits among codes 0 to 4), so match on names or values, never
		/// on position.
		/// </summary>
		public enum CONFIRMED_SERVICE
		{
			ACKNOWLEDGE_ALARM = 0,
			COV_NOTIFICATION = 1,
			EVENT_NOTIFICATION = 2,
			GET_ALARM_SUMMARY = 3,
			GET_ENROLLMENT_SUMMARY = 4,
			GET_EVENT_INFORMATION = 29,
			SUBSCRIBE_COV = 5,
			SUBSCRIBE_COV_PROPERTY = 28,
			LIFE_SAFETY_OPERATION = 27,
			ATOMIC_READ_FILE = 6,
			ATOMIC_WRITE_FILE = 7,
			ADD_LIST_ELEMENT = 8,
			REMOVE_LIST_ELEMENT = 9,
			CREATE_OBJECT = 10,
			DELETE_OBJECT = 11,
			READ_PROPERTY = 12,
			READ_PROP_CONDITIONAL = 13,
			READ_PROP_MULTIPLE = 14,
			READ_RANGE = 26,
			WRITE_PROPERTY = 15,
			WRITE_PROP_MULTIPLE = 16,
			DEVICE_COMMUNICATION_CONTROL = 17,
			PRIVATE_TRANSFER = 18,
			TEXT_MESSAGE = 19,
			REINITIALIZE_DEVICE = 20,
			VT_OPEN = 21,
			VT_CLOSE = 22,
			VT_DATA = 23,
			AUTHENTICATE = 24,
			REQUEST_KEY = 25,
			SUBSCRIBE_COV_PROPERTY_MULTIPLE = 30,
			CONFIRMED_COV_NOTIFICATION_MULTIPLE = 31,
			UNDEFINED_CONFIRMED_SERVICE_FOR_BTC = 250,
		}

		public CONFIRMED_SERVICE confirmedServiceChoice_local;

		/// <summary>
		/// Holds the invoke ID for subclasses without a header of their own; the invokeID setter
		/// also keeps it in step for the others.
		/// </summary>
		internal byte simpleInvokeId;

		public byte invokeID
		{
			get
			{
				// A complex ACK or confirmed request reads its header first, so a value written
				// straight into that header wins over simpleInvokeId.
				if (this is APDUConfirmedServiceComplexAck)
					return ((APDUConfirmedServiceComplexAck) this).confComplexAckHeader.caHeaderInvokeID;

				if (this is APDUconfirmedServiceRequest)
					return ((APDUconfirmedServiceRequest) this).confReqHeader.crHeaderInvokeID;

				return this.simpleInvokeId;
			}
			set
			{
				// Each set writes the header when there is one and also writes simpleInvokeId, so
				// both copies agree afterwards.
				if (this is APDUConfirmedServiceComplexAck)
					((APDUConfirmedServiceComplexAck) this).confComplexAckHeader.caHeaderInvokeID = value;

				if (this is APDUconfirmedServiceRequest)
					((APDUconfirmedServiceRequest) this).confReqHeader.crHeaderInvokeID = value;


				this.simpleInvokeId = value;
			}
		}

		/// <summary>
		/// inbound
		/// </summary>
		public APDUConfirmedService(PDU_TYPE pduType,
									BACnetPacket pkt,
									byte invokeID,
									CONFIRMED_SERVICE confirmedService)  : base(pduType, pkt)
		{
			// Only simpleInvokeId is filled here, so for a request or complex ACK the getter still
			// returns the header's value, not this one.
			this.simpleInvokeId = invokeID;
			confirmedServiceChoice_local = confirmedService;
		}


		/// <summary>
		/// outbound
		/// </summary>
		/// <param name="pduType"></param>
		public APDUConfirmedService(PDU_TYPE pduType) : base(pduType)
		{
		}


		public APDUConfirmedService(PDU_TYPE pduType,
			                        BACnetPacket pkt) : base(pduType,pkt)
		{
		}

		/// <summary>
		/// outbound
		/// </summary>
		/// <param name="svc"></param>
		public APDUConfirmedService(CONFIRMED_SERVICE svc) : base(PDU_TYPE.CONFIRMED_SERVICE_REQUEST)
		{
			this.confirmedServiceChoice = svc;
		}

		public APDUConfirmedService(PDU_TYPE pduType,
		                            BACnetPacket pkt,
		                            CONFIRMED_SERVICE svc) : base(pduType, pkt)
		{
			// Links the packet back to this APDU; the other packet-taking constructors leave
			// messageAPDU as it was.
			pkt.messageAPDU = this;
			confirmedServiceChoice_local = svc;
		}

		public APDUConfirmedService(BACnetPacket packet, CONFIRMED_SERVICE svc)                            
		: base(PDU_TYPE.CONFIRMED_SERVICE_REQUEST, packet)
		{
			confirmedServiceChoice_local = svc;
		}


		public override string ToString()
		{
			// Every concrete subclass must override this, because reaching the base version raises
			// an exception.
			throw new ExceptionNeedsAnOverrideMethod("m1124", System.Reflection.MethodInfo.GetCurrentMethod(), this);
		}
	}
}
