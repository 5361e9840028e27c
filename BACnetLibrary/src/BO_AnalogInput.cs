/*
 * Analog-input object that admits a write string only when a BACnetDatatypeReal can be constructed
 * from it.
 */
using System.Windows.Forms;

namespace BACnetLibrary
{
    public class BO_AnalogInput : BO_AnalogObjectType, IBACnetObject
    {
        public BO_AnalogInput(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi)
            : base(dev, boi)
        {

        }

        public override bool ValidateWriteData(string s)
        {
            // An exception of any type from the constructor means rejection; only whether
            // construction succeeds matters, not the value.
            try
            {
                BACnetDatatypeReal bpr = new BACnetDatatypeReal(s);
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
