/*
 * Alert-enrollment object of a device, relying wholly on base object behaviour.
 */
using System.Windows.Forms;

namespace BACnetLibrary
{
    public class BO_AlertEnrollment : BACnetObject
    {
        public BO_AlertEnrollment(BACnetDevice device, BACnetDatatypeObjectIdentifier boi) : base(device, boi)
        {
        }
    }
}
