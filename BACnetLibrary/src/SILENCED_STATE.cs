/*
 * Lists four alarm-silence states, numbered 0 to 3 by declaration order.
 */
namespace BACnetLibrary
{
    public enum SILENCED_STATE
    {
        UNSILENCED,
        AUDIBLE_SILENCED,
        VISIBLE_SILENCED,
        ALL_SILENCED
    }
}
