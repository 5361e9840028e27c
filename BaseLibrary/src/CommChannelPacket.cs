namespace BaseLibrary {

    // These two classes are used to put wrapper around a packet that is being
    // asychronously received by a physical comms peer/channel class, then 
    // asychronously queued in a Messageloop thread then handed back to the
    // protocoller.
    //
    public class CommChannelPacket {
        public BuildBufferBase inbuf;
        public System.DateTime timeStamp; // the time that the physical packet was received
        public PhysChannel physChannel;

        public CommChannelPacket(PhysChannel channel, BuildBufferBase buffer) {
            timeStamp = System.DateTime.UtcNow;  // this we use to calculate  'send UTC now less time stamp', for NPDU expiration
            inbuf = buffer;
            physChannel = channel;
        }
    }


    public class CommChannelPacketUDP : CommChannelPacket {
        public myIPEndPoint remoteIPEP;
        public System.Net.IPEndPoint localIPEP;

        public CommChannelPacketUDP(PhysChannel channel, BuildBufferBase buffer, System.Net.EndPoint localEndPoint, myIPEndPoint ipep) : base(channel, buffer) {
            localIPEP = (System.Net.IPEndPoint)localEndPoint;
            remoteIPEP = ipep;
        }
    }
}
