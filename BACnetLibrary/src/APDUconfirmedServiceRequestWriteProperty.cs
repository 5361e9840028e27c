/*
 * Carries a WriteProperty request: object identifier with tag 0, property identifier with tag 1,
 * optional array index with tag 2, the value enclosed in opening and closing tag 3, and an
 * optional priority with tag 4. Incoming requests are decoded in that tag order. Outgoing ones get
 * the value from SetPropertyToWrite or SetValueToWrite and the priority from SetPriority before
 * Encode2 writes them.
 */
using BaseLibrary;

namespace BACnetLibrary
{
    public class APDUconfirmedServiceRequestWriteProperty : APDUconfirmedServiceRequest
    {
        #region "constructors for sending this message"

        /// <summary>
        /// A null priority means no tag 4. Encode2 also leaves the tag out when the value is 0.
        /// </summary>
        public int? writePriority;
        public BACnetProperty value;
        
        //constructor for packet sending
        public APDUconfirmedServiceRequestWriteProperty(BACnetOutPacket pkt) : base(pkt, APDUConfirmedService.CONFIRMED_SERVICE.WRITE_PROPERTY)     // Constructor for sending packets
        {
        }

        public override void SetPropertyToWrite(BACnetProperty prop)
        {
            this.value = prop;
        }
        #endregion

        /// <summary>
        /// ASHRAE 135-2020 - 15.9.1
        /// </summary>
        public APDUconfirmedServiceRequestWriteProperty(BACnetInPacket pkt, ConfRequestHeader invokeID) : base(MessageTypeApp.PDU_TYPE.CONFIRMED_SERVICE_REQUEST, pkt, invokeID, APDUConfirmedService.CONFIRMED_SERVICE.WRITE_PROPERTY)     // ASHRAE 135 - 15.9.1
        {
            objectID = new BACnetDatatypeObjectIdentifier(bbuf, 0);
            propertyID = new BACnetDatatypePropertyID(bbuf, 1);
            // The index and the priority are optional and are read only when the next tag has the
            // expected context number.
            if (bbuf.CheckContext(2))
            {
                arrayIndex = bbuf.DecodeContextTagUInt(2);
            }
            bbuf.AssertConstructedContextOpeningTag(3);
            // The property factory is told the object type, the property and the index so it
            // decodes the datatype that belongs to that property.
            value = BACnetProperty.Factory(objectID.objectType, propertyID.value, bbuf, arrayIndex);
            bbuf.AssertConstructedContextClosingTag(3);
            if (bbuf.CheckContext(4))
            {
                writePriority = (int)bbuf.DecodeContextTagUInt(4);
            }
        }

        public override string ToString()
        {
            string s;
            if (writePriority != null)
            {
                s = string.Format("Write Property: {1}.{2} <- [{3}]   (priority {4})", confReqHeader.crHeaderInvokeID, objectID, propertyID, value, writePriority);
            }
            else
            {
                s = string.Format("Write Property: {1}.{2} <- [{3}]", confReqHeader.crHeaderInvokeID, objectID, propertyID, value);
            }
            return s;
        }

        protected override byte? Encode2()
        {
            EncodeAPDUheader();
            objectID.EncodeContextTag(bbuf, 0);
            bbuf.EncodeContextTag(1, (int)propertyID.value);
            if (arrayIndex != null)
                bbuf.EncodeContextTag(2, arrayIndex.Value);

            value.EncodeConstructedContextData(bbuf, 3);
            // A lifted comparison with null is false in C#, so both a null priority and a zero
            // priority leave tag 4 out.
            if (writePriority > 0)
                bbuf.EncodeContextTag(4, writePriority.Value);
            return confReqHeader.crHeaderInvokeID;
        }

        /// <summary>
        /// The property object is created on the first call from objectID and propertyID, so both
        /// must be set before this. An array property is also given the request's arrayIndex before
        /// the value is stored.
        /// </summary>
        public override void SetValueToWrite(BACnetDatatype value, bool allowBadDatatype = false)
        {
            if (this.value == null)
            {
                this.value = BACnetProperty.Factory(this.objectID.objectType, this.propertyID.value, null, value, allowBadDatatype);
            }
            if (this.value is BACnetPropertyTypeArray)
            {
                var x = (this.value as BACnetPropertyTypeArray);
                x.arrayIndex = arrayIndex;
            }
            this.value.SetValue(value);
        }

        /// <summary>
        /// A null priority is ignored and keeps any earlier value. A value of -1 throws.
        /// </summary>
        public override void SetPriority(int? priority)
        {
            if (priority == null) return;
            if (priority == -1)
            {
                throw new ProgrammingException("m1321");
            }
            else this.writePriority = priority;
        }

    }
}
