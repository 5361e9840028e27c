/*
 * Gives the notification kinds alarm, event and acknowledgement the explicit codes 0, 1 and 2.
 */
namespace BACnetLibrary
{
    public enum NOTIFY_TYPE
    {
        ALARM = 0,
        EVENT = 1,
        ACK_NOTIFICATION = 2
    }
}
