/*
 * Models references from a setpoint or list to an object's property, optionally qualified by a
 * device identifier and an array index. Decoding reads context-tagged fields in order: object 0,
 * property 1, optional array index 2 and optional device 3. Encoding writes the same tags back in
 * the same order. BACnetSetpointReference wraps one BACnetObjectPropertyReference in opening and
 * closing tag 0. BACnetDeviceObjectPropertyReference reuses the property reference decoder and
 * adds the device identifier. Several Clone methods share inner objects rather than copying them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseLibrary;

namespace BACnetLibrary
{
	public class BACnetSetpointReference : BACnetDatatypeSingleValue
	{

		public BACnetSetpointReference()
		{
		}

		public BACnetSetpointReference(BuildBuffer bbuf)
		{
			// Reads the property reference fields between opening and closing context tag 0.
			bbuf.AssertConstructedContextOpeningTag(0);
			this.value = new BACnetObjectPropertyReference(bbuf);
			bbuf.AssertConstructedContextClosingTag(0);
		}

		public BACnetSetpointReference(BACnetDatatypeObjectIdentifier objectIdentifier, PROPERTY_ID propertyId)
		{
			this.value = new BACnetObjectPropertyReference(objectIdentifier, propertyId);
		}


		/// <summary>
		/// Brackets the inner reference with context tag 0 opening and closing markers.
		/// </summary>
		public override void EncodeConstructedData(BuildBuffer bbuf)
		{
			bbuf.EncodeContextOpeningTag(0);
			this.value.EncodeConstructedData(bbuf);
			bbuf.EncodeContextClosingTag(0);
		}

		public override string ToString()
		{
			return this.value.ToString();
		}

		public override bool Equals(object obj)
		{
			// Compares only the wrapped references. The argument is cast directly rather than
			// tested first.
			return this.value.Equals(((BACnetSetpointReference)obj).value);
		}

		public override void MakeMeUnique()
		{
			this.value.MakeMeUnique();
		}
	}

	public class BACnetObjectPropertyReference : BACnetDatatype
	{
		public BACnetDatatypeObjectIdentifier objectIdentifier;
		public BACnetDatatypePropertyID propertyIdentifier;
		public int? arrayIndex;

		public BACnetObjectPropertyReference()
		{
		}

		/// <summary>
		/// Fields must arrive in tag order: object at context 0, then property at context 1. The
		/// array index at context 2 is read only if the next tag matches.
		/// </summary>
		public BACnetObjectPropertyReference(BuildBuffer bbuf)
		{
			this.objectIdentifier = new BACnetDatatypeObjectIdentifier(bbuf, /*constructed*/0);
			this.propertyIdentifier = new BACnetDatatypePropertyID(bbuf, 1);
			if (bbuf.CheckContext(2))
			{
				// [2] Unsigned OPTIONAL
				this.arrayIndex = (int)bbuf.DecodeBACnetDatatypeUIntContext(2);
			}
		}

		public BACnetObjectPropertyReference(BACnetDatatypeObjectIdentifier objectIdentifier, PROPERTY_ID propertyId, int? arrayIndex = null)
		{
			this.objectIdentifier = objectIdentifier;
			this.propertyIdentifier = new BACnetDatatypePropertyID(propertyId);
			this.arrayIndex = arrayIndex;
		}

		public override void EncodeConstructedData(BuildBuffer bbuf)
		{
			this.objectIdentifier.EncodeContextTag(bbuf, 0);
			this.propertyIdentifier.EncodeContextTag(bbuf, 1);
			// The array index is written only when present, which mirrors the optional decode of
			// context 2.
			if (this.arrayIndex.HasValue)
				bbuf.EncodeContextTag(2, (uint)this.arrayIndex.Value);
		}

		public override string ToString()
		{
			if (this.objectIdentifier == null) return "m1627";
			return this.objectIdentifier.ToString() + "." + this.propertyIdentifier.ToString();
		}

		public override void MakeMeUnique()
		{
			this.objectIdentifier.MakeMeUnique();
		}
		/// <summary>
		/// Array indexes match only if both are absent or both are present with the same value. For
		/// example, null and 0 are unequal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (!(obj is BACnetObjectPropertyReference)) return false;
			if (!this.objectIdentifier.Equals(((BACnetObjectPropertyReference)obj).objectIdentifier)) return false;
			if (!this.propertyIdentifier.Equals(((BACnetObjectPropertyReference)obj).propertyIdentifier)) return false;
			if (this.arrayIndex.HasValue != ((BACnetObjectPropertyReference)obj).arrayIndex.HasValue) return false;
			if (this.arrayIndex.HasValue)
				if (this.arrayIndex.Value != ((BACnetObjectPropertyReference)obj).arrayIndex.Value) return false;
			return true;
		}

		public override BACnetDatatype Clone()
		{
			// The clone shares this instance's object identifier but gets a new property
			// identifier built from the stored enum value.
			return new BACnetObjectPropertyReference(this.objectIdentifier, this.propertyIdentifier.value, this.arrayIndex);
		}

		/// <summary>
		/// The list argument is not consulted. This only bumps the object instance, like the
		/// parameterless overload.
		/// </summary>
		public override void MakeMeUnique(IEnumerable<BACnetDatatype> listOfOthers)
		{
			this.objectIdentifier.MakeMeUnique();
		}
	}


	/// <summary>
	/// class required if setpoint-reference is a list ([this])
	/// </summary>
	public class BACnetListOfObjectPropertyReferences : BACnetDatatype
	{
		public List<BACnetDeviceObjectPropertyReference> listOfObjectPropertyReferences = new List<BACnetDeviceObjectPropertyReference>();

		public BACnetListOfObjectPropertyReferences() { }

		public BACnetListOfObjectPropertyReferences(List<BACnetDeviceObjectPropertyReference> nlist)
		{
			this.listOfObjectPropertyReferences = nlist;
		}

		public override string ToString()
		{
			return BaseLib.StringifyList(this.listOfObjectPropertyReferences);
		}

		/// <summary>
		/// Elements are written back to back with no separator, each as its context-0 to context-3
		/// sequence.
		/// </summary>
		public override void EncodeConstructedData(BuildBuffer bbuf)
		{
			foreach (var a in this.listOfObjectPropertyReferences)
			{
				a.EncodeConstructedData(bbuf);
			}
		}

		public override void MakeMeUnique()
		{
			foreach (var a in this.listOfObjectPropertyReferences)
			{
				a.MakeMeUnique();
			}
		}

		public override BACnetDatatype Clone()
		{
			// Copies the list itself, but the clone holds the same element objects.
			return new BACnetListOfObjectPropertyReferences(new List<BACnetDeviceObjectPropertyReference>(this.listOfObjectPropertyReferences));
		}

		public override bool Equals(object obj)
		{
			if (!(obj is BACnetListOfObjectPropertyReferences)) return false;
			// Compares elements pairwise in order, so the same references in a different order are
			// unequal.
			return this.listOfObjectPropertyReferences.SequenceEqual(((BACnetListOfObjectPropertyReferences)obj).listOfObjectPropertyReferences);
		}
	}

	/// <summary>
	/// BACnetDeviceObjectReference defines an object identifier, optionally with a device-identifier attached
	/// </summary>
	public class BACnetDeviceObjectReference : BACnetDatatype
	{
		public BACnetDatatypeObjectIdentifier deviceIdentifier; // optional
		public BACnetDatatypeObjectIdentifier objectIdentifier;

		public BACnetDeviceObjectReference()
		{ }

		/// <summary>
		/// The device identifier is read only when the next tag is context 0. The object identifier
		/// at context 1 is mandatory.
		/// </summary>
		public BACnetDeviceObjectReference(BuildBuffer bbuf)
		{
			if (bbuf.CheckContext(0))
			{
				this.deviceIdentifier = new BACnetDatatypeObjectIdentifier(bbuf, 0);
			}
			this.objectIdentifier = new BACnetDatatypeObjectIdentifier(bbuf, 1);
		}
		public override void EncodeConstructedData(BuildBuffer bbuf)
		{
			if (this.deviceIdentifier != null)
				this.deviceIdentifier.EncodeContextTag(bbuf, 0);
			this.objectIdentifier.EncodeContextTag(bbuf, 1);
		}

		public override string ToString()
		{
			var str = "";
			// When there is no device, the null-conditional produces null, which concatenates as
			// empty text and gives ", AI:0000005"-style output.
			str += this.deviceIdentifier?.ToString() + ", ";
			str += this.objectIdentifier.ToString();
			return str;
		}
		public override BACnetDatatype Clone()
		{
			return new BACnetDeviceObjectReference()
			{
				deviceIdentifier = this.deviceIdentifier,
				objectIdentifier = this.objectIdentifier,
			};
		}

	}

	/// <summary>
	/// BACnetDeviceObjectPropertyReference defines an objectPropertyReference, optionally with a device-identifier attached
	/// without the deviceIdentifier (then it is optional) it is used as a datatype itself;
	/// deviceObjectPropertyReferenced := deviceIdentifier :: objectPropertyReference
	/// without deviceIdentifier used as a datatype
	/// </summary>
	public class BACnetDeviceObjectPropertyReference : BACnetDatatype
	{
		public BACnetObjectPropertyReference objectPropertyReference;
		public BACnetDatatypeObjectIdentifier deviceIdentifier; // optional

		public BACnetDeviceObjectPropertyReference() { }

		public BACnetDeviceObjectPropertyReference(BACnetDatatypeObjectIdentifier deviceIdentifier, BACnetObjectPropertyReference objectPropertyReference)
		{
			this.deviceIdentifier = deviceIdentifier;
			this.objectPropertyReference = objectPropertyReference;
		}

		/// <summary>
		/// When a context number is given, the reference must sit between that context's opening
		/// and closing tags, and both are checked. The device identifier at context 3 is optional,
		/// and Factory returns null when it is absent.
		/// </summary>
		public BACnetDeviceObjectPropertyReference(BuildBuffer bbuf, int? context = null)
		{
			if (context.HasValue)
			{
				// then it is embedded in something else
				bbuf.AssertConstructedContextOpeningTag(context.Value);
			}

			this.objectPropertyReference = new BACnetObjectPropertyReference(bbuf);
			this.deviceIdentifier = BACnetDatatypeObjectIdentifier.Factory(bbuf, 3, true);

			if (context.HasValue)
			{
				bbuf.AssertConstructedContextClosingTag(context.Value);
			}
		}

		public override bool Equals(object obj)
		{
			if ((obj as BACnetDeviceObjectPropertyReference) == null) return false;
			var bobj = obj as BACnetDeviceObjectPropertyReference;
			// When both device identifiers are null, only the property references are compared.
			// When exactly one is null, the result is false.
			if (bobj.deviceIdentifier == null)
				if (this.deviceIdentifier == null)
					return this.objectPropertyReference.Equals(bobj.objectPropertyReference);
			if (this.deviceIdentifier == null || !this.deviceIdentifier.Equals(bobj.deviceIdentifier)) return false;
			if (!this.objectPropertyReference.Equals(bobj.objectPropertyReference)) return false;
			return true;
		}

		public override string ToString()
		{
			if (this.deviceIdentifier != null)
			{
				return this.deviceIdentifier?.ToString() + "|" + this.objectPropertyReference.ToString();
			}
			return "Internal" + "|" + this.objectPropertyReference.ToString();
		}

		/// <summary>
		/// Writes the property reference fields inline rather than through its
		/// EncodeConstructedData, then appends the device identifier at context 3 only when it is
		/// set. No enclosing context tags are written here.
		/// </summary>
		public override void EncodeConstructedData(BuildBuffer bbuf)
		{
			this.objectPropertyReference.objectIdentifier.EncodeContextTag(bbuf, 0);
			this.objectPropertyReference.propertyIdentifier.EncodeContextTag(bbuf, 1);
			if (this.objectPropertyReference.arrayIndex.HasValue)
				bbuf.EncodeContextTag(2, (uint)this.objectPropertyReference.arrayIndex.Value);
			this.deviceIdentifier?.EncodeContextTag(bbuf, 3);
		}

		public override BACnetDatatype Clone()
		{
			if (this.deviceIdentifier == null)
			{
				return new BACnetDeviceObjectPropertyReference(null, this.objectPropertyReference);
			}
			// The device identifier is copied into a new object, but the property reference is
			// shared with the original.
			return new BACnetDeviceObjectPropertyReference(new BACnetDatatypeObjectIdentifier(this.deviceIdentifier), this.objectPropertyReference);
		}

		public override void MakeMeUnique()
		{
			this.deviceIdentifier?.MakeMeUnique();
			this.objectPropertyReference.MakeMeUnique();
		}

	}


}
