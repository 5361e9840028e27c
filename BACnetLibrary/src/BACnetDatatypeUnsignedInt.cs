/*
 * Holds a BACnet Unsigned as one public uint and implements the primitive datatype operations over
 * it: decoding from application or context tags, encoding back, conversion to int, float and
 * string, arithmetic and comparison with another instance, and min, max and "different" values.
 * Most arithmetic and conversions run in checked context, so results outside the uint or int range
 * throw OverflowException instead of wrapping.
 */
using System;
using BaseLibrary;

namespace BACnetLibrary
{
    public class BACnetDatatypeUnsignedInt : BACnetPrimitiveDatatype
    {
        public uint value;

        /// <summary>
        /// Moves away from the current value without wrapping: 5 becomes 4, 2 becomes 3, 0 becomes
        /// 1, so the result always differs from the old value.
        /// </summary>
        public override void MakeMeUnique()
        {
            if (value > 2)
                value--;
            else
                value++;
        }

        public override string ToString()
        {
            return value.ToString();
        }

        public override string ToBACnetTypeString()
        {
            return "Unsigned";
        }

        public override float ToReal()
        {
            return value;
        }

        public override bool Equals(object obj)
        {
            // Null or a non-unsigned argument compares unequal; subclasses such as Unsigned8 match
            // on value alone.
            var obd = obj as BACnetDatatypeUnsignedInt;
            if (obd == null)
                return false;
            return obd.value == value;
        }

        public override int ToInt(int? index = null)
        {
            // Values above int.MaxValue (2147483647) throw OverflowException; index is ignored.
            return checked((int) value);
        }

        public override void Increment(int val)
        {
            // The cast sits inside checked, so a negative val throws rather than becoming a huge
            // uint, and a sum above uint.MaxValue also throws.
            value = checked(value + (uint) val);
        }

        public BACnetDatatypeUnsignedInt()
        {
        }

        public BACnetDatatypeUnsignedInt(int value)
        {
            // A negative value throws OverflowException.
            this.value = checked((uint) value);
        }

        public BACnetDatatypeUnsignedInt(BuildBuffer bbuf)
        {
            value = bbuf.DecodeApplicationTagUInt();
        }

        public BACnetDatatypeUnsignedInt(Condition cond)
        {
            // ConditionA maps to 0 and ConditionB to 1; any other condition throws
            // ProgrammingException.
            switch (cond)
            {
                case Condition.ConditionA:
                    value = 0;
                    break;
                case Condition.ConditionB:
                    value = 1;
                    break;
                default:
                    throw new ProgrammingException("m1355 - Illegal Condition");
            }
        }

        public BACnetDatatypeUnsignedInt(BuildBuffer bbuf, int context)
        {
            value = bbuf.DecodeBACnetDatatypeUIntContext(context);
        }

        public BACnetDatatypeUnsignedInt(uint i)
        {
            value = i;
        }

        /// <summary>
        /// Writes the value under the given context number, matching EncodeContextTag, whereas the
        /// override below writes an application tag.
        /// </summary>
        public void EncodeConstructedData(BuildBuffer bbuf, int context)
        {
            bbuf.EncodeContextTag(context, value);
        }

        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            bbuf.EncodeApplicationTagUnsignedInt(value);
        }

        public override void EncodeContextTag(BuildBuffer bbuf, int contextNo)
        {
            bbuf.EncodeContextTag(contextNo, value);
        }

        public override BACnetDatatype StringToDatatype(string strval)
        {
            uint val = 0;

            try
            {
                // Any conversion failure is swallowed, leaving val at 0, so "abc" yields an
                // instance holding 0.
                val = Convert.ToUInt32(strval);
            }
            catch
            {
            }

            return new BACnetDatatypeUnsignedInt(val);
        }

        public override void SaveValue(int newVal)
        {
            // A negative newVal throws OverflowException.
            value = checked((uint) newVal);
        }

        public BACnetDatatypeUnsignedInt DeepClone()
        {
            return new BACnetDatatypeUnsignedInt(value);
        }

        public override uint ToUInt()
        {
            return value;
        }

        public override BACnetDatatype Clone()
        {
            return new BACnetDatatypeUnsignedInt(value);
        }

