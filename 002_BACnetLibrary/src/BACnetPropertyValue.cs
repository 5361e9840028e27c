/*
 * Decodes and encodes one property value entry. The entry holds the property identifier at context
 * 0, an optional array index at context 1, the value enclosed by context tag 2 and an optional
 * priority at context 3.
 */
using BaseLibrary;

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
			// Decodes primitives until closing tag 2 appears, assigning each one to value in turn.
			while (!bbuf.CheckConstructedContextClosingTag(2))
			{
				this.value = BACnetPrimitiveDatatype.Factory(bbuf);
			}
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
				bbuf.EncodeContextTag(3, (int)this.priority.Value);
		}

		public override string ToString()
		{
			string atmp = BACnetEnums.EnumToDescription(this.propertyID) + ":" + this.value.ToString();
			return atmp;
		}
	}
}
