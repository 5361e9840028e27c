/*
 * Wraps one object identifier (an object type plus an instance number) as a property whose ID is
 * always OBJECT_IDENTIFIER. The identifier lives in the base class's value field, and objectID
 * casts it back, so most members need a value first, set by a constructor, SetValue or a decode
 * method. Encoding and decoding are passed to the data-type class, except the
 * read-property-multiple path, which unpacks four raw bytes itself and moves the buffer pointer.
 * Equality looks only at type and instance.
 */
using System;
using BaseLibrary;

namespace BACnetLibrary
{
	public class BACnetPropertyObjectIdentifier : BACnetPropertyWithSingleValue
	{
		///<summary>
		/// Object Identifier is one of those weird properties that is always present but does not have a PROPERTY_ID value (why? because it would then
		/// need to be referenced as a data type and not a property. It is absolutely necessary so adding this override which
		/// is regularly overridden allows it to pass safely through all functions that require the propertyID
		public override PROPERTY_ID? propertyID
		{
			get { return PROPERTY_ID.OBJECT_IDENTIFIER; }
		}

		///<summary>
		///Use this property to get at the BACnetDataType.
		///</summary>
		public BACnetDatatypeObjectIdentifier objectID
		{
			get
			{
				// The as cast gives null when value holds some other data type, which is why
				// objectInstance checks for null before reading.
				return value as BACnetDatatypeObjectIdentifier;
			}
			set {
				this.value = value;
			}
		}

		/// <summary>
		/// Use this get value to return the objectInstance
		/// </summary>
		public uint objectInstance
		{
			get
			{
				if (objectID == null)
					throw new ProgrammingException("m1889", null);
				return objectID.objectInstance;
			}
		}

		/// <summary>
		/// Generic constructor
		/// </summary>
		public BACnetPropertyObjectIdentifier()
		{ }

		/// <summary>
		/// Constructor that accepts the BACnetDataType
		/// </summary>
		/// <param name="oid"></param>
		public BACnetPropertyObjectIdentifier(BACnetDatatypeObjectIdentifier oid)
		{
			objectID = oid;
		}

		public BACnetPropertyObjectIdentifier(BACnetEnums.OBJECT_TYPE objt, uint objinst)
		{
			objectID = new BACnetDatatypeObjectIdentifier(objt, objinst, false);
		}


		public BACnetPropertyObjectIdentifier(BACnetObject parentObj, BACnetDatatypeObjectIdentifier oid):base(parentObj, oid)
		{ }

		public BACnetPropertyObjectIdentifier(BuildBuffer bbuf)
		{
			DecodeApplicationTag(bbuf);
		}

		/// <summary>
		/// Check if data type is expected
		/// </summary>
		/// <param name="data"></param>
		protected override void DataTypeCheck(BACnetDatatype data)
		{
			// This compares exact types, so a subclass of the identifier type is rejected as well.
			if (data.GetType() != typeof(BACnetDatatypeObjectIdentifier))
				throw new ProgrammingException("m2038", null);
		}

		public override void SetValue(BACnetDatatype newValue)
		{
			value = newValue;
		}

		public bool Equals(BACnetDatatypeObjectIdentifier oid)
		{
			// Both this property's identifier and oid must be set, or the member access throws.
			if (oid.objectType != objectID.objectType)
				return false;
			if (oid.objectInstance != objectID.objectInstance)
				return false;
			return true;
		}

		public bool Equals(BACnetPropertyObjectIdentifier oid)
		{
			return Equals(oid.objectID);
		}

		public override bool Equals(object o)
		{
			// A bare data-type argument goes to that type's own Equals rather than the typed
			// overload above.
			if (o is BACnetDatatypeObjectIdentifier)
				return objectID.Equals(o);

			BACnetPropertyObjectIdentifier ot = o as BACnetPropertyObjectIdentifier;
			if (ot == null)
				return false;

			return Equals(ot);  // finally someone who's handling the system properly
		}

