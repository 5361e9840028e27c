/*
 * Declares a boolean present-value write with optional priority, plus a check that write data is
 * valid.
 */
namespace BACnetLibrary
{
    public interface IBACnetObject
    {
        RespType WritePresentValue(bool val, int? priority = null, bool errorsTolerated = false, bool timeoutsTolerated = false);
        bool ValidateWriteData(string s);
    }
}
