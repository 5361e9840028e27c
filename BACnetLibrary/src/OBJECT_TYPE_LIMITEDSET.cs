/*
 * Lists six object types, the analog and binary inputs, outputs and values; each carries a
 * Description with a readable display name.
 */
using System.ComponentModel;

namespace BACnetLibrary
{
    public enum OBJECT_TYPE_LIMITEDSET
    {
        [Description("Analog Input")]
        ANALOG_INPUT,
        [Description("Analog Output")]
        ANALOG_OUTPUT,
        [Description("Analog Value")]
        ANALOG_VALUE,
        [Description("Binary Input")]
        BINARY_INPUT,
        [Description("Binary Output")]
        BINARY_OUTPUT,
        [Description("Binary Value")]
        BINARY_VALUE,
    }
}
