using BaseLibrary;
using Reporters;
using static BACnetLibrary.BACnetEnums;

namespace BACnetLibrary
{
    public class APDUUnconfirmedServiceRequestTimeSynch : APDUUnconfirmedServiceRequest
    {
        public BACnetDate date;
        public BACnetTime time;


        public APDUUnconfirmedServiceRequestTimeSynch()
            : base(UNCONFIRMED_SERVICE.TIME_SYNCHRONIZATION)
        {
        }

        // Encode side
        /// <summary>
        /// when we get one of these to encode, this is the constructor.
        /// </summary>
        public APDUUnconfirmedServiceRequestTimeSynch(BACnetInPacket pkt)
            :
            base(pkt, UNCONFIRMED_SERVICE.TIME_SYNCHRONIZATION)
        {
        }


        /// <summary>
        /// Decode side. When we get a time-synchronization in a BACnetPacket, this is the constructor we call to decode it.
        /// </summary>
        public APDUUnconfirmedServiceRequestTimeSynch(BuildBuffer inbuf) :
            base(UNCONFIRMED_SERVICE.TIME_SYNCHRONIZATION)
        {
            unconfirmedServiceChoice_local = UNCONFIRMED_SERVICE.TIME_SYNCHRONIZATION;

            date = new BACnetDate(inbuf);
            time = new BACnetTime(inbuf);
        }

        /// <summary>
        /// Encode side - create message.
        /// </summary>
        /// <returns></returns>
        protected override byte? Encode2()
        {
            EncodeAPDUheader();

            date.EncodeConstructedData(bbuf);
            time.EncodeConstructedData(bbuf);

            return null;
        }

        public override void Respond()
        {
            return;
        }

        public override string ToString()
        {
            return "Time-Synch: " + date?.ToString() + " " + time?.ToString();
        }

        public override ReqType RequestAllocator()
        {
            return new ReqTypeTimeSynch(parentBACnetInPacket);
        }
    }
}
