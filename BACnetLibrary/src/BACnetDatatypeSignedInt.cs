/*
 * Models a BACnet signed integer held as a 32-bit int. It is decoded from an application tag or a
 * given context tag, and encoded as an application tag. Arithmetic returns new objects and reads
 * the other operand through ToInt or a cast to this type. The range getters give symmetric limits
 * plus two fixed samples, and MakeMeUnique and the delta methods produce values that differ from a
 * starting one.
 */
using System;

using Reporters;
using BaseLibrary;

namespace BACnetLibrary
{
    public class BACnetDatatypeSignedInt : BACnetPrimitiveDatatype
    {
        public int value;
        public override string ToString()
        {
            return value.ToString();
        }
        public override string ToBACnetTypeString()
        {
            return "Int";
        }
        public override int ToInt(int? index = null)
        {
            return value;
        }
        public override float ToReal()
        {
            return value;
        }
        public BACnetDatatypeSignedInt()
        {
        }
        /// <summary>
        /// Without a context number the value is read as an application tag; otherwise it is read
        /// as that context tag.
        /// </summary>
        public BACnetDatatypeSignedInt(BuildBuffer bbuf, int? context = null)
        {
            if (!context.HasValue)
            {
                value = bbuf.DecodeApplicationTagSignedInt();
            }
            else
            {
                value = bbuf.DecodeContextTagSignedInt(context.Value);
            }
        }
        public BACnetDatatypeSignedInt(int i)
        {
            value = i;
        }
        public override BACnetDatatype Clone()
        {
            return new BACnetDatatypeSignedInt(value);
        }
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            bbuf.EncodeApplicationTagSignedInt(value);
        }
        public override void Increment(int val)
        {
            this.value += val;
        }
        public override void MakeMeUnique()
        {
            // Zero becomes 1 and anything else is negated, so 5 becomes -5.
            value = (value == 0) ? 1 : 0 - value;
        }
        public override bool Equals(object obj)
        {
            // Null or any other type compares unequal.
            if (!(obj is BACnetDatatypeSignedInt))
                return false;
            return (obj as BACnetDatatypeSignedInt).value == value;
        }
        public override bool Equals(int a)
        {
            return value == a;
        }

        public override BACnetDatatype GetMinVal()
        {
            // Evaluates to -2147483647, one above int.MinValue, which keeps the range symmetric
            // with GetMaxVal.
            return new BACnetDatatypeSignedInt(0 - (int)(Math.Pow(2, 31) - 1));
        }
        public override BACnetDatatype GetLoMed()
        {
            return new BACnetDatatypeSignedInt(-17);
        }
        public override BACnetDatatype GetHiMed()
        {
            return new BACnetDatatypeSignedInt(0);
        }
        public override BACnetDatatype GetMaxVal()
        {
            return new BACnetDatatypeSignedInt((int)(Math.Pow(2, 31) - 1));
        }
        public override BACnetDatatype BACnetDatatypeSubtract(BACnetDatatype second)
        {
            int secondint = second.ToInt();
            return new BACnetDatatypeSignedInt(value - secondint);
        }
        public override BACnetDatatype BACnetDatatypeAdd(BACnetDatatype second)
        {
            int secondint = second.ToInt();
            return new BACnetDatatypeSignedInt(value + secondint);
        }
        public override bool BACnetDatatypeLessthanEqual(BACnetDatatype second)
        {
            // The argument must be a signed integer for this cast, and the greater-or-equal test
            // below makes the same cast. Add and subtract, by contrast, accept any type through
            // ToInt.
            return (value <= (second as BACnetDatatypeSignedInt).value);
        }
        public override bool BACnetDatatypeGreaterthanEqual(BACnetDatatype second)
        {
            return (value >= (second as BACnetDatatypeSignedInt).value);
        }
        public override BACnetDatatype BACnetDatatypeMultiply(double second)
        {
            // The factor is truncated before multiplying, so 10 times 2.5 gives 20, not 25.
            return new BACnetDatatypeSignedInt(value * (int)second);
        }
        public override BACnetDatatype BACnetDatatypeDivide(double second)
        {
            // Divides in floating point, then truncates toward zero, so 10 / 4 gives 2 and -10 / 4
            // gives -2.
            return new BACnetDatatypeSignedInt((int)(value / second));
        }
        public override BACnetDatatype CreateUniqueDataDeltaLess(float delta)
        {
            // With value 5 and delta 2 this yields 6; the More variant yields 8.
            return new BACnetDatatypeSignedInt((int)(value + delta - 1));
        }
        public override BACnetDatatype CreateUniqueDataDeltaMore(float delta)
        {
            return new BACnetDatatypeSignedInt((int)(value + delta + 1));
        }
        public override void SetDefaultValue()
        {
            value = 1;
        }
        public override BACnetDatatype Decode(BuildBuffer bbuf)
        {
            value = bbuf.DecodeApplicationTagSignedInt();
            return this;
        }
    }
}
