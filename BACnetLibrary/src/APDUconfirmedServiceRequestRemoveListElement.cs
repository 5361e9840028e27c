/*
 * Builds outgoing RemoveListElement confirmed requests; only an outgoing constructor exists.
 * Object and property come from the shared request fields, items collect in dataValues, and
 * Encode2 writes the object as tag 0, the property as tag 1 and the items inside tag 3.
 */
using System.Collections.Generic;
using Reporters;
using BaseLibrary;
using static BaseLibrary.Extensions;

namespace BACnetLibrary
{
  public class APDUconfirmedServiceRequestRemoveListElement: APDUconfirmedServiceRequest
	{
		public List<BACnetDatatype> dataValues = new List<BACnetDatatype>();

		public APDUconfirmedServiceRequestRemoveListElement(BACnetOutPacket pkt) : 
      base(pkt, APDUConfirmedService.CONFIRMED_SERVICE.REMOVE_LIST_ELEMENT)
    {
		}

    public override string ToString()
    {
      return string.Format("RemoveListElement");
    }

    protected override byte? Encode2()
    {
      EncodeAPDUheader();

			objectID.EncodeContextTag(bbuf, 0);
      bbuf.EncodeContextTag(1, propertyID.value);
      bbuf.EncodeContextOpeningTag(3);
      foreach (var x in dataValues)
      {
        x.EncodeConstructedData(bbuf);
      }
      bbuf.EncodeContextClosingTag(3);

      return confReqHeader.crHeaderInvokeID;
    }

    /// <summary>
    /// Takes the first value only; a second call throws, so further items must use AddValueToWrite.
    /// </summary>
    public override void SetValueToWrite(BACnetDatatype data, bool allowBadDatatype)
    {
      if (dataValues.Count > 0)
        throw new ProgrammingException("m0144 - Already have a value to write. Use AddValueToWrite()?");
      dataValues.Add(data);
    }

    public override void AddValueToWrite(BACnetDatatype data)
    {
      dataValues.Add(data);
    }
  }
}
