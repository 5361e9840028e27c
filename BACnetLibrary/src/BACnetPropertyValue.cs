/*
 * Decodes and encodes one property value entry. The entry holds the property identifier at context
 * 0, an optional array index at context 1, the value enclosed by context tag 2 and an optional
 * priority at context 3.
 */
using BaseLibrary;
using System;
using System.Linq;

namespace BACnetLibrary
{
	public class BACnetPropertyValue : BACnetDatatype
	{
		public PROPERTY_ID propertyID;
		public uint? arrayIndex;
		public int? priority;

		// a property can contain one OR MORE datatypes

		public BACnetDatatype value;

		public BACnetPropertyValue(BACnetEnums.OBJECT_TYPE objectType, BuildBuffer bbuf)
		{
			this.propertyID = (PROPERTY_ID)bbuf.DecodeContextTagEnum(0, false);
			this.arrayIndex = bbuf.DecodeContextTagUInt(1, true);

			bbuf.AssertConstructedContextOpeningTag(2);
			// Decodes primitives until closing tag 2 appears; more than one are kept as a list.
			var values = new BACnetDatatypeList();
			while (!bbuf.CheckConstructedContextClosingTag(2))
			{
				values.values.Add(BACnetPrimitiveDatatype.Factory(bbuf));
			}
			this.value = values.values.Count > 1 ? values : values.values.FirstOrDefault();
			bbuf.AssertConstructedContextClosingTag(2);

			if (bbuf.CheckContext(3))
				this.priority = bbuf.DecodeContextTagSignedInt(3);
			return;
		}

		public BACnetPropertyValue(BACnetEnums.OBJECT_TYPE objectType, PROPERTY_ID pid)
		{
			this.propertyID = pid;
		}

		/// <summary>
		/// Writes the fields in the same tag order as the decoder. The array index and priority are
		/// written only when they are present.
		/// </summary>
		public void Encode(BuildBuffer bbuf)
		{
			bbuf.EncodeContextTag(0, (int)this.propertyID);
			if (this.arrayIndex.HasValue)
			{
				bbuf.EncodeContextTag(1, this.arrayIndex.Value);
			}
			bbuf.EncodeContextOpeningTag(2);
			this.value.EncodeConstructedData(bbuf);
			bbuf.EncodeContextClosingTag(2);
			if (this.priority.HasValue)
				bbuf.EncodeContextTag(3, this.priority.Value);
		}

		public override string ToString()
		{
			return BACnetEnums.EnumToDescription(this.propertyID) + ":" + (this.value == null ? "" : this.value.ToString());
		}
	}
}

namespace BACnetLibrary
{
    public class BACnetpropertyValue : BACnetDatatype
    {
        public BACnetProperty property = null;
        public uint? arrayIndex = null;
        public int? priority = null;

        public BACnetpropertyValue(BACnetEnums.OBJECT_TYPE objectType, BuildBuffer bbuf)
        {
            PROPERTY_ID propertyId = (PROPERTY_ID)bbuf.DecodeContextTagEnum(0, false);
            arrayIndex = bbuf.DecodeContextTagUInt(1, true);
            bbuf.AssertConstructedContextOpeningTag(2);
                // So far, BACnetProperty.Factory has always worked off the following three bytes
                // such as: 60, 32404704, 19, 00, 
                // In the original design, opening tags were not handled
                // so we now have to handle instance of opening tags and half-closing tags (19 00)
                // We will handle by being blind to them, thus not changing method.
            while (!bbuf.CheckConstructedContextClosingTag(2))
                 property = BACnetProperty.Factory(objectType, propertyId, bbuf, arrayIndex);
            bbuf.AssertConstructedContextClosingTag(2);
            if (bbuf.CheckContext(3)) // This a context 3, Not a tag 3, so CheckContext not CheckTag
                priority = bbuf.DecodeContextTagSignedInt(3);
        }

        public BACnetpropertyValue(BACnetEnums.OBJECT_TYPE objectType, PROPERTY_ID pid )
        {
            property = BACnetProperty.Factory(objectType, pid);
        }
        public BACnetpropertyValue(BACnetEnums.OBJECT_TYPE objectType, PROPERTY_ID pid, BACnetDatatype value)
        {
            property = BACnetProperty.Factory(objectType, pid, value: value);
        }
        public void Encode(BuildBuffer bbuf)
        {
            PROPERTY_ID pID = (PROPERTY_ID)property.propertyID;
            bbuf.EncodeContextTag(0, (int)pID);
            if ((property.isArrayType) && ((property as BACnetPropertyTypeArray).arrayIndex != null))
            {
                bbuf.EncodeContextTag(1, (uint)((property as BACnetPropertyTypeArray).arrayIndex));
            }
            bbuf.EncodeContextOpeningTag(2);
            property.GetBACnetApplicationData().EncodeConstructedData(bbuf);
            bbuf.EncodeContextClosingTag(2);
            if (priority != null)
                bbuf.EncodeContextTag(3, (int)priority);
        }

        public override string ToString()
        {
            string s = property.ToString();
            if (property.isArrayType && ((property as BACnetPropertyTypeArray).arrayIndex != null))
                s = s + "[" + (property as BACnetPropertyTypeArray).arrayIndex.Value.ToString() + "]";
            if (priority != null)
                s += ",Pri:" + priority.ToString();
            return s;
        }
    } // class BACnetpropertyValue

    public class BACnetLifeSafetyState : BACnetDatatypeEnumerated<LIFE_SAFETY_STATE>
    {
        public BACnetLifeSafetyState(BuildBuffer bbuf)
        {
            uint rawValue = bbuf.DecodeApplicationTagEnum();
            if (!Enum.IsDefined(typeof(LIFE_SAFETY_STATE), (int)rawValue))
                throw new ProtocolException(String.Format("Parameter {0} is not a typeof {1}", rawValue, typeof(LIFE_SAFETY_STATE)), ProtocolException.ExceptionType.Minor);
            value = (LIFE_SAFETY_STATE)(int)rawValue;
        }
    }
}//namespace
