using System.Collections.Generic;

namespace BACnetLibrary
{
    /// <summary>
    /// Non context tagged encoded
    /// List of anything eg:   BACnetDatatypeDate, BACnetDeviceObjectReference
    /// This makes concatenated values able to be encoded/decoded
    /// </summary>
    public abstract class BACnetPropertyTypeEnumList : BACnetPropertyTypeList
    {
        //
        // This type of list is non-contextually encoded within the APDU
        //

        public BACnetPropertyTypeEnumList(BuildBuffer bbuf) 
        {
            while (!bbuf.CheckConstructedContextClosingTag())
            {
                this.values.Add(new BACnetDatatypeEnumerated(bbuf, null));
            }
        }
    }
}
