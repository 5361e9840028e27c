/*
 * Limit_Enable stores its two flags as a bit string. The value is built either from two booleans
 * or from a decoded buffer; the parameterless constructor leaves it unset.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Limit_Enable, of type BACnetLimitEnable: BIT STRING { low-limit-enable (0), high-limit-enable (1) }
    /// </summary>
    public class BACnetPropertyLimitEnable : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.LIMIT_ENABLE; }
        }

        public BACnetPropertyLimitEnable()
        {
        }

        public BACnetPropertyLimitEnable(bool lowLimitEnable, bool highLimitEnable)
        {
            // Bit 0 is low-limit-enable and bit 1 is high-limit-enable, so the array order must
            // stay low then high. For example, (false, true) enables only the high limit.
            value = new BACnetDatatypeBitString(new bool[] { lowLimitEnable, highLimitEnable });
        }

        public BACnetPropertyLimitEnable(BuildBuffer bbuf)
        {
            value = new BACnetDatatypeBitString(bbuf);
        }
    }
}
