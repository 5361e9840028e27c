/*
 * Event-enrollment object of a device, relying wholly on base object behaviour.
 */
using System.Windows.Forms;

namespace BACnetLibrary
{
    public class BO_EventEnrollment : BACnetObject
    {
        public BO_EventEnrollment(BACnetDevice device, BACnetDatatypeObjectIdentifier boi) : base(device, boi)
        {
        }
    }
}
