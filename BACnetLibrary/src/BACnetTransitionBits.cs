using System.Linq;

namespace BACnetLibrary
{
    /// <summary>
    /// BACnetTransitionBits ::= BIT STRING { TO-OFFNORMAL (0), TO-FAULT (1), TO-NORMAL (2) }
    /// </summary>
    public class BACnetTransitionBits : BACnetDatatypeBitString
    {
        /// <summary>
        /// Construct a BACnetTransitionBits with all transition bits set.
        /// </summary>
        public BACnetTransitionBits() : base(new bool[] { true, true, true })
        {

        }

        /// <summary>
        /// Construct the BACnetTransitionBits from the BuildBuffer deserializing the data from the current position.
        /// </summary>
        /// <param name="bbuf">BuildBuffer with the deserializing data.</param>
        public BACnetTransitionBits(BuildBuffer bbuf) : base(bbuf)
        { }

        /// <summary>
        /// Construct the BACnetTransitionBits from the BuildBuffer deserializing the data from the current position.
        /// </summary>
        /// <param name="bbuf">BuildBuffer with the deserializing data.</param>
        /// <param name="contextTag">The ContextTag which is already handled is compared with this contextTag value.</param>
        public BACnetTransitionBits(BuildBuffer bbuf, int contextTag) : base(bbuf, contextTag)
        { }
    }
}
