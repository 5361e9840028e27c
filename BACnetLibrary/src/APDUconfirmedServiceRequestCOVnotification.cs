/*
 * Represents a Confirmed COV Notification. The incoming constructor passes the packet to
 * CommonCOV, which holds the decoded notification data. Respond sends a Simple-ACK and then stores
 * the notified values through the manager. The parameterless constructor and Encode2 belong to the
 * sending side.
 */
using static BACnetLibrary.BACnetEnums;

namespace BACnetLibrary {
  public class APDUconfirmedServiceRequestCOVnotification : APDUconfirmedServiceRequest {
    public CommonCOV commonCOV;

    /// <summary>
    /// ctor - dummy for sending
    /// </summary>
    public APDUconfirmedServiceRequestCOVnotification() : base(APDUConfirmedService.CONFIRMED_SERVICE.COV_NOTIFICATION, MAX_APDU.UP_TO_1476) {
      // Nothing more
    }

    public APDUconfirmedServiceRequestCOVnotification(BACnetInPacket pkt, BuildBuffer bbuf, ConfRequestHeader invokeID) : base(MessageTypeApp.PDU_TYPE.CONFIRMED_SERVICE_REQUEST, pkt, invokeID, APDUConfirmedService.CONFIRMED_SERVICE.COV_NOTIFICATION) {
      // Only this constructor sets commonCOV; after the parameterless one it stays null, and
      // ToString then prints an empty tail.
      this.commonCOV = new CommonCOV(this,pkt);
    }

    public override string ToString() {
      return "COV Notification / " + (this.commonCOV != null ? this.commonCOV.ToString() : "");
    }

    public override void Respond() {
      // We are the client: acknowledge, or the device keeps repeating the notification
      new ReqTypeConfirmedRequest(parentBACnetInPacket).RespondSimpleAck();
      // Values are stored after the acknowledgment is sent, so the ack has already gone out if
      // storing throws.
      commonCOV.StoreValues(bacnetManager);
    }

    public override BACnetProperty GetBacnetProperty() {
      // No single property belongs to this service, so asking for one is treated as a programming
      // error.
      throw new BaseLibrary.ProgrammingException("m2071", null);
    }

    protected override byte? Encode2() {
      this.EncodeAPDUheader();

      bbuf.EncodeContextTag(0,0u);                                        // Subscriber process ID
      bbuf.EncodeContextTag(1,new BACnetDatatypeObjectIdentifier(OBJECT_TYPE.DEVICE,1));     // DeviceId
      bbuf.EncodeContextTag(2,new BACnetDatatypeObjectIdentifier(OBJECT_TYPE.ANALOG_INPUT,1));
      bbuf.EncodeContextTag(3,20);                                          // Time Remaining

      bbuf.EncodeContextOpeningTag(4);                                    // Property Values
      Reporters.Reports.MessagePanic("m2072 - todo");
      Reporters.Reports.MessagePanic("m2152 - todo");

      bbuf.EncodeContextClosingTag(4);

      // Returns the invoke ID from the confirmed-request header, not null as the unconfirmed
      // requests here do.
      return confReqHeader.crHeaderInvokeID;
    }
  }
}
