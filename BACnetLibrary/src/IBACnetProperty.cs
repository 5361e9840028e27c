/*
 * Declares a property with an optional ID that can encode itself into a buffer.
 */
namespace BACnetLibrary
{
    public interface IBACnetProperty
    {
        PROPERTY_ID? propertyID { get; }

        void Encode(BuildBuffer bbuf);

        string ToString();
    }
}
