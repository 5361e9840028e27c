/*
 * Models a BACnet single-precision real. It can be built from numbers, strings, booleans, a test
 * condition or a tagged buffer, and it encodes as an application or context tag. Its arithmetic
 * and comparisons work against another real, and the arithmetic methods each return a new object.
 * Values are held as float, so doubles passed in lose precision on the way. Equality is loose: two
 * reals count as equal when they lie within 1.1 of each other. Fixed sample and default values
 * feed the range getters and SetDefaultValue.
 */
using Reporters;
using System;
using System.Globalization;

using BaseLibrary;

namespace BACnetLibrary
{
    public class BACnetDatatypeReal : BACnetPrimitiveDatatype
    {
        public float value;
        public BACnetDatatypeReal()
        {
        }
        public BACnetDatatypeReal(double val)
        {
            this.value = (float)val;
        }
        public BACnetDatatypeReal(string val)
        {
            if (string.IsNullOrEmpty(val))
            {
                value = 0;
                return;
            }
            value = (float)(System.Convert.ToDouble(val));
        }
        public BACnetDatatypeReal(bool state)
        {
            if (state)
                value = 1;
            else
                value = 0;
        }
        public BACnetDatatypeReal(BACnetDatatype.Condition cond)
        {
            // Only the two known conditions map to values; any other condition throws.
            switch (cond)
            {
                case Condition.ConditionA:
                    value = 33.33f;
                    break;
                case Condition.ConditionB:
                    value = 11.11f;
                    break;
                default:
                    throw new ProgrammingException("m0049 - Illegal Condition");
            }
        }
        /// <summary>
        /// Returns null both when the optional tag is absent and when the value falls outside the
        /// given limits; the null result covers both cases. The limits are inclusive: with loLim 0,
        /// a value of 0 is kept and -0.5 is dropped. If an item of another type is present, this
        /// throws a ProtocolException.
        /// </summary>
        public static BACnetDatatypeReal FactoryContextOptional(BuildBuffer bbuf, uint optionalContext, double? loLim = null, double? hiLim = null)
        {
            BACnetPrimitiveDatatype dt = BACnetPrimitiveDatatype.FactoryContextOptional(bbuf, optionalContext);
            if (dt == null)
                return null;

            if (!(dt is BACnetDatatypeReal))
                throw new ProtocolException("m1810", bbuf, ProtocolException.ExceptionType.TN_UNEXPECTED);
            double val = dt.ToReal();
            if (loLim.HasValue)
                if (val < loLim.Value)
                    return null;
            if (hiLim.HasValue)
                if (val > hiLim.Value)
                    return null;
            return new BACnetDatatypeReal(val);
        }
        public override BACnetDatatype Clone()
        {
            return new BACnetDatatypeReal((double)value);
        }
        public override void MakeMeUnique()
        {
            value += 3;
        }

        /// <summary>
        /// With value 10 and delta 5 this gives 15.5; the Less variant below gives 14.5.
        /// </summary>
        public override BACnetDatatype CreateUniqueDataDeltaMore(float delta)
        {
            return new BACnetDatatypeReal(value + delta * 1.1);
        }

        public override BACnetDatatype CreateUniqueDataDeltaLess(float delta)
        {
            return new BACnetDatatypeReal(value + delta * 0.9);
        }

        public BACnetDatatypeReal(BuildBuffer bbuf, int context)
        {
            value = bbuf.DecodeBACnetDatatypeFloatContext(context);
        }
        public BACnetDatatypeReal(BuildBuffer bbuf)
        {
            value = bbuf.DecodeApplicationTagReal();
        }
        public override void Increment(int val)
        {
            this.value += val;
        }
        /// <summary>
        /// Equal when the difference is under 1.1, so 20.0 and 21.0 match while 20.0 and 21.2 do
        /// not. A non-real, null included, is unequal.
        /// </summary>
        public override bool Equals(object totest)
        {
            BACnetDatatypeReal temp = totest as BACnetDatatypeReal;
            if (temp == null)
                return false;

            Reports.MessageTodo("m1289 - Reals are real hazy, allow different models to have different resolutions");
            if(Math.Abs(temp.value-value) < 1.1)
            return true;
            return false;
        }
        public override string ToString()
        {
            // Two decimals in the current culture, so 3.14159 prints as 3.14, or as 3,14 where a
            // comma is the decimal separator.
            return value.ToString("F2", CultureInfo.CurrentCulture);
        }
        public override string ToString(string format)
        {
            return value.ToString(format, CultureInfo.CurrentCulture);
        }
        public override string ToBACnetTypeString()
        {
            return "Real";
        }
        public override float ToReal()
        {
            return value;
        }
        public override double ToDouble()
        {
            return value;
        }
        public override void EncodeContextTag(BuildBuffer bbuf, int contextNo)
        {
            // Passing true selects the context form of the generic float encoder.
            bbuf.EncodeGenericTagFloat(true, contextNo, value);
        }
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            bbuf.EncodeApplicationTagFloat(value);
        }
        public override BACnetDatatype StringToDatatype(string strval)
        {
            // Parses with the current culture and returns null when parsing fails.
            if (float.TryParse(strval, out float newdbl))
            {
                return new BACnetDatatypeReal(newdbl);
            }
            return null;
        }
        public override BACnetDatatype GetMinVal()
        {
            return new BACnetDatatypeReal(float.MinValue);
        }
        public override BACnetDatatype GetLoMed()
        {
            return new BACnetDatatypeReal(-27.3);
        }
        public override BACnetDatatype GetHiMed()
        {
            return new BACnetDatatypeReal(74.7);
        }
        public override BACnetDatatype GetMaxVal()
        {
            return new BACnetDatatypeReal(float.MaxValue);
        }
        /// <summary>
        /// The argument must be a real; the add and comparison methods below make the same cast.
        /// </summary>
        public override BACnetDatatype BACnetDatatypeSubtract(BACnetDatatype second)
        {
            return new BACnetDatatypeReal((double)(this.value - (second as BACnetDatatypeReal).value));
        }
        public override BACnetDatatype BACnetDatatypeAdd(BACnetDatatype second)
        {
            return new BACnetDatatypeReal((double)(this.value + (second as BACnetDatatypeReal).value));
        }
        public override BACnetDatatype BACnetDatatypeAdd(double second)
        {
            return new BACnetDatatypeReal(value + second);
        }
        public override bool BACnetDatatypeLessthanEqual(BACnetDatatype second)
        {
            return (value <= (second as BACnetDatatypeReal).value);
        }
        public override bool BACnetDatatypeGreaterthanEqual(BACnetDatatype second)
        {
            return (value >= (second as BACnetDatatypeReal).value);
        }
        public override BACnetDatatype BACnetDatatypeMultiply(double second)
        {
            return new BACnetDatatypeReal(value * second);
        }
        public override BACnetDatatype BACnetDatatypeDivide(double second)
        {
            // Uses floating-point division, so dividing by zero yields an infinity or NaN rather
            // than throwing.
            return new BACnetDatatypeReal(value / second);
        }
        public override void SetDefaultValue()
        {
            value = 55.5f;
        }
        public override BACnetDatatype Decode(BuildBuffer bbuf)
        {
            // Overwrites this instance from an application tag and returns it.
            value = bbuf.DecodeApplicationTagReal();
            return this;
        }

    }
}
