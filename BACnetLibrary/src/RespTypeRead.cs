/*
 * Wraps a read response or read request packet and exposes the property it carries. The property
 * lives on the packet itself, so propertyRead and the packet's other users read and write the same
 * value.
 */
using System.Xml.Serialization;
using BaseLibrary;
using Reporters;
using System.Net.NetworkInformation;



namespace BACnetLibrary
{
	public class RespTypeRead : RespType
	{
		public BACnetProperty propertyRead
		{
			get
			{
				return bacnetInPacket.bacnetProperty;
			}
			set
			{
				bacnetInPacket.bacnetProperty = value;
			}
		}

		public ListReadAccessResultList readAccessResult
		{
			get
			{
				return bacnetInPacket.GetReadAccessResultList();
			}
		}

		public override BACnetDatatype GetBACnetDatatype()
		{
			// Both checks must pass before the value is taken from the acknowledgement's returned
			// property, not from propertyRead.
			if (propertyRead == null) throw new ProgrammingException("tpde00348 - propertyRead is null");
			if (!(bacnetInPacket.messageAPDU is APDUConfirmedServiceComplexAck)) throw new ProgrammingException("m0754");

			return (bacnetInPacket.messageAPDU as APDUComplexAckIn).returnedBacnetProperty.GetBACnetApplicationData();
		}

		public override BACnetDatatypeBoolean GetBACnetDatatypeBoolean()
		{
			// Returns null when the value belongs to another datatype; the two getters below
			// behave the same way.
			return GetBACnetDatatype() as BACnetDatatypeBoolean;
		}

		public override BACnetDatatypeEnumerated GetBACnetDatatypeEnumerated()
		{
			return GetBACnetDatatype() as BACnetDatatypeEnumerated;
		}

		public override BACnetDatatypeCharacterString GetBACnetDatatypeString()
		{
			return GetBACnetDatatype() as BACnetDatatypeCharacterString;
		}

		public override BACnetProperty GetBACnetProperty()
		{
			return propertyRead;
		}

		public RespTypeRead(BACnetInPacket pkt) : base(pkt)
		{
			if (pkt.messageAPDU == null)
				throw new ProgrammingException("m1223");

			// This code handles the SAMPLE case we have not setup a propertyRead
			// Some of these SAMPLE messages have SAMPLE responses and SAMPLE propertyReads 

			// REQ
			if (pkt.messageAPDU is APDUconfirmedServiceRequest)
			{
			}
			// INDICATION (new-styles)
			else if (pkt.messageAPDU is APDUUnconfirmedServiceRequest)
			{
				return;
			}
			// RESPONSE
			else if (pkt.messageAPDU is APDUComplexAckIn)
			{
				// Requests and unconfirmed requests set no property here; only a complex
				// acknowledgement does, and any other APDU type throws m1224.
				propertyRead = pkt.bacnetProperty;
			}
			else
				throw new ProgrammingException("m1224", pkt.inbuf);
		}

		public override int ToInt(int? index = null)
		{
			if (propertyRead != null)
			{
				return propertyRead.ToInt();
			}
			else
			{
				Reports.MessageTodo("m0514 - Missing propertyRead in " + this.GetType().ToString());
				// Without a property, a report is made and 0 is returned instead of throwing.
				return 0;
			}
		}

		public override string ToString()
		{
			if (propertyRead != null)
			{
				return propertyRead.ToString();
			}
			else
				if (bacnetInPacket != null)
				return bacnetInPacket.ToString() + " ";
			else
				return "m0373 - Unable to resolve ToString()";
		}
	}
}
