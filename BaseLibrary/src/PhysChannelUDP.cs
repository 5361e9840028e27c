/*
 * Wraps one UDP socket that receives on a background thread and sends unicast or
 * directed-broadcast datagrams. The main constructor opens the socket, tunes it, optionally asks a
 * STUN server for the public endpoint, and then starts CommListener. CommListener blocks in
 * ReceiveFrom and wraps each datagram with its local and remote endpoints. When filterEchos is set
 * it drops datagrams that came from this host on our own port, and it hands the rest to the
 * UDPPacketArrivedDelegate. ShutDown, also run by the finalizer, closes the socket, which releases
 * the blocked receive. Broadcast either fans out over every up IPv4 address or targets the bound
 * interface's subnet broadcast.
 */
using System;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using Reporters;

namespace BaseLibrary
{
    public class PhysChannelUDP : PhysChannel, iPhysChannel
    {
        public OurSocketBasic _commChannelSocketBasic;

        /// <summary>
        /// The socket is stored as its base type; this property exposes it as OurSocket, and the
        /// as-cast yields null when the stored object is some other OurSocketBasic.
        /// </summary>
        public OurSocket commChannelSocket
        {
            get { return _commChannelSocketBasic as OurSocket; }
            set { _commChannelSocketBasic = value; }
        }

        /// <summary>
        /// Filled only when the constructor is asked to query STUN (behindNat); publicIPEP reads
        /// it.
        /// </summary>
        private STUN_Result ourNATdetails;

        /// <summary>
        /// This is an Inelegant workaround until I can figure out how to disable Multi-cast, loopback, and
        /// source routing on non-Windows platforms.
        /// </summary>
        [Obsolete("Need to update this to take into account port number too")]
        private bool filterEchos;

        /// <summary>
        /// Receiver for every datagram that passes echo filtering; it is invoked on the listener
        /// thread, not the UI thread.
        /// </summary>
        private UDPPacketArrivedDelegate UDPpacketArrived;

        public myIPEndPoint localIPEP
        {
            // Builds a fresh myIPEndPoint from the socket's bound endpoint on every read.
            get { return new myIPEndPoint((IPEndPoint)commChannelSocket.LocalEndPoint); }
        }

        public myIPEndPoint publicIPEP
        {
            get
            {
                // Only a FullCone NAT result publishes the STUN-reported public endpoint, since
                // only that mapping accepts packets from any peer; every other result falls back
                // to the local bound endpoint.
                if (ourNATdetails.NetType == STUN_NetType.FullCone)
                    return new myIPEndPoint(ourNATdetails.PublicEndPoint);
                else
                    return new myIPEndPoint((IPEndPoint)commChannelSocket.LocalEndPoint);
            }
        }

        /// <summary>
        /// Stores the handler only: no socket is opened and no listener thread starts, so
        /// commChannelSocket stays null until something assigns it.
        /// </summary>
        public PhysChannelUDP(UDPPacketArrivedDelegate pktArrived)
        {
            UDPpacketArrived = pktArrived;
        }

        /// <summary>
        /// Instatiate a UDP port for sending and receiving UDP packets
        /// </summary>
        /// <param name="ifName">The interface on which to listen for packets. Use “Any” to listen to any given interface, and use mostly for testing </param>
        /// <param name="localPort">A valid UDP port number</param>
        /// <param name="pktArrived">A receive handler to handle incoming UDP packets</param>
        /// <param name="filterEchos"></param>
        /// <param name="behindNat"></param>
        public PhysChannelUDP(string ifName, int localPort, UDPPacketArrivedDelegate pktArrived, bool filterEchos = true,
            bool behindNat = false)
        {
            // The socket must exist before any option, IOControl or STUN call below, and before
            // the listener thread reads it.
            commChannelSocket = new OurSocket(ifName, localPort);

            this.filterEchos = filterEchos;

            // For this product only, a channel on port 41797 or on an OS-chosen port (0) gets a 4
            // MiB kernel receive buffer, so more datagrams can wait while CommListener is busy
            // dispatching.
            if (Application.ProductName.Contains("Traffic"))
            {
                if (localPort == (int)MyPorts.BTAtraffic2listenOnly || localPort == 0)
                {
                    commChannelSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, 4 * 1024 * 1024);
                }
            }

