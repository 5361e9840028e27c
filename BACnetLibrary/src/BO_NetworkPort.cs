/*
 * Network-port object of a device, behaving exactly as its BACnetObject base.
 */
namespace BACnetLibrary
{
    public class BO_NetworkPort : BACnetObject, IBACnetObject
    {
        public BO_NetworkPort(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi)
        {
        }
    }
}
