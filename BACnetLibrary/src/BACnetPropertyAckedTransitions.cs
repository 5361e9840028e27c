/*
 * Ties the Acked_Transitions identifier to the shared transition-bits property type; the
 * BuildBuffer constructor does no decoding of its own and defers to the base.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Acked_Transitions, of type BACnetEventTransitionBits
    /// </summary>
    public class BACnetPropertyAckedTransitions : BACnetPropertyTypeTransitionBits
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.ACKED_TRANSITIONS; }
        }

        public BACnetPropertyAckedTransitions()
        {
        }

        public BACnetPropertyAckedTransitions(BuildBuffer bbuf)
            : base(bbuf)
        {
        }
    }
}
