using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
	public abstract class ReqType : ExchangeType
    {
        public virtual BACnetProperty GetProperty()
        {
            throw new ExceptionNeedsAnOverrideMethod("m1139", System.Reflection.MethodBase.GetCurrentMethod(), this);
        }

        public ReqType() : base()
        {
        }

        // The Request constructor will be given a 'pkt' that represents a packet
        // already interpreted as an APDU
        public ReqType(BACnetInPacket pkt) :this()
        {
            bacnetInPacket = pkt;
        }

    }

    public abstract class ReqTypeError : ReqType 
    {
        protected ReqTypeError() : base()
        {
        }

    }
}
