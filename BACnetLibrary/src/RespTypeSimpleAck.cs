/*
 * Response for a simple acknowledgement, a write-type response whose text is a fixed label.
 */
using System.Xml.Serialization;

namespace BACnetLibrary
{
	public class RespTypeSimpleAck : RespTypeWrite
	{
		public RespTypeSimpleAck(BACnetInPacket pkt) : base (pkt) {}

		public override string ToString()
		{
			return "Simple-ACK";
		}
	}

}
