/*
 * A generic incoming network-layer message with no handling of its own: Respond only reports a
 * to-do, while Encode2 and ToString always throw.
 */
namespace BACnetLibrary
{
	public class NetworkMessageIn : MessageTypeNet
	{
		public NetworkMessageIn(BACnetInPacket pkt, NETWORK_MESSAGE_TYPE netMsgFunc) : base(pkt, netMsgFunc)
		{
		}
		public override void Respond()
		{
			Reporters.Reports.MessageTodo("m1294");
		}
		protected override byte? Encode2 ()
		{
			throw new BaseLibrary.ProgrammingException("m1546");
		}
		public override string ToString()
		{
	        throw new BaseLibrary.ExceptionNeedsAnOverrideMethod("m1562", this);
		}
	}
}
