/*
 * Calendar object of a device, relying wholly on base object behaviour.
 */
using System.Windows.Forms;

namespace BACnetLibrary
{
    public class BO_Calendar : BACnetObject
    {
        public BO_Calendar(BACnetDevice device, BACnetDatatypeObjectIdentifier boi) : base(device, boi)
        {
        }
    }
}
