/*
 * Schedule object of a device, relying wholly on base object behaviour.
 */
using System.Windows.Forms;

namespace BACnetLibrary
{
    public class BO_Schedule : BACnetObject
    {
        public BO_Schedule(BACnetDevice device, BACnetDatatypeObjectIdentifier boi) : base(device, boi)
        {
        }
    }
}
