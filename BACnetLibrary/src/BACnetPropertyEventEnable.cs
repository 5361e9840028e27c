/*
 * Event_Enable is built on the transition-bits base class. It is either given three flags in
 * to-offnormal, to-fault, to-normal order or decoded from a buffer, and this class only supplies
 * the property identifier.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Event_Enable, of type BACnetEventTransitionBits
    /// </summary>
    public class BACnetPropertyEventEnable : BACnetPropertyTypeTransitionBits
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.EVENT_ENABLE; }
        }

        public BACnetPropertyEventEnable()
        {
        }

        public BACnetPropertyEventEnable(bool toOffNormal, bool toFault, bool toNormal)
            : base(toOffNormal, toFault, toNormal)
        {
        }

        public BACnetPropertyEventEnable(BuildBuffer bbuf)
            : base(bbuf)
        {
        }
    }
}
