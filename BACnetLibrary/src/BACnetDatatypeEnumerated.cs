/*
 * Holds BACnet enumerated values as a plain number and converts them to and from the tagged wire
 * forms, strings and other numeric views. The non-generic class carries most of the behaviour: its
 * constructors set the value directly or decode it from a buffer, and its encode methods write it
 * under an application tag or under a given context number. The generic variant only stores a
 * value of any type and prints it, and the log-status type is a bit string with nothing added.
 */
using System;

using Reporters;
using BaseLibrary;

namespace BACnetLibrary
{
    public class BACnetDatatypeEnumerated<T> : BACnetPrimitiveDatatype
    {
        public T value;
        public BACnetDatatypeEnumerated()
        {
        }
        public override string ToString()
        {
            return value.ToString();
        }
    }

    public class BACnetDatatypeEnumerated : BACnetPrimitiveDatatype
    {
        // has bits, so can mask and search and things like that
        public uint value;
        public BACnetDatatypeEnumerated()
        {
        }
        /// <summary>
        /// The float is truncated to a whole number, so 3.7 becomes 3.
        /// </summary>
        public BACnetDatatypeEnumerated(float value) : this((uint)value)
        {
        }
        public BACnetDatatypeEnumerated(uint val)
        {
            value = val;
        }
        public BACnetDatatypeEnumerated(BACnetDatatypeEnumerated val) : this(val.value)
        {
        }
        /// <summary>
        /// With a context number the value is read as that context tag; otherwise it is read as an
        /// application-tagged enumeration.
        /// </summary>
        public BACnetDatatypeEnumerated(BuildBuffer bbuf, uint? context = null)
        {
            if (context.HasValue)
            {
                value = bbuf.DecodeContextTagEnum((int)context.Value);
            }
            else
            {

                value = bbuf.DecodeApplicationTagEnum();
            }
        }

        public override void MakeMeUnique()
        {
            // Produces a value that differs from the current one: 5 becomes 4 and 0 becomes 1.
            if (value != 0)
                value -= 1;
            else
                value += 1;
        }
        public override BACnetDatatype Clone()
        {
            return new BACnetDatatypeEnumerated(value);
        }


        public override void Increment(int val)
        {
            this.value = (uint)(this.value + val);
        }
        public override string ToString()
        {
            return value.ToString();
        }
        public override int ToInt(int? index = null)
        {
            return (int)value;
        }
        public override uint ToUInt()
        {
            return value;
        }
        public override bool ToBool()
        {
            return value == 0 ? false : true;
        }
        public override float ToReal()
        {
            // Any non-zero value maps to 1, so 7 reads as 1.0 and 0 as 0.0; ToBool follows the
            // same rule.
            return value == 0 ? 0 : 1;
        }
        public override bool Equals(int a)
        {
            if (a == value)
                return true;
            return false;
        }
        public override void EncodeApplicationTag(BuildBuffer bbuf)
        {
            bbuf.EncodeApplicationTagEnumerated(value);
        }
        /// <summary>
        /// Writes the same application tag as EncodeApplicationTag; the two context methods below
        /// likewise both write the same context tag.
        /// </summary>
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            bbuf.EncodeApplicationTagEnumerated(value);
        }
        public override void EncodeConstructedContextData(BuildBuffer bbuf, int contextNo)
        {
            bbuf.EncodeContextTag(contextNo, value);
        }
        public override void EncodeContextTag(BuildBuffer bbuf, int contextNo)
        {
            bbuf.EncodeContextTag(contextNo, value);
        }
        public override bool Equals(object toCheck)
        {
            BACnetDatatypeEnumerated temp = (toCheck as BACnetDatatypeEnumerated);
            // Any object that is not an enumerated value, null included, compares unequal.
            if (temp == null)
                return false;
            if ((int)temp.value == value)
                return true;
            return false;
        }
        public override BACnetDatatype StringToDatatype(string strval)
        {
            // Returns null for text that is not a non-negative integer, such as "-1" or "abc".
            if (uint.TryParse(strval, out uint newuint))
            {
                return new BACnetDatatypeEnumerated(newuint);
            }
            return null;
        }
        public override void SaveValue(int newVal)
        {
            value = (uint)newVal;
        }
        public override string ToBACnetTypeString()
        {
            return "Enum";
        }

        public override void SetDefaultValue()
        {
            value = 1;
        }
        public override BACnetDatatype Decode(BuildBuffer bbuf)
        {
            // Overwrites this instance and returns it, rather than creating a new object.
            value = bbuf.DecodeApplicationTagEnum();
            return this;
        }
    }

    public class BACnetDatatypeLogStatus : BACnetDatatypeBitString
    {
        public BACnetDatatypeLogStatus()
        {
        }
    }
}
