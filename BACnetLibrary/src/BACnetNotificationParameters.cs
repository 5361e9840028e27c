/*
 * Parses the notification parameters of an event notification, with helper types for status flags
 * and property states. Factory reads the constructed opening tag and checks that its number agrees
 * with the event type the caller has already decoded. It then lets the matching subclass read its
 * fields in wire order and asserts the closing tag with the same number. The notification
 * subclasses only decode and print, while BACnetStatusFlags and BACnetPropertyStates can also
 * encode. Status flags are four booleans in the fixed order in-alarm, fault, overridden,
 * out-of-service.
 */
using BaseLibrary;
using Reporters;
using System;
using System.Collections.Generic;
using System.Linq;
namespace BACnetLibrary
{
    /// <summary>
    /// BACnetNotificationParameters:: (abstract class 0x08 or 0x18)
    /// Currently all these are practise classes to see whether they can be constructed correctly.
    /// None of the code does much more than construct the object from a buffer
    /// </summary>
    public abstract class BACnetNotificationParameters : BACnetDatatype
    {
        /// <summary>
        /// Example: opening tag 5 with eventType OUT_OF_RANGE builds an OutOfRange object and then
        /// requires closing tag 5. The same tag with eventType CHANGE_OF_STATE throws m1081 before
        /// any field is read. Tag 12 always throws, and an unlisted number such as 0 or 2 throws
        /// m0158.
        /// </summary>
        public static BACnetNotificationParameters Factory(BuildBuffer bbuf, EVENT_TYPE eventType)
        {
            int tag = bbuf.GetConstructedContextOpeningTag();
            BACnetNotificationParameters retVal = null;

            switch (tag)
            {
                case 5: // out-of-range
                    if (eventType != EVENT_TYPE.OUT_OF_RANGE)
                        throw new ProtocolException("m1081 - Expecting data for Event Type: " + eventType);
                    retVal = new BACnetNotificationParametersOutOfRange(bbuf);
                    break;
                case 12: // reserved
                    throw new ProtocolException("m0737 - Future Event Type (Reserved)", (BuildBufferBase)bbuf);
                case 9: // extended
                    if (eventType != EVENT_TYPE.EXTENDED)
                        throw new ProtocolException("m0060 - Expecting data for Event Type: " + eventType);
                    retVal = new BACnetNotificationParametersExtended(bbuf);
                    break;
                case 1: // change-of-state
                    if (eventType != EVENT_TYPE.CHANGE_OF_STATE)
                        throw new ProtocolException("m1177 - Expecting data for Event Type: " + eventType.ToString());
                    retVal = new BACnetNotificationParametersChangeOfState(bbuf);
                    break;
                case 10: // buffer-ready
                    if (eventType != EVENT_TYPE.BUFFER_READY)
                        throw new ProtocolException("m2295 - " + eventType.ToString());
                    retVal = new BACnetNotificationParametersBufferReady(bbuf);
                    break;
                default:
                    throw new ProtocolException("m0158 - do not understand notification parameter");
            }
            // Runs only after a subclass has consumed its whole body, so each constructor must
            // read exactly its own fields and leave the buffer at this closing tag.
            bbuf.AssertConstructedContextClosingTag(tag);
            return retVal;

        }
    }
    public class BACnetNotificationParametersOutOfRange : BACnetNotificationParameters
    {
        public float exceedingValue;
        public BACnetStatusFlags statusFlags;
        public float deadband;
        public float exceededLimit;
        /// <summary>
        /// Reads the four fields strictly in context order 0 to 3. Each decode call names the tag
        /// it expects at the current position, so reordering these lines would change what each
        /// call expects.
        /// </summary>
        public BACnetNotificationParametersOutOfRange(BuildBuffer bbuf)
        {
            exceedingValue = bbuf.DecodeContextTagFloat(0);
            statusFlags = new BACnetStatusFlags(bbuf, 1);
            deadband = bbuf.DecodeContextTagFloat(2);
            exceededLimit = bbuf.DecodeContextTagFloat(3);
        }

