/*
 * Marks the exchange types that answer or carry a network-layer message.
 */
namespace BACnetLibrary
{
    public interface IRespType
    {
    }
}
