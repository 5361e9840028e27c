using static BACnetLibrary.BACnetEnums;

namespace BACnetLibrary {
  public class APDUconfirmedServiceGetEnrollmentSummary : APDUconfirmedServiceRequest {
    /// <summary>
    /// ctor - dummy message for sending
    /// </summary>
    public APDUconfirmedServiceGetEnrollmentSummary() : base(APDUConfirmedService.CONFIRMED_SERVICE.GET_ENROLLMENT_SUMMARY,MAX_APDU.UP_TO_1476) {
      // Nothing more
    }

    /// <summary>
    /// ctor - for decoding
    /// </summary>
    public APDUconfirmedServiceGetEnrollmentSummary(BACnetOutPacket pkt) : base(pkt,APDUConfirmedService.CONFIRMED_SERVICE.GET_ENROLLMENT_SUMMARY) {
      // Nothing more
    }
    protected override byte? Encode2() {
      EncodeAPDUheader();

      bbuf.EncodeContextTagEnumerated(0, 0);                    // Enumerated value

      return confReqHeader.crHeaderInvokeID;
    }
    public override string ToString() {
      return "GetEnrollmentSummary";
    }
  }

  public class APDUconfirmedServiceGetEventInformation : APDUconfirmedServiceRequest {
    /// <summary>
    /// Could be null. Represents the last objectId retrieved - device will return objects "above" this one.
    /// </summary>
    private BACnetDatatypeObjectIdentifier lastObjectID;

    /// <summary>
    /// ctor
    /// </summary>
    public APDUconfirmedServiceGetEventInformation(BACnetDatatypeObjectIdentifier lastObjectID = null,MAX_APDU maxAPDU = MAX_APDU.UP_TO_1476) : base(APDUConfirmedService.CONFIRMED_SERVICE.GET_EVENT_INFORMATION,maxAPDU) {
      this.lastObjectID = lastObjectID;
    }

    /// <summary>
    /// ctor - for decoding
    /// </summary>
    public APDUconfirmedServiceGetEventInformation(BACnetOutPacket pkt) : base(pkt,APDUConfirmedService.CONFIRMED_SERVICE.GET_EVENT_INFORMATION) {
      // Nothing more
    }

    /// <summary>
    /// ctor - incoming message
    /// </summary>
    public APDUconfirmedServiceGetEventInformation(BACnetInPacket pkt, ConfRequestHeader invokeID) : base(MessageTypeApp.PDU_TYPE.CONFIRMED_SERVICE_REQUEST, pkt, invokeID,APDUConfirmedService.CONFIRMED_SERVICE.GET_EVENT_INFORMATION) {
      while (bbuf.remainingSpace > 0) {
        lastObjectID = new BACnetDatatypeObjectIdentifier(bbuf,0);
      }
    }

    // ctor - incoming message
    public APDUconfirmedServiceGetEventInformation(BACnetInPacket pkt, BuildBuffer bbuf, ConfRequestHeader invokeID) : base(MessageTypeApp.PDU_TYPE.CONFIRMED_SERVICE_REQUEST, pkt, invokeID, APDUConfirmedService.CONFIRMED_SERVICE.GET_EVENT_INFORMATION) {
      while (bbuf.remainingSpace > 0) {
        lastObjectID = new BACnetDatatypeObjectIdentifier(bbuf,0);
      }
    }
    protected override byte? Encode2() {
      this.EncodeAPDUheader();

      if (lastObjectID != null)
        bbuf.EncodeContextTag(0,lastObjectID);

      return confReqHeader.crHeaderInvokeID;
    }
    public override string ToString() {
      string s = confReqHeader.ToString();
      s += ", GetEventInformation";

      if (lastObjectID != null)
        s += ", LastObjectId=" + lastObjectID?.ToString();

      return s;
    }
  }

  public class APDUconfirmedServiceGetAlarmSummary : APDUconfirmedServiceRequest {
    /// <summary>
    /// ctor - no parameters, dummy message for sending
    /// </summary>
    public APDUconfirmedServiceGetAlarmSummary() : base(APDUConfirmedService.CONFIRMED_SERVICE.GET_ALARM_SUMMARY,MAX_APDU.UP_TO_1476) {
      // Nothing more
    }

    /// <summary>
    /// ctor - for decoding
    /// </summary>
    public APDUconfirmedServiceGetAlarmSummary(BACnetOutPacket pkt) : base(pkt,APDUConfirmedService.CONFIRMED_SERVICE.GET_ALARM_SUMMARY) {
      // Nothing more
    }

    protected override byte? Encode2() {
      EncodeAPDUheader();
      
      // No parameters
      return confReqHeader.crHeaderInvokeID;
    }

    public override string ToString() {
      return "GetAlarmSummary";
    }

    public override void Respond() {
      // Nothing to do
    }
  }
}
