/*
 * Builds and parses ReinitializeDevice confirmed requests. Each request holds the reinitialize
 * state, which is warm start unless set otherwise, and encodes it with an optional password.
 */
using Reporters;
using BaseLibrary;
using static BaseLibrary.Extensions;

namespace BACnetLibrary
{
  public class APDUconfirmedServiceRequestReinitializeDevice : APDUconfirmedServiceRequest
  {
    public BACnetEnums.REINITIALIZED_STATE reInitState = BACnetEnums.REINITIALIZED_STATE.WARMSTART;

    public APDUconfirmedServiceRequestReinitializeDevice() :
      base(APDUConfirmedService.CONFIRMED_SERVICE.REINITIALIZE_DEVICE, MAX_APDU.UP_TO_1476)
    {
    }

    public APDUconfirmedServiceRequestReinitializeDevice(BACnetOutPacket pkt) :
      base(pkt, APDUConfirmedService.CONFIRMED_SERVICE.REINITIALIZE_DEVICE)
    {
    }

    public APDUconfirmedServiceRequestReinitializeDevice(BACnetInPacket pkt, ConfRequestHeader invokeID) :
      base(MessageTypeApp.PDU_TYPE.CONFIRMED_SERVICE_REQUEST, pkt, invokeID, APDUConfirmedService.CONFIRMED_SERVICE.REINITIALIZE_DEVICE)
    {
      // The state arrives as a context-tagged unsigned value and is cast straight to the enum, so
      // a number with no named member is kept as it is.
      reInitState = (BACnetEnums.REINITIALIZED_STATE) bbuf.DecodeContextTagUInt(0);
    }

    public override string ToString()
    {
      string s = string.Format("[{0}] Reinitialize Device State = {1}", confReqHeader.crHeaderInvokeID, reInitState);

      return s;
    }

    protected override byte? Encode2()
    {
      EncodeAPDUheader();

      // Tag 0 carries the state as an enumerated value; tag 1 is written only when a password is
      // set.
      bbuf.EncodeContextTagEnumerated(0, (int)reInitState);
      //reinit_state - enumerated,
      if (password!=null)
          bbuf.EncodeContextTag(1, password);
      return confReqHeader.crHeaderInvokeID;
    }

    /// <summary>
    /// Exchanges for this request are allocated by ResponseAllocator.
    /// </summary>
    public override ExchangeType ExchangeAllocator()
    {
      return ResponseAllocator();
    }
  } // End of class APDUconfirmedServiceRequestReinitializeDevice
} // End of namespace
