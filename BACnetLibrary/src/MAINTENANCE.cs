/*
 * Lists maintenance states, from none through periodic test to needing service.
 */
namespace BACnetLibrary
{
    public enum MAINTENANCE
    {
        NONE,
        PERIODIC_TEST,
        NEED_SERVICE_OPERATIONAL,
        NEED_SERVICE_INOPERATIVE
    }
}
