/*
 * Builds and parses AddListElement confirmed requests, which add items to a list property of an
 * object. Outgoing requests get their object, property and items either from the first constructor
 * or from SetValueToWrite and AddValueToWrite, and Encode2 writes them after the APDU header. The
 * incoming constructor reads the same fields back from the packet buffer, choosing how to parse
 * each item from the property being changed. The items live in dataValues in both directions.
 */
using System;
using System.Collections.Generic;
using Reporters;
using BaseLibrary;
using static BaseLibrary.Extensions;

namespace BACnetLibrary
{
  public class APDUconfirmedServiceRequestAddListElement : APDUconfirmedServiceRequest
  {
    /// <summary>
    /// Items to add, in the order they are encoded; decoding appends one for each element found
    /// between opening and closing tag 3.
    /// </summary>
    public List<BACnetDatatype> dataValues = new List<BACnetDatatype>();

    /// <summary>
    ///  
    /// </summary>
    /// <param name="oid">Object Id</param>
    /// <param name="pid">property identifier</param>
    /// <param name="listElement">The data</param>
    public APDUconfirmedServiceRequestAddListElement(BACnetDatatypeObjectIdentifier oid, PROPERTY_ID pid, BACnetDatatype listElement) :
				base(APDUConfirmedService.CONFIRMED_SERVICE.ADD_LIST_ELEMENT, MAX_APDU.UP_TO_1476)
		{
			objectID = oid;
			propertyID = new BACnetDatatypePropertyID(pid);
      dataValues.Add(listElement);
		}

		public APDUconfirmedServiceRequestAddListElement(BACnetOutPacket pkt) : 
      base(pkt, APDUConfirmedService.CONFIRMED_SERVICE.ADD_LIST_ELEMENT)
    {
    }

    public APDUconfirmedServiceRequestAddListElement(BACnetInPacket pkt, ConfRequestHeader crdata)
        : base(MessageTypeApp.PDU_TYPE.CONFIRMED_SERVICE_REQUEST, pkt, crdata, APDUConfirmedService.CONFIRMED_SERVICE.ADD_LIST_ELEMENT)
    {
      objectID = new BACnetDatatypeObjectIdentifier(pkt.inbuf, 0);
      propertyID = new BACnetDatatypePropertyID(bbuf, 1);
      if (pkt.inbuf.CheckContext(2))
      {
         bbuf.DecodeApplicationTagUInt();
      }
      // Now the sequence
      bbuf.AssertConstructedContextOpeningTag(3);
      // Items are read until closing tag 3 is next, so an empty list ends the loop at once; the
      // closing tag is consumed after the loop.
      while (bbuf.CheckConstructedContextClosingTag(3) == false)
      {
        // The property decides how each item is parsed: recipient lists give BACnetDestination,
        // active COV subscriptions give COV subscription structures, and the three address-binding
        // properties give BACnetAddressBinding; any other property throws and the request is not
        // built.
        switch (propertyID.value)
        {
          case PROPERTY_ID.RECIPIENT_LIST:
            BACnetDatatype bacnetAddr = new BACnetDestination(bbuf);
            dataValues.Add(bacnetAddr);
            break;
          case PROPERTY_ID.ACTIVE_COV_SUBSCRIPTIONS:
            bacnetAddr = new BACnetDatastructureCOVsubscription(bbuf);
            dataValues.Add(bacnetAddr);
            break;
          case PROPERTY_ID.DEVICE_ADDRESS_BINDING:
          case PROPERTY_ID.MANUAL_SLAVE_ADDRESS_BINDING:
          case PROPERTY_ID.SLAVE_ADDRESS_BINDING:
            bacnetAddr = new BACnetAddressBinding(bbuf);
            dataValues.Add(bacnetAddr);
            break;
          default:
            throw new ProgrammingException("m0384 - Implement: " + propertyID.value);
        }
      }
      bbuf.AssertConstructedContextClosingTag(3);
    }

    public override string ToString()
    {
      string s = string.Format("AddListElement ");
      s += objectID.ToString() + ".";
      s += propertyID.ToString() +": ";
      foreach (var x in dataValues)
      {
        s += x.ToString() + ", ";
      }
      // Removes the trailing ", " left by the loop; with no items, only the space after the colon
      // goes, giving "AddListElement obj.prop:".
      s = s.TrimEnd(new char[] { ' ', ',' });
      return s;
    }

    protected override byte? Encode2()
    {
      EncodeAPDUheader();

			// Object id goes in tag 0, property in tag 1 and every item inside opening and closing
			// tag 3.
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

    public override void SetValueToWrite(BACnetDatatype data, bool allowBadDatatype)
		{
			// A second call throws instead of replacing the first value, so further items must go
			// through AddValueToWrite.
			if (dataValues.Count > 0)
				throw new ProgrammingException("m0143 - Already have a value to write. Use AddValueToWrite()?");
			dataValues.Add(data);
		}

		/// <summary>
		/// Appends with no limit, so it can follow SetValueToWrite or the constructor's single
		/// item.
		/// </summary>
		public override void AddValueToWrite(BACnetDatatype data)
		{
			dataValues.Add(data);
		}
	}
} // End of namespace
