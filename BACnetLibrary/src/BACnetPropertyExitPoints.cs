/*
 * Reads the exit-points property as a list of device object references.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// https://help.satchwell.com/tridium/3.7/Metasys_Integration/Content/BACnet_Zone_Objects/about_the_zone_members_property_of_bacnet_zone_objects.htm
    /// 
    /// 135-2012 says that this property points to other objects
    /// </summary>
    public class BACnetPropertyExitPoints : BACnetPropertyTypeList
    {
        public override PROPERTY_ID? propertyID { get { return PROPERTY_ID.EXIT_POINTS; } }

        /// <summary>
        /// Decodes each item as a device object reference here rather than through the base
        /// DecodeOneListItem. It stops at the constructed closing tag and leaves the preset list
        /// empty when that tag comes first.
        /// </summary>
        public BACnetPropertyExitPoints(BuildBuffer bbuf) 
        {
            while (!bbuf.CheckConstructedContextClosingTag())
            {
                this.values.Add(new BACnetDeviceObjectReference(bbuf));
            }
        }
    }
}
