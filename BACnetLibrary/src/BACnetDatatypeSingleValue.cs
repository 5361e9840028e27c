/*
 * Provides a base for protocol types that wrap exactly one inner value, passing printing and
 * encoding through to that value. It also provides a reflection-based Clone. BACnetObjectSetpoint
 * wraps an object property reference. BACnetScale decodes a choice between a real under context 0
 * and a signed integer under context 1.
 */
using System;
using BaseLibrary;

namespace BACnetLibrary
{
	/// <summary>
	/// A base class for all types that consist of a single child datatype.
	/// It is not used by actual Codec, but provides base functionality for:
	/// clone, tostring, compare, program-reset
	/// </summary>
	public class BACnetDatatypeSingleValue : BACnetDatatype
	{
		// cave: a extension of this needs  to overwrite encode.
		public BACnetDatatype value;

		public override string ToString()
		{
			return this.value.ToString();
		}

		public override void EncodeConstructedData(BuildBuffer bbuf)
		{
			this.value.EncodeConstructedData(bbuf);
		}
		public override BACnetDatatype Clone()
		{
			try
			{
				// This requires every subclass to have a public parameterless constructor. The new
				// instance gets the same inner value reference, not a copy. Any failure, such as a
				// missing constructor, is rethrown as a ProgrammingException naming the type.
				BACnetDatatypeSingleValue rv = (BACnetDatatypeSingleValue)Activator.CreateInstance(this.GetType());
				rv.value = this.value;
				return rv;
			}
			catch (Exception e)
			{
				Type o = this.GetType();
				throw new ProgrammingException(string.Format("m1093 for type {0}", o), e);
			}
		}

	}

	public class BACnetObjectSetpoint : BACnetDatatypeSingleValue
	{
		public BACnetObjectSetpoint()
		{ }

		public BACnetObjectSetpoint(BuildBuffer bbuf)
		{
			this.value = new BACnetObjectPropertyReference(bbuf);
		}

	}

	/// <summary>
	/// Decodes the following BACnet type:
	/// Scale::= CHOICE {
	///     float-scale            [0] REAL,
	///     integer-scale          [1] INTEGER
	///     }
	/// </summary>
	public class BACnetScale : BACnetDatatypeSingleValue
	{
		public BACnetScale()
		{

		}

		public BACnetScale(BuildBuffer bbuf)
		{
			// CheckContextTag returns the context number of the next tag, and that number chooses
			// the branch. Any value other than 0 or 1 aborts decoding.
			switch (bbuf.CheckContextTag())
			{
				case 0:
					this.value = new BACnetDatatypeReal(bbuf, 0);
					break;
				case 1:
					this.value = new BACnetDatatypeSignedInt(bbuf.DecodeContextTagSignedInt(1));
					break;
				default:
					throw new ProtocolException("m1109 - Illegal type for BACnetScale", bbuf, ProtocolException.ExceptionType.ApduAbort);
			}
		}

		/// <summary>
		/// Only the two kinds that the decoder can produce are encodable. Any other inner value
		/// throws.
		/// </summary>
		public override void EncodeConstructedData(BuildBuffer bbuf)
		{
			var c = this.value as BACnetDatatypeReal;
			if (c != null)
			{
				c.EncodeContextTag(bbuf, 0);
			}
			else
			{
				var d = this.value as BACnetDatatypeSignedInt;
				if (d != null)
				{
					bbuf.EncodeContextTag(1, d.value);
				}
				else
					throw new ProgrammingException("m1537");
			}
		}
	}
}
