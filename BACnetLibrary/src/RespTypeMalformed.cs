/*
 * The answer to a request was received but could not be decoded; carries why and the raw bytes.
 */
namespace BACnetLibrary
{
    public class RespTypeMalformed : RespType
    {
        public string reason;
        public BuildBuffer buffer;

        public RespTypeMalformed(string reason, BuildBuffer buffer)
        {
            this.reason = reason;
            this.buffer = buffer;
        }

        public override string ToString()
        {
            return "Malformed response: " + reason + " " + buffer;
        }
    }
}
