using System.Collections.Generic;

namespace BACnetLibrary
{
    /// <summary>
    /// Status_Flags, of type BACnetStatusFlags: BIT STRING { in-alarm (0), fault (1), overridden (2), out-of-service (3) }
    /// </summary>
    public class BACnetPropertyStatusFlags : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.STATUS_FLAGS; }
        }

        /// <summary>
        /// All flags clear
        /// </summary>
        public BACnetPropertyStatusFlags()
        {
            value = new BACnetStatusFlags(new List<bool> { false, false, false, false });
        }

        public BACnetPropertyStatusFlags(BuildBuffer bbuf)
        {
            value = new BACnetStatusFlags(bbuf);
        }
    }
}
