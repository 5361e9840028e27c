/*
 * A timeout outcome for a request; it is built without a packet.
 */
namespace BACnetLibrary
{
	public class ReqTypeTimeout : ReqTypeError
	{

		public ReqTypeTimeout() : base()
		{

		}

		public override string ToString()
		{
			return "Request Timeout";
		}
	}
}
