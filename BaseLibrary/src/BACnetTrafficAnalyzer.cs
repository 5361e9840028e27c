/*
 * Builds and sends BTA diagnostic packets over UDP. Each packet starts with a two-byte big-endian
 * packet type. After it comes either text, or a capture header followed by a copy of a sent or
 * received datagram. Senders build into a fresh BuildBufferBase whose ptr marks the end of the
 * data, and SendBTAPacket transmits only the first ptr bytes. Delivery goes through the shared
 * btaChannel when one has been assigned; otherwise, and only while the persisted enableBTA setting
 * is true, a lazily created UdpClient broadcasts to the BTA port. OurSocket.OurSendTo calls the
 * capture path for each outgoing datagram when BTA is enabled.
 */
namespace BaseLibrary {

    public class BTApacket : BuildBufferBase {
        /// <summary>
        /// Writes the packet type as the first two bytes, high byte first, leaving ptr at 2 so the
        /// body is appended after it.
        /// </summary>
        public BTApacket(BTApacketType type) {
            AddUInt16((ushort)type);
        }
    }

    public static class BACnetTrafficAnalyzer {
        /// <summary>
        /// Fallback sender, used only when btaChannel is null and enableBTA is true; it is created
        /// on first use and closed by OnBTAexit at process exit.
        /// </summary>
        private static System.Net.Sockets.UdpClient udpc;




        /// <summary>
        /// When non-null, SendBTAPacket routes every packet through this channel regardless of
        /// enableBTA.
        /// </summary>
        public static PhysChannelUDP btaChannel;


        /// <summary>
        /// Sends a two-byte packet holding only the type straight through the given channel, not
        /// through SendBTAPacket, so it needs no btaChannel and does not check enableBTA. A null
        /// address broadcasts; otherwise the packet is unicast to that address on the BTA port.
        /// </summary>
        public static void SendBTAmessage(PhysChannelUDP physChannel, BTApacketType pt, System.Net.IPAddress ipaddr = null) {
            BuildBufferBase bbuf = new BuildBufferBase();
            bbuf.AddUInt16((ushort)pt);
            if (ipaddr == null) {
                physChannel.Broadcast(bbuf, (int)MyPorts.BTAtraffic2listenOnly, false);
            } else {
                physChannel.OurSendTo(bbuf, new System.Net.IPEndPoint(ipaddr, (int)MyPorts.BTAtraffic2listenOnly));
            }
        }



        public static void SendBTAtextMessage(string message) {
            SendBTAgenericMessage(BTApacketType.TextMsgStartup, message);
        }

        public static void SendBTAstartupMessage(string message) {
            SendBTAgenericMessage(BTApacketType.TextMsgBTCtest, message);
        }

        public static void SendBTAlogMessage(string message) {
            SendBTAgenericMessage(BTApacketType.TextMsgLog, message);
        }

        public static void SendBTAconfigMessage(string message) {
            SendBTAgenericMessage(BTApacketType.TextMsgNotice, message);
        }

        public static void SendBTAtestServerMessage(string message) {
            SendBTAgenericMessage(BTApacketType.TextMsgTestServer, message);
        }


        private static void SendBTAgenericMessage(BTApacketType msgType, string message) {
            BuildBufferBase bbuf = new BuildBufferBase();
            bbuf.AddUInt16((byte)msgType);

            // Moves the write position to offset 22. The fresh buffer is zero-filled, so bytes 2
            // to 21 go out as zeros and the text starts at byte 22.
            bbuf.ptr = 22;

            // Encoding.ASCII turns non-ASCII characters into '?'. GetBytes throws when the text
            // exceeds the 1492 bytes left after offset 22 (1514 - 22), and message.Length throws
            // on a null message. Both land in the catch, which sends a fixed explanatory text
            // instead.
            try {
                System.Text.Encoding.ASCII.GetBytes(message, 0, message.Length, bbuf.buildbuf, bbuf.ptr);
                bbuf.ptr += System.Text.Encoding.ASCII.GetByteCount(message);
            } catch {
                string mc2178 = "m2178 - string to long to encode in available buffer";
                System.Text.Encoding.ASCII.GetBytes(mc2178, 0, mc2178.Length, bbuf.buildbuf, bbuf.ptr);
                bbuf.ptr += System.Text.Encoding.ASCII.GetByteCount(mc2178);
            }

            SendBTAPacket(bbuf);
        }

