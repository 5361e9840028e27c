/*
 * Lighting_Command holds one BACnetLightingCommand, decoded by that type's buffer constructor.
 * Instances come only from decoding.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Lighting_Command, of type BACnetLightingCommand
    /// </summary>
    public class BACnetPropertyLightingCommand : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.LIGHTING_COMMAND; }
        }

        public BACnetPropertyLightingCommand(BuildBuffer bbuf)
        {
            value = new BACnetLightingCommand(bbuf);
        }
    }
}
