namespace BACnetLibrary
{
    public enum LIFE_SAFETY_MODE
    {
        OFF = 0,
        ON,
        TEST,
        MANNED,
        UNMANNED,
        ARMED,
        DISARMED,
        PREARMED,
        SLOW,
        FAST,
        DISCONNECTED,
        ENABLED,
        DISABLED,
        AUTOMATIC_RELEASE_DISABLED,
        DEFAULT,

        /* Enumerated values 0-255 are reserved for definition by ASHRAE. */
        /* Enumerated values 256-65535 may be used by others subject to    */
        /* the procedures and constraints described in Clause 23.         */
        MIN_LIFE_SAFETY_MODE = OFF,
        MAX_LIFE_SAFETY_MODE = DEFAULT,
    }
}
