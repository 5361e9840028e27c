/*
 * Represents a device's vendor identifier as an unsigned-integer property fixed to
 * VENDOR_IDENTIFIER, and turns the stored number into vendor names through the Vendors lookup.
 * Constructors take a decode buffer, a VendorID enum, a number, an object, or a vendor name that
 * Vendors.GetVendorID converts to its number. Each text form reads the stored value as uint and
 * hands it to Vendors. ToString joins the number and the name, while EPICSstring gives the number
 * alone.
 */
using System;

using DeviceKnowledgebase;

namespace BACnetLibrary
{
    public class BACnetPropertyVendorIdentifier : BACnetPropertyTypeUnsignedInt, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID { get { return PROPERTY_ID.VENDOR_IDENTIFIER; } }

        public BACnetPropertyVendorIdentifier(BuildBuffer bbuf)
            : base(PROPERTY_ID.VENDOR_IDENTIFIER, bbuf)
        {
        }

        public BACnetPropertyVendorIdentifier(VendorID i)
            : base((int)i)
        {
        }

        public BACnetPropertyVendorIdentifier()
            : base()
        {
        }

        public BACnetPropertyVendorIdentifier(uint i) : base((int)i)
        {
        }

        public BACnetPropertyVendorIdentifier(BACnetObject bo) : base(bo)
        {
        }

        /// <summary>
        /// The name is resolved to its number before the base constructor runs, so only the number
        /// is stored.
        /// </summary>
        public BACnetPropertyVendorIdentifier(string name) : base(Vendors.GetVendorID(name))
        {
        }
        // -------------------------------------------------------------------------

        // This one doesn't include the code in parenthesis
        public string ToStringNoID()
        {
            uint vendorIDnumber = value.ToUInt();
            return Vendors.ToStringNoID(vendorIDnumber);
        }

        public string ToString3LA()
        {
            uint vendorIDnumber = value.ToUInt();
            return Vendors.ToString3LA(vendorIDnumber);
        }

        public string ToString4LA()
        {
            uint vendorIDnumber = value.ToUInt();
            return Vendors.ToString4LAmax( vendorIDnumber);
        }

        public override string ToString()
        {
            // For a stored value of 5 the result is "5 (", then the text from ToStringNoID, then
            // ")".
            return value.ToString() + " (" + ToStringNoID() + ")";
        }

        public override string EPICSstring()
        {
            return value.ToString();
        }
        // -------------------------------------------------------------------------
        public override bool Equals(object obj)
        {
            BACnetPropertyVendorIdentifier bpvi = obj as BACnetPropertyVendorIdentifier;
            // Null, or any object that is not this class, compares unequal even when it carries
            // the same number.
            if (bpvi == null) return false;
            if (!bpvi.value.Equals(this.value)) return false;
            return true;
        }

        public bool Equals(string name)
        {
            // string.Equals is ordinal and case-sensitive, so a different spelling or letter case
            // of the vendor name returns false.
            return this.ToStringNoID().Equals(name);
        }
        // -------------------------------------------------------------------------
    }


}
