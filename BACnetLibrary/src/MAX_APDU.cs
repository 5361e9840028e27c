/*
 * Lists the maximum APDU sizes in ascending order from zero; each Description holds the byte count
 * as text.
 */
using System.ComponentModel;

namespace BACnetLibrary
{
    public enum MAX_APDU
    {
        [Description("50")]
        UP_TO_50,
        [Description("128")]
        UP_TO_128,
        [Description("206")]
        UP_TO_206,
        [Description("480")]
        UP_TO_480,
        [Description("1024")]
        UP_TO_1024,
        [Description("1476")]
        UP_TO_1476
    }
}