        /// <summary>
        /// Backed by a user-scoped application setting that defaults to false; the setter saves
        /// settings at once, so the choice persists between runs.
        /// </summary>
        public static bool enableBTA {
            get { return Properties.Settings.Default.enableBTA; }
            set {
                Properties.Settings.Default.enableBTA = value;
                Properties.Settings.Default.Save();
            }
        }


        /// <summary>
        /// Attached to ProcessExit at the moment udpc is first created, so the fallback socket is
        /// closed when the process ends.
        /// </summary>
        private static void OnBTAexit(object sender, System.EventArgs e) {
            udpc.Close();
        }



        // the meat of the method is going from a udp packet to a BTA packet
        // we add the BTA header on to the original buffer

        public static void CommonSetup(System.Net.IPEndPoint agentEndpoint, System.Net.IPEndPoint sourceEndpoint, System.Net.IPEndPoint destEndpoint, BTApacketType btaType, bool sending, BuildBufferBase bbuf) {
            // Writes the capture header in this order: two-byte type; timestamp as seconds then
            // nanoseconds (four big-endian bytes each); agent endpoint; one byte that is 1 for
            // sent and 0 for received; a two-byte zero; then source and destination endpoints,
            // each preceded by the length byte 6. Callers pass a fresh buffer and append the
            // payload straight after, since ptr is left at the end of the header.
            bbuf.AddUInt16((ushort)btaType);

            // packet timestamp
            Timestamp timeStamp = new Timestamp();
            timeStamp.Encode(bbuf);

            //Agent Endpoint - optional, needed for multi-hop topology without VPN
            myIPEndPoint bbIPEP;
            // The real agent endpoint is encoded only when the running application's product name
            // contains "Test Client"; every other product writes a fixed placeholder.
            if (System.Windows.Forms.Application.ProductName.Contains("Test Client")) {
                bbIPEP = new myIPEndPoint(agentEndpoint);
                bbIPEP.Encode(bbuf);
            } else {
                bbIPEP = new myIPEndPoint("3.3.3.3:3");           // just to make the packet look normal.
                bbIPEP.Encode(bbuf);
            }

            //SentReceived
            if (sending) bbuf.AddByte(1); else bbuf.AddByte(0);

            //DeviceID - here to make these packets look more like other types.
            bbuf.AddUInt16(0);

            // SourceEndpoint (Length/Value)
            bbIPEP = new myIPEndPoint(sourceEndpoint);
            bbuf.AddByte(6);        //Length
            bbIPEP.Encode(bbuf);

            // Destination Endpoint (Length/Value)
            bbIPEP = new myIPEndPoint(destEndpoint);
            bbuf.AddByte(6);        //Length
            bbIPEP.Encode(bbuf);

        }

        /// <summary>
        /// When payloadBbuf.ptr is zero the whole backing array is copied, which is 1514 bytes for
        /// a default-constructed buffer. AddBytes throws IndexOutOfRangeException if header plus
        /// payload exceed the 1514-byte outbuf.
        /// </summary>
        public static void SendBTAPacketCapture(myIPEndPoint agentEndpoint, myIPEndPoint sourceEndpoint, myIPEndPoint destEndpoint, BTApacketType btaType, bool sending, BuildBufferBase payloadBbuf) { // this variant has the appbuf in a  bbuf

            BuildBufferBase outbuf = new BuildBufferBase();
            CommonSetup(agentEndpoint, sourceEndpoint, destEndpoint, btaType, sending, outbuf);

            // App Data 
            if (payloadBbuf.ptr != 0) { // if it has been decoded, but didn't consume the buffers bytes, use what decoder used
                outbuf.AddBytes(payloadBbuf.buildbuf, payloadBbuf.ptr);
            } else { // it wasn't decoded, or it was completely decoded, use the whole app payload
                outbuf.AddBytes(payloadBbuf.buildbuf, payloadBbuf.bbuflen);
            }

            SendBTAPacket(outbuf);
        }