            // --------------------------------------------------------------
            // ref. https://stackoverflow.com/questions/10332630/connectionreset-on-udpclient-receivefrom-in-async-threaded-model
            // This code fixes the forceful closure of connection in Windows by not receiving "ICMP port closed messages"
            uint IOC_IN = 0x80000000; // This forces the CORRECT version of WSAIoctl to be selected
            uint IOC_VENDOR = 0x18000000; // Microsoft Windows Vendor code      
            uint P = IOC_IN | IOC_VENDOR | 12; // Searching that vendor code here for value 12
            // The one-byte input false turns the behaviour off, so an ICMP port-unreachable reply
            // to an earlier send no longer makes the next ReceiveFrom fail with a connection-reset
            // SocketException.
            // Only Windows knows this control code; elsewhere the socket never reports the reset.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                commChannelSocket.IOControl((int)P, new byte[] {Convert.ToByte(false) }, null);

            // ---------------------------------------------------------------

            if (behindNat)
            {
                // The query goes out through our own socket, so the mapping it reports is the one
                // peers see for this port; it runs before the listener thread starts, so
                // CommListener cannot consume the STUN replies.
                ourNATdetails = STUN_Client.Query("stun1.l.google.com", 19302, commChannelSocket);
            }

            // Assigned before the thread starts, so the first received datagram always has a
            // handler.
            UDPpacketArrived = pktArrived;



            // As a background thread the listener does not keep the process alive once foreground
            // threads end; the lambda also keeps this object referenced while the thread runs.
            CommListenerThread1 = new Thread(() => CommListener(ifName));
            CommListenerThread1.Name = "CommListener1, Port " + commChannelSocket.ourSocketPort.ToString();
            CommListenerThread1.IsBackground = true;
            CommListenerThread1.Start();
        }

        /// <summary>
        /// This overload makes the Interface be "Any"
        /// </summary>
        /// <param name="localPort"></param>
        /// <param name="pktArrived"></param>
        /// <param name="filterEchos"></param>
        public PhysChannelUDP(int localPort, UDPPacketArrivedDelegate pktArrived, bool filterEchos = true)
            : this("Any", localPort, pktArrived, filterEchos)
        {
        }

        /// <summary>
        /// The finalizer closes the socket for a channel nobody references any more; a running
        /// listener thread keeps the channel referenced, so stopping it needs an explicit ShutDown.
        /// </summary>
        ~PhysChannelUDP()
        {
            ShutDown();
        }

        /// <summary>
        /// Closing the socket makes the ReceiveFrom blocked in CommListener return with an
        /// exception; the loop checks staticsForBaseLib.shutDownInitiated before each receive.
        /// </summary>
        public virtual void ShutDown()
        {
            BaseShutDown();

            if (commChannelSocket != null)
                commChannelSocket.Close();
        }

        /// <summary>
        /// Shared by every channel in the process and built once, on first use.
        /// </summary>
        private static List<IPAddress> _ourIPAddressList;

        internal static List<IPAddress> ourIPAddressList
        {
            get
            {
                // Lazily filled with this host's IPv4 addresses from DNS and cached for the life
                // of the process, so addresses gained later are never seen by echo detection.
                if (_ourIPAddressList == null)
                {
                    List<IPAddress> newList = new List<IPAddress>();
                    try
                    {
                        string hostName = Dns.GetHostName();
                        IPHostEntry hostEntry = Dns.GetHostEntry(hostName);
                        foreach (IPAddress ipAddress in hostEntry.AddressList)
                        {
                            if (ipAddress.AddressFamily == AddressFamily.InterNetwork)
                            {
                                newList.Add(ipAddress);
                            }
                        }
                    }
                    finally
                    {
                        Interlocked.CompareExchange(ref _ourIPAddressList, newList, null);
                    }
                }
                return _ourIPAddressList;
            }
        }

