/*
 * Represents segmentation-supported as an enumerated value, built from a SEGMENTATION member,
 * decoded from a buffer or defaulted to NONE. Instances are compared by their stored value.
 */
using System;

namespace BACnetLibrary
{
    public class BACnetPropertySegmentation : BACnetPropertyTypeEnum, IBACnetProperty
    {
        /// <summary>
        /// Member numbers are the encoded values, and the Description attributes carry display
        /// texts.
        /// </summary>
        public enum SEGMENTATION
        {
            [System.ComponentModel.Description("Both")] BOTH = 0,
            [System.ComponentModel.Description("Transmit")] TRANSMIT = 1,
            [System.ComponentModel.Description("Receive")] RECEIVE = 2,
            [System.ComponentModel.Description("None")] NONE = 3,
        }

        public override PROPERTY_ID? propertyID { get { return PROPERTY_ID.SEGMENTATION_SUPPORTED; } }

        public SEGMENTATION enumeratedValue {
            get { return (SEGMENTATION)this.value.ToInt(); }
            // Here value is the setter's SEGMENTATION argument, while this.value is the stored
            // datatype it is written into.
            private set { this.value.SaveValue((int)value); }
        }

        public BACnetPropertySegmentation(SEGMENTATION s) : base((uint)s)
        {
        }

        public BACnetPropertySegmentation() : base()
        {
            // Replaces whatever the base constructor set with NONE, enumerated 3, so a fresh
            // instance reports no segmentation support.
            this.value = new BACnetDatatypeEnumerated( (uint)SEGMENTATION.NONE );
        }

        public BACnetPropertySegmentation(BuildBuffer bbuf) : base(bbuf)
        {
        }

        public override string ToString()
        {
            return BACnetEnums.EnumToDescription((SEGMENTATION)this.value.ToInt());
        }

        public override bool Equals(object obj)
        {
            var segmentation = (obj) as BACnetPropertySegmentation;
            if ( segmentation == null ) return false;
            // Defers to the stored datatypes' own Equals.
            return (this.value.Equals(segmentation.value));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
