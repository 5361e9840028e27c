/*
 * Lists the door commands lock, unlock, pulse unlock and extended pulse unlock, numbered from
 * zero.
 */
namespace BACnetLibrary
{
    public enum BACNET_DOOR_VALUE
    {
        LOCK = 0,
        UNLOCK,
        PULSE_UNLOCK,
        EXTENDED_PULSE_UNLOCK
    }
}
