/*
 * File object of a device, with all behaviour inherited from BACnetObject.
 */
namespace BACnetLibrary
{
    public class BO_File : BACnetObject, IBACnetObject
    {
        public BO_File(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi)
        {

        }
    }
}
