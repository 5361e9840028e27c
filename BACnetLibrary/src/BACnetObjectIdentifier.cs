/*
 * Represents a BACnet object identifier as a 10-bit object type and a 22-bit instance packed into
 * one 32-bit value. Identifiers are decoded from application or context tags, parsed from short
 * "Type:instance" text, or built directly. They encode back to a tag byte followed by four
 * big-endian bytes. Type codes not in the enum are kept as they are: codes below 128 are logged as
 * ASHRAE reserved, and higher codes are treated as user types. The short type names serve both for
 * display and for parsing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    /// <summary>
    /// The DataType for BACnetObjectIdentifier.
    /// Just 2 values.
    /// </summary>
    public class BACnetObjectIdentifier : BACnetDatatype
    {
        public BACnetEnums.OBJECT_TYPE objectType;
        public uint objectInstance;
        /// <summary>
        /// This table maps types to the short names used by ToString and by the string constructor;
        /// the string constructor scans the values linearly, so a name found nowhere here cannot be
        /// parsed.
        /// </summary>
        private static Dictionary<BACnetEnums.OBJECT_TYPE, string> typeNames = new Dictionary<BACnetEnums.OBJECT_TYPE, string>
            {
            {BACnetEnums.OBJECT_TYPE.DEVICE, "Dev"},
            {BACnetEnums.OBJECT_TYPE.ANALOG_OUTPUT, "AO"},
            {BACnetEnums.OBJECT_TYPE.ANALOG_VALUE, "AV"},
            {BACnetEnums.OBJECT_TYPE.ANALOG_INPUT, "AI"},
            {BACnetEnums.OBJECT_TYPE.BINARY_OUTPUT, "BO"},
            {BACnetEnums.OBJECT_TYPE.BINARY_VALUE, "BV"},
            {BACnetEnums.OBJECT_TYPE.BINARY_INPUT, "BI"},
            {BACnetEnums.OBJECT_TYPE.CHARACTERSTRING_VALUE, "CSV"},
            {BACnetEnums.OBJECT_TYPE.MULTI_STATE_INPUT, "MSI"},
            {BACnetEnums.OBJECT_TYPE.MULTI_STATE_OUTPUT, "MSO"},
            {BACnetEnums.OBJECT_TYPE.MULTI_STATE_VALUE, "MSV"},
            {BACnetEnums.OBJECT_TYPE.CALENDAR, "CAL"},
            {BACnetEnums.OBJECT_TYPE.COMMAND, "CMD"},
            {BACnetEnums.OBJECT_TYPE.EVENT_ENROLLMENT, "EENR"},
            {BACnetEnums.OBJECT_TYPE.FILE, "File"},
            {BACnetEnums.OBJECT_TYPE.GROUP, "GRP"},
            {BACnetEnums.OBJECT_TYPE.LOAD_CONTROL, "LCTR"},
            {BACnetEnums.OBJECT_TYPE.LOOP, "LOOP"},
            {BACnetEnums.OBJECT_TYPE.NOTIFICATION_CLASS, "NC"},
            {BACnetEnums.OBJECT_TYPE.NETWORK_PORT, "NP"},
            {BACnetEnums.OBJECT_TYPE.PROGRAM, "PROG"},
            {BACnetEnums.OBJECT_TYPE.SCHEDULE, "SCH"},
            {BACnetEnums.OBJECT_TYPE.AVERAGING, "AVG"},
            {BACnetEnums.OBJECT_TYPE.TRENDLOG, "TLOG"},
            {BACnetEnums.OBJECT_TYPE.LIFE_SAFETY_POINT, "LSP"},
            {BACnetEnums.OBJECT_TYPE.LIFE_SAFETY_ZONE, "LSZ"},
            {BACnetEnums.OBJECT_TYPE.ACCUMULATOR, "ACC"},
            {BACnetEnums.OBJECT_TYPE.PULSE_CONVERTER, "PC"},
            {BACnetEnums.OBJECT_TYPE.EVENT_LOG, "ELOG"},
            {BACnetEnums.OBJECT_TYPE.GLOBAL_GROUP, "GG"},
            {BACnetEnums.OBJECT_TYPE.TREND_LOG_MULTIPLE, "TLM"},
            {BACnetEnums.OBJECT_TYPE.STRUCTURED_VIEW, "SV"},
            {BACnetEnums.OBJECT_TYPE.ACCESS_DOOR, "AD"},
            {BACnetEnums.OBJECT_TYPE.TIMER, "TMR"},
            {BACnetEnums.OBJECT_TYPE.ACCESS_CREDENTIAL, "AC"},
            {BACnetEnums.OBJECT_TYPE.ACCESS_POINT, "AP"},
            {BACnetEnums.OBJECT_TYPE.ACCESS_RIGHTS, "AR"},
            {BACnetEnums.OBJECT_TYPE.ACCESS_USER, "AU"},
            {BACnetEnums.OBJECT_TYPE.ACCESS_ZONE, "AZ"},
            {BACnetEnums.OBJECT_TYPE.CREDENTIAL_DATA_INPUT, "CDI"},
            {BACnetEnums.OBJECT_TYPE.NETWORK_SECURITY, "NS"},
            {BACnetEnums.OBJECT_TYPE.BITSTRING_VALUE, "BSV"},
            {BACnetEnums.OBJECT_TYPE.DATE_PATTERN_VALUE, "DPV"},
            {BACnetEnums.OBJECT_TYPE.DATE_VALUE, "DV"},
            {BACnetEnums.OBJECT_TYPE.DATETIME_PATTERN_VALUE, "DTPV"},
            {BACnetEnums.OBJECT_TYPE.DATETIME_VALUE, "DTV"},
            {BACnetEnums.OBJECT_TYPE.INTEGER_VALUE, "IV"},
            {BACnetEnums.OBJECT_TYPE.LARGE_ANALOG_VALUE, "LAV"},
            {BACnetEnums.OBJECT_TYPE.OCTETSTRING_VALUE, "OS"},
            {BACnetEnums.OBJECT_TYPE.POSITIVE_INTEGER_VALUE, "PIV"},
            {BACnetEnums.OBJECT_TYPE.TIME_PATTERN_VALUE, "TPV"},
            {BACnetEnums.OBJECT_TYPE.TIME_VALUE, "TV"},
            {BACnetEnums.OBJECT_TYPE.NOTIFICATION_FORWARDER, "AF"},
            {BACnetEnums.OBJECT_TYPE.ALERT_ENROLLMENT, "AE"},
            {BACnetEnums.OBJECT_TYPE.CHANNEL, "CHAN"},
            {BACnetEnums.OBJECT_TYPE.LIGHTING_OUTPUT, "LO"},
            };

        public BACnetObjectIdentifier()
        {
        }

        public BACnetObjectIdentifier(BACnetObjectIdentifier oldOid)
        {
            this.objectType = oldOid.objectType;
            this.objectInstance = oldOid.objectInstance;
        }

        public BACnetObjectIdentifier(uint oid)
        {
            StoreLocal(oid);
        }

        private void StoreLocal(uint oid)
        {
            // For example, oid 0x00C00005 shifted right by 22 gives type 3, and the low 22 bits
            // give instance 5.
            int objectTypeInt
                = (int)((oid >> 22) & 0x3ff);  // Object Type is the most significant 10 bits
            if (!Enum.IsDefined(typeof(BACnetEnums.OBJECT_TYPE), objectTypeInt))
            {
                // Undefined codes of 128 or more are stored silently as user types; only undefined
                // codes below 128 are logged.
                if (objectTypeInt < 128)
                {
                    Reports.MessageLog("msxxxx - Using ASHRAE reserved Object Type: " + objectTypeInt, true, false);
                }
            }
            objectType = (BACnetEnums.OBJECT_TYPE)objectTypeInt;
            objectInstance = oid & 0x003FFFFF; // lower 22 bits
        }

        private void DecodeGeneric(BuildBuffer bbuf, int tagOrContext)
        {
            uint oidAsUInt = bbuf.DecodeGenericUInt(true, tagOrContext);
            StoreLocal(oidAsUInt);
        }

        /// <summary>
        /// Create a BACnetObjectIndentifier from the BuildBuffer (uses context).
        /// </summary>
        /// <param name="bbuf"></param>
        public BACnetObjectIdentifier(BuildBuffer bbuf)
        {
            // Decodes an application-tagged value using tag number 12, the same tag that the
            // encoders write.
            uint oidAsUInt = bbuf.DecodeGenericUInt(false, 12);
            StoreLocal(oidAsUInt);
        }


        public BACnetObjectIdentifier(BuildBuffer bbuf, int contextNo)
        {
            // Decodes a value under the given context tag number rather than under the application
            // tag.
            uint oidAsUInt = bbuf.DecodeGenericUInt(true, contextNo);
            StoreLocal(oidAsUInt);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="objt"></param>
        /// <param name="objinst"></param>
        public BACnetObjectIdentifier(BACnetEnums.OBJECT_TYPE objt, uint objinst, bool allowIllegalID = false)
        {
            // The range check can be skipped with allowIllegalID; otherwise an instance above
            // BACNET_MAX_INSTANCE throws.
            if (objinst > BACnetEnums.BACNET_MAX_INSTANCE && !allowIllegalID)
                throw new ProgrammingException("m0022 - Illegal instance value");

            this.objectType = objt;
            this.objectInstance = objinst;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="objectIDstring"></param>
        public BACnetObjectIdentifier(string objectIDstring)
        {
            // Input must have exactly one colon, such as "AI:5"; text like "AI:5:1" or "AI5"
            // throws m0021.
            string[] splits = objectIDstring.Split(':');
            if (splits.Length != 2)
                throw new Exception("m0021 - " + objectIDstring);
            // When no name matches, FirstOrDefault returns a default pair whose Value is null;
            // matching is case-sensitive.
            var objType = typeNames.FirstOrDefault(t => t.Value.Equals(splits[0]));
            if (objType.Value == null)
                throw new Exception("m0023 - " + objectIDstring);
            uint result;
            // Leading zeros parse correctly, so text made by ToString, such as "AI:0000005",
            // round-trips for types in the table.
            if (uint.TryParse(splits[1], out result))
            {
                this.objectInstance = result;
                this.objectType = objType.Key;
                return;
            }
            throw new Exception("m0026 - " + objectIDstring);
        }

        /// <summary>
        /// The normal factory method.
        /// </summary>
        /// <param name="bbuf"></param>
        /// <param name="contextNo"></param>
        /// <param name="optional"></param>
        /// <returns>null or proper value - throws illegal number exception if no valid value.</returns>
        public static BACnetObjectIdentifier Factory(BuildBuffer bbuf, int contextNo, bool optional = false)
        {
            // An optional value that is absent returns null without consuming any bytes.
            if (optional && !bbuf.CheckContext(contextNo))
                return null;
            // The pointer is saved so that a rejected type leaves the buffer where it was before
            // the exception is thrown.
            int savePtr = bbuf.ptr;
            int objectAndInstance = bbuf.DecodeGenericInt(true, contextNo);
            int objectTypeInt = (objectAndInstance >> 22) & 0x3ff;
            if (Enum.IsDefined(typeof(BACnetEnums.OBJECT_TYPE), objectTypeInt) || objectTypeInt >= 128)
            {
                // The instance is masked to 22 bits, but the constructor can still throw if it
                // exceeds BACNET_MAX_INSTANCE.
                return new BACnetObjectIdentifier((BACnetEnums.OBJECT_TYPE)objectTypeInt, (uint)(objectAndInstance & 0x003FFFFF), false);
            }
            bbuf.ptr = savePtr;
            throw new ProtocolException(String.Format("m0528 - Illegal Object Type [{0}]", objectTypeInt), bbuf, ProtocolException.ExceptionType.Minor);
        }

        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            // The value 0xC4 puts tag 12 in the high nibble and a length of 4 in the low bits; the
            // output matches EncodeApplicationTag byte for byte.
            bbuf.AddByte(0xc4);  // This is the application tags for OID (12) and length 4 bytes
            int oidAsInt = ToInt();
            // Bytes are written most significant first; type 3 and instance 5 give 00 C0 00 05.
            bbuf.AddByte((byte)(oidAsInt >> 24));
            bbuf.AddByte((byte)(oidAsInt >> 16));
            bbuf.AddByte((byte)(oidAsInt >> 8));
            bbuf.AddByte((byte)(oidAsInt));
        }

        public override void EncodeContextTag(BuildBuffer bbuf, int context)
        {
            // The context number goes in the high nibble, 8 marks a context tag, and 4 is the
            // length, so context 1 gives 0x1C.
            bbuf.AddByte((byte)((context << 4) | 8 | 4));
            int oidAsInt = ToInt();
            bbuf.AddByte((byte)(oidAsInt >> 24));
            bbuf.AddByte((byte)(oidAsInt >> 16));
            bbuf.AddByte((byte)(oidAsInt >> 8));
            bbuf.AddByte((byte)(oidAsInt));
        }

        public override void EncodeApplicationTag(BuildBuffer bbuf)
        {
            bbuf.AddByte((byte)(0xc4));  // This is the application tags for OID (12) and length 4 bytes
            int oidAsInt = ToInt();
            bbuf.AddByte((byte)(oidAsInt >> 24));
            bbuf.AddByte((byte)(oidAsInt >> 16));
            bbuf.AddByte((byte)(oidAsInt >> 8));
            bbuf.AddByte((byte)(oidAsInt));
        }

        public override void Increment(int val)
        {
        }

        public override void MakeMeUnique()
        {
            // Moves to the next instance number while keeping the same type.
            objectInstance++;
        }

        public override BACnetDatatype Clone()
        {
            return new BACnetObjectIdentifier(this);
        }

        public override BACnetDatatype CloneDifferent()
        {
            // The incremented instance goes through the range check, so an instance already at the
            // maximum throws.
            return new BACnetObjectIdentifier(objectType, objectInstance + 1, false);
        }

        public override bool Equals(object obj)
        {
            BACnetObjectIdentifier d = obj as BACnetObjectIdentifier;
            if (d == null)
                return false;
            return LocalEquals(d);
        }

        public bool LocalEquals(BACnetDatatype dataType)
        {
            BACnetObjectIdentifier d = dataType as BACnetObjectIdentifier;
            if (d == null)
                return false;

            // Identifiers are equal only when both the instance and the type match.
            if (d.objectInstance != this.objectInstance)
                return false;

            if (d.objectType != this.objectType)
                return false;

            return true;
        }

        //This operator is used to test equality of a BACnetObjectIdentifier and a BACnetPropertyObjectIdentifier
        public bool Equals(BACnetPropertyObjectIdentifier oid)
        {
            // Equality is delegated to the other class, so the result depends on its Equals.
            return oid.Equals(this);
        }

        public override int GetHashCode()
        {
            // Type 3 with instance 5 hashes to 8, the same as type 5 with instance 3; equal
            // identifiers still always share a hash.
            return (int)objectType + (int)objectInstance;
        }

        public override string ToString()
        {
            // The prefix is "Usr:" for undefined codes of 128 or more and "ASHRAE Reserved:" for
            // undefined codes below 128; neither can be parsed back by the string constructor.
            string name = "Usr:";
            if (typeNames.ContainsKey(objectType))
                name = typeNames[objectType] + ":";
            else if (((int)this.objectType) < 128)
            {
                name = "ASHRAE Reserved:";
            }
            // The D7 format pads the instance to seven digits, so instance 5 prints as "0000005".
            name += String.Format(objectInstance.ToString("D7"));
            return name;
        }

        public override string EPICSstring()
        {
            string line;
            line = "(";
            // The enum description is lowercased with spaces turned to hyphens, giving text of the
            // form "(name-with-hyphens,5)" with an unpadded instance.
            string val = BACnetEnums.EnumToDescription(this.objectType);

            val = val.Replace(' ', '-');
            val = val.ToLower();
            line += val;
            line += ",";
            line += objectInstance.ToString();
            line += ")";
            return line;
        }

        public override int ToInt(int? index = null)
        {
            // This is the inverse of StoreLocal: the type goes in the top 10 bits and the instance
            // in the low 22 bits.
            return ((int)objectType << 22) | (int)objectInstance;
        }

        /// <summary>
        /// IComparable.
        /// </summary>
        /// <param name="other"></param>
        /// <returns>As per CompareTo rules</returns>
        public override int CompareTo(BACnetDatatype other)
        {
            // Sorts by type code first and then by instance; other must be a
            // BACnetObjectIdentifier or the cast throws.
            int typeCompare = ((int)objectType).CompareTo((int)((BACnetObjectIdentifier)other).objectType);
            if (typeCompare != 0)
                return typeCompare;
            return objectInstance.CompareTo(((BACnetObjectIdentifier)other).objectInstance);
        }

    } // class BACnetObjectIdentifier

} // namespace BACnetLibrary
