namespace BACnetLibrary
{
    /// <summary>
    /// 135-2012, page 171
    /// </summary>
    public class BACnetPropertyAccessDoors : BACnetPropertyTypeArray
    {
        public override PROPERTY_ID? propertyID { get { return PROPERTY_ID.ACCESS_DOORS; } }

        /// <param name="bbuf"></param>
        /// <param name="arrayIndex">null indicates that the index is missing, please decode one item off the bbuf</param>
        public BACnetPropertyAccessDoors(BuildBuffer bbuf, uint? arrayIndex) : base(bbuf, arrayIndex) { }

        protected override BACnetDatatype DecodeOneArrayItem(BuildBuffer bbuf)
        {
            return new BACnetDeviceObjectReference(bbuf);
        }
    }
}
