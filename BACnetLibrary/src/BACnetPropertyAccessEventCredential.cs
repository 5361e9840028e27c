namespace BACnetLibrary
{
    /// <summary>
    /// 135-2012, page 171
    /// </summary>
    public class BACnetPropertyAccessEventCredential : BACnetPropertyWithSingleValue
    {
        public override PROPERTY_ID? propertyID { get { return PROPERTY_ID.ACCESS_EVENT_CREDENTIAL; } }

        //Get is defined in the base class

        public BACnetPropertyAccessEventCredential(BuildBuffer bbuf) 
        {
            value = new BACnetDeviceObjectReference(bbuf);
        }
    }
}
