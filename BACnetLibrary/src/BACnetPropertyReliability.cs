/*
 * Represents the reliability property as an enumerated value, either decoded from a buffer or
 * built from a RELIABILITY member. It is shown either as an enum description or as lowercase
 * hyphenated EPICS text.
 */
using System;

namespace BACnetLibrary
{
    public class BACnetPropertyReliability: BACnetPropertyTypeEnum
    {
        /// <summary>
        /// Member numbers are the encoded enumerated values, and no member is declared for 11.
        /// </summary>
        public enum RELIABILITY
        {
            NO_FAULT_DETECTED = 0,
            NO_SENSOR = 1,
            OVER_RANGE = 2,
            UNDER_RANGE = 3,
            OPEN_LOOP = 4,
            SHORTED_LOOP = 5,
            NO_OUTPUT = 6,
            UNRELIABLE_OTHER  = 7,
            PROCESS_ERROR = 8,
            MULTI_STATE_FAULT = 9,
            CONFIGURATION_ERROR = 10,
            COMMUNICATION_FAILURE = 12,
            TRIPPED = 13
        }

        public override PROPERTY_ID? propertyID { get { return PROPERTY_ID.RELIABILITY; } }

        public BACnetPropertyReliability()
        {
        }

        public BACnetPropertyReliability(BuildBuffer bbuf) : base(bbuf)
        {
        }

        public BACnetPropertyReliability(RELIABILITY reliability)
        {
            // Stores the member's number, so for example OVER_RANGE becomes enumerated 2.
            value = new BACnetDatatypeEnumerated((uint)reliability);
        }

        public override string ToString()
        {
            return BACnetEnums.EnumToDescription((RELIABILITY)value.ToInt());
        }

        public override bool Equals(object obj)
        {
            var reliability = (obj) as BACnetPropertyReliability;
            if (reliability == null) return false;
            // Two instances are equal when both hold the same value object, null included, or when
            // both values are non-null and give the same integer.
            return (this.value == reliability.value) || (this.value != null && reliability.value != null && this.value.ToInt() == reliability.value.ToInt());
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string EPICSstring()
        {
            var text = ToString();
            // Lowercases the description and swaps underscores for hyphens, turning OVER_RANGE
            // into over-range.
            text = text.ToLower().Replace('_', '-');
            return text;
        }
    }
}
