/*
 * Trend-log object of a device, behaving exactly as its BACnetObject base.
 */
namespace BACnetLibrary
{
    public class BO_TrendLog : BACnetObject, IBACnetObject
    {
        public BO_TrendLog(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi)
        {
        }
    }
}
