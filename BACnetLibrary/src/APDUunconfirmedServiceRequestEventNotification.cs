/*
 * Represents an Unconfirmed Event-Notification request decoded from an incoming packet. All of its
 * content is parsed by EventParameters from the packet's buffer. The request is only received, and
 * Respond does nothing.
 */
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
	public class APDUunconfirmedServiceRequestEventNotification : APDUUnconfirmedServiceRequest
	{
		public EventParameters eParams;

		public APDUunconfirmedServiceRequestEventNotification(BACnetInPacket pkt)
			: base(pkt, UNCONFIRMED_SERVICE.EVENT_NOTIFICATION)
		{
			var buf = pkt.inbuf;


			eParams = new EventParameters(buf, this);

		}

		public override ReqType RequestAllocator()
		{
			// Request handling goes through the generic unconfirmed-request factory, not a type
			// specific to event notifications.
			return ReqTypeUnconfirmedRequest.Factory(parentBACnetInPacket);
		}

		public override string ToString()
		{
			return "Unconfirmed Event Notification / "
			                     + eParams.deviceID?.ToString() 
			                    + " "
			                    + objectID?.ToString()
			                    + " : "
			                    + eParams?.ToString();
		}


		// Not gonna ever have a respond method for this.
		// Really.


		public override void Respond()
		{
			return;
		}

		protected override byte? Encode2()
        {
            EncodeAPDUheader();
			
			Reports.MessageTodoBecauseSomeoneInTheFieldGotHere("m1499"); 
			{
				return null;
			}
			
		}
	}
}
