/*
 * Represents the BACnet Present_Value property and a few other standard properties, and picks the
 * concrete Present_Value subclass from an object type. Three Factory overloads cover the three
 * ways a value arrives: an empty default instance per object type, a wrap of an existing
 * BACnetDatatype, and decoding from a BuildBuffer positioned at the encoded value. Each subclass
 * mainly differs in how its BuildBuffer constructor decodes, and the buffer-based Factory picks
 * which constructor runs. CloneUnique copies the held datatype and sends it back through the
 * object-type-plus-value Factory, so clones depend on the parent object's type. The remaining
 * classes fix a PROPERTY_ID, and the Max_Master and Max_Info_Frames classes add range checks on
 * their unsigned values.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Reporters;
using BaseLibrary;

namespace BACnetLibrary
{
    /// <summary>
    /// Present value of a CHANNEL object; it takes any application primitive when decoded, and
    /// ConfirmValidDatatype decides which held datatypes count as acceptable.
    /// </summary>
    public class BACnetPropertyPresentValueChannelValue : BACnetPropertyPresentValue
    {
        public BACnetPropertyPresentValueChannelValue()
        {
        }

        public BACnetPropertyPresentValueChannelValue(BACnetDatatype newvalue) : base(newvalue)
        {
        }

        /// <summary>
        /// This is called by BACnetObject.Factory, to generate properties for various objects. 
        /// </summary>
        internal BACnetPropertyPresentValueChannelValue(BuildBuffer bbuf)
        {
            // Reads one application-tagged primitive at the current buffer position and lets the
            // primitive factory choose its concrete type.
            value = BACnetPrimitiveDatatype.Factory(bbuf);
        }

        /// <summary>
        /// The checks run top to bottom and the first match decides the result: a primitive or a
        /// lighting command passes, a list or an array fails, null passes with a report, and any
        /// other type fails.
        /// </summary>
        public override bool ConfirmValidDatatype()
        {
            if (value is BACnetPrimitiveDatatype) return true;
            if (value is BACnetDatatypeList) return false;
            if (value is BACnetDatatypeArray) return false;
            if (value is BACnetLightingCommand) return true;

            // A null value is accepted rather than rejected, but a to-do message is sent through
            // Reports so the case shows up in output.
            if (value == null) // m2620 - very dubious! 
            {
                Reports.MessageTodo("m2620 - we should investigate why this is null and not BACnetDatatypeNull");
                return true;
            }

            return false;
        }
    }


    /// <summary>
    /// Present value of a SCHEDULE object when built by wrapping or decoding; the default and
    /// buffer factories build BACnetPropertyPresentValueAny for schedules instead.
    /// </summary>
    public class BACnetPropertyPresentValueSchedule : BACnetPropertyPresentValue
    {
        public BACnetPropertyPresentValueSchedule()
        {
        }

        public BACnetPropertyPresentValueSchedule(BACnetDatatype newvalue) : base(newvalue)
        {
        }

        /// <summary>
        /// This is called by BACnetObject.Factory, to generate properties for various objects. 
        /// </summary>
        internal BACnetPropertyPresentValueSchedule(BuildBuffer bbuf)
        {
            // Decodes a single application primitive, so a constructed or context-tagged value
            // cannot be read here.
            value = BACnetPrimitiveDatatype.Factory(bbuf);
        }
    }


    /// <summary>
    /// Pg 358. 21.6.1. LIGHTING_OUTPUT spec for present value: binary. 
    /// Don't get too excited about the name, this does not have to actually be binary. 
    /// However, there are other options, inferred from clause 12.54.1, so we might need a different 
    /// constructor when that occurs. 
    /// </summary>
    public class BACnetPropertyPresentValueBinaryLightingPV : BACnetPropertyPresentValue
    {
        /// <summary>
        /// Only the wrapping constructor yields an instance; decoding from a buffer throws.
        /// </summary>
        public BACnetPropertyPresentValueBinaryLightingPV(BACnetDatatype newvalue) : base(newvalue) { }
        internal BACnetPropertyPresentValueBinaryLightingPV(BuildBuffer bbuf)
        {
            // Factory(objType, bbuf) reaches this for BINARY_LIGHTING_OUTPUT, so such values
            // decode only when they are an encoded Null, which Factory handles before the switch.
            throw new ProgrammingException("m1816 - any?");
        }
    }


    /// <summary>
    /// Present value for LIFE_SAFETY_POINT and LIFE_SAFETY_ZONE objects, decoded as an enumerated
    /// value.
    /// </summary>
    public class BACnetPropertyPresentValueLifeSafetyState : BACnetPropertyPresentValue
    {
        public BACnetPropertyPresentValueLifeSafetyState()
        {
        }

        public BACnetPropertyPresentValueLifeSafetyState(BACnetDatatype newvalue) : base(newvalue)
        {
        }

        internal BACnetPropertyPresentValueLifeSafetyState(BuildBuffer bbuf)
        {
            // The enumerated value is stored as read; no check against a set of allowed states is
            // made here.
            value = new BACnetDatatypeEnumerated(bbuf); // enum - there  must be a list off allowable values
        }
    }

    /// <summary>
    /// This only occurs if the object is OBJECT TYPE_LOAD_CONTROL 
    /// </summary>
    public class BACnetPropertyPresentValueShedState : BACnetPropertyPresentValue
    {
        /// <summary>
        /// Built by Factory(objType) with an unsigned integer and by Factory(objType, value) with
        /// whatever datatype the caller passes, so the held type is not always enumerated.
        /// </summary>
        public BACnetPropertyPresentValueShedState(BACnetDatatype newvalue) : base(newvalue)
        {
        }


        internal BACnetPropertyPresentValueShedState(BuildBuffer bbuf)
        {
            // Decoding reads an enumerated value, unlike the default factory path, which stores an
            // unsigned integer.
            value = new BACnetDatatypeEnumerated(bbuf); // enum - there  must be a list off allowable values
        }
    }

    /// <summary>
    /// really only for OBJECT_TYPE_CREDENTIAL_DATA_INPUT
    /// </summary>
    public class BACnetPropertyPresentValueAuthenticationFactor : BACnetPropertyPresentValue
    {
        /// <summary>
        /// Only the wrapping constructor yields an instance; the decoding constructor below throws.
        /// </summary>
        public BACnetPropertyPresentValueAuthenticationFactor(BACnetDatatype newvalue) : base(newvalue)
        {
        }

        internal BACnetPropertyPresentValueAuthenticationFactor(BuildBuffer bbuf)
        {
            // Factory(objType, bbuf) routes CREDENTIAL_DATA_INPUT here, so a non-Null encoded
            // value for that object type raises ProgrammingException.
            throw new ProgrammingException("m1817 - any?");
        }
    }

    /// <summary>
    /// Present value for DATETIME_VALUE and DATETIME_PATTERN_VALUE objects.
    /// </summary>
    public class BACnetPropertyPresentValueDateTime : BACnetPropertyPresentValue
    {
        public BACnetPropertyPresentValueDateTime(BACnetDatatype newvalue) : base(newvalue)
        {
        }

        internal BACnetPropertyPresentValueDateTime(BuildBuffer bbuf)
        {
            // BACnetDateTime does the decoding and is expected to leave the buffer after the date
            // and time parts.
            value = new BACnetDateTime(bbuf);
        }
    }

    /// <summary>
    /// Used for DateValue and DateTimePatternValue, but not DateTime<para />
    /// 21.14.15 This datatype is one of  X'FF', D., or [0.255] with wild card of X'FF' for year "any year"
    /// </summary>
    public class BACnetPropertyPresentValueDateValue : BACnetPropertyPresentValue
    {
        /// <summary>
        /// Serves DATE_VALUE and DATE_PATTERN_VALUE in both the wrapping and decoding factories.
        /// </summary>
        public BACnetPropertyPresentValueDateValue(BACnetDatatype newvalue) : base(newvalue)
        {
        }

        internal BACnetPropertyPresentValueDateValue(BuildBuffer bbuf)
        {
            // could load Application or Context 0 here, 
            value = new BACnetDate(bbuf);
        }
    }

    /// <summary>
    /// 21.25.11 This datatype is one of the predefined enumerated datatypes
    /// </summary>
    public class BACnetPropertyPresentValueTimeValue : BACnetPropertyPresentValue
    {
        public BACnetPropertyPresentValueTimeValue(BACnetDatatype newvalue) : base(newvalue)
        {
        }

        /// <summary>
        /// Serves TIME_VALUE and TIME_PATTERN_VALUE; decoding hands the buffer straight to
        /// BACnetTime.
        /// </summary>
        internal BACnetPropertyPresentValueTimeValue(BuildBuffer bbuf)
        {
            // could load Application here
            value = new BACnetTime(bbuf);
        }
    }

    /// <summary>
    /// Clause 135.1-2023, 12.26.25
    /// This is really a complete property ref. 
    /// n031 BACnetPropertyAccessResult but lower case references. 
    /// 
    /// All this is required by CTE.log line 2262
    /// </summary>
    public class BACnetPropertyPresentValueGroup : BACnetPropertyPresentValue
    {
        /// <summary>
        /// The parameterless constructor is what Factory(objType) returns for GROUP, with no
        /// entries decoded.
        /// </summary>
        public BACnetPropertyPresentValueGroup() { }
        public BACnetPropertyPresentValueGroup(BACnetDatatype newvalue) : base(newvalue) { }

        /// <summary>
        /// Reads BACnetPropertyAccessResult entries until the buffer reports a context closing tag
        /// and stores them as one BACnetDatatypeArray. If the closing tag comes first, the array is
        /// empty. The loop ends only on that tag, so each entry constructor must move the buffer
        /// forward past its entry.
        /// </summary>
        internal BACnetPropertyPresentValueGroup(BuildBuffer bbuf)
        {
            List<BACnetDatatype> vals = new List<BACnetDatatype>();
            while (!bbuf.CheckConstructedContextClosingTag())
            {
                BACnetPropertyAccessResult propertyReference = new BACnetPropertyAccessResult(bbuf);
                vals.Add(propertyReference);
            }
            // The list is wrapped as an array, so a GROUP present value is never a single
            // primitive.
            value = new BACnetDatatypeArray(vals); 
        }
    }

    /// <summary>
    /// Clause 135.1-2023, 12.27.25
    ///  This is really a propertyReference. 
    /// </summary>
    public class BACnetPropertyPresentValueGlobalGroup : BACnetPropertyPresentValue
    {
        /// <summary>
        /// Returned by Factory(objType) for GLOBAL_GROUP with nothing decoded.
        /// </summary>
        public BACnetPropertyPresentValueGlobalGroup() { }
        public BACnetPropertyPresentValueGlobalGroup(BACnetDatatype newvalue) : base(newvalue) { }

        /// <summary>
        /// Decoding is the same as for GROUP: access-result entries are read until the context
        /// closing tag and then wrapped in an array.
        /// </summary>
        internal BACnetPropertyPresentValueGlobalGroup(BuildBuffer bbuf)
        {
            List<BACnetDatatype> vals = new List<BACnetDatatype>();
            while (!bbuf.CheckConstructedContextClosingTag())
            {
                BACnetPropertyAccessResult propertyReference = new BACnetPropertyAccessResult(bbuf);
                vals.Add(propertyReference);
            }
            value = new BACnetDatatypeArray(vals);
        }
    }

    //  STANDARD PROPERTY VALUES   Clause 135.1-2023 21. at line 52192
    public abstract class BACnetPropertyPresentValue : BACnetPropertyTypePVorRD, IBACnetProperty

    {
       
        /// <summary>
        /// Every subclass reports PRESENT_VALUE through this override, whatever datatype it holds.
        /// </summary>
        public override PROPERTY_ID? propertyID
        {
            get
            {
                return PROPERTY_ID.PRESENT_VALUE;
            }
        }

        /// <summary>
        /// Protected so only subclasses create empty instances; the Factory overloads are the
        /// public way in.
        /// </summary>
        protected BACnetPropertyPresentValue()
        {
        }
        protected BACnetPropertyPresentValue(uint val) : base(val) { }
        protected BACnetPropertyPresentValue(int val) : base(val) { }
        /// <summary>
        /// Public, unlike the numeric constructors, so callers can wrap any datatype without a
        /// subclass.
        /// </summary>
        public BACnetPropertyPresentValue(BACnetDatatype newvalue) : base(newvalue) { }

        /// <summary>
        /// This is called by BACnetObject.Factory, to generate properties for various objects. 
        /// </summary>
        public static BACnetPropertyPresentValue Factory(BACnetEnums.OBJECT_TYPE objType)
        {
            // Returns an empty or preset instance for the object type, with no wire data. SCHEDULE
            // and LOAD_CONTROL get fixed unsigned integer values, and the other cases use
            // parameterless constructors. This switch lists fewer types than the other two
            // factories, so LIFE_SAFETY_ZONE or DATE_VALUE, for example, fall to the throwing
            // default here.
            switch (objType)
            {
                
                case BACnetEnums.OBJECT_TYPE.CHANNEL:
                    return new BACnetPropertyPresentValueChannelValue();

                case BACnetEnums.OBJECT_TYPE.SCHEDULE:
                    // SCHEDULE yields BACnetPropertyPresentValueAny here, not
                    // BACnetPropertyPresentValueSchedule.
                    return new BACnetPropertyPresentValueAny(new BACnetDatatypeUnsignedInt(0x1ECF));

                case  BACnetEnums.OBJECT_TYPE.LIFE_SAFETY_POINT:
                    return new BACnetPropertyPresentValueLifeSafetyState();
                    
                case BACnetEnums.OBJECT_TYPE.OCTETSTRING_VALUE:
                    return new BACnetPropertyPresentValueOctetString(); //n061 This leads to a class but with no values
                
                case BACnetEnums.OBJECT_TYPE.ALERT_ENROLLMENT:
                    return new BACnetPropertyPresentValueObjectIdentifier();
                case BACnetEnums.OBJECT_TYPE.LOAD_CONTROL:
                    // The shed state is seeded with an unsigned integer through the wrapping
                    // constructor, not an enumerated value.
                    return new BACnetPropertyPresentValueShedState(new BACnetDatatypeUnsignedInt(0x1ED0)); 
                case BACnetEnums.OBJECT_TYPE.ANALOG_INPUT:
                case BACnetEnums.OBJECT_TYPE.ANALOG_OUTPUT:
                case BACnetEnums.OBJECT_TYPE.ANALOG_VALUE:
                case BACnetEnums.OBJECT_TYPE.LOOP:
                case BACnetEnums.OBJECT_TYPE.PULSE_CONVERTER:
                case BACnetEnums.OBJECT_TYPE.LIGHTING_OUTPUT:
                    // Analog, loop, pulse converter and lighting output objects share the
                    // real-valued present value.
                    return new BACnetPropertyPresentValueReal();
                case BACnetEnums.OBJECT_TYPE.BINARY_INPUT:
                case BACnetEnums.OBJECT_TYPE.BINARY_OUTPUT:
                case BACnetEnums.OBJECT_TYPE.BINARY_VALUE:
                    return new BACnetPropertyPresentValueBinary();
                case BACnetEnums.OBJECT_TYPE.COMMAND:
                case BACnetEnums.OBJECT_TYPE.MULTI_STATE_INPUT:
                case BACnetEnums.OBJECT_TYPE.MULTI_STATE_OUTPUT:
                case BACnetEnums.OBJECT_TYPE.MULTI_STATE_VALUE:
                case BACnetEnums.OBJECT_TYPE.ACCUMULATOR:
                case BACnetEnums.OBJECT_TYPE.TIMER:
                case BACnetEnums.OBJECT_TYPE.POSITIVE_INTEGER_VALUE:
                    // Command, multi-state, accumulator, timer and positive integer objects share
                    // the unsigned present value.
                    return new BACnetPropertyPresentValueUnsigned();
                case BACnetEnums.OBJECT_TYPE.CALENDAR:
                    return new BACnetPropertyPresentValueBoolean();
                case BACnetEnums.OBJECT_TYPE.GROUP:
                    return new BACnetPropertyPresentValueGroup();

                case BACnetEnums.OBJECT_TYPE.ACCESS_DOOR:
                    return new BACnetPropertyPresentValueEnumerated();

                case BACnetEnums.OBJECT_TYPE.LARGE_ANALOG_VALUE:
                    return new BACnetPropertyPresentValueLargeAnalogValue();
                case BACnetEnums.OBJECT_TYPE.BITSTRING_VALUE:
                    return new BACnetPropertyPresentValueBitString();
                case BACnetEnums.OBJECT_TYPE.INTEGER_VALUE:
                    return new BACnetPropertyPresentValueInteger();
                case BACnetEnums.OBJECT_TYPE.CHARACTERSTRING_VALUE:
                    return new BACnetPropertyPresentValueCharacterString();
                case BACnetEnums.OBJECT_TYPE.GLOBAL_GROUP:
                    return new BACnetPropertyPresentValueGlobalGroup();
                default:
                    // Any object type not listed, including proprietary ones, raises
                    // ProgrammingException naming the type.
                    throw new ProgrammingException("m1865 - Add: " + objType);
            }
        }

        /// <summary>
        /// This is called by BACnetObject.Factory, to generate properties for various objects. 
        /// </summary>
        public static BACnetPropertyPresentValue Factory(BACnetDatatype value)
        {
            // Chooses by the runtime datatype alone, with no object type: a BACnetDatatypeReal
            // becomes a real present value via ToReal, and a BACnetDatatypeBinaryPV becomes a
            // binary one via ToBool. Every other datatype throws.
            if (value is BACnetDatatypeReal) return new BACnetPropertyPresentValueReal(value.ToReal());
            if (value is BACnetDatatypeBinaryPV) return new BACnetPropertyPresentValueBinary(value.ToBool());

            throw new ProgrammingException("m1879 - Implement " + value);
        }

        /// <summary>
        /// This is called by BACnetObject.Factory, to generate properties for various objects. 
        /// </summary>
        public static BACnetPropertyPresentValue Factory(BACnetEnums.OBJECT_TYPE objType, BACnetDatatype value)
        {
            switch (objType)
            {
                case BACnetEnums.OBJECT_TYPE.CHANNEL:
                    return new BACnetPropertyPresentValueChannelValue(value);
                case BACnetEnums.OBJECT_TYPE.SCHEDULE:
                    return new BACnetPropertyPresentValueSchedule(value);
                case BACnetEnums.OBJECT_TYPE.OCTETSTRING_VALUE:
                    return new BACnetPropertyPresentValueOctetString(value);
                case BACnetEnums.OBJECT_TYPE.ANALOG_INPUT:
                case BACnetEnums.OBJECT_TYPE.ANALOG_OUTPUT:
                case BACnetEnums.OBJECT_TYPE.ANALOG_VALUE:
                case BACnetEnums.OBJECT_TYPE.LOOP:
                case BACnetEnums.OBJECT_TYPE.PULSE_CONVERTER:
                case BACnetEnums.OBJECT_TYPE.LIGHTING_OUTPUT:
                    return new BACnetPropertyPresentValueReal(value.ToReal());
                case BACnetEnums.OBJECT_TYPE.BINARY_INPUT:
                case BACnetEnums.OBJECT_TYPE.BINARY_OUTPUT:
                case BACnetEnums.OBJECT_TYPE.BINARY_VALUE:
                    return new BACnetPropertyPresentValueBinary(value.ToBool());
                case BACnetEnums.OBJECT_TYPE.COMMAND:
                case BACnetEnums.OBJECT_TYPE.MULTI_STATE_INPUT:
                case BACnetEnums.OBJECT_TYPE.MULTI_STATE_OUTPUT:
                case BACnetEnums.OBJECT_TYPE.MULTI_STATE_VALUE:
                case BACnetEnums.OBJECT_TYPE.ACCUMULATOR:
                case BACnetEnums.OBJECT_TYPE.TIMER:
                case BACnetEnums.OBJECT_TYPE.POSITIVE_INTEGER_VALUE:
                    // ToUInt converts the datatype to an unsigned number before wrapping; whether
                    // a non-numeric value is accepted depends on that datatype's ToUInt.
                    return new BACnetPropertyPresentValueUnsigned(value.ToUInt());
                case BACnetEnums.OBJECT_TYPE.GROUP:
                    return new BACnetPropertyPresentValueGroup(value);
                case BACnetEnums.OBJECT_TYPE.CALENDAR:
                    // CALENDAR sets the value field through an object initializer, so the passed
                    // datatype is stored unchanged rather than converted to a boolean.
                    return new BACnetPropertyPresentValueBoolean { value = value };
                case BACnetEnums.OBJECT_TYPE.LIFE_SAFETY_POINT:
                case BACnetEnums.OBJECT_TYPE.LIFE_SAFETY_ZONE:
                    // LIFE_SAFETY_ZONE is handled here and in the buffer factory, though not in
                    // Factory(objType).
                    return new BACnetPropertyPresentValueLifeSafetyState(value);
                case BACnetEnums.OBJECT_TYPE.LOAD_CONTROL:
                    return new BACnetPropertyPresentValueShedState(value);
                case BACnetEnums.OBJECT_TYPE.DATETIME_PATTERN_VALUE:
                case BACnetEnums.OBJECT_TYPE.DATETIME_VALUE:
                    return new BACnetPropertyPresentValueDateTime(value);
                case BACnetEnums.OBJECT_TYPE.TIME_PATTERN_VALUE:
                case BACnetEnums.OBJECT_TYPE.TIME_VALUE:
                    return new BACnetPropertyPresentValueTimeValue(value);
                case BACnetEnums.OBJECT_TYPE.DATE_PATTERN_VALUE:
                case BACnetEnums.OBJECT_TYPE.DATE_VALUE:
                    return new BACnetPropertyPresentValueDateValue(value);
                case BACnetEnums.OBJECT_TYPE.ACCESS_DOOR:
                    // ACCESS_DOOR is wrapped as an enumerated value from ToInt, whereas decoding
                    // from a buffer builds BACnetPropertyPresentValueDoorValue.
                    return new BACnetPropertyPresentValueEnumerated(value.ToInt());
                case BACnetEnums.OBJECT_TYPE.LARGE_ANALOG_VALUE:
                    return new BACnetPropertyPresentValueLargeAnalogValue(value.ToDouble());

                case BACnetEnums.OBJECT_TYPE.BITSTRING_VALUE:
                    return new BACnetPropertyPresentValueBitString(value);
                case BACnetEnums.OBJECT_TYPE.INTEGER_VALUE:
                    return new BACnetPropertyPresentValueInteger(value.ToInt());

                case BACnetEnums.OBJECT_TYPE.CHARACTERSTRING_VALUE:
                    // The character string is built from the datatype's ToString text, so the
                    // result depends on how that datatype formats itself.
                    return new BACnetPropertyPresentValueCharacterString(value.ToString());
                case BACnetEnums.OBJECT_TYPE.GLOBAL_GROUP:
                    return new BACnetPropertyPresentValueGlobalGroup(value);
                default:
                    // Object types missing from this switch throw, and CloneUnique inherits this,
                    // so clones of those types fail here.
                    throw new ProgrammingException("m1818 - Add: " + objType);
            }
        }

        /// <summary>
        /// This is called by BACnetObject.Factory, to generate properties for various objects. 
        /// </summary>
        public static BACnetPropertyPresentValue Factory(BACnetEnums.OBJECT_TYPE objType, BuildBuffer bbuf)
        {
            // 135-2016bj-2 22 v
            
            //756665982 - if we know what to make here, then we need a constructor on each object class, targetting from a buildbuffer. 
            if (bbuf.CheckByte == 0) // BACnetDatatypeNull
            {
                // A leading byte of 0 is the one-octet application-tagged Null, so it is consumed
                // by advancing ptr by one and a Null present value is returned for any object
                // type. For example, with buffer bytes 00 44 … at ptr, ptr moves past the 00 and
                // the 44 is left for the caller.
                bbuf.ptr++;
                return new BACnetPropertyPresentValueNull();
            }

            // Each case hands the buffer to the matching subclass constructor, which reads from
            // the current ptr onward.
            switch (objType)
            {
                case BACnetEnums.OBJECT_TYPE.CHANNEL:
                    return new BACnetPropertyPresentValueChannelValue(bbuf);
                case BACnetEnums.OBJECT_TYPE.SCHEDULE:
                    // A schedule's present value may be any datatype, so the Any class does the
                    // decoding here.
                    return new BACnetPropertyPresentValueAny(bbuf);
                case BACnetEnums.OBJECT_TYPE.OCTETSTRING_VALUE:
                    return new BACnetPropertyPresentValueOctetString(bbuf);
                case BACnetEnums.OBJECT_TYPE.ALERT_ENROLLMENT:
                    return new BACnetPropertyPresentValueObjectIdentifier(bbuf);
                case BACnetEnums.OBJECT_TYPE.ANALOG_INPUT:
                case BACnetEnums.OBJECT_TYPE.ANALOG_OUTPUT:
                case BACnetEnums.OBJECT_TYPE.ANALOG_VALUE:
                case BACnetEnums.OBJECT_TYPE.LOOP:
                case BACnetEnums.OBJECT_TYPE.PULSE_CONVERTER:
                case BACnetEnums.OBJECT_TYPE.LIGHTING_OUTPUT:

                    return new BACnetPropertyPresentValueReal(bbuf);
                case BACnetEnums.OBJECT_TYPE.BINARY_LIGHTING_OUTPUT:
                    // This constructor throws, so only an encoded Null succeeds for
                    // BINARY_LIGHTING_OUTPUT.
                    return new BACnetPropertyPresentValueBinaryLightingPV(bbuf);
                case BACnetEnums.OBJECT_TYPE.BINARY_INPUT:
                case BACnetEnums.OBJECT_TYPE.BINARY_OUTPUT:
                case BACnetEnums.OBJECT_TYPE.BINARY_VALUE:
                    // Binary input, output and value objects share the binary present value
                    // decoder.
                    return new BACnetPropertyPresentValueBinary(bbuf);
                case BACnetEnums.OBJECT_TYPE.COMMAND:
                case BACnetEnums.OBJECT_TYPE.MULTI_STATE_INPUT:
                case BACnetEnums.OBJECT_TYPE.MULTI_STATE_OUTPUT:
                case BACnetEnums.OBJECT_TYPE.MULTI_STATE_VALUE:
                case BACnetEnums.OBJECT_TYPE.ACCUMULATOR:
                case BACnetEnums.OBJECT_TYPE.TIMER:
                case BACnetEnums.OBJECT_TYPE.POSITIVE_INTEGER_VALUE:
                    return new BACnetPropertyPresentValueUnsigned(bbuf);
                case BACnetEnums.OBJECT_TYPE.CALENDAR:
                    return new BACnetPropertyPresentValueBoolean(bbuf);

                case BACnetEnums.OBJECT_TYPE.GROUP:
                    return new BACnetPropertyPresentValueGroup(bbuf); // need to load an object list here

                case  BACnetEnums.OBJECT_TYPE.LIFE_SAFETY_POINT:
                case BACnetEnums.OBJECT_TYPE.LIFE_SAFETY_ZONE:
                    return new BACnetPropertyPresentValueLifeSafetyState(bbuf);
                
                case BACnetEnums.OBJECT_TYPE.LOAD_CONTROL:
                    return new BACnetPropertyPresentValueShedState(bbuf);
                
                case BACnetEnums.OBJECT_TYPE.CREDENTIAL_DATA_INPUT:
                    // This constructor throws, so only an encoded Null succeeds for
                    // CREDENTIAL_DATA_INPUT.
                    return new BACnetPropertyPresentValueAuthenticationFactor(bbuf);
                
                case BACnetEnums.OBJECT_TYPE.DATETIME_PATTERN_VALUE:
                case BACnetEnums.OBJECT_TYPE.DATETIME_VALUE:
                    return new BACnetPropertyPresentValueDateTime(bbuf);
                
                case BACnetEnums.OBJECT_TYPE.TIME_PATTERN_VALUE:
                case BACnetEnums.OBJECT_TYPE.TIME_VALUE:
                    return new BACnetPropertyPresentValueTimeValue(bbuf);
                
                case BACnetEnums.OBJECT_TYPE.DATE_PATTERN_VALUE:
                case BACnetEnums.OBJECT_TYPE.DATE_VALUE:
                    return new BACnetPropertyPresentValueDateValue(bbuf);

                case BACnetEnums.OBJECT_TYPE.ACCESS_DOOR:
                    // Decoding uses the door-value class, while the wrapping factory uses the
                    // enumerated class for the same type.
                    return new BACnetPropertyPresentValueDoorValue(bbuf);

                case BACnetEnums.OBJECT_TYPE.LARGE_ANALOG_VALUE:
                    return new BACnetPropertyPresentValueLargeAnalogValue(bbuf);
                case BACnetEnums.OBJECT_TYPE.BITSTRING_VALUE:
                    return new BACnetPropertyPresentValueBitString(bbuf); // not if enclosed in tag 0, n023 change
                case BACnetEnums.OBJECT_TYPE.INTEGER_VALUE:
                    return new BACnetPropertyPresentValueInteger(bbuf);
                case BACnetEnums.OBJECT_TYPE.CHARACTERSTRING_VALUE:
                    return new BACnetPropertyPresentValueCharacterString(bbuf); // no length, n023 change
                case BACnetEnums.OBJECT_TYPE.GLOBAL_GROUP:
                    return new BACnetPropertyPresentValueGlobalGroup(bbuf);
                default:
                    // Object type numbers of 128 and above are read as one application primitive
                    // and wrapped by its runtime type: a bit string, character string or real
                    // gives the matching subclass, and any other primitive throws m2301. For
                    // example, a type number of 130 followed by an encoded REAL yields
                    // BACnetPropertyPresentValueReal.
                    if ((int)objType >= 128) // 21.32.6, or anything not otherwise handled 
                    {
                        // The primitive factory consumes the tag and its content, so a value that
                        // matches none of the checks below has still advanced the buffer before
                        // the exception.
                        BACnetDatatype appData = (BACnetDatatype)BACnetPrimitiveDatatype.Factory(bbuf);
                        if (appData is BACnetDatatypeBitString) return new BACnetPropertyPresentValueBitString(appData);
                        if (appData is BACnetDatatypeCharacterString) return new BACnetPropertyPresentValueCharacterString(appData);
                        if (appData is BACnetDatatypeReal) return new BACnetPropertyPresentValueReal(appData);
                        throw new ProgrammingException("m2301 - Add constructor for : " + appData.GetType());
                    }
                        // Only unlisted standard types below 128 reach this throw.
                        throw new ProgrammingException("m1819 - Add: " + objType);

            }// switch
        }



        /// <summary>
        /// Makes an independent copy by cloning the held application datatype and rebuilding
        /// through Factory(objectType, value). The parent object's type, not this instance's class,
        /// picks the result's class, so a schedule built as Any comes back as the Schedule class.
        /// parentBACnetObject must be set, and its type must appear in that factory's switch.
        /// </summary>
        public override BACnetProperty CloneUnique()
        {
            BACnetDatatype original = this.GetBACnetApplicationData();
            BACnetDatatype cloned = original.CloneUnique();
            
            return Factory(this.parentBACnetObject.propObjectID.objectID.objectType, cloned);
        }

        /// <summary>
        /// Subclasses that need real EPICS text must override this, because the base returns a
        /// question mark.
        /// </summary>
        public override string EPICSstring()
        {
            return "?";
        }
    }


    /// <summary>
    /// required and of type boolean, 135-2016bj-2 22 v
    /// </summary>
    public class BACnetPropertyRelinquishDefault : BACnetPropertyTypePVorRD, IBACnetProperty
    {
        /// <summary>
        /// Relinquish_Default shares its datatype handling with the present value through the
        /// common base class.
        /// </summary>
        public override PROPERTY_ID? propertyID
        {
            get
            {
                return PROPERTY_ID.RELINQUISH_DEFAULT;
            }
        }

        /// <summary>
        /// Decoding is left entirely to the base class constructor.
        /// </summary>
        public BACnetPropertyRelinquishDefault(BuildBuffer bbuf) : base(bbuf) { }

        public BACnetPropertyRelinquishDefault()
        {
        }

    }

    /// <summary>
    /// Property_List holds an array of enumerated property identifiers, decoded one element at a
    /// time by the base array class.
    /// </summary>
    public class BACnetPropertyPropertyList : BACnetPropertyTypeArray, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get
            {
                return PROPERTY_ID.PROPERTY_LIST;
            }
        }

        /// <summary>
        /// arrayIndex is handed to the base so it can decode a single element or the whole array.
        /// </summary>
        public BACnetPropertyPropertyList(BuildBuffer bbuf, uint? arrayIndex) : base(bbuf, arrayIndex)
        {
        }

        public BACnetPropertyPropertyList()
        {
        }

        /// <summary>
        /// Returning true tells callers to list the entries through GetSubitems rather than as a
        /// single value.
        /// </summary>
        public override bool hasSubitems
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Lazily yields one description per stored entry by casting its integer to PROPERTY_ID. A
        /// number with no enum member still casts, and its description depends on
        /// EnumToDescription.
        /// </summary>
        public override IEnumerable<string> GetSubitems(bool epicsFormatted = false)
        {
            foreach (var property in values)
            {
                yield return BACnetEnums.EnumToDescription((PROPERTY_ID)property.ToInt());
            }
        }

        /// <summary>
        /// List of propertyID's that are supported by this object 
        /// </summary>
        public IEnumerable<PROPERTY_ID> Values
        {
            get
            {
                // The getter is an iterator, so the stored values are read again each time it is
                // enumerated, and later changes to them show up.
                foreach (BACnetDatatype property in values)
                {
                    PROPERTY_ID propertyID = (PROPERTY_ID)property.ToInt();
                    yield return propertyID;
                }
            }
        }

        /// <summary>
        /// Joins the enum names with ", " and trims the trailing separator. For example,
        /// OBJECT_NAME and PRESENT_VALUE give "OBJECT_NAME, PRESENT_VALUE". An empty list gives "".
        /// Enum names are used here, not the descriptions from GetSubitems.
        /// </summary>
        public override string ToString()
        {
            string s = "";
            foreach (PROPERTY_ID propertyID in Values) s += propertyID + ", ";
            return s.TrimEnd(new char[] { ',', ' ' });
        }

        /// <summary>
        /// The base array decoder calls this once per element, and each element is read as an
        /// enumerated value.
        /// </summary>
        protected override BACnetDatatype DecodeOneArrayItem(BuildBuffer bbuf)
        {
            return new BACnetDatatypeEnumerated(bbuf);
        }

    }


    /// <summary>
    /// required, of type unsigned 
    /// </summary>
    public class BACnetPropertyProtocolRevision : BACnetPropertyTypeUnsignedInt, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get
            {
                return PROPERTY_ID.PROTOCOL_REVISION;
            }
        }

        public BACnetPropertyProtocolRevision(int v) : base(v)
        {
        }

		/// <summary>
		/// The decoding constructor passes its PROPERTY_ID to the base along with the buffer, while
		/// the int constructor passes only the number.
		/// </summary>
		public BACnetPropertyProtocolRevision(BuildBuffer bbuf) : base(PROPERTY_ID.PROTOCOL_REVISION, bbuf)
		{
        }
		public BACnetPropertyProtocolRevision()
{
}

	}

	/// <summary>
	/// required, of type unsigned 
	/// </summary>
	public class BACnetPropertyProtocolVersion : BACnetPropertyTypeUnsignedInt, IBACnetProperty
	{
		public override PROPERTY_ID? propertyID
		{
			get
			{
				return PROPERTY_ID.PROTOCOL_VERSION;
			}
		}

		public BACnetPropertyProtocolVersion(int v) : base (v)
        {
        }

		public BACnetPropertyProtocolVersion(BuildBuffer bbuf) : base(PROPERTY_ID.PROTOCOL_VERSION, bbuf)
		{
        }
		public BACnetPropertyProtocolVersion()
        {
        }
	}

    /// <summary>
    /// required, of type unsigned 
    /// </summary>
    public class BACnetPropertyAPDUtimeout : BACnetPropertyTypeUnsignedInt, IBACnetProperty
	{
		public override PROPERTY_ID? propertyID
		{
			get
			{
				return PROPERTY_ID.APDU_TIMEOUT;
			}
		}

		public BACnetPropertyAPDUtimeout(int v) : base(v)
        {
        }

		public BACnetPropertyAPDUtimeout(BuildBuffer bbuf) : base(PROPERTY_ID.APDU_TIMEOUT, bbuf)
		{
        }
		public BACnetPropertyAPDUtimeout()
        {
        }
    }


	/// <summary>
	/// required, of type unsigned 
	/// </summary>
	public class BACnetPropertyNumberofAPDUretries : BACnetPropertyTypeUnsignedInt, IBACnetProperty
	{
		public override PROPERTY_ID? propertyID
		{
			get
			{
				return PROPERTY_ID.NUMBER_OF_APDU_RETRIES;
			}
		}

		public BACnetPropertyNumberofAPDUretries(int intVal) : base(intVal)
        {
        }

		public BACnetPropertyNumberofAPDUretries(BuildBuffer bbuf) : base(PROPERTY_ID.NUMBER_OF_APDU_RETRIES, bbuf)
		{
        }
		public BACnetPropertyNumberofAPDUretries()
        {
        }
    }

	public class BACnetPropertyNumberOfStates : BACnetPropertyTypeUnsignedInt, IBACnetProperty
	{
		public override PROPERTY_ID? propertyID
		{
			get
			{
				return PROPERTY_ID.NUMBER_OF_STATES;
			}
		}

		public BACnetPropertyNumberOfStates(int intVal) : base(intVal)
        {
        }

		public BACnetPropertyNumberOfStates(BuildBuffer bbuf) : base(PROPERTY_ID.NUMBER_OF_STATES, bbuf)
		{
        }
		public BACnetPropertyNumberOfStates()
{
}
    }



    public class BACnetPropertyMaxMaster : BACnetPropertyTypeUnsignedInt, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get
            {
                return PROPERTY_ID.MAX_MASTER;
            }
        }

        public BACnetPropertyMaxMaster(int intVal) : base(intVal)
        {
        }

        public BACnetPropertyMaxMaster(BuildBuffer bbuf) : base(PROPERTY_ID.MAX_MASTER, bbuf)
        {
        }
        public BACnetPropertyMaxMaster()
        {
        }

        /// <summary>
        /// True makes callers run SanityCheck on this property.
        /// </summary>
        override public bool hasSanityCheck { get { return true; } }
        /// <summary>
        /// Zero gives a warning, anything above 127 gives an error, and everything else is OK. For
        /// example, 127 is OK and 128 is an error. msg is set on every path, as the out parameter
        /// requires.
        /// </summary>
        override public SANITY_CHECK SanityCheck(out string msg)
        {
            if (value.ToUInt() == 0)
            {
                msg = string.Format("{0} = {1} and is suspicious", BACnetEnums.EnumToDescription(this.propertyID.Value), value);
                return SANITY_CHECK.WARNING;
            }
            if (value.ToUInt() > 127)
            {
                msg = string.Format("{0} = {1} and any value greater than 127 is incorrect", BACnetEnums.EnumToDescription(this.propertyID.Value), value);
                return SANITY_CHECK.ERROR;
            }
            msg = "OK";
            return SANITY_CHECK.OK;
        }
    }


    /// <summary>
    /// required, of type unsigned 
    /// </summary>
    public class BACnetPropertyMaxInfoFrames : BACnetPropertyTypeUnsignedInt, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get
            {
                return PROPERTY_ID.MAX_INFO_FRAMES;
            }
        }

        public BACnetPropertyMaxInfoFrames(int intVal) : base(intVal)
        {
        }

        public BACnetPropertyMaxInfoFrames(BuildBuffer bbuf) : base(PROPERTY_ID.MAX_INFO_FRAMES, bbuf)
        {
        }
        public BACnetPropertyMaxInfoFrames()
        {
        }

        /// <summary>
        /// True makes callers run SanityCheck on this property.
        /// </summary>
        override public bool hasSanityCheck { get { return true; } }
        /// <summary>
        /// Zero and values above 500 both give warnings, and no case returns an error. For example,
        /// 500 is OK and 501 is a warning.
        /// </summary>
        override public SANITY_CHECK SanityCheck(out string msg)
        {
            if (value.ToUInt() == 0)
            {
                msg = string.Format("{0} of 0 is very suspicious", BACnetEnums.EnumToDescription(this.propertyID.Value));
                return SANITY_CHECK.WARNING;
            }
            if (value.ToUInt() > 500)
            {
                msg = string.Format("{0} = {1} and any value greater than 500 is very suspicious", BACnetEnums.EnumToDescription(this.propertyID.Value), value);
                return SANITY_CHECK.WARNING;
            }
            msg = "OK";
            return SANITY_CHECK.OK;
        }
    }

}
