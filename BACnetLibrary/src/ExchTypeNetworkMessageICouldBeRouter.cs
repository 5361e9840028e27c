/*
 * Exchange type for I-Could-Be-Router-To-Network; constructing one always throws m1536 once the
 * base constructor has run.
 */
using BaseLibrary;

namespace BACnetLibrary
{
	public class ExchTypeNetworkMessageICouldBeRouter : ExchTypeNetworkMessageIAmRouter
	{
		public ExchTypeNetworkMessageICouldBeRouter(BACnetInPacket pkt) : base(pkt)
		{
			throw new ProgrammingException("m1536");
		}

		public override string ToString()
		{
			return "Network Message - I-Could-Be-Router-To-Network";
		}

	}
}