		public bool Equals(BACnetEnums.OBJECT_TYPE ot)
		{
			if (objectID.objectType != ot)
				return false;

			return true;
		}

		/// <summary>
		/// Consructor that assumes a particular context number
		/// </summary>
		/// <param name="bbuf"></param>
		/// <param name="context"></param>
		public BACnetPropertyObjectIdentifier(BuildBuffer bbuf, int context)
		{
			// Bit 3 of the tag byte is the class bit; when it is clear the tag is an application
			// tag, and decoding stops with a protocol error.
			if ((bbuf.CheckByte & 0x08) != 0x08)	// Bit 3 is open tag or not
				throw new ProtocolException("m0629 - Not a context tag", ProtocolException.ExceptionType.CriticalProtocol);

			DecodeContextTag(bbuf, context);
		}

		/// <summary>
		/// Decodes application tags without having the tag byte at the beginning
		/// </summary>
		/// <param name="bbuf"></param>
		public void DecodeApplicationTagForReadPropertyMultiple(BuildBuffer bbuf)
		{
			// The four bytes hold a 10-bit type and a 22-bit instance, with no tag byte in front.
			// For bytes 02 00 00 05 the type is 0x02<<2 | 0x00>>6 = 8 and the instance is 5.
			// objectID must already exist, since its fields are overwritten in place.
			objectID.objectType = (BACnetEnums.OBJECT_TYPE)((bbuf.buildbuf[bbuf.ptr]) << 2 | (bbuf.buildbuf[bbuf.ptr + 1] >> 6));
			objectID.objectInstance = (uint)((bbuf.buildbuf[bbuf.ptr + 1] & 0x3F) << 16);
			objectID.objectInstance = (uint)(objectID.objectInstance | bbuf.buildbuf[bbuf.ptr + 2] << 8);
			objectID.objectInstance = objectID.objectInstance | bbuf.buildbuf[bbuf.ptr + 3];

			// Moves past the four bytes just read.
			bbuf.ptr += 4;
		}

		public void SetInstance(uint objectInstance)
		{
			// 0x3FFFFF (4194303) is the largest value that fits in the 22-bit instance field.
			if (objectInstance > BACnetEnums.BACNET_MAX_INSTANCE)
			{
				throw new ProgrammingException("Object Instance out of range " + objectInstance, null);
			}
			else
			{
				this.objectID.objectInstance = objectInstance & 0x3FFFFF;
			}
		}

		public override void EncodeApplicationTag(BuildBuffer bbuf)
		{
			objectID.EncodeApplicationTag(bbuf);
		}

		public void EncodeContextTag(BuildBuffer bbuf, int contextTagNumber)
		{
			objectID.EncodeContextTag(bbuf, contextTagNumber);
		}

		public override void Encode(BuildBuffer bbuf)
		{
			// Encode always writes the application-tag form.
			EncodeApplicationTag(bbuf);
		}

		public void DecodeApplicationTag(BuildBuffer bbuf)
		{
			objectID = new BACnetDatatypeObjectIdentifier(bbuf);
		}

		public void DecodeContextTag(BuildBuffer bbuf, int contextNo)
		{
			objectID = new BACnetDatatypeObjectIdentifier(bbuf, contextNo);
		}

		public override BACnetDatatype StringToDatatype(string strval)
		{
			int instanceValue;
			// "42" gives an identifier of the current object type with instance 42, while "-7" or
			// "abc" give null. The type comes from objectID, so it must be set.
			if (Int32.TryParse(strval, out instanceValue) && instanceValue >= 0)
			{
				return new BACnetDatatypeObjectIdentifier(objectID.objectType, (uint)instanceValue, false);
			}
			return null;
		}

		public override BACnetDatatype GetDummyDatatypeForWrite()
		{
			return new BACnetDatatypeObjectIdentifier(BACnetEnums.OBJECT_TYPE.LARGE_ANALOG_VALUE, 1, false);
		}


	}
}
