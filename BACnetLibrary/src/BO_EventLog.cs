/*
 * Event-log object of a device, relying wholly on base object behaviour.
 */
using System.Windows.Forms;

namespace BACnetLibrary
{
    public class BO_EventLog : BACnetObject
    {
        public BO_EventLog(BACnetDevice device, BACnetDatatypeObjectIdentifier boi) : base(device, boi)
        {
        }
    }
}
