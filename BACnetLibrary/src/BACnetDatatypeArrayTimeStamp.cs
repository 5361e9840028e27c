/*
 * Gives the time-stamp array type a default value of an empty BACnetTimeStampTime array.
 */
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    public class BACnetDatatypeArrayTimeStamp:BACnetDatatypeArray
    {
        public override void SetDefaultValue()
        {
            values = new BACnetTimeStampTime[0];
        }
    }
}
