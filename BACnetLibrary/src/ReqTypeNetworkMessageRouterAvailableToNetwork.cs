using System;
using System.Collections.Generic;

namespace BACnetLibrary
{
    public class ReqTypeNetworkMessageRouterAvailableToNetwork : ReqTypeNetworkMessage
    {
        public List<ushort> networkNumberList; // Determines the target network

        public ReqTypeNetworkMessageRouterAvailableToNetwork(BACnetInPacket pkt) : base(pkt)
        {
            this.networkNumberList = ((NetworkMessageRouterAvailableToNetwork)pkt.networkMessage).networkNumberList;
        }

        public override string ToString()
        {
            // For some reason List<UInt16> breaks the BackgroundWorker, so we have to list the networkNumbers explicitly.

            string s = "Network Message - Router-Available-To-Network: ";
            if (this.networkNumberList == null)
                return s + "All";
            foreach (UInt16 un16 in this.networkNumberList)
                s = s + un16.ToString() + ", ";
            return s.Substring(0, s.Length - 2);
        }


    }

} // namespace
