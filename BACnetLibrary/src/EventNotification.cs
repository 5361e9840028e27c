/*
 * Decodes and encodes BACnet confirmed event notification requests. EventParameters reads context
 * tags 0 to 12 one after another from a BuildBuffer. It keeps most fields itself but writes the
 * process ID and the initiating object ID into the parent message. Protocol violations are
 * recorded as meta comments on that parent instead of being thrown.
 * APDUconfirmedServiceEventNotification creates EventParameters when built from an incoming
 * packet, while its Encode2 writes a fixed sample notification rather than anything held in
 * eParams.
 */
using static BACnetLibrary.BACnetEnums;
using Reporters;
using System;

namespace BACnetLibrary {
  /// <summary>
  /// Event Parameter structure is used for: 
  /// 16208-7:2014 - p143 - Clause 13.3.2.1
  /// https://www.ashrae.org/File%20Library/docLib/StdsAdvCom/BACnet-Public-Review/2016/ANNEX-O_2016_06.pdf
  /// </summary>
  public class EventParameters {
    public BACnetDatatypeObjectIdentifier deviceID;
    public BACnetTimeStampChoice timestamp;
    public uint notificationClass;
    public uint priority;
    public BACnetPropertyEventType eventType;
    public BACnetDatatypeCharacterString messageText;
    public NOTIFY_TYPE notifyType;
    /// <summary>
    /// optional (unconfirmed) and required (confirmed)
    /// </summary>
    public bool? ackRequired;            // only if notifyType == NOTIFY_ALARM or NOTIFY_EVENT
    // ref https://www.ashrae.org/File%20Library/docLib/StdsAdvCom/BACnet-Public-Review/2016/ANNEX-O_2016_06.pdf
    // Issue with ack required and to- & from-state
    public BACnetPropertyEventState fromState;
    public BACnetPropertyEventState toState;
    public BACnetNotificationParameters eventValues;
    /// <summary>
    /// Back-reference through which decoding stores processID, objectID and error comments on the
    /// owning message.
    /// </summary>
    public MessageTypeApp parentMessage;

    /// <summary>
    /// Each decode call consumes bytes from bbuf, so the steps must stay in tag order from 0 to 12.
    /// </summary>
    internal EventParameters(BuildBuffer bbuf,MessageTypeApp parentMessage) {
      this.parentMessage = parentMessage;
      parentMessage.processID = bbuf.DecodeContextTagUInt(0);
      deviceID = new BACnetDatatypeObjectIdentifier(bbuf, 1);

      parentMessage.objectID = new BACnetDatatypeObjectIdentifier(bbuf, 2);

      // The timestamp is a constructed value and must sit between opening and closing tag 3.
      bbuf.AssertConstructedContextOpeningTag(3);
      timestamp = BACnetTimeStampChoice.Factory(bbuf);
      bbuf.AssertConstructedContextClosingTag(3);

      notificationClass = bbuf.DecodeContextTagUInt(4);
      Reports.MessageTodo("m0320 - the prioirity is _always_ 8 bits, do a check", ReleaseTarget.MEDTEST);
      // In BACnet tag encoding the low three bits of the tag byte hold the length. For example,
      // 0x59 gives 1 and passes, while 0x5A gives 2 and records an error, after which the priority
      // is decoded anyway.
      byte tag = bbuf.CheckByte;
      if ((tag & 0x07) != 1) {
        BaseLibrary.MetaComment.AddError(ref parentMessage.metaComments, "tpde00115 - Priority field has to be a UINT of length 1");
      }
      priority = bbuf.DecodeContextTagUInt(5);

      eventType = new BACnetPropertyEventType(bbuf, 6);

      // The message text is optional and may be null, which ToString formats as empty.
      messageText = BACnetDatatypeCharacterString.FactoryOptional(bbuf, 7);

      // Ack required conditional on notify type
      notifyType = (NOTIFY_TYPE)bbuf.DecodeContextTagEnum(8, false);
      // Tag 9 is required for ALARM and EVENT. For any other notify type it is read only if
      // present, and an error is recorded when it is.
      if (notifyType == NOTIFY_TYPE.ALARM || notifyType == NOTIFY_TYPE.EVENT) {
        ackRequired = bbuf.DecodeContextTagBool(9);
      }
      else {
        if (bbuf.CheckContext(9)) {
          // present, but shouldn't
          ackRequired = bbuf.DecodeContextTagBool(9, true); // read either way
          if (ackRequired.HasValue) {
            BaseLibrary.MetaComment.AddError(ref parentMessage.metaComments, "m1173 - AckRequired should only be present for NOTIFY_ALARM and NOTIFY_EVENT types");
          }
        }
      }

      // fromState is optional and may be null, so the check below tests for null before reading
      // its value.
      fromState = BACnetPropertyEventState.Factory(bbuf, 10, true);
      toState = new BACnetPropertyEventState(bbuf, 11);
      if (eventType.value == EVENT_TYPE.EXTENDED && fromState != null && fromState.enumeratedValue != EVENT_STATE.NORMAL) {
        BaseLibrary.MetaComment.AddError(ref parentMessage.metaComments, "m0345 - Extended Event type requires fromState and toState to be set to Normal");
      }

      // Event values are parsed only when opening tag 12 is present, otherwise eventValues stays
      // null. The Factory picks the parameter layout from the event type decoded at tag 6.
      if (bbuf.CheckConstructedContextOpeningTag(12)) {
        bbuf.AssertConstructedContextOpeningTag(12);
        eventValues = BACnetNotificationParameters.Factory(bbuf,eventType.value);
        bbuf.AssertConstructedContextClosingTag(12);
      }

    }
    public override string ToString() {
      string s = string.Format("{0}  [{1}]  {2}  [{3}]  Fm:{4}  To:{5}  Evnt:{6}",
        deviceID, timestamp, eventType, messageText, fromState, toState, eventValues);
      return s;
    }
  }

