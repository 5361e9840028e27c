/*
 * Wraps the units property as an enumerated engineering-units value.
 */
namespace BACnetLibrary
{
    public class BACnetPropertyUnits : BACnetPropertyTypeEnum, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID { get { return PROPERTY_ID.UNITS; } }

        /// <summary>
        /// Casts the stored integer to ENGINEERING_UNITS, as ToString also does before looking up
        /// its description.
        /// </summary>
        public BACnetEnums.ENGINEERING_UNITS Value { get { return (BACnetEnums.ENGINEERING_UNITS)this.value.ToInt(); } }

        public BACnetPropertyUnits(BuildBuffer bbuf) : base(bbuf)
        {
        }

        public BACnetPropertyUnits()
        {
        }

        public override string ToString()
        {
            return BACnetEnums.EnumToDescription((BACnetEnums.ENGINEERING_UNITS)this.value.ToInt());
        }

        public override string EPICSstring()
        {
            // Returns the stored datatype's own text rather than the enum description that
            // ToString gives.
            return value.ToString();
        }

    }
}
