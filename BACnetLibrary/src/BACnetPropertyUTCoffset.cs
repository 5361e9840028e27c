/*
 * Holds UTC_Offset as a signed integer count of minutes given at construction; no buffer
 * constructor is provided.
 */
namespace BACnetLibrary
{
    /// <summary>
    /// UTC_Offset, of type INTEGER (minutes)
    /// </summary>
    public class BACnetPropertyUTCoffset : BACnetPropertyWithSingleValue, IBACnetProperty
    {
        public override PROPERTY_ID? propertyID
        {
            get { return PROPERTY_ID.UTC_OFFSET; }
        }

        public BACnetPropertyUTCoffset(int minutes)
        {
            value = new BACnetDatatypeSignedInt(minutes);
        }
    }
}
