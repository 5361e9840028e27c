using System;
using Reporters;
using BaseLibrary;
using static BaseLibrary.Extensions;

namespace BACnetLibrary
{
  public class APDUconfirmedServiceRequestAtomicReadFile : APDUconfirmedServiceRequest
  {
    public APDUconfirmedServiceRequestAtomicReadFile() :
      base(APDUConfirmedService.CONFIRMED_SERVICE.ATOMIC_READ_FILE, MAX_APDU.UP_TO_1476)
    {
    }

    public APDUconfirmedServiceRequestAtomicReadFile(BACnetInPacket pkt, ConfRequestHeader invokeID) :
      base(MessageTypeApp.PDU_TYPE.CONFIRMED_SERVICE_REQUEST, pkt, invokeID, APDUConfirmedService.CONFIRMED_SERVICE.ATOMIC_READ_FILE)
    {
      objectID = new BACnetDatatypeObjectIdentifier (bbuf);
      bbuf.AssertConstructedContextOpeningTag (0);
      bbuf.DecodeApplicationTagSignedInt();
      Reports.MessageTodo("m1058 - ARF is not complete yet", new DateTime(2017,12,18));
      BACnetDatatypeOctetString os = new BACnetDatatypeOctetString(bbuf);
      bbuf.AssertConstructedContextClosingTag(0);
    }

    public override string ToString()
    {
      string s = string.Format("[{0}] Atomic Read File", confReqHeader.crHeaderInvokeID);

      return s;
    }

    /*	RecordArray		SIGNED Integer,
                Length is the block size in octets of the File object instance being accessed and is configured
                when the object is created.	
     * */
    protected override byte? Encode2()
    {
      EncodeAPDUheader();

      bbuf.EncodeContextTag(0, new BACnetDatatypeObjectIdentifier(BACnetEnums.OBJECT_TYPE.FILE, 9999, false));

      return confReqHeader.crHeaderInvokeID;
    }

  } // End of class APDUconfirmedServiceRequestAtomicReadFile

  public class APDUconfirmedServiceRequestAtomicWriteFile : APDUconfirmedServiceRequest
  {
    public APDUconfirmedServiceRequestAtomicWriteFile() :
      base(APDUConfirmedService.CONFIRMED_SERVICE.ATOMIC_WRITE_FILE, MAX_APDU.UP_TO_1476)
    {
    }

    public APDUconfirmedServiceRequestAtomicWriteFile(BACnetInPacket pkt, ConfRequestHeader invokeID) :
      base(MessageTypeApp.PDU_TYPE.CONFIRMED_SERVICE_REQUEST, pkt, invokeID, APDUConfirmedService.CONFIRMED_SERVICE.ATOMIC_WRITE_FILE)
    {
      objectID = new BACnetDatatypeObjectIdentifier (bbuf);
      bbuf.AssertConstructedContextOpeningTag(0);
      bbuf.DecodeApplicationTagSignedInt();
      BACnetDatatypeOctetString os = new BACnetDatatypeOctetString(bbuf);
      bbuf.AssertConstructedContextClosingTag(0);
    }

    public override string ToString()
    {
      string s = string.Format("[{0}] Atomic Write File", confReqHeader.crHeaderInvokeID);

      return s;
    }

    /*	RecordArray		SIGNED Integer,
                Length is the block size in octets of the File object instance being accessed and is configured
                when the object is created.	
     * */
    protected override byte? Encode2()
    {
      EncodeAPDUheader();

      bbuf.EncodeContextTag(0, new BACnetDatatypeObjectIdentifier(BACnetEnums.OBJECT_TYPE.FILE, 9999, false));

      return confReqHeader.crHeaderInvokeID;
    }

  } // End of class APDUconfirmedServiceRequestAtomicWriteFile
} // End of namespace
