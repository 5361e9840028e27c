/*
 * Base class for the typed responses that wrap an incoming packet once a request has done its
 * work. Its virtual accessors and checks supply defaults for subclasses to replace. Value getters
 * throw. Error and reject checks that take a message return false and describe what arrived. The
 * reject and abort checks without a message throw. Several defaults call ToString, which itself
 * throws until a subclass overrides it.
 */
using System;
using System.Xml.Serialization;
using BaseLibrary;
using System.Collections.Generic;


namespace BACnetLibrary
{
	/// <summary>
	/// Defines the interface 'RespType' each request has done it's work
	/// we eventually adorn with one of these objects to make the layer of code
	///>  interpreting the response thus in XML you have--RespTypeConfirmedPrivateTransfer
	/// We'll post using simple pattern matching on class names:
	/// automatically doing '--' to '>' replacements
	/// </summary>
	public abstract class RespType : ExchangeType
	{
		protected RespType() : base() {}

		public RespType(BACnetInPacket pkt) : base(pkt) {}

		public virtual BACnetDatatypeBoolean GetBACnetDatatypeBoolean()
		{
			throw new ProgrammingException("tpde00345 - Trying to get a boolean type from the incorrect response type");
		}

		public virtual BACnetDatatypeEnumerated GetBACnetDatatypeEnumerated()
		{
			throw new ProgrammingException("tpde00346 - Trying to get Enumerated type from the incorrect response type");
		}

		public virtual BACnetDatatypeCharacterString GetBACnetDatatypeString()
		{
			throw new ProgrammingException("tpde00347 - Trying to get ApplicationDatatype type from the incorrect response type");
		}

		// Get returned BACnetProperty (i.e. excluding the return type header)
		public virtual BACnetProperty GetBACnetProperty()
		{
					throw new ProgrammingException("m0513 - Trying to get BACnetProperty incorrect response type");
		}


		/// <summary>
		/// This iterator function iterates over all property results within all ReadAccessPropertyResults within all readAccessResults and returns them as an IEnumerable.
		/// It returns a list of ReadAccessPropertyResults.
		///				If you want to read the properties into your C# Arrays, loop over this method and populate your individual arrays using the datatype specified.
		/// </summary>
		/// <returns><c>IEnumerable<ReadAccessPropertyResult></c>.</returns>
		public IEnumerable<ReadAccessPropertyResult> GetReadAccessResponsePropertyItems()
		{
			// This is an iterator, so nothing runs until enumeration begins. The APDU must then be
			// an APDUComplexAckIn, because cack is used without a check. Results come out
			// flattened, with each ReadAccessResult's list in order.
			APDUComplexAckIn cack = bacnetInPacket.messageAPDU as APDUComplexAckIn;

			foreach (ReadAccessResult rar in cack.readAccessResultsList.results) {
				foreach(ReadAccessPropertyResult rapr in rar.listOfResults) {
					yield return rapr;
				}
			}
		}


		public virtual BACnetDatatype bacnetData
		{
			get
			{
				// Unlike the getters above, this does not throw; it returns a string datatype that
				// names the concrete type.
				return new BACnetDatatypeCharacterString("m0265 - Field not defined for: " + GetType()?.ToString());
			}
		}

		public override string ToString()
		{
            throw new ExceptionNeedsAnOverrideMethod("m0349", System.Reflection.MethodBase.GetCurrentMethod(), this);
		}

		/// <summary>
		/// Declared virtual, not override, so it starts a new slot: this body runs only for calls
		/// made through RespType or a subclass, while calls through an ExchangeType reference reach
		/// ExchangeType.ToInt.
		/// </summary>
		public virtual int ToInt(int? index = null)
		{
			return bacnetInPacket.messageAPDU.ToInt(index);
		}

		public virtual bool CheckErrorPDU(MessageTypeApp.ERROR_CLASS errorClass, MessageTypeApp.ERROR_CODE errorCode)
		{
			// Every Response pkt that is processed by Exchanges should override this method.
			// Response types that are errors are typically good droppers (RespTypeErrorFooBarBaz : RespTypeError)
			return false;
		}

		public virtual bool CheckErrorPDU(MessageTypeApp.ERROR_CLASS errorClass, MessageTypeApp.ERROR_CODE errorCode, out string msg)
		{
			// Every Response pkt that is processed by Exchanges should override this method.
			// Response types that are errors are typically good droppers (RespTypeErrorFooBarBaz : RespTypeError)

			msg = "Expected: Error Class [" + BACnetEnums.EnumToDescription(errorClass) +
				"], Error Code [" + BACnetEnums.EnumToDescription(errorCode) + "]  " + Environment.NewLine +
				"Received: [" + this?.ToString() + "]";
			// The message is built even though the result is false, so callers can show it. It
			// calls ToString, which throws in any subclass that does not override it.
			return false;
		}

		// Unlike CheckErrorPDU above this method does not generate a message. Useful for checking equality.
		public virtual bool IsErrorPDUthatEquals(MessageTypeApp.ERROR_CLASS errorClass, MessageTypeApp.ERROR_CODE errorCode)
		{
			// Every Response pkt that is processed by Exchanges should override this method.
			// Response types that are errors are typically good droppers (RespTypeErrorFooBarBaz : RespTypeError)
			return false;
		}

		public virtual bool CheckRejectReason(APDURejectPDU.REJECT_REASON reason, out string msg)
		{
			// Every Response pkt that is processed by Exchanges should override this method.
			// Response types that are errors are typically good droppers (RespTypeErrorFooBarBaz : RespTypeError)
			msg = "Expected a Reject PDU, but received: " + this.ToString();
			return false;
		}

		/// <summary>
		/// Unlike the overload with a message, this one throws instead of returning false.
		/// </summary>
		public virtual bool CheckRejectReason(APDURejectPDU.REJECT_REASON reason)
		{
			// Every Response pkt that is processed by Exchanges should override this method.
			// Response types that are errors are typically good droppers (RespTypeErrorFooBarBaz : RespTypeError)
			throw new ProgrammingException("m2346 - You are trying to call CheckErrorPDU on the wrong type of response. Response type should be RespTypeRejectPDU, but is " + this.ToString());
		}

		// Checks valid abort reasons.
		public virtual bool CheckAbortReason(List<MessageTypeApp.ABORT_REASON> acceptableAbortReasons)
		{
			throw new ProgrammingException("m0550 - You are trying to call CheckAbortReason on the wrong type of response. Response type should be RespTypeAbortPDU, but is " + this.ToString());
		}

		// Not what you think it is
		public RespType CheckType(Type t)
		{
			// Compares exact runtime types: a RespTypeSimpleAck asked for typeof(RespTypeWrite)
			// returns null, not itself.
			if (GetType() == t)
				return this;
			else
				return null;
		}
	}
}
