/*
 * Trend-log-multiple object of a device, behaving exactly as its BACnetObject base.
 */
namespace BACnetLibrary
{
    public class BO_TrendLogMultiple : BACnetObject, IBACnetObject
    {
        public BO_TrendLogMultiple(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi)
        {
        }
    }
}
