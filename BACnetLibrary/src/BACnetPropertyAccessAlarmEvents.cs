/*
 * Decodes the access-alarm-events property as enumerated values, read one at a time until the
 * constructed closing tag is reached.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// 135-2012, page 171
    /// </summary>
    public class BACnetPropertyAccessAlarmEvents : BACnetPropertyTypeEnumList
    {
        public override PROPERTY_ID? propertyID { get { return PROPERTY_ID.ACCESS_ALARM_EVENTS; } }

        public BACnetPropertyAccessAlarmEvents(BuildBuffer bbuf) : base( bbuf) { }
    }
}
