namespace BACnetLibrary
{
    /// <summary>
    /// 135-2012, page 171
    /// </summary>
    public class BACnetPropertyAccessEventTime : BACnetPropertyWithSingleValue
    {
        public override PROPERTY_ID? propertyID { get { return PROPERTY_ID.ACCESS_EVENT_TIME; } }

        //Get is defined in the base class

        public BACnetPropertyAccessEventTime(BuildBuffer bbuf) 
        {
            value = BACnetTimeStampChoice.Factory(bbuf);
        }
    }
}
