/*
 * Effective_Period holds one date range. The buffer constructor decodes a BACnetDatatypeDateRange,
 * while the parameterless constructor leaves the value unset until it is assigned later.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Effective_Period, of type BACnetDateRange
    /// </summary>
    public class BACnetPropertyEffectivePeriod : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.EFFECTIVE_PERIOD; }
        }

        public BACnetPropertyEffectivePeriod()
        {
        }

        public BACnetPropertyEffectivePeriod(BuildBuffer bbuf)
        {
            value = new BACnetDatatypeDateRange(bbuf);
        }
    }
}
