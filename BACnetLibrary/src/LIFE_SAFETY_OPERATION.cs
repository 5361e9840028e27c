/*
 * Lists life safety operations with the explicit codes zero to nine, covering silencing, resetting
 * and unsilencing.
 */
namespace BACnetLibrary
{
    public enum LIFE_SAFETY_OPERATION
    {
        NONE = 0,
        SILENCE = 1,
        SILENCE_AUDIBLE = 2,
        SILENCE_VISUAL = 3,
        RESET = 4,
        RESET_ALARM = 5,
        RESET_FAULT = 6,
        UNSILENCE = 7,
        UNSILENCE_AUDIBLE = 8,
        UNSILENCE_VISUAL = 9,
    }
}
