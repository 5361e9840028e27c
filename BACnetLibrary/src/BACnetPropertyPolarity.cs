/*
 * Represents the polarity property as an enumerated value limited to NORMAL or REVERSE, and
 * decoding rejects anything else with a protocol exception. Conversions to text and from a string
 * treat REVERSE as the true state. MakeMeUnique changes this instance to the other polarity, while
 * CloneUnique leaves it as is and returns a new instance with the other polarity.
 */
using System;
using BaseLibrary;
namespace BACnetLibrary
{
    public class BACnetPropertyPolarity : BACnetPropertyTypeEnum, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.POLARITY; }
        }

        public BACnetPropertyPolarity(BuildBuffer bbuf)
            : base(bbuf) 
        {
            // Checks run after the base has decoded the enumerated value, so any other number read
            // from the device raises IllegalDataRead.
            if (value.ToInt() != (int) BACnetEnums.POLARITY.NORMAL && value.ToInt() != (int) BACnetEnums.POLARITY.REVERSE)
                throw new ProtocolException(String.Format("m2039 - Illegal value [{0}] returned for Polarity", value), ProtocolException.ExceptionType.IllegalDataRead);
        }

        public BACnetPropertyPolarity()
        {
        }

        public BACnetPropertyPolarity(BACnetProperty orig, BACnetEnums.POLARITY polarity)
            :
            base(orig)
        {
            value = new BACnetDatatypeEnumerated((uint) polarity);
        }

        public override string ToString()
        {
            // Any value other than NORMAL prints as "Reverse".
            if (value.ToInt() == (int)BACnetEnums.POLARITY.NORMAL)
                return "Normal";
            return "Reverse";
        }

        public override bool ToBool()
        {
            // Only an enumerated value of zero gives false; every other value gives true.
            if (value.ToInt() == 0)
                return false;
            return true;
        }

        public override BACnetDatatype StringToDatatype(string strval)
        {
            // A string that reads as true maps to REVERSE, and anything else maps to NORMAL.
            if (BACnetDatatype.stringToBool(strval))
                return new BACnetDatatypeEnumerated((uint) BACnetEnums.POLARITY.REVERSE);
            return new BACnetDatatypeEnumerated((uint) BACnetEnums.POLARITY.NORMAL);
        }

        public override void MakeMeUnique()
        {
            // Flips the stored value in place, so calling this twice restores the original
            // polarity.
            if (value.ToInt() == (int)BACnetEnums.POLARITY.NORMAL)
                value.SaveValue((int) BACnetEnums.POLARITY.REVERSE);
            else
                value.SaveValue((int) BACnetEnums.POLARITY.NORMAL);
        }

        public override BACnetProperty CloneUnique()
        {
            // Builds the clone from this property with the opposite polarity, leaving this
            // instance unchanged.
            if (value.ToUInt() == (uint) BACnetEnums.POLARITY.NORMAL)
                return new BACnetPropertyPolarity(this,BACnetEnums.POLARITY.REVERSE);
            return new BACnetPropertyPolarity(this, BACnetEnums.POLARITY.NORMAL);
        }

    }
}
