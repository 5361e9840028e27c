/*
 * Defines the BACnet value model: an abstract base whose virtual methods throw
 * ExceptionNeedsAnOverrideMethod unless a subclass overrides them, plus list, array,
 * property-access-result, primitive-factory and address types. Decoding reads a BuildBuffer in
 * place, so constructors and factories consume bytes in protocol order and callers must invoke
 * them in the order the fields appear on the wire. Encoding writes back into a BuildBuffer, either
 * application-tagged or wrapped in context opening and closing tags. Arithmetic and comparison
 * operators on the base route to virtual methods, so they only work for subclasses that override
 * them.
 */
using System;
using Reporters;
using System.Reflection;
using System.Linq;
using BaseLibrary;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace BACnetLibrary
{
    public abstract class BACnetDatatype
    {
        /// <summary>
        /// Excluded from XML serialization, so the comment data is not saved or restored with the
        /// value.
        /// </summary>
        [XmlIgnore]
        public MetaComment metaCommentsDatatype;

        /// <summary>
        /// Passed by CreateApplicationDatatype straight into the Real, BinaryPV and UnsignedInt
        /// constructors.
        /// </summary>
        public enum Condition
        {
            ConditionA, ConditionB
        }

        // IMPORTANT:  numbers in these error codes are UNIQUE, even if strings are not and 
        //           are used to cross-reference error codes....    Use "grep m1760", eg.

        public static bool formatForEPICS = false;    // flags use of slightly different 'ToString()' code to make EPICS format legal

        /// <summary>
        /// Sets no state.
        /// </summary>
        public BACnetDatatype() { }     // typically silent constructor

        /// <summary>
        /// Each stub in this class throws with its own code, so a missing override can be traced to
        /// exactly one method.
        /// </summary>
        public virtual void Invert() { throw new ExceptionNeedsAnOverrideMethod("m1174", MethodBase.GetCurrentMethod(), this); }

        // You MUST arrange that these functions make a copy of the caller's BACnetDatatype to avoid trashing our source
        public virtual BACnetDatatype CreateUniqueDataDeltaMore(float data) { throw new ExceptionNeedsAnOverrideMethod("m2133", this); }
        /// <summary>
        /// Per the note above, an override must work on a copy so the source value is left
        /// unchanged.
        /// </summary>
        public virtual BACnetDatatype CreateUniqueDataDeltaLess(float data) { throw new ExceptionNeedsAnOverrideMethod("m1158", MethodBase.GetCurrentMethod(), this); }
        public virtual BACnetDatatype StringToDatatype(string strval) { throw new ExceptionNeedsAnOverrideMethod("m0436", MethodBase.GetCurrentMethod(), this); }

        // As we introduce more Bacnet Datatypes we need to define new SaveValues for them
        public virtual void SaveValue(UInt32 newVal) { throw new ExceptionNeedsAnOverrideMethod("m0150", MethodBase.GetCurrentMethod(), this); }
        /// <summary>
        /// Overloads are chosen at compile time, so passing an int calls this one rather than the
        /// UInt32 or double version.
        /// </summary>
        public virtual void SaveValue(int newVal) { throw new ExceptionNeedsAnOverrideMethod("m0151", MethodBase.GetCurrentMethod(), this); }
        public virtual void SaveValue(double newVal) { throw new ExceptionNeedsAnOverrideMethod("m1902", MethodBase.GetCurrentMethod(), this); }

        // this not used much.  may be useful in GUI
        public static BACnetDatatype CreateApplicationDatatype(BACnetEnums.OBJECT_TYPE typ, Condition condition)
        {
            // Supports only output and value object kinds, with two object types per datatype; any
            // other type throws ExceptionTodo.
            switch (typ)
            {
                case BACnetEnums.OBJECT_TYPE.ANALOG_OUTPUT:
                case BACnetEnums.OBJECT_TYPE.ANALOG_VALUE:
                    return new BACnetDatatypeReal(condition);
                case BACnetEnums.OBJECT_TYPE.BINARY_OUTPUT:
                case BACnetEnums.OBJECT_TYPE.BINARY_VALUE:
                    return new BACnetDatatypeBinaryPV(condition);
                case BACnetEnums.OBJECT_TYPE.MULTI_STATE_OUTPUT:
                case BACnetEnums.OBJECT_TYPE.MULTI_STATE_VALUE:
                    return new BACnetDatatypeUnsignedInt(condition);
                default:
                    throw new ExceptionTodo("m0043 - this BACnet Datatype not supported yet - " + typ.ToString());    // we are lazily adding them as they arise
            }
        }

        /// <summary>
        /// Only the first character is tested, e.g. "Yes" and "1" give true and "no" and "0" give
        /// false; an empty string throws IndexOutOfRangeException and null throws
        /// NullReferenceException.
        /// </summary>
        public static bool stringToBool(string strval)
        {
            if (strval[0] == 't' || strval[0] == 'T' || strval[0] == 'y' || strval[0] == 'Y' || strval[0] == 'a' || strval[0] == 'A' || strval[0] == '1' || strval[0] == 'r' || strval[0] == 'R') return true;
            return false;
        }

        /// <summary>
        /// Writes the value's contents without an outer context wrapper; list and address types
        /// override this.
        /// </summary>
        public virtual void EncodeConstructedData(BuildBuffer bbuf)
        {
            throw new ExceptionNeedsAnOverrideMethod("m0359", MethodBase.GetCurrentMethod(), this);
        }
        public virtual void EncodeConstructedContextData(BuildBuffer bbuf, int context) { throw new ExceptionNeedsAnOverrideMethod("m2013", MethodBase.GetCurrentMethod(), this); }

        public virtual void EncodeContextTag(BuildBuffer bbuf, int contextNo) { throw new ExceptionNeedsAnOverrideMethod("m0728", MethodBase.GetCurrentMethod(), this); }
        public virtual void EncodeApplicationTag(BuildBuffer bbuf) { throw new ExceptionNeedsAnOverrideMethod("m1405", MethodBase.GetCurrentMethod(), this); }

        public virtual int ToInt(int? index = null) { throw new ExceptionNeedsAnOverrideMethod("m0729", MethodBase.GetCurrentMethod(), this); }
        public virtual UInt32 ToUInt() { throw new ExceptionNeedsAnOverrideMethod("m0037", MethodBase.GetCurrentMethod(), this); }
        public virtual bool ToBool() { throw new ExceptionNeedsAnOverrideMethod("m1080", MethodBase.GetCurrentMethod(), this); }
        public virtual bool ToBool(int index) { throw new ExceptionNeedsAnOverrideMethod("m0823", MethodBase.GetCurrentMethod(), this); }
        public virtual float ToReal() { throw new ExceptionNeedsAnOverrideMethod("m0730", MethodBase.GetCurrentMethod(), this); }
        public virtual double ToDouble() { throw new ExceptionNeedsAnOverrideMethod("m1484", MethodBase.GetCurrentMethod(), this); }
        /// <summary>
        /// ToString also throws in the base, so EPICSstring and ToString(format) fail too unless
        /// ToString is overridden.
        /// </summary>
        public override string ToString() { throw new ExceptionNeedsAnOverrideMethod("m0731", MethodBase.GetCurrentMethod(), this); }
        /// <summary>
        /// The format argument is ignored here; overrides decide whether to use it.
        /// </summary>
        public virtual string ToString(string format) { return ToString(); }
        public virtual string ToBACnetTypeString() { throw new ExceptionNeedsAnOverrideMethod("m1171", MethodBase.GetCurrentMethod(), this); }

        /// <summary>
        /// Equals and GetHashCode both throw in the base, so a subclass without overrides cannot be
        /// used as a dictionary key or in a hash set.
        /// </summary>
        public override bool Equals(object obj) { throw new ExceptionNeedsAnOverrideMethod("m0824", MethodBase.GetCurrentMethod(), this); }
        public virtual bool Equals(Int32 a) { throw new ExceptionNeedsAnOverrideMethod("m0825", MethodBase.GetCurrentMethod(), this); }
        public override int GetHashCode() { throw new ExceptionNeedsAnOverrideMethod("m1510", MethodBase.GetCurrentMethod(), this); }

        public virtual BACnetDatatype Clone() { throw new ExceptionNeedsAnOverrideMethod("m1512", MethodBase.GetCurrentMethod(), this); }
        public virtual BACnetDatatype CloneDifferent() { throw new ExceptionNeedsAnOverrideMethod("m1147", MethodBase.GetCurrentMethod(), this); }
        /// <summary>
        /// Clones first, then changes only the copy, so the value this is called on keeps its
        /// contents; fails if either Clone or MakeMeUnique is not overridden.
        /// </summary>
        public BACnetDatatype CloneUnique()
        {
            var ret = Clone();
            ret.MakeMeUnique();
            return ret;
        }
        public virtual BACnetDatatype GetMinVal() { throw new ExceptionNeedsAnOverrideMethod("m1340", MethodBase.GetCurrentMethod(), this); }
        public virtual BACnetDatatype GetLoMed() { throw new ExceptionNeedsAnOverrideMethod("m1600", MethodBase.GetCurrentMethod(), this); }
        public virtual BACnetDatatype GetHiMed() { throw new ExceptionNeedsAnOverrideMethod("m1603", MethodBase.GetCurrentMethod(), this); }
        public virtual BACnetDatatype GetMaxVal() { throw new ExceptionNeedsAnOverrideMethod("m1604", MethodBase.GetCurrentMethod(), this); }
        public virtual void CloneUnique(IEnumerable<BACnetDatatype> listOfOthers) { throw new ExceptionNeedsAnOverrideMethod("m1503", MethodBase.GetCurrentMethod(), this); }
        public virtual void MakeMeUnique(IEnumerable<BACnetDatatype> listOfOthers) { throw new ExceptionNeedsAnOverrideMethod("m2666", MethodBase.GetCurrentMethod(), this); }
        public virtual void SetDefaultValue() { throw new ExceptionNeedsAnOverrideMethod("m1079", MethodBase.GetCurrentMethod(), this); }
        public virtual void MakeMeUnique() { throw new ExceptionNeedsAnOverrideMethod("m1470", MethodBase.GetCurrentMethod(), this); }

        public virtual void Increment(int val) { throw new ExceptionNeedsAnOverrideMethod("m0058", MethodBase.GetCurrentMethod(), this); }

        public virtual string EPICSstring() { return ToString(); }

        public virtual BACnetDatatype BACnetDatatypeSubtract(BACnetDatatype second) { throw new ExceptionNeedsAnOverrideMethod("m0371", MethodBase.GetCurrentMethod(), this); }
        public virtual BACnetDatatype BACnetDatatypeAdd(BACnetDatatype second) { throw new ExceptionNeedsAnOverrideMethod("m1083", MethodBase.GetCurrentMethod(), this); }
        public virtual BACnetDatatype BACnetDatatypeAdd(double second) { throw new ExceptionNeedsAnOverrideMethod("m1084", MethodBase.GetCurrentMethod(), this); }
        public virtual BACnetDatatype BACnetDatatypeDivide(double second) { throw new ExceptionNeedsAnOverrideMethod("m1085", MethodBase.GetCurrentMethod(), this); }
        public virtual BACnetDatatype BACnetDatatypeMultiply(double second) { throw new ExceptionNeedsAnOverrideMethod("m1086", MethodBase.GetCurrentMethod(), this); }
        public virtual bool BACnetDatatypeLessthanEqual(BACnetDatatype second) { throw new ExceptionNeedsAnOverrideMethod("m1087", MethodBase.GetCurrentMethod(), this); }
        public virtual bool BACnetDatatypeGreaterthanEqual(BACnetDatatype second) { throw new ExceptionNeedsAnOverrideMethod("m1088", MethodBase.GetCurrentMethod(), this); }

        /// <summary>
        /// Each operator calls the virtual method on the left operand, so a null left operand
        /// throws NullReferenceException and the left operand's type decides the result.
        /// </summary>
        public static BACnetDatatype operator +(BACnetDatatype a, BACnetDatatype b) { return a.BACnetDatatypeAdd(b); }
        public static BACnetDatatype operator +(BACnetDatatype a, double b) { return a.BACnetDatatypeAdd(b); }
        public static BACnetDatatype operator -(BACnetDatatype a, BACnetDatatype b) { return a.BACnetDatatypeSubtract(b); }
        public static BACnetDatatype operator /(BACnetDatatype a, double b) { return a.BACnetDatatypeDivide(b); }
        public static BACnetDatatype operator *(BACnetDatatype a, double b) { return a.BACnetDatatypeMultiply(b); }
        /// <summary>
        /// The int is widened to double and routed to the same BACnetDatatypeMultiply(double) as
        /// the double overload.
        /// </summary>
        public static BACnetDatatype operator *(BACnetDatatype a, int b) { return a.BACnetDatatypeMultiply(b); }
        /// <summary>
        /// C# requires &lt;= and &gt;= as a pair, and both are given here.
        /// </summary>
        public static bool operator <=(BACnetDatatype a, BACnetDatatype b) { return a.BACnetDatatypeLessthanEqual(b); }
        public static bool operator >=(BACnetDatatype a, BACnetDatatype b) { return a.BACnetDatatypeGreaterthanEqual(b); }

        public virtual int CompareTo(BACnetDatatype other) { throw new ExceptionNeedsAnOverrideMethod("m2667", MethodBase.GetCurrentMethod(), this); }
        public virtual BACnetDatatype Decode(BuildBuffer bbuf) { throw new ExceptionNeedsAnOverrideMethod("m2452", MethodBase.GetCurrentMethod(), this); }
        /// <summary>
        /// Peeks without consuming; only when the next byte is 0x00, which BACnet encodes as an
        /// application-tagged Null with no content, is that byte consumed and a Null returned,
        /// otherwise the subclass Decode reads normally.
        /// </summary>
        public BACnetDatatype DecodeNullOK(BuildBuffer bbuf)
        {
            if (bbuf.CheckByte != 0x00) return Decode(bbuf);
            bbuf.GetByte();     // get rid of the offending byte
            return new BACnetDatatypeNull();
        }
    }

    /// <summary>
    /// Ordered list of values that may hold mixed datatypes.
    /// </summary>
    public class BACnetDatatypeList : BACnetDatatype
    {
        public List<BACnetDatatype> values = new List<BACnetDatatype>();

        public BACnetDatatypeList() { }
        /// <summary>
        /// Keeps the caller's list object rather than copying it, so later changes to either side
        /// are shared.
        /// </summary>
        public BACnetDatatypeList(List<BACnetDatatype> newlist) { values = newlist; }

        [Obsolete("Use EncodeConstructedContextData(bbuf,context)")]
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            foreach (var item in values)
                item.EncodeConstructedData(bbuf);

        }
        /// <summary>
        /// Wraps the items between opening and closing tags for contextNo; for an empty list only
        /// the two tags are written.
        /// </summary>
        public override void EncodeConstructedContextData(BuildBuffer bbuf, int contextNo)
        {
            bbuf.EncodeContextOpeningTag(contextNo);
            foreach (var item in values)
                item.EncodeConstructedData(bbuf);
            bbuf.EncodeContextClosingTag(contextNo);

        }

        /// <summary>
        /// Each item is changed in place and the same item references go into a new List, so anyone
        /// holding an item sees the change.
        /// </summary>
        public override void MakeMeUnique()
        {
            var list = new List<BACnetDatatype>();
            foreach (var item in values)
            {
                item.MakeMeUnique();
                list.Add(item);
            }
            values = list;
        }


        /// <summary>
        /// Uses the runtime type, so a derived list clones as the same derived type; this requires
        /// that type to have a public parameterless constructor. Items are cloned one by one into a
        /// new list.
        /// </summary>
        public override BACnetDatatype Clone()
        {
            var ret = (BACnetDatatypeList) Activator.CreateInstance(this.GetType());
            ret.values = values.Select(item => item.Clone()).ToList();
            return ret;
        }

        /// <summary>
        /// Derived lists must supply a sample element; used only by CloneDifferent for an empty
        /// list.
        /// </summary>
        protected virtual BACnetDatatype CreateDummyDataTypeForList() { throw new ExceptionNeedsAnOverrideMethod("m1477", this); }

        public override BACnetDatatype CloneDifferent()
        {
            var ret = (BACnetDatatypeList) Activator.CreateInstance(this.GetType());
            // e.g. an empty list yields a one-item list, so the lengths differ and Equals reports
            // the two as different.
            if (values.Count == 0)  // if the original list was empty - make a dummy with one entry
            {      // you MUST create this so the array length is one longer than our original empty one to facilitate checking for a 'different answer'
                ret.values.Add(CreateDummyDataTypeForList());
                return ret;
            }


            foreach (var item in values)
            {
                var newitem = item.CloneDifferent();
                ret.values.Add(newitem);
            }
            return ret;
        }

        /// <summary>
        /// An empty list prints "[Empty]"; otherwise BaseLib.StringifyList formats the items.
        /// </summary>
        public override string ToString()
        {
            if (values.Count == 0) return "[Empty]";
            return BaseLib.StringifyList<BACnetDatatype>(values);
        }

        public override bool Equals(object obj)
        {
            // Exact runtime type must match, so a derived list never equals a base list with the
            // same items; a null obj throws NullReferenceException at GetType.
            if (GetType() != obj.GetType()) return false;
            // Equal counts are required before the pairwise walk, so the index i never runs past
            // the other list.
            if (values.Count() != (obj as BACnetDatatypeList).values.Count()) return false;
            var i = 0;
            foreach (var thisitem in values)
            {
                // Items are compared position by position with each item's own Equals, e.g. [1,2]
                // and [2,1] differ.
                if (!thisitem.Equals((obj as BACnetDatatypeList).values[i++])) return false;
            }
            return true;
        }


        /// <summary>
        /// Replaces the list with a new empty one rather than clearing it, so a list previously
        /// passed in through the constructor is left as it was.
        /// </summary>
        public override void SetDefaultValue()
        {
            values = new List<BACnetDatatype>();
        }
    }

    /// <summary>
    /// Decodes one property access result from a buffer and can re-encode its identifying fields.
    /// </summary>
    public class BACnetPropertyAccessResult : BACnetDatatype
    {
        /// <summary>
        /// Fields are read in tag order 0 to 3, with 2 and 3 optional, and then exactly one of tag
        /// 4 (value) or tag 5 (error) must follow; any other tag throws a critical
        /// ProtocolException.
        /// </summary>
        public BACnetPropertyAccessResult(BuildBuffer bbuf)
        {
            objectId = new BACnetDatatypeObjectIdentifier(bbuf, 0);
            propertyId = new BACnetDatatypePropertyID(bbuf, 1);
            index = bbuf.DecodeContextTagUInt(2, true);
            deviceId = BACnetDatatypeObjectIdentifier.Factory(bbuf, 3, true);


            switch (bbuf.CheckContextTag())
            {
                case 4:
                    // Consumes the constructed value from the buffer so that decoding continues
                    // after it.
                    var result = bbuf.DecodeConstruction();
                    break;
                case 5:
                    Reports.MessageTodo("m1090 - test this new code");
                    error = new BACnetError(bbuf);
                    break;
                default:
                    throw new ProtocolException("m1522", bbuf, ProtocolException.ExceptionType.CRITICAL);
            }
        }

        /// <summary>
        /// The null-conditional calls let a partly built object print without throwing; a missing
        /// id prints as empty.
        /// </summary>
        public override string ToString() { return "Access Result - m1111 " + objectId?.ToString() + ", " + propertyId?.ToString(); }
        /// <summary>
        /// Writes only tags 0 to 3, skipping the optional ones when absent; the error field is not
        /// encoded here.
        /// </summary>
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {   // used for services you receive (Unconfirmed and the ack to confirmed) as well as for sending
            objectId.EncodeContextTag(bbuf, 0);
            propertyId.EncodeContextTag(bbuf, 1);
            if (index != null)
                bbuf.EncodeContextTag(2, index.Value);
            if (deviceId != null)
                deviceId.EncodeContextTag(bbuf, 3);
        }
        BACnetDatatypeObjectIdentifier objectId;          // Tag 0
        BACnetDatatypePropertyID propertyId;             // Tag 1
        uint? index;                                     // Tag 2 optional
        BACnetDatatypeObjectIdentifier deviceId;          // Tag 3 optional
        BACnetError error;    // note this is an error message not a Value
    }

    /// <summary>
    /// Fixed-length sequence of values; may contain null entries, which ToString tolerates.
    /// </summary>
    public class BACnetDatatypeArray : BACnetDatatype
    {
        public BACnetDatatype[] values;

        public BACnetDatatypeArray() { }
        public BACnetDatatypeArray(BACnetDatatype[] valuearr) { values = valuearr; }
        public BACnetDatatypeArray(List<BACnetDatatype> valueList) { values = valueList.ToArray(); }

        /// <summary>
        /// A failing item is reported through Reports.MessagePanic and the loop goes on with the
        /// next item.
        /// </summary>
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            foreach (var item in values)
            {
                try
                {
                    item.EncodeConstructedData(bbuf);
                }
                catch (Exception fff) { Reports.MessagePanic("m1535", fff); }
            }

        }
        /// <summary>
        /// Entries are joined with ", " and the trailing separator trimmed, e.g. {1, null} gives
        /// "1, null"; an empty array gives "".
        /// </summary>
        public override string ToString()
        {
            var ret = "";
            foreach (var item in values)
            {
                try
                {
                    if (item == null)
                    {
                        ret += "null, ";
                    }
                    else
                    {
                        ret += item.ToString() + ", ";
                    }
                }
                catch (Exception e1) { Reports.MessagePanic("m1580", e1); }

            }
            return ret.TrimEnd(new char[] { ',', ' ' });
        }

        /// <summary>
        /// Equal only with an array of the same length whose entries match in order, or with a
        /// plain datatype when this array holds a single entry.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as BACnetDatatypeArray;
            if (other == null)
            {   // a single-entry array may be compared with a plain datatype
                // e.g. a one-item array holding 5 equals a plain value 5 when that value's Equals
                // accepts the item.
                if (values.Length == 1 && obj is BACnetDatatype) return values[0].Equals(obj);
                return false;
            }
            if (other.values.Length != values.Length) return false;
            var i = 0;

            foreach (var thisitem in values)
            {
                if (!thisitem.Equals((obj as BACnetDatatypeArray).values[i++])) return false;
            }
            return true;
        }

        /// <summary>
        /// Each entry is cloned into a new array, and the result is always a plain
        /// BACnetDatatypeArray even when called on a derived type; a null entry throws
        /// NullReferenceException.
        /// </summary>
        public override BACnetDatatype Clone()
        {
            var ret = new List<BACnetDatatype>();
            foreach (var item in values)
            {
                var newitem = item.Clone();
                ret.Add(newitem);
            }
            var val = ret.ToArray();

            return new BACnetDatatypeArray(val);
        }

        /// <summary>
        /// Changes each item in place; the array itself is not replaced.
        /// </summary>
        public override void MakeMeUnique()
        {
            foreach (var item in values)
                item.MakeMeUnique();
        }

        /// <summary>
        /// Empty array rather than null, so ToString and the foreach loops still work on it.
        /// </summary>
        public override void SetDefaultValue()
        {
            values = new BACnetDatatype[0];
        }
    }

    /// <summary>
    /// Base for single values that carry an application tag, plus the factory that picks the
    /// subclass from that tag.
    /// </summary>
    public abstract class BACnetPrimitiveDatatype : BACnetDatatype
    {

        public static BACnetPrimitiveDatatype Factory(BuildBuffer bbuf)
        {
            // The byte is only peeked; the chosen constructor reads it again together with the
            // data that follows.
            var b = bbuf.CheckByte;
            BACnetPrimitiveDatatype ret;

            // A closing tag here means no value is present; a Null is returned and the buffer is
            // left where it was for the caller to read the tag.
            if (bbuf.CheckConstructedContextClosingTag())
            {
                ret = new BACnetDatatypeNull();
                return ret;
            }

            // The high nibble of the tag byte is the BACnet application tag number, e.g. 0x21
            // gives 2 and an UnsignedInt, 0x44 gives 4 and a Real.
            switch ((b >> 4) & 0xf)
            {
                case 0: ret = new BACnetDatatypeNull(bbuf); break;
                case 1: ret = new BACnetDatatypeBoolean(bbuf); break;
                case 2: ret = new BACnetDatatypeUnsignedInt(bbuf); break;
                case 3: ret = new BACnetDatatypeSignedInt(bbuf); break;
                case 4: ret = new BACnetDatatypeReal(bbuf); break;
                case 5: ret = new BACnetDatatypeDouble(bbuf); break;
                case 6: ret = new BACnetDatatypeOctetString(bbuf); break;
                case 7: ret = new BACnetDatatypeCharacterString(bbuf); break;
                case 8: ret = new BACnetDatatypeBitString(bbuf); break;
                case 9:
                    // The enumerated value is decoded first and then converted through float into
                    // a BinaryPV, so every tag-9 value comes back as BinaryPV.
                    var ret2 = new BACnetDatatypeEnumerated(bbuf);  // we made the sensible decision to parse this as enumerated first
                    ret = new BACnetDatatypeBinaryPV((float)ret2.value);   // then re-parse as a BPV ( which is the correct thing to hold it)
                    break;
                case 10: throw new ProgrammingException("m0524");
                case 11: ret = new BACnetTime(bbuf); break;
                case 12: throw new ProgrammingException("m0526");
                // Tags 10 and 12, and any value above 12, throw instead of decoding.
                default: throw new ProgrammingException("m1401 - " + ((b >> 4) & 0xf) + "");
            }

            return ret;
        }

        /// <summary>
        /// Returns null, without consuming anything, when the next tag is not context tag
        /// contextOptional; an application tag at this point is a critical protocol error.
        /// </summary>
        public static BACnetPrimitiveDatatype FactoryContextOptional(BuildBuffer bbuf, uint contextOptional)
        {
            if (bbuf.isApplication) throw new ProtocolException("m1738", bbuf, ProtocolException.ExceptionType.CRITICAL);
            if (!bbuf.CheckContext((int)contextOptional)) return null;
            return Factory(bbuf);
        }


        public virtual void EncodePrimitive(BuildBuffer bbuf) { throw new ExceptionNeedsAnOverrideMethod("m0152", MethodBase.GetCurrentMethod(), this); }
    }

    /// <summary>
    /// Network number plus MAC address; Equals, CompareTo and GetHashCode all use just these two
    /// fields.
    /// </summary>
    public class BACnetAddress : BACnetDatatype, System.IComparable
    {   // don't forget to extend Equals and Clone for all changes

        /// <summary>
        /// Value that isBroadcast treats as the global-broadcast network number.
        /// </summary>
        public const ushort GLOBAL_BROADCAST_NETWORK = 0xFFFF;

        public ushort networkNumber;
        public BACnetMACaddress mac;

        /// <summary>
        /// Casting to ushort keeps the low 16 bits, e.g. 65536 becomes 0 and -1 becomes 0xFFFF; the
        /// other constructors do the same.
        /// </summary>
        public BACnetAddress(int networkNumber, int mstpMACaddr)
        {
            this.networkNumber = (ushort)networkNumber;
            mac = new BACnetMACAddressMSTP(mstpMACaddr);
        }
        public BACnetAddress(int networkNumber, BACnetMACaddress macAddress)
        {
            this.networkNumber = (ushort)networkNumber;
            mac = macAddress;
        }
        public BACnetAddress(int networkNumber, Byte[] addrBytes)
        {
            this.networkNumber = (ushort)networkNumber;
            mac = BACnetMACaddress.FactoryGeneric(addrBytes);
        }

        public BACnetAddress(BuildBuffer bbuf)
        {
            // Reads an application-tagged unsigned network number followed by an octet-string MAC,
            // the same order EncodeConstructedData writes.
            networkNumber = (ushort)bbuf.DecodeApplicationTagUInt();
            BACnetDatatypeOctetString osMac = new BACnetDatatypeOctetString(bbuf);
            mac = BACnetMACaddress.FactoryGeneric(osMac.value);
        }

        /// <summary>
        /// Builds a 6-byte MAC from 4 address bytes and the port in big-endian order, e.g. port
        /// 47808 (0xBAC0) gives bytes 0xBA, 0xC0; an address longer than 4 bytes does not fit and
        /// CopyTo throws.
        /// </summary>
        public BACnetAddress(int networkNumber, BaseLibrary.myIPEndPoint ipep)
        {
            this.networkNumber = (ushort)networkNumber;
            byte[] b = new byte[6];
            byte[] addr = ipep.Address.GetAddressBytes();

            addr.CopyTo(b, 0);
            b[4] = (byte)(ipep.Port >> 8);
            b[5] = (byte)(ipep.Port & 0xff);
            mac = (BACnetMACaddress.FactoryGeneric(b));
        }

        /// <summary>
        /// Decode as a context encoded BACnet address 
        /// </summary>
        /// <param name="bbuf"></param>
        /// <param name="context"></param>
        public BACnetAddress(BuildBuffer bbuf, int context)
        {
            // Same layout as the untagged buffer constructor, but the opening and closing tags for
            // context must surround it or the asserts fail.
            bbuf.AssertConstructedContextOpeningTag(context);
            networkNumber = (ushort)bbuf.DecodeApplicationTagUInt();
            BACnetDatatypeOctetString osMac = new BACnetDatatypeOctetString(bbuf);
            mac = BACnetMACaddress.FactoryGeneric(osMac.value);
            bbuf.AssertConstructedContextClosingTag(context);
        }

        /// <summary>
        /// Untagged form: a raw 16-bit network number, then the MAC in the form
        /// BACnetMACaddress.FactoryGeneric reads.
        /// </summary>
        public static BACnetAddress DecodeGeneric(BuildBuffer bbuf)
        {
            var a = bbuf.DecodeUInt16();

            var b = BACnetMACaddress.FactoryGeneric(bbuf);

            return new BACnetAddress(a, b);
        }

        /// <summary>
        /// Network number 0 is rejected before anything is written, so a failed call leaves the
        /// buffer untouched.
        /// </summary>
        public void EncodeGeneric(BuildBuffer bbuf)
        {
            if (networkNumber == 0) throw new ProtocolException("m2400 - Illegal Network Number of 0", bbuf, ProtocolException.ExceptionType.CRITICAL);

            bbuf.EncodeGenericUInt16(networkNumber);

            mac.EncodeGeneric(bbuf);
        }

        /// <summary>
        /// Writes the same two items as EncodeContextTag, without the surrounding context tags.
        /// </summary>
        public override void EncodeConstructedData(BuildBuffer bbuf)
        {
            bbuf.EncodeApplicationTagUnsignedInt(networkNumber);
            bbuf.EncodeApplicationTagOctetString(mac.GetBytes());
        }

        public override void EncodeContextTag(BuildBuffer bbuf, int context)
        {
            bbuf.EncodeContextOpeningTag(context);
            bbuf.EncodeApplicationTagUnsignedInt(networkNumber);
            bbuf.EncodeApplicationTagOctetString(mac.GetBytes());
            bbuf.EncodeContextClosingTag(context);
        }

        /// <summary>
        /// Null gives false, but any non-null object that is not an address throws
        /// ProgrammingException instead of returning false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            var b = obj as BACnetAddress;
            if (b == null)
            {
                throw new ProgrammingException("m0868");
            }

            if (networkNumber != b.networkNumber) return false;
            return mac.Equals(b.mac);
        }

        /// <summary>
        /// Changes the network number only; in the default unchecked context 0xFFFF wraps to 0,
        /// which EncodeGeneric then rejects.
        /// </summary>
        public override void MakeMeUnique()
        {   // 'unique' is a 'best-try' basis at present only
            networkNumber += 1;
        }

        public override string ToString()
        {
            return string.Format("NN:{0} :: MAC:{1}", networkNumber, mac);
        }

        /// <summary>
        /// Orders by network number first and by MAC only when those are equal, e.g. 5 before 7
        /// whatever the MACs are.
        /// </summary>
        public int CompareTo(object obj)
        {
            var c = obj as BACnetAddress;
            // After the report, the next line reads c, which still holds null at that point.
            if (c == null)
                Reports.MessagePanic("m2485: " + obj);

            if (networkNumber < c.networkNumber) return -1;
            else if (networkNumber > c.networkNumber) return 1;
            return mac.CompareTo(c.mac);
        }

        /// <summary>
        /// Network number 0xFFFF must come with a zero-length MAC or a critical ProtocolException
        /// is thrown; otherwise only a broadcast-typed MAC counts.
        /// </summary>
        public bool isBroadcast
        {   // allow for either 'broadcast' network number  OR broadcast MAC address
            get
            {
                if (networkNumber == GLOBAL_BROADCAST_NETWORK)
                {   // but the messages DO tend to use this one - use this one to find broadcasts please 
                    if (mac.length == 0) return true; // assume a NN of 0xFFFF and MAC length of 0 is a broadcast - 
                    throw new ProtocolException("m2153 - inconsistent NN and MAC.length for b'cast", ProtocolException.ExceptionType.CRITICAL);
                }
                if (mac is BACnetMACAddressBroadcast) return true;  // check to see if the MAC address is included
                return false;
            }
        }

        /// <summary>
        /// Built from the same two fields Equals compares, so equal addresses hash alike as long as
        /// the MAC's Equals and GetHashCode agree.
        /// </summary>
        public override int GetHashCode()
        {
            return (networkNumber.GetHashCode() + mac.GetHashCode());
        }
    }
}