        public bool detect_echo_packet(myIPEndPoint peerIPEP)
        {
            if (ourIPAddressList == null)
                return false;
            else
            {
                lock (_ourIPAddressList)
                {
                    foreach (IPAddress ipAddress in ourIPAddressList)
                    {
                        // The first address that matches decides the result; the port test then
                        // settles it either way.
                        if (peerIPEP.Address.Equals(ipAddress))
                        {
                            // We are just looking for port here. Ideally we would look for interface and port, but
                            // our broadcast address is different than our ip address.
                            if (peerIPEP.Port == ((IPEndPoint)commChannelSocket.LocalEndPoint).Port)
                                return true;
                            else
                                return false;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Runs on the listener thread for the life of the channel, receiving and dispatching one
        /// datagram per pass. A SocketException is dropped silently, a ThreadAbortException ends
        /// the thread, and any other exception is reported while the loop carries on.
        /// </summary>
        private void CommListener(string iface)
        {
            while (!staticsForBaseLib.shutDownInitiated)
            {
                // if we passed in a specific interface name such as 192.168.1.57, then we will listen to that interface only.  If we pass in "Any" then we listen to all interfaces
                // which means we listen to packets addressed to any IP number on that interface on the provided port number.
                IPAddress interfceAddr;
                // The iface string is parsed again on every pass; anything other than Any must
                // parse as an IP address, or a ProgrammingException is thrown.
                if (iface.Equals("Any"))
                {
                    interfceAddr = IPAddress.Any;
                }
                else
                {
                    if (!IPAddress.TryParse(iface, out interfceAddr))
                    {
                        throw new ProgrammingException("m2041 - Illegal iface name: " + iface) { };
                    }
                }
                // Port 0 is only a placeholder; ReceiveFrom replaces remoteEP with the sender's
                // address and port.
                IPEndPoint ourReceiveEP = new IPEndPoint(interfceAddr, 0);
                EndPoint remoteEP = ourReceiveEP;

                try
                {
                    // This next function is the BLOCKING call, i.e. it waits until it has
                    // a packet to return.  A blank packet is returned if we close the
                    // listening socket, which is essentially how we shut down the all.
                    const int sizeOfCommChannelPacketBuffer = 2000;
                    // A fresh buffer per datagram means a packet handed to the handler never
                    // shares storage with the next receive. A datagram longer than 2000 bytes
                    // makes ReceiveFrom throw a SocketException, and the catch below drops it.
                    byte[] rcvdPacketBuffer = new byte[sizeOfCommChannelPacketBuffer];
                    int size = commChannelSocket.ReceiveFrom(rcvdPacketBuffer, ref remoteEP);

                    // size limits the wrapped view to the bytes actually received.
                    BuildBufferBase rcvdPacketBbuf = new BuildBufferBase(rcvdPacketBuffer, 0, size);

                    myIPEndPoint remoteIPEP = new myIPEndPoint(((IPEndPoint)remoteEP).Address, ((IPEndPoint)remoteEP).Port);

                    Socket fnsock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                    fnsock.Connect(remoteIPEP);      // This doesn't actually send a packet out, it's how you determine from .net the local interface to use to form a SendTo remote Endpoint.
                    // The local address the OS would route to this sender is paired with our own
                    // bound port, giving the packet a concrete local endpoint even when the socket
                    // listens on every interface.
                    IPEndPoint localEPAddress = new IPEndPoint((fnsock.LocalEndPoint as IPEndPoint).Address,
                                ((IPEndPoint)commChannelSocket.LocalEndPoint).Port);
                    fnsock.Close();      // Promptly get rid of it.

                    CommChannelPacketUDP packetReceived = new CommChannelPacketUDP(this, rcvdPacketBbuf, localEPAddress, remoteIPEP);

                    // Reduces to this: deliver unless echo filtering is on and the sender is this
                    // host on our own port.
                    if (!filterEchos ||
                        (filterEchos && !detect_echo_packet(remoteIPEP))
                        )
                    {
                        ///// THIS IS THE Key interface to Customer Code. /////
                        UDPpacketArrived(packetReceived);
                    }
                }
                #region Catch missing message handler
                catch (ThreadAbortException)
                {
                    // An aborted listener thread exits quietly instead of being reported.
                    return;
                }
                catch (SocketException) // This occurs occasionally, probably leftover disconnect?
                {
                    
                }
                catch (Exception ex)
                {
                    Reports.MessagePanic(ex.ToString());
                }
                #endregion
            }
        }

  

        /// <summary>
        /// A wrapper for all packet transmissions. We may need to add throttling or other controlled aspects.
        /// </summary>
        /// <param name="bbuf"></param>
        /// <param name="ipep"></param>
        public virtual void OurSendTo(BuildBufferBase bbuf, IPEndPoint ipep)
        {
            // Every unicast send goes through the socket's own OurSendTo; a subclass can override
            // this to intercept outgoing traffic.
            commChannelSocket.OurSendTo(bbuf, ipep);
        }

        /// <summary>
        /// As above, restarting the caller's stopwatch as the datagram leaves, so the caller can
        /// time the response.
        /// </summary>
        public virtual void OurSendTo(BuildBufferBase bbuf, IPEndPoint ipep, System.Diagnostics.Stopwatch latencyStopwatch)
        {
            latencyStopwatch?.Restart();
            OurSendTo(bbuf, ipep);
        }

        /// <summary>
        /// This is how BACnet and Rex really work. You have to broadcast to the network broadcast address, because if you don't
        /// the OS socket will choose the first interface in which to transmit to (this is not a behavior of OUR code, but you have to account for the way the
        /// OS works).
        /// 
        /// So a sendTo with an addressable IP address gets sent out, say to 10.0.0.1. The stack will try on 172.31.7.1 first and that interface won't find 10.x.x.x addressed
        /// traffic so it will be silently discarded. So you will never get a response.
        /// </summary>
        private IPAddress FindBroadcastIPEP(string iface)
        {// This routine only works on IPv4 addresses
            IPAddress ifaceI;
            // Needs a literal IPv4 address, not Any. A string that does not parse, or one that
            // matches no up, non-loopback interface, throws a ProgrammingException.
            if (!IPAddress.TryParse(iface, out ifaceI))
            {
                throw new ProgrammingException("m2282 - " + iface);
            }
            NetworkInterface[] netInterfaceA = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface NI in netInterfaceA)
            {
                if (NI.OperationalStatus == OperationalStatus.Up
                    &&
                    NI.NetworkInterfaceType != NetworkInterfaceType.Loopback
                    )
                {
                    UnicastIPAddressInformationCollection UnicastIPInfoCol = NI.GetIPProperties().UnicastAddresses;
                    foreach (UnicastIPAddressInformation UnicatIPInfo in UnicastIPInfoCol)
                    {
                        if (UnicatIPInfo.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            // IPAddress.Address is used only as a raw 32-bit value for comparison;
                            // both sides use the same byte order, so the equality holds.
                            if (UnicatIPInfo.Address.Address == ifaceI.Address)
                            {     // so this is the one we are looking for.
                                IPAddress ipAddress = UnicatIPInfo.Address;
                                IPAddress mask = UnicatIPInfo.IPv4Mask;
                                long bcast = (UnicatIPInfo.Address.Address & mask.Address) |
                                    (~mask.Address);
                                return new IPAddress(bcast & 0xffffffffL);
                            }
                        }
                    }
                }
            }
            throw new ProgrammingException("m2283") { };
        }


        /// <summary>
        /// This routine broadcasts packets on every interface (when bound to "Any") or on the bound interface's broadcast address.
        /// </summary>
        /// <param name="bbuf"></param>
        /// <param name="remotePort"></param>
        /// <param name="noBTA">No Bacnet Traffic Analyzer. We are sending an IP packet to a remote entity on the network using their native IP addressing
        /// rather than BACnet addressing.</param>
        public void Broadcast(BuildBufferBase bbuf, int remotePort, bool noBTA = false)
        {
            // When the socket's sIPaddr is Any, the datagram goes out once per IPv4 address on
            // each usable interface; otherwise it is sent once on the bound interface.
            if (commChannelSocket.sIPaddr.Equals("Any"))
            {   // Getting the broadcast address is hard.
                NetworkInterface[] netInterfaceA = NetworkInterface.GetAllNetworkInterfaces();
                foreach (NetworkInterface netInterface in netInterfaceA)
                {
                    // Interfaces are excluded by name as well as by type; both tests must pass
                    // before any of their addresses is used.
                    if (netInterface.Name.Contains("Loopback"))               // Don't send out loopback
                    {
                        continue;
                    }
                    if (netInterface.OperationalStatus == OperationalStatus.Up
                        && netInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback
                        )
                    {
                        UnicastIPAddressInformationCollection UnicastIPInfoCol = netInterface.GetIPProperties().UnicastAddresses;
                        foreach (UnicastIPAddressInformation UnicastIPInfo in UnicastIPInfoCol)
                        {
                            if (UnicastIPInfo.Address.AddressFamily == AddressFamily.InterNetwork)
                            {   // not IPv6
                                // A short-lived socket per address is bound to that address and to
                                // our local port, so the OS sends out of that specific interface
                                // with our port as the source.
                                Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.IP);
                                socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, true);
                                IPEndPoint ep;
                                IPAddress ipAddress = UnicastIPInfo.Address;
                                IPAddress mask = UnicastIPInfo.IPv4Mask;
                                // This is the same subnet-broadcast derivation as
                                // FindBroadcastIPEP: address AND mask, OR the inverted mask,
                                // trimmed to 32 bits.
                                long bcast = (UnicastIPInfo.Address.Address & mask.Address);
                                bcast |= ~mask.Address;
                                ep = new IPEndPoint(new IPAddress(bcast & 0xffffffffL), remotePort);
                                IPEndPoint lastEndPointUsedForTransmit =
                                     new IPEndPoint(UnicastIPInfo.Address, this.localIPEP.Port);

                                try
                                {
                                    // Unless noBTA is set, the first bbuf.ptr bytes are reported
                                    // to the traffic analyzer before sending, with this address
                                    // and port as both source arguments.
                                    if (!noBTA)
                                    {
                                        BACnetTrafficAnalyzer.SendBTAPacketCaptureUDP(
                                            lastEndPointUsedForTransmit,
                                            lastEndPointUsedForTransmit,
                                            ep,
                                            BTApacketType.BACstd,
                                            true,
                                            bbuf.buildbuf,
                                            bbuf.ptr
                                            );
                                    }
                                    socket.Bind(lastEndPointUsedForTransmit);
                                    // bbuf.ptr serves as the byte count, so only the bytes built
                                    // so far are sent.
                                    socket.SendTo(bbuf.buildbuf, bbuf.ptr, SocketFlags.None, ep);
                                }
                                catch (Exception)
                                {

                                }
                                // Failures in capture, bind or send on one address are swallowed,
                                // so the remaining addresses still get the broadcast; the socket
                                // is closed either way.
                                socket.Close();     // smarter guys would have tied up all these sockets together so they didn't have to open and close them each time.
                            }
                        }
                    }
                }
            }
            else
            {
                // On a specifically bound channel the main socket sends once to that interface's
                // directed broadcast; FindBroadcastIPEP throws if the address is no longer on an
                // up interface.
                IPEndPoint bcastString = new IPEndPoint(
                    FindBroadcastIPEP(commChannelSocket.sIPaddr), remotePort);

                if (!noBTA)
                {
                    BACnetTrafficAnalyzer.SendBTAPacketCaptureUDP(
                        (IPEndPoint)commChannelSocket.LocalEndPoint,
                        (IPEndPoint)commChannelSocket.LocalEndPoint,
                        bcastString,
                        BTApacketType.BACstd,
                        true,
                        bbuf);
                }

                commChannelSocket.SendTo(bbuf.buildbuf, bbuf.ptr, SocketFlags.None, bcastString);
            }
        }
        public override string ToString()
        {
            // Identifies the channel by its port only.
            return "Port:" + commChannelSocket.ourSocketPort.ToString();
        }
    }
}
