/*
 * Wraps an incoming What-Is-Network-Number request; it keeps only what the base class holds and
 * formats as a fixed label.
 */
using BaseLibrary;

namespace BACnetLibrary
{
	/// <summary>
	/// Network Message - What is Network Number
	/// </summary>
	public class ReqTypeNetworkMessageWhatIsNetworkNumber : ReqTypeNetworkMessage
	{
        // It's not clear to me what 'settable' property we should have here
		public ReqTypeNetworkMessageWhatIsNetworkNumber(BACnetInPacket pkt) : base(pkt) { }

		public override string ToString()
		{
			return "What-Is-Network-Number";
		}
    }
}
