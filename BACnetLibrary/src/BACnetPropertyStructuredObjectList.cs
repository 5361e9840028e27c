/*
 * Holds structured-object-list as an array of object identifiers.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// https://help.satchwell.com/tridium/3.7/Metasys_Integration/Content/BACnet_Zone_Objects/about_the_zone_members_property_of_bacnet_zone_objects.htm
    /// </summary>
    public class BACnetPropertyStructuredObjectList : BACnetPropertyTypeArray
    {
        public override PROPERTY_ID? propertyID { get { return PROPERTY_ID.STRUCTURED_OBJECT_LIST; } }

        /// <summary>
        /// With the default null index, every identifier up to the closing tag is read. Index 0
        /// reads the count and rejects counts above 10000, while an index such as 3 reads a single
        /// identifier.
        /// </summary>
        public BACnetPropertyStructuredObjectList(BuildBuffer bbuf, uint? index = null) : base(bbuf, index)
        { }

        protected override BACnetDatatype DecodeOneArrayItem(BuildBuffer bbuf)
        {
            return new BACnetDatatypeObjectIdentifier(bbuf);
        }
    }
}
