using System;

using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    public class BTA
    {
        public static void SendBTAbacnetPacketCapture
            (myIPEndPoint agentEndpoint, myIPEndPoint sourceEndpoint, myIPEndPoint destEndpoint, BACnetPacket pkt)
        {
            try
            {
                BuildBuffer bbuf;
                bool outbound;

                if (pkt is BACnetOutPacket)
                {
                    // Strange it's been history but this has always been a copy. That is now important as it uses close(). Copy was 
                    // based on total buffer, not what is necessary and therefore broadcasts often get rejected as too big.
                    BuildBuffer inbuf = ((BACnetOutPacket)pkt).bbuf;
                    bbuf = new BuildBuffer(inbuf.buildbuf, 0, inbuf.ptr);
                    outbound = true;
                }
                else if (pkt is BACnetInPacket)
                {
                    outbound = false;
                    bbuf = ((BACnetInPacket)pkt).inbuf;
                }
                else
                {
                    Reports.MessageTodo("m0044 - implement BVLC reporter", new DateTime(2015, 5, 3));
                    return;
                }
                BaseLibrary.BACnetTrafficAnalyzer.SendBTAPacketCaptureUDP(agentEndpoint, sourceEndpoint, destEndpoint, BTApacketType.PACKET_TYPE_UDP_BACNETIP, outbound, bbuf);
                

                if (pkt.bacnetManager != null)
                {                    
                    if (pkt.bacnetManager.OutGoingPacketLog != null)
                    {
                        pkt.bacnetManager.OutGoingPacketLog(bbuf);   
                        
                    }

                }
            }
            catch (Exception)
            {
            }
        }

    }
}
