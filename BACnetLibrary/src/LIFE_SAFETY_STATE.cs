namespace BACnetLibrary
{
    public enum LIFE_SAFETY_STATE
    {
        QUIET = 0,
        PRE_ALARM,
        ALARM,
        FAULT,
        FAULT_PRE_ALARM,
        FAULT_ALARM,
        NOT_READY,
        ACTIVE,
        TAMPER,
        TEST_ALARM,
        TEST_ACTIVE,
        TEST_FAULT,
        TEST_FAULT_ALARM,
        HOLDUP,
        DURESS,
        TAMPER_ALARM,
        ABNORMAL,
        EMERGENCY_POWER,
        DELAYED,
        BLOCKED,
        LOCAL_ALARM,
        GENERAL_ALARM,
        SUPERVISORY,
        TEST_SUPERVISORY,

        /* Enumerated values 0-255 are reserved for definition by ASHRAE. */
        /* Enumerated values 256-65535 may be used by others subject to    */
        /* the procedures and constraints described in Clause 23.         */
        MIN_LIFE_SAFETY_STATE = QUIET,
        MAX_LIFE_SAFETY_STATE = QUIET
    }
}
