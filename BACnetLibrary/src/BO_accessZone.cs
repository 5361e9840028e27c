/*
 * Access-zone object of a device, behaving exactly as its BACnetObject base.
 */
namespace BACnetLibrary
{
    public class BO_AccessZone : BACnetObject, IBACnetObject
    {
        public BO_AccessZone(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi)
        {
        }
    }
}
