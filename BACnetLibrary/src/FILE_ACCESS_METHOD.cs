/*
 * Lists the ways a file may be accessed: by record, by stream, or both.
 */
namespace BACnetLibrary
{
    public enum FILE_ACCESS_METHOD
    {
        RECORD_ACCESS,
        STREAM_ACCESS,
        RECORD_AND_STREAM_ACCESS,
    }
}
