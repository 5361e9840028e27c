/*
 * Decodes list-of-group-members as device object property references, one per call from the base
 * list constructor, until the closing tag.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// BACnetGroupMembers are different from this ListOfGroupMembers property
    /// </summary>
    public class BACnetPropertyListOfGroupMembers : BACnetPropertyTypeList
    {
        public override PROPERTY_ID? propertyID { get { return PROPERTY_ID.LIST_OF_GROUP_MEMBERS; } }

        public BACnetPropertyListOfGroupMembers(BuildBuffer bbuf) : base(bbuf) { }

        /// <summary>
        /// Runs during base construction, before this class's constructor body, so it must not read
        /// instance state.
        /// </summary>
        public override BACnetDatatype DecodeOneListItem(BuildBuffer bbuf)
        {
            return new BACnetDeviceObjectPropertyReference(bbuf, null);
        }


    }
}
