/*
 * Generic object type for a device, behaving exactly as its BACnetObject base.
 */
using System.Windows.Forms;

namespace BACnetLibrary
{
    public class BO_Generic : BACnetObject, IBACnetObject
    {
        public BO_Generic(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi)
        {
        }
    }
}
