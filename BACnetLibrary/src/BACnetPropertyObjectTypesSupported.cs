/*
 * Protocol_Object_Types_Supported stores one bit per object type, where the bit index equals the
 * object type's numeric value. The bit string is either sized from the OBJECT_TYPE enumeration or
 * decoded from a buffer. isSupported reads a bit and SetObjectType writes one, growing the string
 * when needed.
 */
using System;
using System.Linq;

namespace BACnetLibrary
{
    /// <summary>
    /// Protocol_Object_Types_Supported, of type BACnetObjectTypesSupported: a bit string, one bit per object type
    /// </summary>
    public class BACnetPropertyObjectTypesSupported : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.PROTOCOL_OBJECT_TYPES_SUPPORTED; }
        }

        /// <summary>
        /// No object type supported; one bit for each standard object type
        /// </summary>
        public BACnetPropertyObjectTypesSupported()
        {
            // The bit count is the largest OBJECT_TYPE value below 128, plus one. For example, if
            // that largest value were 59, the bit string would have 60 bits, all false.
            int bits = Enum.GetValues(typeof(BACnetEnums.OBJECT_TYPE)).Cast<int>().Where(t => t < 128).Max() + 1;
            value = new BACnetDatatypeBitString(bits);
        }

        public BACnetPropertyObjectTypesSupported(BuildBuffer bbuf)
        {
            value = new BACnetDatatypeBitString(bbuf);
        }

        public bool isSupported(BACnetEnums.OBJECT_TYPE objectType)
        {
            BACnetDatatypeBitString bits = (BACnetDatatypeBitString)value;
            // An index beyond the stored bits reads as unsupported. A short bit string decoded
            // from a device therefore answers false instead of throwing.
            return (int)objectType < bits.values.Count && bits.values[(int)objectType];
        }

        public void SetObjectType(BACnetEnums.OBJECT_TYPE objectType, bool supported)
        {
            BACnetDatatypeBitString bits = (BACnetDatatypeBitString)value;
            // Pads with false bits until the index fits. For example, with 10 bits, setting type
            // 12 adds bits 10, 11 and 12 and then sets bit 12.
            while (bits.values.Count <= (int)objectType)
                bits.values.Add(false);
            bits.values[(int)objectType] = supported;
        }
    }
}