        /// <summary>
        /// Same layout and payload rule as SendBTAPacketCapture, for callers that hold plain
        /// IPEndPoint values.
        /// </summary>
        public static void SendBTAPacketCaptureUDP(System.Net.IPEndPoint agentEndpoint, System.Net.IPEndPoint sourceEndpoint, System.Net.IPEndPoint destEndpoint, BTApacketType btaType, bool sending, BuildBufferBase payloadBbuf) {
            BuildBufferBase msg = new BuildBufferBase();
            CommonSetup(agentEndpoint, sourceEndpoint, destEndpoint, btaType, sending, msg);

            // App Data (BVLC header and payload)
            if (payloadBbuf.ptr != 0) { // if it has been decoded, but didn't consume the buffers bytes, use what decoder used
                msg.AddBytes(payloadBbuf.buildbuf, payloadBbuf.ptr);
            } else { // it wasn't decoded, or it was completely decoded, use the whole raw (concatenated bvlc + app payload) buffer
                msg.AddBytes(payloadBbuf.buildbuf, payloadBbuf.bbuflen);
            }

            SendBTAPacket(msg);
        }

        /// <summary>
        /// Copies exactly len bytes of outbuf after the header; OurSocket.OurSendTo uses this
        /// overload to mirror each outgoing datagram.
        /// </summary>
        public static void SendBTAPacketCaptureUDP(System.Net.IPEndPoint agentEndpoint, System.Net.IPEndPoint sourceEndpoint, System.Net.IPEndPoint destEndpoint, BTApacketType btaType, bool sending, byte[] outbuf, int len) {
            BuildBufferBase msg = new BuildBufferBase();
            CommonSetup(agentEndpoint, sourceEndpoint, destEndpoint, btaType, sending, msg);
            msg.AddBytes(outbuf, len);
            SendBTAPacket(msg);
        }

        public static ushort[] btaPorts = new ushort[] { 60881, 61077, 47824, 33330, 44440, 55550, 61111 };

        public static void BroadcastBTAPacket(BuildBufferBase bbuf, ushort port) {
            System.Net.NetworkInformation.NetworkInterface[] adapters = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            foreach (System.Net.NetworkInformation.NetworkInterface adapter in adapters) {
                if (adapter.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up && adapter.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Loopback) {
                    if (adapter.Name.Contains("Loopback")) { Reporters.Reports.MessagePanic("m2351"); continue; }
                    System.Net.NetworkInformation.UnicastIPAddressInformationCollection uniAddresses = adapter.GetIPProperties().UnicastAddresses; // get our ipaddresses 

                    foreach (System.Net.NetworkInformation.UnicastIPAddressInformation uni in uniAddresses) {
                        if (uni.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) {
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Sends the first bbuf.ptr bytes. With btaChannel set, a null destAddr broadcasts on the
        /// BTA port and a given destAddr is sent to directly on the channel's socket; any exception
        /// is reported as a panic message rather than thrown. Without a channel, nothing is sent
        /// unless enableBTA is true.
        /// </summary>
        public static void SendBTAPacket(BuildBufferBase bbuf, myIPEndPoint destAddr = null) {
            if (btaChannel != null) {
                try {
                    if (destAddr == null) {
                        btaChannel.Broadcast(bbuf, (int)MyPorts.BTAtraffic2listenOnly, true);
                    } else {
                        btaChannel.commChannelSocket.SendTo(bbuf.buildbuf, bbuf.ptr, System.Net.Sockets.SocketFlags.None, destAddr);
                    }
                } catch (System.Exception e) {
                    Reporters.Reports.MessagePanic("m2179", e);
                }
            } else if (enableBTA) {
                // The socket and the exit handler are set up together on this one path, so the
                // handler is attached a single time.
                if (udpc == null) {
                    System.AppDomain.CurrentDomain.ProcessExit += new System.EventHandler(OnBTAexit);
                    udpc = new System.Net.Sockets.UdpClient();
                }
                try {
                    // if you want to trace on another station we have to change address
                    System.Net.IPAddress other = System.Net.IPAddress.Broadcast;
                    udpc.Send(bbuf.buildbuf, bbuf.ptr, new System.Net.IPEndPoint(other, (int)MyPorts.BTAtraffic2listenOnly));
                } catch {
                }
            }
        }
    }
}
