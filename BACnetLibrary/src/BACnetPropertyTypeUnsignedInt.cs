/*
 * Holds a single Unsigned value that can be checked against an optional ceiling. Only the
 * PROPERTY_ID constructors set maxValue. hasSanityCheck reports whether a ceiling was given, and
 * SanityCheck then compares the value with it, returning WARNING with a message when the value is
 * larger and OK otherwise.
 */
using BaseLibrary;

namespace BACnetLibrary
{
    /// <summary>
    /// Base of the properties whose datatype is Unsigned. The value is a BACnetDatatypeUnsignedInt.
    /// An optional maximum makes the sanity check warn about larger values.
    /// </summary>
    public class BACnetPropertyTypeUnsignedInt : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        private uint? maxValue;

        public BACnetPropertyTypeUnsignedInt()
        {
        }

        public BACnetPropertyTypeUnsignedInt(int intVal)
        {
            value = new BACnetDatatypeUnsignedInt(intVal);
        }

        public BACnetPropertyTypeUnsignedInt(BACnetDatatype value) : base(value)
        {
        }

        public BACnetPropertyTypeUnsignedInt(BACnetObject parentBACnetObject) : base(parentBACnetObject)
        {
        }

        public BACnetPropertyTypeUnsignedInt(BACnetObject parentBACnetObject, int intVal) : base(parentBACnetObject, new BACnetDatatypeUnsignedInt(intVal))
        {
        }

        public BACnetPropertyTypeUnsignedInt(PROPERTY_ID pid, uint? maxValue = null) : base(pid)
        {
            this.maxValue = maxValue;
        }

        public BACnetPropertyTypeUnsignedInt(PROPERTY_ID pid, BuildBuffer bbuf, uint? maxValue = null) : base(pid)
        {
            this.maxValue = maxValue;
            value = new BACnetDatatypeUnsignedInt(bbuf);
        }

        public override bool hasSanityCheck
        {
            get { return maxValue.HasValue; }
        }

        public override SANITY_CHECK SanityCheck(out string msg)
        {
            // A missing ceiling or missing value passes as OK. The test is strictly greater-than:
            // with maxValue 100, a value of 250 warns, while 100 itself passes.
            if (maxValue.HasValue && value != null && value.ToUInt() > maxValue.Value)
            {
                msg = string.Format("{0} = {1} and any value greater than {2} is very suspicious", BACnetEnums.EnumToDescription(this.propertyID.Value), value, maxValue.Value);
                return SANITY_CHECK.WARNING;
            }
            msg = "OK";
            return SANITY_CHECK.OK;
        }
    }
}
