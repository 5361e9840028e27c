namespace BACnetLibrary
{
    /// <summary>
    /// BACnetEventType: the event algorithm an event-enrollment or notification names, numbered as
    /// the standard numbers them.
    /// </summary>
    public enum EVENT_TYPE
    {
        CHANGE_OF_BITSTRING = 0,
        CHANGE_OF_STATE = 1,
        CHANGE_OF_VALUE = 2,
        COMMAND_FAILURE = 3,
        FLOATING_LIMIT = 4,
        OUT_OF_RANGE = 5,
        COMPLEX_EVENT_TYPE = 6,
        CHANGE_OF_LIFE_SAFETY = 8,
        EXTENDED = 9,
        BUFFER_READY = 10,
        UNSIGNED_RANGE = 11,
        EVENT_ACCESS_EVENT = 13,
        EVENT_DOUBLE_OUT_OF_RANGE = 14,
        EVENT_SIGNED_OUT_OF_RANGE = 15,
        EVENT_UNSIGNED_OUT_OF_RANGE = 16,
        EVENT_CHANGE_OF_CHARACTERSTRING = 17,
        EVENT_CHANGE_OF_STATUS_FLAGS = 18,
        CHANGE_OF_RELIABILITY = 19,
        NONE = 20,
    }
}
