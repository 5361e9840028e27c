/*
 * Builds and parses WritePropertyMultiple confirmed requests: a list of write access
 * specifications, each naming an object and the properties, values, indexes and priorities to
 * write into it. Outgoing requests are assembled by calls in a fixed order: SetObjectID starts a
 * specification, SetPropertyID adds a property to the newest one, and SetIndex, SetPriority,
 * SetValueToWrite or SetPropertyToWrite then fill in the newest property of that specification.
 * Encode2 walks the list and throws on an empty specification or a missing value. The incoming
 * constructor parses specifications until the buffer is used up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Reporters;
using BaseLibrary;
using static BaseLibrary.Extensions;

namespace BACnetLibrary
{
  public class APDUconfirmedServiceRequestWritePropertyMultiple : APDUconfirmedServiceRequest
  {
		/// <summary>
		/// Builder calls always act on the last element, so each specification must be finished
		/// before the next SetObjectID.
		/// </summary>
		public List<WriteAccessSpecification> listOfWriteAccessSpecifications = new List<WriteAccessSpecification>();

    /// <summary>
    /// When writing messages
    /// </summary>
    /// <param name="pkt"></param>
    public APDUconfirmedServiceRequestWritePropertyMultiple(BACnetOutPacket pkt) : 
        base(pkt, APDUConfirmedService.CONFIRMED_SERVICE.WRITE_PROP_MULTIPLE)
    {
    }

		/// <summary>
		/// When reading
		/// </summary>
		/// <param name="pkt"></param>
		public APDUconfirmedServiceRequestWritePropertyMultiple(BACnetInPacket pkt, ConfRequestHeader invokeID) : 
      base(MessageTypeApp.PDU_TYPE.CONFIRMED_SERVICE_REQUEST, pkt, invokeID, APDUConfirmedService.CONFIRMED_SERVICE.WRITE_PROP_MULTIPLE)
    {
      // Parsing stops only when no bytes remain, so everything after the header is treated as
      // specifications.
      while (bbuf.remainingSpace > 0)
      {
        listOfWriteAccessSpecifications.Add(new WriteAccessSpecification(bbuf));
      }
    }

    protected override byte? Encode2()
    {
      EncodeAPDUheader();

      // An empty list throws after the header is already in the buffer but before any
      // specification is written.
      if (listOfWriteAccessSpecifications.Count == 0)
        throw new ProgrammingException("m0154 - Need a write access specification list");

      foreach (WriteAccessSpecification was in listOfWriteAccessSpecifications)
      {
        was.objectID.EncodeContextTag(bbuf, 0);
        // Each specification needs at least one property, wrapped in opening and closing tag 1.
        if (was.propertyReferenceList.Count ==0)
          throw new ProgrammingException("m0155 - Need a write property reference list");
        bbuf.EncodeContextOpeningTag(1);
        foreach (var prop in was.propertyReferenceList)
        {          
            // For each property: the id goes in tag 0, the optional index in tag 1, the value
            // inside tag 2 and the optional priority in tag 3.
            bbuf.EncodeContextTag(0, (int)prop.propertyID);
            if (prop.arrayIndex.HasValue)
            {
              bbuf.EncodeContextTag(1, prop.arrayIndex.Value);
            }
            Reports.MessagePanic("m2067 - todo");

            BACnetDatatype data = prop.value;
            // A property added by SetPropertyID but never given a value throws here, partway
            // through the encoding.
            if (data == null)
              throw new ProgrammingException("m0156 - Need to set a value");
            bbuf.EncodeContextOpeningTag(2);
            data.EncodeConstructedData(bbuf);
            bbuf.EncodeContextClosingTag(2);
            if (prop.priority.HasValue)
            {
              bbuf.EncodeContextTag(3, (int)prop.priority.Value);
            }
        }
        bbuf.EncodeContextClosingTag(1);
      }

      return confReqHeader.crHeaderInvokeID;
    }

    public override string ToString()
    {
      string s = string.Format("Write Property Multiple");

      foreach (var req in listOfWriteAccessSpecifications)
      {
        s += " / " + req.ToString();
      }

      return s;
    }

    /// <summary>
    /// Adds to the newest specification; for example SetObjectID(A), SetPropertyID(p1),
    /// SetObjectID(B), SetPropertyID(p2) gives A with p1 and B with p2. The new entry also takes
    /// the object type of that specification.
    /// </summary>
    public override void SetPropertyID(PROPERTY_ID pid)
    {
      if (listOfWriteAccessSpecifications.Count == 0)
        throw new ProgrammingException("m0145 - Need to set Object ID first");
      WriteAccessSpecification was = listOfWriteAccessSpecifications[listOfWriteAccessSpecifications.Count() - 1];
      was.propertyReferenceList.Add(new BACnetPropertyValue(was.objectID.objectType, pid));
    }

    /// <summary>
    /// Each call starts a new specification, even for an object id already in the list.
    /// </summary>
    public override void SetObjectID(BACnetDatatypeObjectIdentifier oid)
    {
      listOfWriteAccessSpecifications.Add(new WriteAccessSpecification (oid));
    }

    public override void SetIndex(int index)
    {

      if (listOfWriteAccessSpecifications.Count == 0)
        throw new ProgrammingException("m0147 - Need to set Object ID first");
      int waslastIndex = listOfWriteAccessSpecifications.Count() - 1;
      WriteAccessSpecification was = listOfWriteAccessSpecifications[waslastIndex];
      int propertyRefListLastIndex = was.propertyReferenceList.Count;
      if (propertyRefListLastIndex == 0)
        throw new ProgrammingException("m1787 - Need to Set Property Id before setting index");
      propertyRefListLastIndex--;
      BACnetPropertyValue propListLast = was.propertyReferenceList[propertyRefListLastIndex];
      // The int is cast to uint with no check, so in the default unchecked context -1 becomes
      // 4294967295.
      propListLast.arrayIndex = (uint)index;
    }

    public override void SetPriority(int? priority)
    {
      // Null leaves any earlier priority as it was, and -1 throws before the list is examined;
      // other values are stored with no range check.
      if (priority == null)
        return;
      if (priority == -1)
      {
				throw new ProgrammingException("m1496");
			}
      

				if (listOfWriteAccessSpecifications.Count == 0)
				throw new ProgrammingException("m1498 - Need to set Object ID first");
			int waslastIndex = listOfWriteAccessSpecifications.Count() - 1;
			WriteAccessSpecification was = listOfWriteAccessSpecifications[waslastIndex];
			int propertyRefListLastIndex = was.propertyReferenceList.Count;
			if (propertyRefListLastIndex == 0)
				throw new ProgrammingException("m0102 - Need to Set Property Id before setting index");
			propertyRefListLastIndex--;
			BACnetPropertyValue propListLast = was.propertyReferenceList[propertyRefListLastIndex];
			propListLast.priority = priority;
		}

    public override void SetValueToWrite(BACnetDatatype value, bool allowBadDatatype)
    {
      
      if (listOfWriteAccessSpecifications.Count == 0)
        throw new ProgrammingException("m1895 - Need to set Object ID first");
      int waslastIndex = listOfWriteAccessSpecifications.Count() - 1;
      WriteAccessSpecification was = listOfWriteAccessSpecifications[waslastIndex];
      int propertyRefListLastIndex = was.propertyReferenceList.Count;
      if (propertyRefListLastIndex == 0)
        throw new ProgrammingException("m1896 - Need to Set Property Id before setting index");
      propertyRefListLastIndex--;
      BACnetPropertyValue propListLast = was.propertyReferenceList[propertyRefListLastIndex];
      // Overwrites any value already on the newest property; for example SetPropertyID(p1),
      // SetPropertyID(p2), SetValueToWrite(v) gives v to p2 and leaves p1 without a value, so
      // Encode2 would then throw.
      propListLast.value = value;
    }

    public override void SetPropertyToWrite(BACnetProperty prop)
    {
      // Now add this information to the latest object in the WriteAccessSpecification
      if (listOfWriteAccessSpecifications.Count == 0)
        throw new ProgrammingException("m0148 - Need to set Object ID first");
      int waslastIndex = listOfWriteAccessSpecifications.Count() - 1;
      WriteAccessSpecification was = listOfWriteAccessSpecifications[waslastIndex];
      int propertyRefListLastIndex = was.propertyReferenceList.Count;
      if (propertyRefListLastIndex == 0)
        throw new ProgrammingException("m0149 - Need to Set Property Id before setting index");
      propertyRefListLastIndex--;
      BACnetPropertyValue propListLast = was.propertyReferenceList[propertyRefListLastIndex];

      Reports.MessagePanic("m2068 - todo");
      // The value to write is taken from the property's current application data.
      propListLast.value = prop.GetBACnetApplicationData();
    }
  }

} // End of namespace
