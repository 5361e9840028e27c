namespace BACnetLibrary
{
    /// <summary>
    /// BACnetGroupMembers are different from this ListOfGroupMembers property
    /// </summary>
    public class BACnetPropertyGroupMembers : BACnetPropertyTypeArray
    {
        public override PROPERTY_ID? propertyID { get { return PROPERTY_ID.GROUP_MEMBERS; } }

        /// <param name="bbuf"></param>
        /// <param name="arrayIndex">null indicates that the index is missing, please decode one item off the bbuf</param>
        public BACnetPropertyGroupMembers(BuildBuffer bbuf, uint? arrayIndex) : base(bbuf, arrayIndex) { }

        protected override BACnetDatatype DecodeOneArrayItem(BuildBuffer bbuf)
        {
            return new BACnetDeviceObjectPropertyReference(bbuf, null);
        }
    }
}