        public override string ToString()
        {
            // Example: exceedingValue 105, exceededLimit 100, deadband 2 and only the alarm flag
            // set print as OutOfRange: PV:105 Limit:100 Deadband:2  State:AL flt or oos.
            return string.Format("OutOfRange: PV:{0} Limit:{1} Deadband:{2}  State:{3}",
                        exceedingValue, exceededLimit, deadband, statusFlags);
        }
    }
    /// <summary>
    /// Holds one choice of the property-states union as its context tag number plus a plain integer
    /// value, rather than a typed object per choice.
    /// </summary>
    public class BACnetPropertyStates : BACnetDatatype
    {
        // BACNETPropertyStates{ (0x0e)
        /* boolean-value (0) boolean,
            binary-value (1) BACnetBinaryPV,
            event-type (2) BACnetEventType,
            polarity (3) BACnetPolarity,
            program-change (4) BACnetProgramRequest,
            program-state (5) BACnetProgramState,
            reason-for-halt (6) BACnetProgramError,
            reliability (7) BACnetReliability,
            state (8) BACnetEventState,
            system-status (9) BACnetDeviceStatus,
            units (10) BACnetEngineeringUnits,
            unsigned-value (11) Unsigned,
            life-safety-mode (12) BACnetLifeSafetyMode,
            life-safety-state (13) BACnetLifeSafetyState,
            restart-reason (14) BACnetRestartReason
            door-alarm-state (15) BACnetDoorAlarmState,
            shed-state (27) BACnetShedState
            }
        */
        public enum BACNET_PROPERTY_STATE_TYPE
        {
            BOOLEAN_VALUE = 0,
            BINARY_VALUE = 1,
            EVENT_TYPE = 2,
            POLARITY = 3,
            PROGRAM_CHANGE = 4,
            PROGRAM_STATE = 5,
            REASON_FOR_HALT = 6,
            RELIABILITY = 7,
            STATE = 8,
            SYSTEM_STATUS = 9,
            UNITS = 10,
            UNSIGNED_VALUE = 11,
            LIFE_SAFETY_MODE = 12,
            LIFE_SAFETY_STATE = 13,
            RESTART_REASON = 14,
            DOOR_ALARM_STATE = 15,
            SHED_STATE = 27
        }
        /// <summary>
        /// Cast straight from the decoded tag number with no range check, so a number with no
        /// member, such as 20, is kept and ToString prints it as 20.
        /// </summary>
        public BACNET_PROPERTY_STATE_TYPE tag;
        public int value;
        public BACnetPropertyStates(BuildBuffer bbuf)
        {
            int tagNo;
            int lvt;
            bool isContextTag ;
            bool isOpening = bbuf.DecodeTag(out tagNo, out lvt, out isContextTag);
            // The choice is identified only by its context tag number, so an application tag
            // cannot be interpreted and is rejected.
            if (!isContextTag)
                throw new ProtocolException("m1110 - (Extended) Context Tag expected", (BuildBufferBase)bbuf);

            tag = (BACNET_PROPERTY_STATE_TYPE)tagNo;
            // lvt is used as the value length in bytes: 1 reads one byte and 2 reads a 16-bit
            // value, so a boolean-value of true with length 1 stores 1. Any other length reads one
            // byte and reports m2261 through MessagePanic.
            switch (lvt)
            {
                case 1:
                    value = bbuf.GetByte();
                    break;
                case 2:
                    value = bbuf.DecodeUInt16();
                    break;
                default:
                    value = bbuf.GetByte();
                    Reports.MessagePanic("m2261 - Implement " + tag.ToString() + " : " + bbuf);
                    break;
            }
        }

        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            bbuf.EncodeGenericTagWithInt(true,(int)tag, value);
        }
        public override string ToString()
        {
            return "State: Tag:" + tag.ToString() + ", Value: " + value.ToString();
        }
    }
    public class BACnetNotificationParametersChangeOfState : BACnetNotificationParameters
    {
        public BACnetStatusFlags statusFlags;
        public BACnetPropertyStates newState;
        /// <summary>
        /// The new state sits inside constructed context tag 0 and must be followed by status flags
        /// under context tag 1. The order of these calls mirrors the wire layout.
        /// </summary>
        public BACnetNotificationParametersChangeOfState(BuildBuffer bbuf)
        {
            bbuf.AssertConstructedContextOpeningTag(0);
            newState = new BACnetPropertyStates(bbuf);
            bbuf.AssertConstructedContextClosingTag(0);
            statusFlags = new BACnetStatusFlags(bbuf, 1);
        }

        public override string ToString()
        {
            return "ChangeOfState: "+newState?.ToString() + " / " + statusFlags?.ToString();
        }
    }

    // buffer-ready[10] SEQUENCE {
    //buffer-property[0] BACnetDeviceObjectPropertyReference,
    // previous-notification[1] Unsigned32,current-notification[2] Unsigned32 },
    public class BACnetNotificationParametersBufferReady : BACnetNotificationParameters
    {
        public BACnetDeviceObjectPropertyReference deviceObjectPropertyReference;
        public uint previous;
        public uint current;
        /// <summary>
        /// Reads the property reference with context 0, then the previous and current notification
        /// counts with contexts 1 and 2, in that fixed order.
        /// </summary>
        public BACnetNotificationParametersBufferReady(BuildBuffer bbuf)
        {
            deviceObjectPropertyReference=new BACnetDeviceObjectPropertyReference(bbuf, 0);
            previous = bbuf.DecodeContextTagUInt32(1);
            current = bbuf.DecodeContextTagUInt32(2);
        }

        public override string ToString()
        {
            return string.Format("{0}-prev:{1}, curr:{2}", deviceObjectPropertyReference, previous, current);
        }
    }



    public class BACnetNotificationParametersExtended : BACnetNotificationParameters
    {
        public VendorID vendorId;
        public uint extendedEventType;
        public BACnetDatatype parameter;
        public BACnetNotificationParametersExtended(BuildBuffer bbuf)
        {
            // The vendor number is decoded unsigned and converted in a checked context, so a value
            // above int.MaxValue throws OverflowException instead of wrapping.
            vendorId = (VendorID)checked((int)bbuf.DecodeContextTagUInt(0));
            extendedEventType = bbuf.DecodeContextTagUInt(1);
            bbuf.AssertConstructedContextOpeningTag(2);
            // The parameter lies inside constructed tag 2. If an opening tag 0 follows, it is read
            // as a BACnetDatatypeObjectIdentifier; otherwise BACnetPrimitiveDatatype.Factory
            // decodes one primitive value. In both cases closing tag 2 must come next.
            if (bbuf.CheckConstructedContextOpeningTag(0))
            {
                parameter = new BACnetDatatypeObjectIdentifier(bbuf);
            }
            else
            {
                parameter = BACnetPrimitiveDatatype.Factory(bbuf);
            }
            bbuf.AssertConstructedContextClosingTag(2);
        }
    }

    /// <summary>
    /// Bit 0 is in-alarm, 1 fault, 2 overridden and 3 out-of-service. SetFlags, the list
    /// constructor, EncodeConstructedData, ToBool and Clone all use this order.
    /// </summary>
    public class BACnetStatusFlags:BACnetDatatype
    {
        //BACNETStatusFlags (bit string)
        //wsProperty present value that caused the intrinsic reporting fault or that exceed-ed a limit,
        //wsStatus_Flags bits represented as:
        //wsIN_ALARM wsFAULT wsOVERRIDDEN wsOUT_OF_SERVICE
        //wsinclusion of this parameter in outgoing messages is optional. Each optionally included parameter 
        //shall be supported for reading via BACnet services.
        //wsBACnetNotificationParameters (0x08) depends on BACnetEventType     
        public bool inAlarm;
        public bool fault;
        public bool overridden;
        public bool outOfService;
        /// <summary>
        /// Context-tagged form. A bit string of the wrong length is recorded by SetFlags as a meta
        /// comment, and all four flags stay false.
        /// </summary>
        public BACnetStatusFlags(BuildBuffer bbuf, int contextNo)
        {
            var flags = bbuf.DecodeContextBitString(contextNo);
            SetFlags(flags);
        }
        public BACnetStatusFlags(BuildBuffer bbuf)
        {
            var bit_string = bbuf.DecodeApplicationTagBitString();
            // Application-tagged form. A length other than 4 records two errors, the second
            // holding the buffer text, and leaves every flag false without throwing.
            if (bit_string.Count != 4)
            {
                MetaComment.AddError(ref metaCommentsDatatype, "Expect exactly 4 flags for status flags, not " + bit_string.Count);
                MetaComment.AddError(ref metaCommentsDatatype, bbuf.ToString());
            }
            else
                SetFlags(bit_string);
        }

        public BACnetStatusFlags(List<bool> bits)
        {
            // Unlike the buffer constructors, this one throws on a wrong length, so a caller
            // building flags from its own list gets an exception rather than a meta comment.
            if (bits.Count != 4)
            {
                throw new ProtocolException(string.Format("tpde00742 - Expecting Bitstring of length 4 for BACnetStatusFlags, but received one of length {0}.", bits.Count));
            }
            inAlarm = bits[0];
            fault = bits[1];
            overridden = bits[2];
            outOfService = bits[3];
        }

        public BACnetStatusFlags(BACnetDatatypeBitString bits)
            : this(bits.values)
        {
        }

        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            List<bool> bitString = new List<bool>();
            bitString.Add(inAlarm);
            bitString.Add(fault);
            bitString.Add(overridden);
            bitString.Add(outOfService);
            bbuf.EncodeApplicationTagBitString(bitString);
        }

        /// <summary>
        /// Reports a wrong length instead of throwing, so decoding can go on and the problem shows
        /// up in metaCommentsDatatype.
        /// </summary>
        void SetFlags(List<bool> bitString)
        {
            if (bitString.Count != 4)
            {
                MetaComment.AddError(ref metaCommentsDatatype, "BACnet Status_Flags Bitstring shall be 4 bits long, not " + bitString.Count);
            }
            else
            {
                inAlarm = bitString.ElementAt(0);
                fault = bitString.ElementAt(1);
                overridden = bitString.ElementAt(2);
                outOfService = bitString.ElementAt(3);
            }
        }

        public override BACnetDatatype Clone()
        {
            return new BACnetStatusFlags(new List<bool>() { inAlarm, fault, overridden, outOfService });
        }

        public override string ToString()
        {
            // Upper case marks a set flag and lower case a clear one. For example, fault and
            // out-of-service set give "al FLT or OOS".
            string s = "";
            if (inAlarm)
            { s += "AL "; }
            else
            { s += "al "; }

            if (fault)
            { s += "FLT "; }
            else
            { s += "flt "; }

            if (overridden)
            { s += "OR "; }
            else
            { s += "or "; }

            if (outOfService)
            { s += "OOS"; }
            else
            { s += "oos"; }
            return s;
        }

        /// <summary>
        /// The index follows the bit order 0 to 3, and any other index throws m0242.
        /// </summary>
        public override bool ToBool(int index)
        {
            switch(index)
            {
                case 0: return inAlarm;
                case 1: return fault;
                case 2: return overridden;
                case 3: return outOfService;
            }
            throw new ProgrammingException("m0242");
        }
        public override bool Equals(object obj)
        {
            var o = obj as BACnetStatusFlags;
            if (o == null) return false;
            if (o.fault != fault) return false;
            if (o.inAlarm != inAlarm) return false;
            if (o.outOfService != outOfService) return false;
            if (o.overridden != overridden) return false;
            return true;
        }
    }
}
