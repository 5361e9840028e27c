/*
 * Provides an IPv4 UDP socket that checks the requested address and port before binding. It then
 * sends datagrams, mirroring each one to the BTA capture stream when that is enabled. The
 * constructor binds throwaway sockets to test whether the port is free, then binds itself with
 * broadcast allowed and records the port that ourSocketPort exposes. OurSendTo is the send path:
 * it skips sending once shutdown has started, copies the datagram to BACnetTrafficAnalyzer, and
 * reports send errors rather than throwing them.
 */
namespace BaseLibrary {

    /// <summary>
    /// Adds nothing to Socket; it only forwards the constructor arguments.
    /// </summary>
    public class OurSocketBasic : System.Net.Sockets.Socket {
        public OurSocketBasic(System.Net.Sockets.AddressFamily addressFamily, System.Net.Sockets.SocketType socketType, System.Net.Sockets.ProtocolType protocolType) : base(addressFamily, socketType, protocolType) {
        }
    }

    /// <summary>
    /// A sub-Class of the .Net Socket class to provide traffic analysis
    /// of the packets and associated ipind an ipendpoint to provide
    /// addressable services accross ip.
    /// </summary>
    public class OurSocket : OurSocketBasic {
        public string sIPaddr;
        /// <summary>
        /// Holds the bound port; null until the constructor finishes.
        /// </summary>
        int? shadowPort;
        public int ourSocketPort { // bind method invoked in this constructor, overrides this property... so we have our own.
            get {
                // Throws until the constructor sets shadowPort, which happens only after Bind
                // succeeds.
                if (!shadowPort.HasValue) {
                    throw new ProgrammingException("m2352", null);
                } else {
                    return shadowPort.Value;
                }
            }
        }

        public OurSocket(string ifName, int port) : base(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Dgram, System.Net.Sockets.ProtocolType.Udp) {

            // For "Any", each IPv4 address the host name resolves to is probed with a temporary
            // socket on the same port. A failed probe is reported as a panic message but does not
            // stop construction.
            if (ifName == "Any") {
                System.Net.IPHostEntry myIPHE = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
                foreach (System.Net.IPAddress ipa in myIPHE.AddressList) {
                    if (ipa.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) {

                        System.Net.Sockets.Socket pretender = null;
                        try {
                            pretender = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Dgram, System.Net.Sockets.ProtocolType.Udp);
                            System.Net.IPEndPoint dummy = new System.Net.IPEndPoint(ipa.Address, port);
                            pretender.Bind(dummy);
                        } catch {
                            Reporters.Reports.MessagePanic("m2486 - We found a conflict at " + ipa?.ToString());
                        } finally {
                            pretender.Close();
                        }
                    }
                }
            } else {
                // For a specific address a failed probe is rethrown, so an unparsable address or
                // an occupied port aborts the constructor before the real socket is bound.
                System.Net.Sockets.Socket pretender = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Dgram, System.Net.Sockets.ProtocolType.Udp);
                try {
                    pretender.Bind(new System.Net.IPEndPoint(System.Net.IPAddress.Parse(ifName), port));
                } catch (System.Exception) {
                    throw;
                } finally {
                    pretender.Close();
                }
            }

            System.Net.IPEndPoint btListen;
            if (ifName == "Any") {
                btListen = new System.Net.IPEndPoint(System.Net.IPAddress.Any, port);
            } else {
                btListen = new System.Net.IPEndPoint(System.Net.IPAddress.Parse(ifName), port);
            }
            SendBufferSize = 65535;  // max UDP payload size, remember a little BVLC and BIP headers are added before this

            // A socket needs this option set before it can send to a broadcast address.
            SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.Broadcast, true);
            try {
                // A failed bind shows a message box and throws, so sIPaddr and shadowPort stay
                // unset.
                Bind(btListen);
            } catch {
                System.Windows.Forms.MessageBox.Show(string.Format("Could not bind socket {0}. Is there another BACnet program running?", btListen.Port.ToString()), "BACnet Port Problem", System.Windows.Forms.MessageBoxButtons.OK);
                throw new System.Exception("m1639 - Could not bind");
            }
            sIPaddr = ifName;
            shadowPort = port;
        }


        public int OurSendTo(BuildBufferBase bbuf, System.Net.IPEndPoint ipep) {
            return OurSendTo(bbuf.buildbuf, bbuf.ptr, ipep);
        }

        /// <summary>
        /// Returns the byte count from SendTo, or 0 when shutdown has begun or the send throws.
        /// Sizes below 6 are only reported; the datagram is still sent.
        /// </summary>
        public int OurSendTo(byte[] outbuf, int sz, System.Net.IPEndPoint ipep) {
            if (BaseLib.TripWireTripped()) System.Diagnostics.Debugger.Break();  // problem here is that we want it to invoke shutdown.
            if (sz < 6) { Reporters.Reports.MessagePanic($"m2487 - size is {sz}, investigate, (out of interest only)"); }
            if (BaseLib.shutDownInitiated) return 0;

            try {

                if (BACnetTrafficAnalyzer.enableBTA) {
                    BACnetTrafficAnalyzer.SendBTAPacketCaptureUDP((System.Net.IPEndPoint)LocalEndPoint, (System.Net.IPEndPoint)LocalEndPoint, ipep, BTApacketType.BACstd, true, outbuf, sz);
                }

                return SendTo(outbuf, sz, System.Net.Sockets.SocketFlags.None, ipep);
            } catch (System.Exception e) {
                string ipepS = ipep == null ? "NULL" : ipep.ToString();
                Reporters.Reports.MessageNotify($"m1040 - Unable to send packet to {ipepS}, due to [{ e.ToString()}]. Check Network Connection");
                return 0;
            }
        }

    }
}
