using System;
using System.Linq;

using Reporters;
using BaseLibrary;
using static BaseLibrary.Extensions;

namespace BACnetLibrary
{
  public class APDUconfirmedServiceRequestAcknowledgeAlarm : APDUconfirmedServiceRequest
  {
    public BACnetTimeStampChoice timestamp;
    public EVENT_STATE eventStateAcknowledged;
    public BACnetDatatypeCharacterString source;
    public BACnetTimeStampChoice timeOfAck;

		/// <param name="pkt"></param>
		public APDUconfirmedServiceRequestAcknowledgeAlarm(BACnetOutPacket pkt) :
      base(pkt, APDUConfirmedService.CONFIRMED_SERVICE.ACKNOWLEDGE_ALARM)
    {
      timestamp = new BACnetTimeStampTime(DateTime.Now);
    }

    public APDUconfirmedServiceRequestAcknowledgeAlarm(BACnetInPacket pkt, BuildBuffer bbuf, ConfRequestHeader invokeID)
        : base(MessageTypeApp.PDU_TYPE.CONFIRMED_SERVICE_REQUEST, pkt, invokeID, APDUConfirmedService.CONFIRMED_SERVICE.ACKNOWLEDGE_ALARM)
    {
      processID = bbuf.DecodeContextTagUInt(0);
      objectID = new BACnetDatatypeObjectIdentifier(bbuf, 1);
      eventStateAcknowledged = (EVENT_STATE) bbuf.DecodeContextTagEnum(2, false);
      // Time of event
      bbuf.AssertConstructedContextOpeningTag(3);
      timestamp = BACnetTimeStampChoice.Factory(bbuf);
      bbuf.AssertConstructedContextClosingTag(3);
      // Acknowledgement source free text
      source = new BACnetDatatypeCharacterString(bbuf, 4);
      // Time of Acknowledgement
      bbuf.AssertConstructedContextOpeningTag(5);
      timeOfAck = BACnetTimeStampChoice.Factory(bbuf);
      bbuf.AssertConstructedContextClosingTag(5);
    }

		/// <summary>
		/// Construct acknowledgement (Normal event is from the normal event perspective. Always use for normal, and event for NO Event.)
		/// </summary>
		/// <param name="pkt"></param>
		/// <param name="eventObj">Event initiating object, not Event_Enrollment object</param>
		/// <param name="processId">The processId of the Event initiating device</param>
		/// <param name="eventStateAcknowledged">What evet state is being acknowledged</param>
    /// <param name="originalTimestamp">The original event time</param>
		public APDUconfirmedServiceRequestAcknowledgeAlarm(BACnetOutPacket pkt, BACnetDatatypeObjectIdentifier eventObj, uint processId,
            EVENT_STATE eventStateAcknowledged, BACnetTimeStampChoice originalTimestamp) :
      base(pkt, APDUConfirmedService.CONFIRMED_SERVICE.ACKNOWLEDGE_ALARM)
    {
			this.objectID = eventObj;
      timestamp = originalTimestamp;
      this.processID = processId;
      this.eventStateAcknowledged = eventStateAcknowledged;
    }

    public override string ToString()
    {
      return string.Format("Acknowledge Alarm {0} Process:{1} {2} EvtTime:{3} src:[{4}] AckTime:{5}", objectID, processID, eventStateAcknowledged, timestamp, source, timeOfAck);
    }

    protected override byte? Encode2()
    {
      EncodeAPDUheader();

      Reports.MessageTodo("m0136 - Build a real message, not a dummy message", ReleaseTarget.JUST_SHIP_IT);

      bbuf.EncodeContextTag(0, processID);

      objectID.EncodeContextTag(bbuf, 1);

      bbuf.EncodeContextTagEnumerated(2, (int)eventStateAcknowledged);

      timestamp.EncodeContextTag(bbuf, 3);

      bbuf.EncodeContextTag(4, "BTS");   // Bacnet Test Suite

      BACnetTimeStampTime sts = new BACnetTimeStampTime(System.DateTime.Now);
      sts.EncodeContextTag(bbuf, 5);

      return confReqHeader.crHeaderInvokeID;
    }
  } // End of class APDUconfirmedServiceRequestAcknowledgeAlarm
} // End of namespace
