/*
 * Each variant binds Present_Value to one datatype. Where a buffer constructor exists, it is
 * internal and decodes exactly that datatype, and value constructors wrap a native C# value.
 * Several variants also accept an already-built BACnetDatatype. The Double, Enumerated and
 * BACnetShedState variants have no buffer constructor here. The Any variant has no parameterless
 * constructor.
 */
namespace BACnetLibrary
{
    // Present_Value of each kind of object, one class per datatype (135-2016 clause 12: the datatype of
    // Present_Value is set by the object type). The () constructors leave the value unset until it is read,
    // written or set.

    public class BACnetPropertyPresentValueReal : BACnetPropertyPresentValue
    {
        public BACnetPropertyPresentValueReal() { }
        /// <summary>
        /// The float is wrapped as a BACnetDatatypeReal before being handed to the base class.
        /// </summary>
        public BACnetPropertyPresentValueReal(float val) : base(new BACnetDatatypeReal(val)) { }
        public BACnetPropertyPresentValueReal(BACnetDatatype newvalue) : base(newvalue) { }
        /// <summary>
        /// Decoding constructors are internal, so only code inside the library assembly can build a
        /// present value straight from a buffer.
        /// </summary>
        internal BACnetPropertyPresentValueReal(BuildBuffer bbuf)
        {
            value = new BACnetDatatypeReal(bbuf);
        }
    }

    public class BACnetPropertyPresentValueBinary : BACnetPropertyPresentValue
    {
        public BACnetPropertyPresentValueBinary() { }
        /// <summary>
        /// The bool is wrapped in BACnetDatatypeBinaryPV rather than a BOOLEAN datatype.
        /// </summary>
        public BACnetPropertyPresentValueBinary(bool val) : base(new BACnetDatatypeBinaryPV(val)) { }
        internal BACnetPropertyPresentValueBinary(BuildBuffer bbuf)
        {
            value = new BACnetDatatypeBinaryPV(bbuf);
        }
    }

    public class BACnetPropertyPresentValueUnsigned : BACnetPropertyPresentValue
    {
        public BACnetPropertyPresentValueUnsigned() { }
        /// <summary>
        /// The raw uint goes to a base-class constructor overload, unlike Real, which wraps its
        /// value first.
        /// </summary>
        public BACnetPropertyPresentValueUnsigned(uint val) : base(val) { }
        internal BACnetPropertyPresentValueUnsigned(BuildBuffer bbuf)
        {
            value = new BACnetDatatypeUnsignedInt(bbuf);
        }
    }

    public class BACnetPropertyPresentValueInteger : BACnetPropertyPresentValue
    {
        public BACnetPropertyPresentValueInteger() { }
        /// <summary>
        /// The raw int goes to a base-class constructor overload, mirroring the Unsigned variant.
        /// </summary>
        public BACnetPropertyPresentValueInteger(int val) : base(val) { }
        internal BACnetPropertyPresentValueInteger(BuildBuffer bbuf)
        {
            value = new BACnetDatatypeSignedInt(bbuf);
        }
    }

    /// <summary>
    /// Large_Analog_Value: Double
    /// </summary>
    public class BACnetPropertyPresentValueLargeAnalogValue : BACnetPropertyPresentValue
    {
        public BACnetPropertyPresentValueLargeAnalogValue() { }
        /// <summary>
        /// The double is wrapped as BACnetDatatypeDouble, the same datatype the buffer constructor
        /// decodes.
        /// </summary>
        public BACnetPropertyPresentValueLargeAnalogValue(double val) : base(new BACnetDatatypeDouble(val)) { }
        internal BACnetPropertyPresentValueLargeAnalogValue(BuildBuffer bbuf)
        {
            value = new BACnetDatatypeDouble(bbuf);
        }
    }

    /// <summary>
    /// Double, as Large_Analog_Value
    /// </summary>
    public class BACnetPropertyPresentValueDouble : BACnetPropertyPresentValue
    {
        /// <summary>
        /// Only the empty constructor exists, so the value must be assigned after construction.
        /// </summary>
        public BACnetPropertyPresentValueDouble() { }
    }

    public class BACnetPropertyPresentValueBoolean : BACnetPropertyPresentValue
    {
        public BACnetPropertyPresentValueBoolean() { }
        internal BACnetPropertyPresentValueBoolean(BuildBuffer bbuf)
        {
            value = new BACnetDatatypeBoolean(bbuf);
        }
    }

