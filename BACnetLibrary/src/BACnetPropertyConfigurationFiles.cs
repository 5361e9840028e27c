namespace BACnetLibrary
{
    /// <summary>
    /// Configuration_Files, a BACnetARRAY of BACnetObjectIdentifier
    /// </summary>
    public class BACnetPropertyConfigurationFiles : BACnetPropertyTypeArray, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.CONFIGURATION_FILES; }
        }

        public BACnetPropertyConfigurationFiles()
        {
        }

        /// <param name="arrayIndex">null indicates that the whole array follows</param>
        public BACnetPropertyConfigurationFiles(BuildBuffer bbuf, uint? arrayIndex)
            : base(bbuf, arrayIndex)
        {
        }

        protected override BACnetDatatype DecodeOneArrayItem(BuildBuffer bbuf)
        {
            return new BACnetDatatypeObjectIdentifier(bbuf);
        }
    }
}
