/*
 * WriteAccessSpecification of WritePropertyMultiple (ASHRAE 135 15.10.1.1): an object identifier
 * [0] and the list of property values [1] to write to it.
 */
using System.Collections.Generic;
using System.Linq;

namespace BACnetLibrary
{
    public class WriteAccessSpecification
    {
        public BACnetDatatypeObjectIdentifier objectID;
        /// <summary>
        /// Holds the property values to write, in the order they were decoded.
        /// </summary>
        public List<BACnetPropertyValue> propertyReferenceList = new List<BACnetPropertyValue>();

        public WriteAccessSpecification(BACnetDatatypeObjectIdentifier objectID)
        {
            this.objectID = objectID;
        }

        /// <summary>
        /// Reads context tag 0, then property values inside constructed tag 1 until its closing
        /// tag. Each value is given the object type just decoded, so the identifier must be read
        /// before the loop.
        /// </summary>
        public WriteAccessSpecification(BuildBuffer bbuf)
        {
            objectID = new BACnetDatatypeObjectIdentifier(bbuf, 0);
            bbuf.AssertConstructedContextOpeningTag(1);
            while (!bbuf.CheckConstructedContextClosingTag(1))
            {
                propertyReferenceList.Add(new BACnetPropertyValue(objectID.objectType, bbuf));
            }
            bbuf.AssertConstructedContextClosingTag(1);
        }

        public override string ToString()
        {
            // Same format as ReadAccessSpecification: the identifier, ": ", then the values joined
            // by ", ".
            return objectID + ": " + string.Join(", ", propertyReferenceList.Select(p => p.ToString()));
        }
    }
}