    public class BACnetPropertyPresentValueEnumerated : BACnetPropertyPresentValue
    {
        public BACnetPropertyPresentValueEnumerated() { }
        /// <summary>
        /// The int is cast to uint before wrapping. In an unchecked context, a negative argument
        /// such as -1 becomes 4294967295.
        /// </summary>
        public BACnetPropertyPresentValueEnumerated(int val) : base(new BACnetDatatypeEnumerated((uint)val)) { }
    }

    /// <summary>
    /// Access_Door: BACnetDoorValue (enumerated)
    /// </summary>
    public class BACnetPropertyPresentValueDoorValue : BACnetPropertyPresentValue
    {
        public BACnetPropertyPresentValueDoorValue() { }
        internal BACnetPropertyPresentValueDoorValue(BuildBuffer bbuf)
        {
            // The door value is decoded as a generic enumerated value, so the number is not
            // checked against door states here.
            value = new BACnetDatatypeEnumerated(bbuf);
        }
    }

    /// <summary>
    /// Load_Control: BACnetShedState (enumerated)
    /// </summary>
    public class BACnetPropertyPresentValueBACnetShedState : BACnetPropertyPresentValue
    {
        /// <summary>
        /// Only the empty constructor exists, so a shed state must be assigned after construction.
        /// </summary>
        public BACnetPropertyPresentValueBACnetShedState() { }
    }

    public class BACnetPropertyPresentValueBitString : BACnetPropertyPresentValue
    {
        public BACnetPropertyPresentValueBitString() { }
        public BACnetPropertyPresentValueBitString(BACnetDatatype newvalue) : base(newvalue) { }
        internal BACnetPropertyPresentValueBitString(BuildBuffer bbuf)
        {
            value = new BACnetDatatypeBitString(bbuf);
        }
    }

    public class BACnetPropertyPresentValueCharacterString : BACnetPropertyPresentValue
    {
        public BACnetPropertyPresentValueCharacterString() { }
        /// <summary>
        /// The text is wrapped using the character string's single-argument constructor, so the
        /// encoding is whatever that constructor chooses.
        /// </summary>
        public BACnetPropertyPresentValueCharacterString(string val) : base(new BACnetDatatypeCharacterString(val)) { }
        public BACnetPropertyPresentValueCharacterString(BACnetDatatype newvalue) : base(newvalue) { }
        internal BACnetPropertyPresentValueCharacterString(BuildBuffer bbuf)
        {
            value = new BACnetDatatypeCharacterString(bbuf);
        }
    }

    public class BACnetPropertyPresentValueOctetString : BACnetPropertyPresentValue
    {
        public BACnetPropertyPresentValueOctetString() { }
        public BACnetPropertyPresentValueOctetString(BACnetDatatype newvalue) : base(newvalue) { }
        internal BACnetPropertyPresentValueOctetString(BuildBuffer bbuf)
        {
            value = new BACnetDatatypeOctetString(bbuf);
        }
    }

    /// <summary>
    /// Alert_Enrollment: BACnetObjectIdentifier
    /// </summary>
    public class BACnetPropertyPresentValueObjectIdentifier : BACnetPropertyPresentValue
    {
        public BACnetPropertyPresentValueObjectIdentifier() { }
        internal BACnetPropertyPresentValueObjectIdentifier(BuildBuffer bbuf)
        {
            value = new BACnetDatatypeObjectIdentifier(bbuf);
        }
    }

    /// <summary>
    /// Schedule: any primitive datatype
    /// </summary>
    public class BACnetPropertyPresentValueAny : BACnetPropertyPresentValue
    {
        /// <summary>
        /// With no parameterless constructor, this variant must be created with a value or decoded.
        /// </summary>
        public BACnetPropertyPresentValueAny(BACnetDatatype newvalue) : base(newvalue) { }
        internal BACnetPropertyPresentValueAny(BuildBuffer bbuf)
        {
            // The primitive factory lets the application tag decide which datatype is produced.
            value = BACnetPrimitiveDatatype.Factory(bbuf);
        }
    }

    /// <summary>
    /// A NULL Present_Value; the decoder has already consumed the NULL tag.
    /// </summary>
    public class BACnetPropertyPresentValueNull : BACnetPropertyPresentValue
    {
        /// <summary>
        /// Unlike the other empty constructors, this one sets a value immediately: a
        /// BACnetDatatypeNull.
        /// </summary>
        public BACnetPropertyPresentValueNull() : base(new BACnetDatatypeNull()) { }
    }
}
