/*
 * Max_APDU_Length_Accepted as an unsigned property. It can be built from an int, decoded from a
 * buffer, or created empty.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Max_APDU_Length_Accepted, of type Unsigned
    /// </summary>
    public class BACnetPropertyMaxAPDUlen : BACnetPropertyTypeUnsignedInt, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.MAX_APDU_LENGTH_ACCEPTED; }
        }

        public BACnetPropertyMaxAPDUlen(int maxAPDU)
            : base(maxAPDU)
        {
        }

        /// <summary>
        /// Unlike most properties here, the buffer constructor passes its property identifier to
        /// the unsigned base class along with the buffer.
        /// </summary>
        public BACnetPropertyMaxAPDUlen(BuildBuffer bbuf)
            : base(PROPERTY_ID.MAX_APDU_LENGTH_ACCEPTED, bbuf)
        {
        }

        public BACnetPropertyMaxAPDUlen()
        {
        }
    }
}
