/*
 * Lists event states: normal, fault, off-normal, high and low limits, and life safety alarm.
 */
namespace BACnetLibrary
{
    public enum EVENT_STATE
    {
        NORMAL,
        FAULT,
        OFFNORMAL,
        HIGH_LIMIT,
        LOW_LIMIT,
        LIFE_SAFETY_ALARM,
    }
}
