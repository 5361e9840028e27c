/*
 * Builds and parses DeviceCommunicationControl confirmed requests, which carry an optional
 * duration in minutes, the enable/disable choice and an optional password. Outgoing requests take
 * these values in a constructor, and Encode2 writes them as context tags 0, 1 and 2, leaving out
 * the optional ones that are unset. The incoming constructor reads the same tags in the same order
 * and throws on a password longer than 20 characters. ToString lists whichever fields are set.
 */
using Reporters;
using BaseLibrary;
using static BaseLibrary.Extensions;

namespace BACnetLibrary
{
  /// <summary>
  ///  Table 16-11, page 581
  /// </summary>
  public class APDUconfirmedServiceRequestDeviceCommunicationControl : APDUconfirmedServiceRequest
  {
    /// <summary>
    /// Set only by the constructors; encoded as context tag 1 and shown by its description text in
    /// ToString.
    /// </summary>
    private BACnetEnums.COMMUNICATION_ENABLE_DISABLE enableDisable;

    // APDU fields
    /// <summary>
    /// 0 => 65535 (minutes)
    /// </summary>
    public ushort? timeDuration;     // Not valid for send_initiate

    /// <summary>
    /// The int duration is cast to ushort with no range check, so in the default unchecked context
    /// 70000 becomes 4464 and -1 becomes 65535; a null duration leaves the field null, and tag 0 is
    /// then left out.
    /// </summary>
    public APDUconfirmedServiceRequestDeviceCommunicationControl(BACnetEnums.COMMUNICATION_ENABLE_DISABLE enableDisable, int? timeDuration = null, string passWord = null) : 
      base(APDUConfirmedService.CONFIRMED_SERVICE.DEVICE_COMMUNICATION_CONTROL, MAX_APDU.UP_TO_1476)
    {
      if (passWord != null)
        this.password = new BACnetDatatypeCharacterString(passWord);
      this.enableDisable = enableDisable;
      if (timeDuration.HasValue)
        this.timeDuration = (ushort) timeDuration.Value;

    }

    public APDUconfirmedServiceRequestDeviceCommunicationControl(BACnetOutPacket pkt, 
                                                                 BACnetEnums.COMMUNICATION_ENABLE_DISABLE enableDisable, 
                                                                 int? timeDuration, 
                                                                 string passWord = null)
        : base(pkt, APDUConfirmedService.CONFIRMED_SERVICE.DEVICE_COMMUNICATION_CONTROL)
    {
      if (passWord != null)
        this.password = new BACnetDatatypeCharacterString(passWord);
      this.enableDisable = enableDisable;
      if (timeDuration.HasValue)
        this.timeDuration = (ushort)timeDuration.Value;

    }

    public APDUconfirmedServiceRequestDeviceCommunicationControl(BACnetOutPacket pkt) :
				base(pkt, APDUConfirmedService.CONFIRMED_SERVICE.DEVICE_COMMUNICATION_CONTROL)
    {
    }

    /// <summary>
    /// Tags are read in order 0, 1, 2: duration and password are taken only when their context tag
    /// is next, while the enable/disable tag must be present.
    /// </summary>
    public APDUconfirmedServiceRequestDeviceCommunicationControl(BACnetInPacket pkt, BuildBuffer inbuf, ConfRequestHeader invokeID)
        : base(MessageTypeApp.PDU_TYPE.CONFIRMED_SERVICE_REQUEST, pkt, invokeID, APDUConfirmedService.CONFIRMED_SERVICE.DEVICE_COMMUNICATION_CONTROL)
    {
      if (pkt.inbuf.CheckContext(0))
      {
        timeDuration = (ushort) inbuf.DecodeContextTagUInt (0);
      }
      enableDisable = (BACnetEnums.COMMUNICATION_ENABLE_DISABLE) inbuf.DecodeContextTagEnum(1, false);
      if (pkt.inbuf.CheckContext(2))
      {
        this.password = inbuf.DecodeContextTagString(2);
        if (password.Length > 20)
          throw new BaseLibrary.ProgrammingException("m0331 - Specification requires passwords to be 20 characters or less");
      }
    }


    protected override byte? Encode2()
    {
			EncodeAPDUheader();

      Reports.MessageTodo("m0142 - what about disable initiation?", ReleaseTarget.JUST_SHIP_IT);

			if (timeDuration.HasValue)
				bbuf.EncodeContextTagUInt16(0, timeDuration.Value);


			bbuf.EncodeContextTagEnumerated(1, (int)enableDisable);

			// A null or empty password writes no tag 2; a password longer than 20 characters
			// throws before any of it is encoded.
			if ((password != null) && (password.Length > 0))
      {
        if (password.Length > 20)
          throw new ProgrammingException("m0125 - Specification requires passwords to be 20 characters or less");
        bbuf.EncodeContextTag(2, password);
      }

			return confReqHeader.crHeaderInvokeID;
		}

    public override string ToString()
    {
      // Example: invoke ID 5, a 30-minute duration and a password give "[5] Device Communication
      // Control, Duration:30, <enable/disable text>, <password>".
      string s = string.Format("[{0}] Device Communication Control", confReqHeader.crHeaderInvokeID);

    if (timeDuration.HasValue)
      s+= ", Duration:"+ timeDuration.Value.ToString();

    s += ", " + BACnetEnums.EnumToDescription(enableDisable);
    if (password != null)
      s += ", "+ password.ToString();


      return s;
    }
  } 
} // End of namespace
