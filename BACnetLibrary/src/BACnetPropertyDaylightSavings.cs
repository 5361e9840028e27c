/*
 * Daylight_Savings_Status as a boolean property. The boolean base class builds and decodes the
 * value, and this class only fixes the property identifier.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Daylight_Savings_Status, of type BOOLEAN
    /// </summary>
    public class BACnetPropertyDaylightSavings : BACnetPropertyTypeBoolean, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.DAYLIGHT_SAVINGS_STATUS; }
        }

        public BACnetPropertyDaylightSavings()
        {
        }

        public BACnetPropertyDaylightSavings(BuildBuffer bbuf)
            : base(bbuf)
        {
        }
    }
}
