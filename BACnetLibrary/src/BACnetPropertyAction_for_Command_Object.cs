namespace BACnetLibrary
{
    /// <summary>
    /// Action of a Command object, a BACnetARRAY of BACnetActionList
    /// </summary>
    public class BACnetPropertyAction_for_Command_Object : BACnetPropertyTypeArray, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.ACTION; }
        }

        /// <param name="arrayIndex">null indicates that the whole array follows</param>
        public BACnetPropertyAction_for_Command_Object(BuildBuffer bbuf, uint? arrayIndex)
            : base(bbuf, arrayIndex)
        {
        }

        protected override BACnetDatatype DecodeOneArrayItem(BuildBuffer bbuf)
        {
            return new BACnetDatatypeActionList(bbuf);
        }
    }
}
