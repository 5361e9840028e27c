/*
 * Callbacks for arriving UDP packets and thread completion, and channel shutdown.
 */
namespace BaseLibrary;

public delegate void UDPPacketArrivedDelegate ( CommChannelPacketUDP udpPacket );
public delegate int ThreadCompleteDelegate ();

public interface iPhysChannel {
	void ShutDown ();
}