        public override BACnetDatatype CloneDifferent()
        {
            // Same rule as MakeMeUnique, but returns a new instance and leaves this one unchanged:
            // 10 gives 9, 1 gives 2.
            if (value > 2)
                return new BACnetDatatypeUnsignedInt(value - 1);
            return new BACnetDatatypeUnsignedInt(value + 1);
        }

        public static BACnetDatatypeUnsignedInt FactoryContextOptional(
            BuildBuffer bbuf,
            uint optionalContext,
            uint? loLim = null,
            uint? hiLim = null)
        {
            // Null from the base factory means the optional tag is absent.
            var val = BACnetPrimitiveDatatype.FactoryContextOptional(bbuf, optionalContext);
            if (val == null)
                return null;
            var rep = val as BACnetDatatypeUnsignedInt;
            // A tag that decoded to some other datatype is a protocol error.
            if (rep == null)
                throw new ProtocolException("m1827", bbuf);
            var intVal = rep.ToUInt();
            // A value outside the limits is reported as null, just like an absent tag: with loLim
            // 1 and hiLim 10, a decoded 12 returns null.
            if (loLim != null)
                if (intVal < loLim)
                    return null;
            if (hiLim != null)
                if (intVal > hiLim)
                    return null;
            return new BACnetDatatypeUnsignedInt(intVal);
        }

        public override BACnetDatatype GetMinVal()
        {
            return new BACnetDatatypeUnsignedInt(0);
        }

        public override BACnetDatatype GetLoMed()
        {
            return new BACnetDatatypeUnsignedInt(80);
        }

        public override BACnetDatatype GetHiMed()
        {
            return new BACnetDatatypeUnsignedInt(56001);
        }

        public override BACnetDatatype GetMaxVal()
        {
            // 2^32 - 1 = 4294967295 is exactly uint.MaxValue, so the checked cast succeeds.
            return new BACnetDatatypeUnsignedInt(checked((uint) (Math.Pow(2, 32) - 1)));
        }

        public override BACnetDatatype BACnetDatatypeSubtract(BACnetDatatype second)
        {
            // Throws InvalidCastException if second is not an unsigned instance, and
            // OverflowException if second is larger: 3 - 5 throws.
            return new BACnetDatatypeUnsignedInt(checked(value - ((BACnetDatatypeUnsignedInt) second).value));
        }

        public override BACnetDatatype BACnetDatatypeAdd(BACnetDatatype second)
        {
            return new BACnetDatatypeUnsignedInt(checked(value + ((BACnetDatatypeUnsignedInt) second).value));
        }

        public override BACnetDatatype BACnetDatatypeMultiply(double second)
        {
            // The double product is truncated toward zero: 10 * 0.25 = 2.5 gives 2; a negative or
            // too-large product throws OverflowException.
            return new BACnetDatatypeUnsignedInt(checked((uint) (value*second)));
        }

        public override bool BACnetDatatypeLessthanEqual(BACnetDatatype second)
        {
            return value <= ((BACnetDatatypeUnsignedInt) second).value;
        }

        public override bool BACnetDatatypeGreaterthanEqual(BACnetDatatype second)
        {
            return value >= ((BACnetDatatypeUnsignedInt) second).value;
        }

        public override BACnetDatatype BACnetDatatypeDivide(double second)
        {
            // Truncates toward zero: 7 / 2 gives 3; dividing by zero produces infinity, which the
            // checked cast rejects with OverflowException.
            return new BACnetDatatypeUnsignedInt(checked((uint) (value/second)));
        }

        public override BACnetDatatype CreateUniqueDataDeltaLess(float delta)
        {
            // Returns a BACnetDatatypeReal, not an unsigned: value 10 with delta 0.5 gives 9.5.
            return new BACnetDatatypeReal(value + delta - 1);
        }

        public override BACnetDatatype CreateUniqueDataDeltaMore(float delta)
        {
            return new BACnetDatatypeReal(value + delta + 1);
        }

        public override void SetDefaultValue()
        {
            value = 1;
        }

        public override BACnetDatatype Decode(BuildBuffer bbuf)
        {
            // Overwrites this instance's value and returns the same object rather than a new one.
            value = bbuf.DecodeApplicationTagUInt();
            return this;
        }
    }
}
