/*
 * EmptyBlock records a span of instance numbers from start to end, with a count of attempts, and
 * NetworkDetails holds one network number.
 */
using Reporters;

namespace BACnetLibrary
{
    class EmptyBlock
    {
        internal uint startInstance;
        internal uint endInstance;
        internal uint tries = 0;
        internal EmptyBlock(uint start, uint end)
        {
            startInstance = start;
            endInstance = end;
        }
        /// <summary>
        /// Renders the span as "start : end", for example "10 : 20".
        /// </summary>
        public override string ToString()
        {
            return (startInstance.ToString() + " : " + endInstance.ToString());
        }
    }

    class NetworkDetails
    {
        internal ushort networkNumber;
        internal NetworkDetails( ushort networkNumber)
        {
            this.networkNumber = networkNumber;
        }
    }
}
