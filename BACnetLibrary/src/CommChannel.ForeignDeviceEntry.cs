using System;

using Reporters;

using BaseLibrary; // MyTimer
using System.Xml.Serialization;

namespace BACnetLibrary
{
    // RFC 17.5.3  Foreign Device Entry
    public class ForeignDeviceEntry
    {
        uint secondsToLive;
        public myIPEndPoint remoteIPEndPoint;
        public myIPEndPoint localIPEndPoint;
        public DateTime timeOfRegistration;
        public CommChannelBACnetBBMD commChan;

        public ForeignDeviceEntry(CommChannelBACnetBBMD commchan, myIPEndPoint localIPEP, myIPEndPoint remoteIPEP, uint ttl)
        {
            this.localIPEndPoint = localIPEP;
            this.remoteIPEndPoint = remoteIPEP;
            secondsToLive = ttl;
            timeOfRegistration = DateTime.UtcNow;
            commChan = commchan;
        }

        public override string ToString()
        {
            return string.Format("FDE: {0}", remoteIPEndPoint);
        }

        // 17.5.4  Expiration
        // The BBMD shall start a timer on receipt of each Register-Foreign-Device message. A BBMD shall eliminate the
        // FDT entry associated with an entry in its Foreign Device Table when the time-to-live minus the grace period
        // has expired. An FDT entry is defined as expired when secondsToLive plus 30 seconds is less than the interval
        // since timeOfRegistration.
        public bool timeExpired()
        {
            if (timeOfRegistration.AddSeconds(secondsToLive + 30).CompareTo(DateTime.UtcNow) > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        internal void SendBVLCResult(BVLC_RESULT resultCode,  myIPEndPoint destIPEP)
        {
            BVLCoutPacket packet = new BVLCoutPacket(commChan, resultCode);
            packet.Encode(false);
            commChan.OurSendTo(packet.bbuf, destIPEP, null);
        }



    }
}
