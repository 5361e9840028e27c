/*
 * Holds group-member-names as a character-string array.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// BACnetGroupMembers are different from this ListOfGroupMembers property
    /// </summary>
    public class BACnetPropertyGroupMemberNames : BACnetPropertyTypeStringArray
    {
        public override PROPERTY_ID? propertyID { get { return PROPERTY_ID.GROUP_MEMBER_NAMES; } }

        /// <summary>
        /// Leaves values and size unset, so fullyPopulated stays false until Append or a
        /// whole-array SetProperty fills both.
        /// </summary>
        public BACnetPropertyGroupMemberNames() : base() { }

        public BACnetPropertyGroupMemberNames(BuildBuffer bbuf, uint? arrayindex) : base(bbuf, arrayindex)
        { }

    }
}
