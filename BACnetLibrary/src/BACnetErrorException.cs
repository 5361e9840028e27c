/*
 * Wraps a BACnet error response in an exception whose ToString shows the response, held only when
 * it is a RespTypeError.
 */
using System;

namespace BACnetLibrary
{
    public class BACnetErrorException : Exception
    {
        public RespTypeError lec;

        public BACnetErrorException(RespType ec, string message)
            : base(message)
        {
            lec = ec as RespTypeError;
        }

        public override string ToString()
        {
            return "BACnet Error: [ " + lec.ToString() + " ] - " + Message;
        }
    }
}
