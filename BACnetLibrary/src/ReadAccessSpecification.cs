/*
 * ReadAccessSpecification of ReadPropertyMultiple (ASHRAE 135 15.7.1.1): an object identifier [0]
 * and the list of property references [1] to read from it.
 */
using System.Collections.Generic;
using System.Linq;

namespace BACnetLibrary
{
    public class ReadAccessSpecification
    {
        public BACnetDatatypeObjectIdentifier objectID;
        public List<BACnetPropertyReference> propertyReferenceList = new List<BACnetPropertyReference>();

        public ReadAccessSpecification(BACnetDatatypeObjectIdentifier objectID)
        {
            this.objectID = objectID;
        }

        /// <summary>
        /// Decodes in wire order: the object identifier under context tag 0, then opening tag 1,
        /// then property references until closing tag 1 is seen, then that closing tag itself. With
        /// nothing between the tags the list stays empty.
        /// </summary>
        public ReadAccessSpecification(BuildBuffer bbuf)
        {
            objectID = new BACnetDatatypeObjectIdentifier(bbuf, 0);
            bbuf.AssertConstructedContextOpeningTag(1);
            while (!bbuf.CheckConstructedContextClosingTag(1))
            {
                propertyReferenceList.Add(new BACnetPropertyReference(bbuf));
            }
            bbuf.AssertConstructedContextClosingTag(1);
        }

        /// <summary>
        /// Writes the same layout the decoding constructor reads, so an encoded spec decodes back
        /// to the same identifier and references. An empty list still gets its opening and closing
        /// tag 1.
        /// </summary>
        public void Encode(BuildBuffer bbuf)
        {
            objectID.EncodeContextTag(bbuf, 0);
            bbuf.EncodeContextOpeningTag(1);
            foreach (BACnetPropertyReference pr in propertyReferenceList)
            {
                pr.Encode(bbuf);
            }
            bbuf.EncodeContextClosingTag(1);
        }

        public override string ToString()
        {
            // Gives, for example, "objID: ref1, ref2"; with no references only the identifier and
            // ": " remain.
            return objectID + ": " + string.Join(", ", propertyReferenceList.Select(p => p.ToString()));
        }
    }
}
