/*
 * Base for properties holding the three event transition bits. A value is built from three flags
 * or decoded from a buffer. The toOffNormal, toFault and toNormal getters read bits 0, 1 and 2
 * back through value.ToBool.
 */
using System.Collections.Generic;

namespace BACnetLibrary
{
    /// <summary>
    /// Base of Acked_Transitions, Ack_Required and Event_Enable, of type BACnetEventTransitionBits:
    /// BIT STRING { to-offnormal (0), to-fault (1), to-normal (2) }
    /// </summary>
    public abstract class BACnetPropertyTypeTransitionBits : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        protected BACnetPropertyTypeTransitionBits()
        {
        }

        protected BACnetPropertyTypeTransitionBits(bool toOffNormal, bool toFault, bool toNormal)
        {
            BACnetTransitionBits bits = new BACnetTransitionBits();
            // List order is the bit order (index 0 to-offnormal, 1 to-fault, 2 to-normal) and must
            // match the getters below.
            bits.values = new List<bool> { toOffNormal, toFault, toNormal };
            value = bits;
        }

        protected BACnetPropertyTypeTransitionBits(BuildBuffer bbuf)
        {
            value = new BACnetTransitionBits(bbuf);
        }

        public bool toOffNormal
        {
            get { return value.ToBool(0); }
        }

        public bool toFault
        {
            get { return value.ToBool(1); }
        }

        public bool toNormal
        {
            get { return value.ToBool(2); }
        }
    }
}
