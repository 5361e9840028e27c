/*
 * Wraps the output-units property as an enumerated value read as engineering units.
 */
namespace BACnetLibrary
{
    public class BACnetPropertyOutputUnits : BACnetPropertyTypeEnum, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID { get { return PROPERTY_ID.OUTPUT_UNITS; } }

        /// <summary>
        /// Casts the stored enumerated integer to ENGINEERING_UNITS. ToString makes the same cast
        /// before looking up the enum description.
        /// </summary>
        public BACnetEnums.ENGINEERING_UNITS Value { get { return (BACnetEnums.ENGINEERING_UNITS)this.value.ToInt(); } }

        public BACnetPropertyOutputUnits()
        {
        }

        public BACnetPropertyOutputUnits(BuildBuffer bbuf) : base(bbuf)
        { }

        public override string ToString()
        {
            return BACnetEnums.EnumToDescription((BACnetEnums.ENGINEERING_UNITS)this.value.ToInt());
        }
    }
}
