/*
 * Ties the Ack_Required identifier to the shared transition-bits property type; the BuildBuffer
 * constructor leaves all decoding to the base.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Ack_Required, of type BACnetEventTransitionBits
    /// </summary>
    public class BACnetPropertyACKrequired : BACnetPropertyTypeTransitionBits
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.ACK_REQUIRED; }
        }

        public BACnetPropertyACKrequired()
        {
        }

        public BACnetPropertyACKrequired(BuildBuffer bbuf)
            : base(bbuf)
        {
        }
    }
}
