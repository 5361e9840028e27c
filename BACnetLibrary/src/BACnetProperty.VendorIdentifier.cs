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

        public BACnetPropertyVendorIdentifier(string name) : base(Vendors.GetVendorID(name))
        {
        }
        // -------------------------------------------------------------------------

        // This one doesn't include the code in parenthesis
        public string ToStringNoID()
        {
            uint vendorIDnumber = value.ToUInt();
            string vendorString = Vendors.ToStringNoID(vendorIDnumber);
            return vendorString;
        }

        public string ToString3LA()
        {
            uint vendorIDnumber = value.ToUInt();
            string vendorString = Vendors.ToString3LA(vendorIDnumber);
            return vendorString;
        }

        public string ToString4LA()
        {
            uint vendorIDnumber = value.ToUInt();
            string vendorString = Vendors.ToString4LAmax( vendorIDnumber);
            return vendorString;
        }

        public override string ToString()
        {
            string txt = value.ToString() + " (" + ToStringNoID() + ")";
            return txt;
        }

        public override string EPICSstring()
        {
            return value.ToString();
        }
        // -------------------------------------------------------------------------
        public override bool Equals(object obj)
        {
            BACnetPropertyVendorIdentifier bpvi = obj as BACnetPropertyVendorIdentifier;
            if (bpvi == null) return false;
            if (!bpvi.value.Equals(this.value)) return false;
            return true;
        }

        public bool Equals(string name)
        {
            return this.ToStringNoID().Equals(name);
        }
        // -------------------------------------------------------------------------
    }


}
