/*
 * Represents a BACnet SubscribeCOV confirmed request, either built from an object identifier for
 * sending or decoded from an incoming packet. Decoding reads context tags 0 to 3 in order: process
 * ID, object identifier, the confirmed flag and the lifetime, the last two being optional. Encode2
 * writes the header and then the same tags in the same order, leaving out any optional field that
 * is unset, and returns the invoke ID. ToString treats an absent confirmed flag as an unsubscribe.
 */
namespace BACnetLibrary {
  public class APDUconfirmedServiceRequestSubscribeCOV : APDUconfirmedServiceRequest {
    public uint? lifeTime;
    public bool? confirmed;

    /// <summary>
    /// ctor for sending (make up a dummy messge)
    /// </summary>
    public APDUconfirmedServiceRequestSubscribeCOV(BACnetDatatypeObjectIdentifier oid) : base(APDUConfirmedService.CONFIRMED_SERVICE.SUBSCRIBE_COV, MAX_APDU.UP_TO_1476) {
      objectID = oid;
      // Nothing more
    }

    /// <summary>
    /// ctor for decoding
    /// </summary>
    public APDUconfirmedServiceRequestSubscribeCOV(BACnetOutPacket pkt) : base(pkt,APDUConfirmedService.CONFIRMED_SERVICE.SUBSCRIBE_COV) {

    }

    /// <summary>
    /// ctor for incoming message
    /// </summary>
    public APDUconfirmedServiceRequestSubscribeCOV(BACnetInPacket pkt, ConfRequestHeader invokeID) : base(MessageTypeApp.PDU_TYPE.CONFIRMED_SERVICE_REQUEST, pkt, invokeID, APDUConfirmedService.CONFIRMED_SERVICE.SUBSCRIBE_COV) {
      pduType = MessageTypeApp.PDU_TYPE.CONFIRMED_SERVICE_REQUEST;
      // ctor

      processID = bbuf.DecodeContextTagUInt(0);
      objectID = new BACnetDatatypeObjectIdentifier(bbuf,1);
      // Tags 2 and 3 are read as optional, so either field stays null when its tag is absent.
      confirmed = bbuf.DecodeContextTagBool(2,true);
      lifeTime = bbuf.DecodeContextTagUInt(3,true);

      // If only one of the two optional fields is present, for example confirmed set but lifetime
      // null, an error is recorded as a meta comment and decoding still completes.
      if ((lifeTime.HasValue && !confirmed.HasValue) || (!lifeTime.HasValue && confirmed.HasValue)) {
        BaseLibrary.MetaComment.AddError(ref metaComments,"tpde01674 - 'Lifetime' and 'Confirmed' fields must either both have values, or both not have values");
      }
    }

    protected override byte? Encode2() {
      EncodeAPDUheader();

      // The checked cast throws OverflowException rather than wrapping if processID does not fit
      // in an int.
      bbuf.EncodeContextTag(0,checked((int)processID));
      objectID.EncodeContextTag(bbuf,1);
      // The sending constructor sets neither optional field, so its message encodes only tags 0
      // and 1.
      if (confirmed.HasValue)
        bbuf.EncodeContextTag(2,confirmed.Value);
      if (lifeTime.HasValue)
        bbuf.EncodeContextTag(3,lifeTime.Value);

      return confReqHeader.crHeaderInvokeID;
    }

    public override string ToString() {
      string instructions = $"[{confReqHeader.crHeaderInvokeID}] ";
      
      // Only the confirmed flag decides the wording; a null lifetime prints as an empty string.
      if (!confirmed.HasValue)
        instructions += "Unsubscribe COV: " + this.objectID?.ToString() + " PID:" + this.processID.ToString();
      else
        instructions += "Subscribe COV: " + this.objectID?.ToString() + " PID:" + this.processID.ToString() + " Confirmed:" + confirmed.Value.ToString() + " Lifetime:" + lifeTime.ToString();

      return instructions;
    }
  }
}
