/*
 * Access-point object of a device, behaving exactly as its BACnetObject base.
 */
namespace BACnetLibrary
{
    public class BO_AccessPoint : BACnetObject, IBACnetObject
    {
        public BO_AccessPoint(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi)
        {
        }
    }
}
