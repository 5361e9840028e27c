/*
 * Defines property value types for an object's event state and notify type, plus a generic
 * single-value property. Each enum property keeps its number in the base class's value field. It
 * can be built from an enum constant, from a BuildBuffer directly, or from a BuildBuffer under a
 * context tag. The typed getters simply cast that stored number. Event state text sorts the number
 * into named, reserved, vendor and illegal ranges. Notify type can swap between ALARM and EVENT to
 * get a differing value.
 */
using System;
using BaseLibrary;

namespace BACnetLibrary
{
    public class BACnetPropertyEventState : BACnetPropertyTypeEnum
    {
        public override PROPERTY_ID? propertyID { get { return PROPERTY_ID.EVENT_STATE; } }

        public EVENT_STATE enumeratedValue
        {
            get
            {
                try
                {
                    // Casts the stored number directly with no range check, so ToString tests the
                    // range before calling this.
                    return (EVENT_STATE)value.ToInt();
                }
                catch { throw; }
            }
        }

        public BACnetPropertyEventState() : base() { }

        public BACnetPropertyEventState(EVENT_STATE state) : base((uint)state) { }

        public BACnetPropertyEventState(BuildBuffer bbuf) : base(bbuf) { }

        public BACnetPropertyEventState(BuildBuffer bbuf, int contextTag) : base(bbuf, contextTag) { }

        /// <summary>
        /// Compares the high nibble of the next byte with contextTag, so CheckByte 0x29 matches tag
        /// 2. When optional, a mismatch returns null; otherwise it throws a Reject
        /// ProtocolException.
        /// </summary>
        public static new BACnetPropertyEventState Factory(BuildBuffer bbuf, int contextTag, bool optional = false)
        {
            if (optional)
                if (bbuf.CheckByte >> 4 != contextTag)
                {
                    return null;
                }
            if (bbuf.CheckByte >> 4 != contextTag) throw new ProtocolException("m1890 - Context not present", ProtocolException.ExceptionType.Reject);
            return new BACnetPropertyEventState(bbuf, contextTag);
        }

        public override string ToString()
        {
            // Ranges are tested from the top down: above 0xFFFF is illegal, 64 to 0xFFFF is
            // vendor, 6 to 63 is reserved, and only 0 to 5 get a name, so 70 prints "Vendor
            // Proprietary [70]".
            if (uintValue > 0xFFFF)
                return String.Format("Illegal Event State [{0}]", this.uintValue);
            else if (uintValue > 0x3F)
                return String.Format("Vendor Proprietary [{0}]", this.uintValue);
            else if (uintValue > 5)
                return String.Format("Reserved for ASHRAE [{0}]", this.uintValue);
            else
                return BACnetEnums.EnumToDescription(this.enumeratedValue);
        }

        public override BACnetDatatype GetBACnetApplicationData()
        {
            // Any exception while building the Enumerated datatype yields null instead of
            // propagating.
            try
            {
                uint value = this.uintValue;
                return new BACnetDatatypeEnumerated(value);
            }
            catch { return null; }
        }

        public override string EPICSstring()
        {
            string result = this.value.ToString();
            // Lowercases the text and turns underscores into hyphens, so "A_B" becomes "a-b".
            result = result.ToLower().Replace('_', '-');
            return result;
        }
    }

    public class BACnetPropertyNotifyType : BACnetPropertyTypeEnum
    {
        public override PROPERTY_ID? propertyID { get { return PROPERTY_ID.NOTIFY_TYPE; } }

        public NOTIFY_TYPE Value
        {
            get { return (NOTIFY_TYPE)this.value.ToInt(); }
            set { this.value.SaveValue((int)value); }
        }

        public BACnetPropertyNotifyType() : base() { }

        public BACnetPropertyNotifyType(NOTIFY_TYPE state) : base((uint)state) { }

        public BACnetPropertyNotifyType(BuildBuffer bbuf) : base(bbuf) { }

        public BACnetPropertyNotifyType(BuildBuffer bbuf, int context) : base(bbuf, context) { }


        public override string ToString()
        {
            return BACnetEnums.EnumToDescription(Value);
        }

        public override void MakeMeUnique()
        {
            // ALARM becomes EVENT and every other number becomes ALARM, so the stored value always
            // changes.
            if (this.value.ToInt() == (int)NOTIFY_TYPE.ALARM)
                this.value.SaveValue((int)NOTIFY_TYPE.EVENT);
            else
                this.value.SaveValue((int)NOTIFY_TYPE.ALARM);
        }

        public override BACnetProperty CloneUnique()
        {
            // Applies the same swap as MakeMeUnique but returns a new object and leaves this one
            // unchanged.
            if (this.Value == NOTIFY_TYPE.ALARM) return new BACnetPropertyNotifyType(NOTIFY_TYPE.EVENT);
            return new BACnetPropertyNotifyType(NOTIFY_TYPE.ALARM);
        }

        public override string EPICSstring()
        {
            string result = BACnetEnums.EnumToDescription(this.value);
            result = result.ToLower().Replace('_', '-');
            return result;
        }
    }

    public class BACnetPropertyGeneric : BACnetPropertyWithSingleValue
    {
        public BACnetPropertyGeneric(PROPERTY_ID pid, BuildBuffer bbuf) :
                base (pid, bbuf) 
        {}

        /// <summary>
        /// Sets only the property ID; no value is decoded here.
        /// </summary>
        public BACnetPropertyGeneric(PROPERTY_ID propertyID)
        {
            this.propertyID = propertyID;
        }
    }
}
