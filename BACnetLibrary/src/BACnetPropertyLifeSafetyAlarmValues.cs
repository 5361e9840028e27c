/*
 * Life_Safety_Alarm_Values is a list property. The list base class drives decoding from the
 * buffer, and the override below supplies the decoder used for each element.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Life_Safety_Alarm_Values, a BACnetLIST of BACnetLifeSafetyState (enumerated)
    /// </summary>
    public class BACnetPropertyLifeSafetyAlarmValues : BACnetPropertyTypeList, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.LIFE_SAFETY_ALARM_VALUES; }
        }

        public BACnetPropertyLifeSafetyAlarmValues()
        {
        }

        public BACnetPropertyLifeSafetyAlarmValues(BuildBuffer bbuf)
            : base(bbuf)
        {
        }

        /// <summary>
        /// Each alarm value is read as a plain enumerated datatype, so the number is kept without
        /// being checked against the life safety states.
        /// </summary>
        public override BACnetDatatype DecodeOneListItem(BuildBuffer bbuf)
        {
            return new BACnetDatatypeEnumerated(bbuf);
        }
    }
}
