/*
 * Holds shed-level-descriptions as a character-string array. The index argument selects the whole
 * array (null), the element count (0) or one string.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Used on AccessControl.db
    /// </summary>
    public class BACnetPropertyShedLevelDescriptions : BACnetPropertyTypeStringArray
    {
        public override PROPERTY_ID? propertyID { get { return PROPERTY_ID.SHED_LEVEL_DESCRIPTIONS; } }

        public BACnetPropertyShedLevelDescriptions(BuildBuffer bbuf, uint? index) : base(bbuf, index)
        { }

    }
}
