/*
 * Decodes one event summary from a BuildBuffer in one constructor pass, reading context tags 0 to
 * 6 strictly in order but keeping only the object identifier, event state and acked transitions.
 */
using System;
using System.Linq;
using BaseLibrary;
namespace BACnetLibrary
{
    /// <summary>
    /// BACnetPDUEventSummary, to BACnet-Event-Summary from ReadEventInformation
    /// objectId Object Identifier( Device)
    /// Eventstate 1 Enumerated
    /// Ackedtransitions 2 BACnetTransitionBits
    /// Eventtimestamps 3 SEQUENCE of BACnetTimeStamp
    /// Notifypriority 4 Unsigned
    /// </summary>
    public class BACnetPDUEventSummary : BACnetDatatype
    {
        public BACnetDatatypeObjectIdentifier objectId;
        public BACnetTransitionBits ackedTransitions;
        public EVENT_STATE eventState;
        public BACnetPDUEventSummary(BuildBuffer bbuf)
        {
            objectId = new BACnetDatatypeObjectIdentifier(bbuf, 0);
            // The checked cast throws OverflowException if the decoded enumeration does not fit an
            // int.
            eventState = (EVENT_STATE)checked((int)bbuf.DecodeContextTagEnum(1));
            ackedTransitions = new BACnetTransitionBits(bbuf, 2);
            // The three timestamps are decoded only to step past them before the tag 3 closing
            // check.
            bbuf.AssertConstructedContextOpeningTag(3);
            BACnetTimeStampChoice.Factory(bbuf);
            BACnetTimeStampChoice.Factory(bbuf);
            BACnetTimeStampChoice.Factory(bbuf);
            bbuf.AssertConstructedContextClosingTag(3);
            // Tags 4 and 5, and tag 6's three unsigned values, are read and discarded to keep the
            // buffer aligned.
            var notify_prop = new BACnetPropertyNotifyType(bbuf,4);
            var event_prio = new BACnetTransitionBits(bbuf, 5);

            bbuf.AssertConstructedContextOpeningTag(6);
            bbuf.DecodeApplicationTagUInt();
            bbuf.DecodeApplicationTagUInt();
            bbuf.DecodeApplicationTagUInt();
            bbuf.AssertConstructedContextClosingTag(6);
        }
        public override string ToString()
        {
            return objectId.ToString() + " State:" + eventState.ToString();
        }
    }
}
