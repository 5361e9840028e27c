/*
 * Out_Of_Service as a boolean property. A new instance starts as false unless it is decoded from a
 * buffer.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// Out_Of_Service, of type BOOLEAN
    /// </summary>
    public class BACnetPropertyOutOfService : BACnetPropertyTypeBoolean, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.OUT_OF_SERVICE; }
        }

        public BACnetPropertyOutOfService()
            : base(false)
        {
        }

        public BACnetPropertyOutOfService(BuildBuffer bbuf)
            : base(bbuf)
        {
        }
    }
}
