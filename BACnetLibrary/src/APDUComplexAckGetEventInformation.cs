/*
 * Holds a decoded GetEventInformation complex ack: its list of event summaries and its more-events
 * flag. The constructor reads them from the buffer, Encode2 writes them back in the same order,
 * and ToString joins them into one line.
 */
using System.Collections.Generic;
using Reporters;
using BaseLibrary;


namespace BACnetLibrary
{
    public class APDUComplexAckGetEventInformation : APDUComplexAckIn
    {
        public bool moreEvents;
        public List<BACnetPDUEventSummary> eventSummaries = new List<BACnetPDUEventSummary>();

        public APDUComplexAckGetEventInformation(BACnetInPacket pkt, BuildBuffer bbuf) : base(pkt)
        {
            bbuf.AssertConstructedContextOpeningTag(0);
            // Summaries are read one after another until closing tag 0 comes next, so an empty
            // list between the tags gives no entries.
            while (!bbuf.CheckConstructedContextClosingTag(0))
            {
                eventSummaries.Add(new BACnetPDUEventSummary(bbuf));
            }
            bbuf.AssertConstructedContextClosingTag(0);
            moreEvents=bbuf.DecodeContextTagBool(1);
        }
        public override void Respond()
        {

        }

        protected override byte? Encode2()
        {
            confComplexAckHeader.Encode(bbuf);
            bbuf.AddByte((byte)confirmedServiceChoice_local);
            bbuf.EncodeContextOpeningTag(0);
            foreach(BACnetPDUEventSummary es in eventSummaries)
            {
                es.EncodeConstructedData(bbuf);
            }
            bbuf.EncodeContextClosingTag(0);
            bbuf.EncodeContextTag(1, moreEvents);
            return confComplexAckHeader.caHeaderInvokeID;
        }

        public override string ToString()
        {
            // With moreEvents false and two summaries, the result is "More:False" followed by each
            // summary's text, separated by spaces.
            string s = "More:" + moreEvents.ToString();
            foreach (BACnetPDUEventSummary es in eventSummaries)
            {
                s += " " + es.ToString();
            }
            return s;
        }
    }
}
