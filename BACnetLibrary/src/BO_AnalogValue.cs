/*
 * BO_AnalogValue object that accepts a write string only if constructing a BACnetDatatypeReal from
 * it throws nothing.
 */
using System.Windows.Forms;

namespace BACnetLibrary
{
    public class BO_AnalogValue : BO_AnalogObjectType, IBACnetObject
    {

        public BO_AnalogValue(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi)
        {
        }

        public override bool ValidateWriteData(string s)
        {
            // A constructor exception of any type makes the method return false.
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
