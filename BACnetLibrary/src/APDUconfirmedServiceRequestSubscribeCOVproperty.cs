/*
 * Handles a Subscribe-COV-Property request, either built from an object ID for sending or decoded
 * from an incoming packet. Decoding reads context tags 0 to 5 in order. Confirmed and lifetime are
 * optional but must come as a pair; a mismatch is recorded in metaComments, not thrown. Encode2
 * writes the same tags in the same order, skips absent optional ones and returns the invoke ID. A
 * request with no confirmed flag is shown as an unsubscribe.
 */
using BaseLibrary;

namespace BACnetLibrary {
  public class APDUconfirmedServiceRequestSubscribeCOVproperty : APDUconfirmedServiceRequest {
    public uint? lifeTime;
    public bool? confirmed;
    public BACnetPropertyReference propertyReference;
    public float? covIncrement;             // covIncrement *only* present when monitoring an Analog Object & subscribes to PresentValue

    /// <summary>
    /// ctor for sending (make up a dummy messge)
    /// </summary>
    public APDUconfirmedServiceRequestSubscribeCOVproperty(BACnetDatatypeObjectIdentifier oid) : base(APDUConfirmedService.CONFIRMED_SERVICE.SUBSCRIBE_COV_PROPERTY, MAX_APDU.UP_TO_1476) {
      objectID = oid;
      // Nothing more
    }

    /// <summary>
    /// ctor for decoding
    /// </summary>
    public APDUconfirmedServiceRequestSubscribeCOVproperty(BACnetOutPacket pkt) : base(pkt,APDUConfirmedService.CONFIRMED_SERVICE.SUBSCRIBE_COV_PROPERTY) {
    }

    /// <summary>
    /// ctor for incoming message
    /// </summary>
    public APDUconfirmedServiceRequestSubscribeCOVproperty(BACnetInPacket pkt, ConfRequestHeader invokeID) : base(MessageTypeApp.PDU_TYPE.CONFIRMED_SERVICE_REQUEST, pkt, invokeID, APDUConfirmedService.CONFIRMED_SERVICE.SUBSCRIBE_COV_PROPERTY) {
      pduType = MessageTypeApp.PDU_TYPE.CONFIRMED_SERVICE_REQUEST;
      // ctor

      processID = bbuf.DecodeContextTagUInt(0);
      objectID = new BACnetDatatypeObjectIdentifier(bbuf,1);
      // Passing true makes the tag optional; the HasValue checks below show that an absent tag
      // yields null.
      confirmed = bbuf.DecodeContextTagBool(2,true);
      lifeTime = bbuf.DecodeContextTagUInt(3,true);

      // Example: confirmed present with lifetime absent records the error, while both absent
      // passes.
      if ((lifeTime.HasValue && !confirmed.HasValue) || (!lifeTime.HasValue && confirmed.HasValue)) {
        MetaComment.AddError(ref metaComments,"tpde00875 - 'Lifetime' and 'Confirmed' fields must either both have values, or both not have values");
      }

      // The property reference is mandatory and bracketed by opening and closing tag 4.
      bbuf.AssertConstructedContextOpeningTag(4);
      propertyReference = new BACnetPropertyReference(bbuf);
      bbuf.AssertConstructedContextClosingTag(4);

      covIncrement = bbuf.DecodeContextTagFloat(5,true);
    }

    protected override byte? Encode2() {
      EncodeAPDUheader();

      // checked makes a process ID above int.MaxValue throw OverflowException instead of wrapping
      // to a negative value.
      bbuf.EncodeContextTag(0,checked((int)processID));
      objectID.EncodeContextTag(bbuf,1);
      if (confirmed.HasValue)
        bbuf.EncodeContextTag(2,confirmed.Value);
      if (lifeTime.HasValue)
        bbuf.EncodeContextTag(3,lifeTime.Value);
      bbuf.EncodeContextOpeningTag(4);
      propertyReference.Encode(bbuf);
      bbuf.EncodeContextClosingTag(4);
      if (covIncrement.HasValue)
        bbuf.EncodeContextTag(5,covIncrement.Value);

      return confReqHeader.crHeaderInvokeID;
    }

    public override string ToString() {
      string instructions = $"[{confReqHeader.crHeaderInvokeID}] ";
      // A missing confirmed flag is displayed as an unsubscribe, whatever the lifetime holds.
      if (!confirmed.HasValue)
        instructions += "Unsubscribe COV: " + this.objectID?.ToString() + " PID:" + this.processID.ToString();
      else
        instructions += "Subscribe COV: " + this.objectID?.ToString() + " PID:" + this.processID.ToString() + " Confirmed:" + confirmed.Value.ToString() + " Lifetime:" + lifeTime.ToString();

      return instructions;
    }
  }
}