  public class APDUconfirmedServiceEventNotification : APDUconfirmedServiceRequest {
    public EventParameters eParams;

    /// <summary>
    /// ctor - create a dummy message for sending
    /// </summary>
    public APDUconfirmedServiceEventNotification() : base(APDUConfirmedService.CONFIRMED_SERVICE.EVENT_NOTIFICATION,MAX_APDU.UP_TO_1476) {
      // Nothing more
    }

    /// <summary>
    /// All of the service-specific decoding is delegated to EventParameters, which also fills this
    /// message's processID and objectID.
    /// </summary>
    public APDUconfirmedServiceEventNotification(BACnetInPacket pkt, ConfRequestHeader invokeID) : base(MessageTypeApp.PDU_TYPE.CONFIRMED_SERVICE_REQUEST, pkt, invokeID, APDUConfirmedService.CONFIRMED_SERVICE.EVENT_NOTIFICATION) {
      pduType = MessageTypeApp.PDU_TYPE.CONFIRMED_SERVICE_REQUEST;
      // ctor
      
      eParams = new EventParameters(bbuf,this);
    }

    protected override byte? Encode2() {
      // Header
      EncodeAPDUheader();

      // These are fixed sample values: process 0, device instance 1 and analog input instance 1.
      bbuf.EncodeContextTag(0, 0u);
      bbuf.EncodeContextTag(1, new BACnetDatatypeObjectIdentifier(OBJECT_TYPE.DEVICE, 1));
      bbuf.EncodeContextTag(2, new BACnetDatatypeObjectIdentifier(OBJECT_TYPE.ANALOG_INPUT, 1));

      // TimeStamp
      BACnetTimeStampDateTime time = new BACnetTimeStampDateTime(new BACnetDateTime(DateTime.Now));
      // The timestamp is the local time at the moment of encoding, so repeated encodes differ.
      time.EncodeContextTag(bbuf, 3);

      // Notification Class
      bbuf.EncodeContextTag(4, 0u);

      // Priority
      bbuf.EncodeContextTag(5, 1u);

      // Event Type
      bbuf.EncodeContextTagEnumerated(6, (int)EVENT_TYPE.CHANGE_OF_STATE);

      // Message Text
      new BACnetDatatypeCharacterString("EventDescription").EncodeContextTag(bbuf, 7);

      // Notify Type
      bbuf.EncodeContextTagEnumerated(8, (int)NOTIFY_TYPE.EVENT);

      // Ack Required
      // ack required optional only if type was event; required if alarm
      bbuf.EncodeContextTag(9, false);

      // From State
      bbuf.EncodeContextTagEnumerated(10, (int)EVENT_STATE.NORMAL);

      // To State
      bbuf.EncodeContextTagEnumerated(11, (int)EVENT_STATE.FAULT);

      // Event Values
      Reports.MessageTodo("m1060 - notification parameters - future", ReleaseTarget.NEW_FUNCTIONALITY);
      // No tag 12 is written, so the encoded message carries no event values.
      return confReqHeader.crHeaderInvokeID;
    }

    public override string ToString() {
      // On a message built for sending, eParams is null and the null-conditional calls print
      // nothing for it.
      return $"[{confReqHeader.crHeaderInvokeID}] "+"Confirmed Event Notification / " + this.objectID?.ToString() + " = " + this.eParams?.ToString();
    }

    /// <summary>
    /// Receiving this request triggers no reply from this class.
    /// </summary>
    public override void Respond() {
      // No response, we are a client
    }

  }

}
