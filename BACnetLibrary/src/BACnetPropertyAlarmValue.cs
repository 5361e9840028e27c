/*
 * Holds Alarm_Value as a single value: the BuildBuffer constructor decodes one BinaryPV into the
 * inherited value field, while the parameterless constructor assigns nothing.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Alarm_Value, of type BACnetBinaryPV
    /// </summary>
    public class BACnetPropertyAlarmValue : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.ALARM_VALUE; }
        }

        public BACnetPropertyAlarmValue()
        {
        }

        public BACnetPropertyAlarmValue(BuildBuffer bbuf)
        {
            value = new BACnetDatatypeBinaryPV(bbuf);
        }
    }
}
