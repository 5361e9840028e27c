/*
 * Runs one BACnet protocol endpoint: it owns the communication channels, the list of known devices
 * and the router cache, and it sends Who-Is, I-Am and network-layer messages out through those
 * channels. Every channel created here shares one incoming queue, and a background thread started
 * by the constructor drains it. For each packet that thread first copies it to every promiscuous
 * queue and to the newest private queue, then runs the replaceable BVLC handler and, if that
 * handler allows, the application-layer handler. Channels are usually created by StartListeners
 * from a connection list stored as XML. Every manager is closed when the Windows Forms application
 * exits.
 */
namespace BACnetLibrary
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using System.Xml.Serialization;
    using BaseLibrary;
    using Reporters;

    using BACnetLibrary;
    using System.Diagnostics;
    using System.Windows.Forms;

    public partial class BACnetManager
    {
        #region Fields

        /// <summary>
        /// Holds every manager constructed in the process. The first constructor call hooks
        /// ApplicationExit, and that handler calls BACnetManagerClose on each manager in this list.
        /// </summary>
        private static List<BACnetManager> bacnetManagerList = new List<BACnetManager>();

        /// <summary>
        /// Timeout in milliseconds. EstablishRouteToNetwork uses it both as the length of each
        /// search round and as the limit for each single WaitForExchange inside that round.
        /// </summary>
        public const uint defaultTimeout = 5000;

        /// <summary>
        /// Multicast delegate. RegisterIncomingPacketHandler appends handlers to it, and
        /// IncomingBACnetPacketHandler invokes all of them; only plain IP channels created by
        /// AddBACnetListener are given that invoker.
        /// </summary>
        public PacketDelegate onReceivePktCallbacks;
        /// <summary>
        /// Shared by every channel this class creates. Channels enqueue into it and
        /// bacnetManagerThreadFunction is the only consumer shown here.
        /// </summary>
        public myQueue<BACnetInPacket> bacnetManagerIncomingQueue;
        public List<CommChannelBACnet> listOfBACnetChannels;
        public List<BACnetNode> listOfBACnetDevices;
        /// <summary>
        /// The objects subscribed with SubscribeCOV: the values their notifications carry are stored in them.
        /// </summary>
        public List<BACnetObject> covSubscribers = new List<BACnetObject>();
        /// <summary>
        /// Filled by SubmitNewNetworkNumberAgent, which keeps at most one agent per MAC address.
        /// </summary>
        public List<NetworkNumberAgent> listOfNetworkNumberAgents;

        private UniqueUIntManager uniqueNetworkNumberList;
        /// <summary>
        /// The constructor occupies this manager's own device instance in the map before any test
        /// node is requested.
        /// </summary>
        private UniqueNodeManager uniqueNodeList;  // used to find good temporary device identifiers
        /// <summary>
        /// Device identifiers handed out by the EstablishFirstUniqueTestNode and
        /// EstablishAnotherUniqueTestNode pair, in the order they were issued.
        /// </summary>
        public List<BACnetDatatypeObjectIdentifier> uniqueTestNodes;

        /// <summary>
        /// Router cache. SubmitRouteToNetwork keeps one entry per network number, holding the
        /// current route and the set of routes seen for that network. Readers and writers lock on
        /// this list.
        /// </summary>
        public List<RouterCacheEntry> accessibleNetworks;

        /// <summary>
        /// Every packet received goes to each promiscuous queue, and to the most recent private
        /// queue (top of the stack) only.
        /// </summary>
        public List<PacketQueue> promiscuousPacketReceiveQueues;
        /// <summary>
        /// Private queues form a stack. The manager thread hands each packet only to the one
        /// returned by Peek, so a newly pushed queue hides the older ones until it is popped.
        /// </summary>
        public Stack<PacketQueue> privatePacketReceiveQueues;

        /// <summary>
        /// The connection list being edited in the connections dialog.
        /// </summary>
        public SortableBindingList<ConnectionDetails> managerConnectionList;

        /// <summary>
        /// This manager's own node. The constructor creates it as a BACnetDevice, and the device
        /// property casts it back.
        /// </summary>
        public BACnetNode bacnetNode;

        /// <summary>
        /// Threads that BACnetManagerClose joins, or aborts, before it closes the channels.
        /// </summary>
        private List<Thread> closingThreadList;
        private Thread bacnetManagerThread;
        public OutGoingPacketLogDelegate OutGoingPacketLog;

        /// <summary>
        /// Counts Who-Is-Router sends made by EstablishRouteToNetwork across all calls on this
        /// manager, not per call, so later searches switch to the targeted form.
        /// </summary>
        private int broadcastAttempts;
        #endregion

        #region Properties

        private readonly string _name;

        #endregion

        #region Methods

        /// <summary>
        /// Adds the candidate only when no stored agent has a MAC address equal to the candidate's.
        /// When an agent with that address already exists, the first one is kept and the new
        /// candidate is dropped.
        /// </summary>
        public void SubmitNewNetworkNumberAgent(NetworkNumberAgent candidate)
        {

            Reports.MessageTodo("m2159 - this is a BSA-only construct, migrate to BSA/BSM projects", ReleaseTarget.BSA);

            //  The same router can announce multiple networks in a single message
            //  Equals has been overridden, so we expecte Contains to be able to find a router (address) that
            //      when serialized/deserialized to ASCII would be the same string(s) as another
            //
            //  If we don't find the address in our list, add that sucker
            //

            if (!listOfNetworkNumberAgents.Exists(p => p.macAddress.Equals(candidate.macAddress)))
            {
                listOfNetworkNumberAgents.Add(candidate);
            }


        }
        /// <summary>
        /// Clear the list of test nodes and establish a new unique one
        /// </summary>
        public BACnetDatatypeObjectIdentifier EstablishFirstUniqueTestNode()
        {
            // Clear the list
            uniqueTestNodes.Clear();
            // After the clear, the returned identifier is the only entry in uniqueTestNodes.
            return EstablishAnotherUniqueTestNode();
        }
        /// <summary>
        /// Add another
        /// </summary>
        public BACnetDatatypeObjectIdentifier EstablishAnotherUniqueTestNode()
        {
            // Asks uniqueNodeList for an instance number, wraps it as a DEVICE object identifier,
            // then appends it to uniqueTestNodes and returns it.
            uint instance;

            instance = uniqueNodeList.GetUniqueDeviceInstance();
            BACnetDatatypeObjectIdentifier deviceObjectInstance = new BACnetDatatypeObjectIdentifier(BACnetEnums.OBJECT_TYPE.DEVICE,instance);
            uniqueTestNodes.Add(deviceObjectInstance);
            return deviceObjectInstance;
        }
        #endregion

        /// <summary>
        /// Throws ProgrammingException whenever bacnetNode is not a BACnetDevice, and a null node
        /// also fails the is test. The constructor always assigns a BACnetDevice, so the cast only
        /// fails if bacnetNode is later replaced with another node type.
        /// </summary>
        public BACnetDevice device
        {
            get
            {
                if (!(bacnetNode is BACnetDevice))
                {
                    throw new ProgrammingException("m0381");
                }
                return bacnetNode as BACnetDevice;
            }
        }

        public BACnetManager(string name, uint instance)
        {
            // Every collection and both handler delegates are set up before the thread is started
            // at the end, because the thread reads the queues and handlers as soon as it runs.
            bacnetManagerIncomingQueue = new myQueue<BACnetInPacket>("bacnetManagerIncomingQueue");
            listOfBACnetChannels = new List<CommChannelBACnet>();
            listOfBACnetDevices = new List<BACnetNode>();
            listOfNetworkNumberAgents = new List<NetworkNumberAgent>();
            uniqueNetworkNumberList = new UniqueUIntManager(65534);
            uniqueNodeList = new UniqueNodeManager();
            uniqueTestNodes = new List<BACnetDatatypeObjectIdentifier>();
            accessibleNetworks = new List<RouterCacheEntry>();
            closingThreadList = new List<Thread>();

            promiscuousPacketReceiveQueues = new List<PacketQueue>();
            privatePacketReceiveQueues = new Stack<PacketQueue>();
            // The default handlers sit in public fields, so callers can swap in their own BVLC or
            // application processing after construction.
            BVLClayerHandler = new PacketProcessor(DefaultBVLClayerHandler);
            AppLayerHandler = new PacketProcessor(DefaultApplicationLayerHandler);

            Reports.MessageTodo("m1194 - Check that the instance we give ourselves is not a collision on the BACnet Network", ReleaseTarget.BSA);

            // The instance is occupied before the own device object is created with it, so unique
            // test-node instances are requested against a map that already contains it.
            uniqueNodeList.OccupyAddressMap(instance); // (or use a temporary instance if we prefer not to occupy our instance number)

            _name = name;
            bacnetNode = new BACnetDevice(this, instance, true);

            // Only the first manager subscribes to ApplicationExit, so the exit handler runs once
            // and closes every manager in the static list instead of each manager subscribing
            // separately.
            if (bacnetManagerList.Count == 0)
            {
                System.Windows.Forms.Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
            }
            bacnetManagerList.Add(this);


            // A background thread does not keep the process alive at exit. It runs until the
            // shutdown flag is set or the thread is aborted.
            bacnetManagerThread = new Thread(bacnetManagerThreadFunction);
            bacnetManagerThread.Name = "BACnetManager";
            bacnetManagerThread.IsBackground = true;
            bacnetManagerThread.Start();
        }

        #region Methods

        /// <summary>
        /// A null thread is only reported and is never added, so closing never tries to join null.
        /// </summary>
        public void RegisterThreadForClosing(Thread threadName)
        {
            if (threadName == null)
            {
                Reports.MessageTodo("m2197");
            }
            else closingThreadList.Add(threadName);
        }
        public void BACnetManagerClose()
        {
            // Setting the shared shutdown flag first lets cooperating threads leave their loops
            // during the 500 ms join window below.
            BaseLib.shutDownInitiated = true;
            try
            {
                // Each registered thread gets up to 500 ms to finish on its own and is aborted if
                // it is still running. With four slow threads, this stage alone can take about two
                // seconds.
                foreach (Thread thread in closingThreadList)
                {
                    bool isJoined = thread.Join(500);
                    if (!isJoined)
                    {
                        thread.Abort();
                    }
                }
            }
            catch (Exception e)
            {
                Reports.MessagePanic("m2156 - 1", e);
            }
            // Each stage sits in its own try block, so a failure while stopping threads or
            // channels is reported without skipping the later stages.
            Thread.Sleep(500);
            try
            {
                CloseAllListeners();
            }
                catch (Exception e)
            {
                Reports.MessagePanic("m2190 - 2", e);
            }
                try
            {
                // Abort raises ThreadAbortException inside bacnetManagerThreadFunction, whose
                // catch returns. The two-second Join then confirms the thread ended, and a report
                // is made if it did not.
                bacnetManagerThread.Abort();
                bool answer = bacnetManagerThread.Join(2000);
                if (answer == false)
                {
                    Reports.MessagePanic("m0532 - BACnetManagerClose failed");
                }
            }
                catch (Exception e)
            {
                Reports.MessagePanic("m2371 - 3", e);
            }
        }

        public delegate void PacketDelegate(BACnetInPacket pkt);

        public void RegisterIncomingPacketHandler(PacketDelegate handler)
        {
            this.onReceivePktCallbacks += handler;
        }

        /// <summary>
        /// The null check covers the case where no handler has been registered, because invoking a
        /// null delegate would throw.
        /// </summary>
        private void IncomingBACnetPacketHandler(BACnetInPacket inpkt)
        {
            if (this.onReceivePktCallbacks != null) this.onReceivePktCallbacks(inpkt);
        }

        /// <summary>
        /// Returns null when creating the IP channel throws, since cb is only assigned after the
        /// constructor succeeds and the list Add is skipped. Callers must therefore handle a null
        /// channel.
        /// </summary>
        public CommChannelBACnet AddBACnetListener(string sIPaddr, int port)
        {
            CommChannelBACnetIP cb = null;

            try
            {
                cb = new CommChannelBACnetIP(this, sIPaddr, port, bacnetManagerIncomingQueue, IncomingBACnetPacketHandler);
                listOfBACnetChannels.Add(cb);
            }
            catch (System.Net.Sockets.SocketException)
            {
                // A temporary TopMost owner form keeps the message box above other windows. The
                // form is disposed as soon as the box is closed.
                using (var owner = new Form { TopMost = true })
                {
                    MessageBox.Show(owner, "Desired port (" + port.ToString() + ") already being used on at least one Local IP address. (Is the Cimetrics BACStack installed?) The BACnet Browser may not be able to communicate on network. Please uninstall or disable the other user of the BACnet Port", "BACnet Port in use", MessageBoxButtons.OK);
                }
            }
            catch (ExceptionPortInUse e)
            {
                MessageBox.Show(e.Message, "Error Creating Connection(s)");
            }
            return cb;
        }

        /// <summary>
        /// Runs once per process, from the subscription made by the first constructor, and closes
        /// every manager in creation order.
        /// </summary>
        private void Application_ApplicationExit(object sender, EventArgs e)
        {
            foreach (BACnetManager bm in BACnetManager.bacnetManagerList)
            {
                bm.BACnetManagerClose();
            }
        }

        /// <summary>
        /// Unlike AddBACnetListener, this method catches no exceptions, so a failure while creating
        /// the BBMD channel reaches the caller and nothing is added to the list.
        /// </summary>
        public CommChannelBACnet AddBACnetListenerFDServer(string sIPaddr, int port)
        {
            var cb = new CommChannelBACnetBBMD(this, sIPaddr, port, bacnetManagerIncomingQueue);
            listOfBACnetChannels.Add(cb);
            return cb;
        }
        /// <summary>
        /// The channel takes its remote endpoint from connectionDetails. StartListeners passes 0 as
        /// localport.
        /// </summary>
        public CommChannelBACnet AddBACnetListenerFDClient(string sIPaddr, ConnectionDetails connectionDetails, int localport)
        {
            var cb = new CommChannelBACnetFDClient(this, connectionDetails, localport, bacnetManagerIncomingQueue);
            listOfBACnetChannels.Add(cb);
            return cb;
        }

        public CommChannelBACnet AddBACnetListenerStaticBinding(string sIPaddr, int localPort, string remoteHostname, int remoteport)
        {
            // IPAddress.Parse accepts only a literal address and throws FormatException for a host
            // name, so remoteHostname must already be in dotted or IPv6 form.
            var cb = new CommChannelBACnetDirect(this, sIPaddr, localPort, new myIPEndPoint(IPAddress.Parse(remoteHostname), remoteport), bacnetManagerIncomingQueue);
            listOfBACnetChannels.Add(cb);
            return cb;
        }

        /// <summary>
        /// Shuts down each channel and then empties the list. After this every Send method loops
        /// over no channels and sends nothing.
        /// </summary>
        public void CloseAllListeners()
        {
            foreach (var chan in listOfBACnetChannels)
            {
                chan.ShutDown();
            }
            listOfBACnetChannels.Clear(); 
        }

        public void bacnetManagerThreadFunction()
        {
            // The one-second dequeue timeout lets the loop check the shutdown flag at least once a
            // second when no packets arrive. A timeout yields null and is skipped.
            while (!staticsForBACnetLibrary.shutDownInitiated)
            {
                try
                {
                    var packet = bacnetManagerIncomingQueue.BlockingDequeue(1000);

                    if (packet != null)
                    {
                        // The owning manager is attached before the packet is fanned out, so queue
                        // consumers and handlers can reach this manager through the packet.
                        packet.bacnetManager = this;
                       
                        // Spreads data to each promiscuous mode listener

                        if (Monitor.TryEnter(promiscuousPacketReceiveQueues, 1000))
                        {
                            try
                            {
                                foreach (PacketQueue pq in promiscuousPacketReceiveQueues)
                                {
                                    pq.Enqueue(packet);

                                    var qCount = pq.Count;

                                    // The warning repeats for every packet while the queue stays
                                    // above 10000. For example, a stalled consumer at 10001
                                    // entries produces one panic report per further packet.
                                    if (qCount > 10000)
                                    {
                                        var name = pq.ToString();

                                        Reports.MessagePanic(string.Format($"m1435 - [{name}] is not consuming their queue, size is now {qCount}"));
                                    }
                                }
                            }
                            catch (Exception SomeException)
                            {
                                Reports.MessagePanic("m1437 - " + SomeException);
                            }
                            finally
                            {   // delightful pattern that insures that I remember
                                Monitor.Exit(promiscuousPacketReceiveQueues);
                            }
                        }
                        else
                        {
                            Reports.MessagePanic("m1438 - Wow, we successfully avoided a deadlock");
                        }
                        // some specific thread is allowed to waitforexchange

                        if (Monitor.TryEnter(privatePacketReceiveQueues, 1000))
                        {
                            try
                            {
                                // With an empty stack no private delivery happens. Otherwise only
                                // the most recently pushed queue receives the packet.
                                if (privatePacketReceiveQueues.Count > 0)
                                {
                                    var pq = privatePacketReceiveQueues.Peek();
                                    pq.Enqueue(packet);
                                    var qCount = pq.Count;

                                    // Private queues are warned about at 2000 entries, a lower
                                    // limit than the 10000 used for promiscuous queues.
                                    if (qCount > 2000)
                                    {
                                        var name = pq.myName;

                                        Reports.MessagePanic(string.Format($"m1279 - [{name}] is not consuming their queue, size is now {qCount}"));
                                    }
                                }
                            }
                            catch (Exception SomeException)
                            {
                                Reports.MessagePanic("m0335 - " + SomeException);
                            }
                            finally
                            {
                                // delightful pattern that insures that I remember
                                Monitor.Exit(privatePacketReceiveQueues);
                            }
                        }
                        else
                        {
                            Reports.MessagePanic("m0341 - Wow, we successfully avoided a deadlock");
                        }

                        // A packet marked dontRespond is still copied to the queues but is not
                        // processed further. The application handler runs only when the BVLC
                        // handler returns true and the decoded BVLC says the packet carries more
                        // than a BVLC-only message.
                        if (!packet.dontRespond)
                        {
                            if (BVLClayerHandler(packet))
                            {
                                if (packet.bvlcInfo != null && !packet.bvlcInfo.bvlcOnlyMessage)
                                {
                                    AppLayerHandler(packet);
                                }
                            }
                        }
                    }
                }
                catch (ExceptionUserCancel)
                {
                    // A user cancel clears the global stop-waiting flag so the next wait is not
                    // cancelled at once. The loop then continues with the next packet.
                    staticsForBaseLib.stopWaitingForPackets = false;
                }
                catch (SilentProtocolException)
                {
                    // Perfectly normal behavior
                }
                catch (ProtocolException)
                {
                    // Perfectly normal behavior
                }
                catch (ThreadAbortException)
                {
                    // The return ends the thread on abort, which is how BACnetManagerClose stops
                    // it. Every other exception is reported or ignored, and the loop keeps
                    // running.
                    return;
                }
                catch (ExceptionStopOnError)
                {

                }
                catch (Exception SomeException)
                {
                    Reports.MessagePanic(SomeException.ToString());
                }
            }
        }
        // "return false" means stop handling the packet here and don't call the AppLayerHandler
        private static bool DefaultBVLClayerHandler(BACnetInPacket packet)
        {
            packet.DecodeBVLC();

            if (packet.bvlcInfo is BVLCinfoRegisterForeignDevice)
            {
                return false;
            }

            if (packet.bvlcInfo is BVLCinfoResult)
            {
                var result = packet.bvlcInfo as BVLCinfoResult;
                var cbFDClient = packet.commChannelBACnet as CommChannelBACnetFDClient;
                if (cbFDClient != null)
                {
                    switch (result.resultCode)
                    {
                        // The four codes that mark the client as connected then break out of the
                        // switch and return true. DISTRIBUTE_BROADCAST_TO_NETWORK_NAK also marks
                        // it connected but returns false.
                        case BVLC_RESULT.SUCCESSFUL_COMPLETION:
                        case BVLC_RESULT.READ_BROADCAST_DISTRIBUTION_TABLE_NAK: // The BBMD doesn't have a BDT to give us, we can still use it to talk to the net
                        case BVLC_RESULT.READ_FOREIGN_DEVICE_TABLE_NAK: // Doesn't have a FDT? doesn't matter, we can still use it to talk to the net
                        case BVLC_RESULT.DELETE_FOREIGN_DEVICE_TABLE_ENTRY_NAK: // Unable to find an FDT entry to be deleted? Doesn't matter - beyond scope of doing that anyway
                            cbFDClient.connected = true;
                        break;
                        case BVLC_RESULT.DISTRIBUTE_BROADCAST_TO_NETWORK_NAK:
                        cbFDClient.connected = true;
                        return false;
                    // A registration NAK marks the client as not connected and stops processing.
                    // Any unlisted result code is reported and also stops processing.
                    case BVLC_RESULT.REGISTER_FOREIGN_DEVICE_NAK:
                        Reports.MessageTodo("m2160 - Why is the Jace booting us off?", new DateTime(2021, 1, 30));
                            cbFDClient.connected = false;
                            return false;
                        default:
                            Reports.MessageTodoBecauseSomeoneInTheFieldGotHere("m0617 - Handle this result code " + result.resultCode.ToString());
                            return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Calls Respond only when the packet carries a decoded message, and returns true in both
        /// cases. The manager thread ignores this return value.
        /// </summary>
        private static bool DefaultApplicationLayerHandler(BACnetInPacket packet)
        {
            if (packet.bacnetMessage != null)
            {
                packet.bacnetMessage.Respond();
                return true;
            }
            return true;
        }
        /// <summary>
        /// Signature for both replaceable handlers. For the BVLC handler, returning false means the
        /// application handler is not called.
        /// </summary>
        public delegate bool PacketProcessor(BACnetInPacket packet);
        public PacketProcessor BVLClayerHandler;
        public PacketProcessor AppLayerHandler;
        #endregion


        /// <summary>
        /// BBMD channels send a unicast ranged Who-Is to each registered foreign device while
        /// holding that channel's table lock. Every other channel sends one global broadcast.
        /// </summary>
        public void SendWhoIs(uint lowInstance, uint highInstance) 
        {
            foreach (var chan in listOfBACnetChannels)
            {
                if (chan is CommChannelBACnetBBMD)
                {
                    lock ((chan as CommChannelBACnetBBMD).foreignDeviceTable)
                    {
                        foreach (var fds in (chan as CommChannelBACnetBBMD).foreignDeviceTable)
                        {
                            SendWhoIs(new BACnetRouteDirect(chan, new BACnetMACaddressIPEP(fds.remoteIPEndPoint)), lowInstance, highInstance);
                        }
                    }
                }
                else SendWhoIs(new BACnetRouteBroadcastGlobal(chan), lowInstance, highInstance);
            }
        }

        /// <summary>
        /// Clear our nodelist and route lists
        /// </summary>
        public void Clear()
        {
            // Devices and the router cache are cleared one at a time under their own locks, so
            // another thread may briefly see an empty device list next to a cache that has not
            // been cleared yet.
            lock (listOfBACnetDevices)
            {
                listOfBACnetDevices.Clear();
            }
            lock (accessibleNetworks)
            {
                accessibleNetworks.Clear();
            }
            lock (listOfBACnetChannels)
            {
                foreach (var chan in listOfBACnetChannels)
                {
                }
            }
        }

        /// <summary>
        /// Looks up a node whose route equals the announcing router's route. If one is found, it is
        /// upgraded to a router if needed, and only an upgraded node gets its routing tables
        /// updated. The upgraded node is returned if there is one, otherwise the existing node. If
        /// no node is found, a new router is created and stored. The whole check-then-add runs
        /// under the device-list lock, so two announcements cannot both add a router for the same
        /// route.
        /// </summary>
        public BACnetNode EstablishRouter(ExchTypeNetworkMessageIAmRouter iamr)
        {
            lock (listOfBACnetDevices)
            {
                var node = listOfBACnetDevices.FirstOrDefault(p => p.bacnetRoute.Equals(iamr.bacnetRoute));
                if (node != null)
                {
                    var newNode = BACnetNode.UpgradeToRouterIfNecessary(node, iamr);
                    if (newNode != null)
                    {
                        newNode.UpdateRoutableNetworkTables(iamr);
                    }

                    return newNode ?? node;
                
                }

                var rtr = new BACnetRouter(iamr);
                listOfBACnetDevices.Add(rtr);
                return rtr;
            }
        }

        public BACnetDevice EstablishDevice(APDUUnconfirmedServiceRequestIAm iam)
        {
            lock (listOfBACnetDevices)
            {
                // The first match is by device instance, and that device is enriched with the
                // I-Am's details. Only if no device matches does the search fall back to the
                // BACnet address of the packet that carried the I-Am.
                foreach (var p in listOfBACnetDevices)
                {
                    if (p is BACnetDevice)
                    {
                        if (((BACnetDevice)p).ourInstance == iam.objectID.objectInstance)
                        {
                            ((BACnetDevice)p).EmbellishWithIAm(iam);
                            return p as BACnetDevice;
                        }
                    }
                }
                var node = listOfBACnetDevices.FirstOrDefault(p => p.bacnetRoute.bacnetAddress.Equals(iam.parentBACnetInPacket.route.bacnetAddress));

                if (node != null)
                {

                    // A node found by address is returned through UpgradeToDeviceIfNecessary. Only
                    // the case where no node is found creates a new device from the packet and
                    // adds it to the list.
                    return BACnetDevice.UpgradeToDeviceIfNecessary(node, iam);
                }

                var device = new BACnetDevice(iam.parentBACnetInPacket);
                listOfBACnetDevices.Add(device);
                return device;
            }
        }

        public BACnetDevice EstablishDevice(uint deviceInstance)
        {
            // The lock covers only the search. When no device has the given instance, this method
            // builds a new device for it without adding it to listOfBACnetDevices.
            lock (listOfBACnetDevices)
            foreach (var p in listOfBACnetDevices)
            {
                if (p is BACnetDevice)
                {
                    if (((BACnetDevice)p).bacnetDeviceObject.propObjectID.objectInstance == deviceInstance)
                    {
                        return p as BACnetDevice;
                    }
                }
            }


            return new BACnetDevice(this, deviceInstance, false);
        }

        public void SendIAm(BACnetRoute destRoute, uint deviceInstance)
        {
            // Builds an I-Am for the given instance with a max APDU length of 1476, the default
            // segmentation value and this library's vendor ID. It also sets bacnetMessage
            // explicitly before encoding.
            APDUUnconfirmedServiceRequestIAm iAm = new APDUUnconfirmedServiceRequestIAm(
                new BACnetPropertyObjectIdentifier(BACnetEnums.OBJECT_TYPE.DEVICE, deviceInstance),
                1476, new BACnetPropertySegmentation(), VendorID.BACTest);
            BACnetOutPacket pkt = new BACnetOutPacket(destRoute, iAm);
            pkt.bacnetMessage = iAm;
            pkt.EncodeAndSendPacket();
        }

        public void SendIAm(BACnetRoute route)
        {
            // Announces this manager's own instance. The device property throws
            // ProgrammingException if the own node is not a BACnetDevice.
            SendIAm(route, device.bacnetDeviceObject.propObjectID.objectInstance);
        }
        public void SendIAm()
        {


            // Sends one global-broadcast I-Am per channel. BBMD channels get no special handling
            // here, unlike the Who-Is senders.
            foreach (var chan in listOfBACnetChannels)
            {
                SendIAm(new BACnetRouteBroadcastGlobal(chan));
            }
        }

        /// <summary>
        /// The default of -1 is passed through to the Who-Is constructor. On BBMD channels only the
        /// NPDU is encoded, and the buffer is handed to BroadcastNPDU. Every other channel encodes
        /// and sends in the usual way.
        /// </summary>
        public void SendWhoIsGlobalBroadcast(int deviceInstance = -1)
        {
            foreach (var chan in listOfBACnetChannels)
            {
                if (chan is CommChannelBACnetBBMD)
                {
                    BACnetOutPacket pkt = new BACnetOutPacket(new BACnetRouteBroadcastGlobal(chan), new APDUUnconfirmedServiceRequestWhoIs(deviceInstance));           //  Who Is goes to a broadcast address on designated channel
                    pkt.EncodeNPDU();
                    ((CommChannelBACnetBBMD)chan).BroadcastNPDU(pkt.bbuf);
                }
                else
                {
                    BACnetOutPacket pkt = new BACnetOutPacket(new BACnetRouteBroadcastGlobal(chan), new APDUUnconfirmedServiceRequestWhoIs(deviceInstance));           //  Who Is goes to a broadcast address on designated channel
                    pkt.EncodeAndSendPacket();
                }
            }
        }

        /// <summary>
        /// One Who-Is APDU object is shared by the packet built for every channel, and only the
        /// packet wrappers differ.
        /// </summary>
        public void SendWhoIsGlobalBroadcast(uint lowInstance, uint highInstance)
        {
            APDUUnconfirmedServiceRequestWhoIs whoIs = new APDUUnconfirmedServiceRequestWhoIs(lowInstance, highInstance);
            foreach (var chan in listOfBACnetChannels)
            {
                if (chan is CommChannelBACnetBBMD)
                {
                    BACnetOutPacket pkt = new BACnetOutPacket(new BACnetRouteBroadcastGlobal(chan), whoIs);           //  Who Is goes to a broadcast address on designated channel
                    pkt.EncodeNPDU();
                    ((CommChannelBACnetBBMD)chan).BroadcastNPDU(pkt.bbuf);
                }
                else
                {
                    BACnetOutPacket pkt = new BACnetOutPacket(new BACnetRouteBroadcastGlobal(chan), whoIs);           //  Who Is goes to a broadcast address on designated channel
                    pkt.EncodeAndSendPacket();
                }
            }
        }

        /// <summary>
        /// Sends a local broadcast on every channel, BBMD channels included, with no
        /// per-foreign-device fan-out.
        /// </summary>
        public void SendWhoIsLocalBroadcast(int deviceInstance = -1)
        {
            foreach (var chan in listOfBACnetChannels)
            {
                BACnetOutPacket pkt = new BACnetOutPacket(new BACnetRouteBroadcastLocal(chan), new APDUUnconfirmedServiceRequestWhoIs(deviceInstance));           //  Who Is goes to a broadcast address on designated channel
                pkt.EncodeAndSendPacket();
            }
        }

        public void SendWhoIsLocalBroadcast(uint lowInstance, uint highInstance)
        {
            foreach (var chan in listOfBACnetChannels)
            {
                APDUUnconfirmedServiceRequestWhoIs whoIs = new APDUUnconfirmedServiceRequestWhoIs(lowInstance, highInstance);
                BACnetOutPacket pkt = new BACnetOutPacket(new BACnetRouteBroadcastLocal(chan), whoIs);           //  Who Is goes to a broadcast address on designated channel
                pkt.EncodeAndSendPacket();
            }
        }

        /// <summary>
        /// Collects the network numbers whose current cached route uses the given router MAC. It
        /// returns an empty list when none match and never returns null.
        /// </summary>
        public List<ushort> AccessibleNetworkList(BACnetMACaddress macOfRouter)
        {
            var list = new List<ushort>();
            lock (accessibleNetworks)
            {
                foreach (var e in accessibleNetworks)
                {
                    if (e.bacnetRoute.bacnetAddress.mac.Equals(macOfRouter))
                         list.Add(e.networkNumber);
                }
            }
            return list;
        }

        // Search the routing table
        public RouterCacheEntry FindRouterCacheEntry(ushort remoteNet)   
        {
            lock (accessibleNetworks)
            {
                foreach (var rce in accessibleNetworks)
                {
                    if (rce.networkNumber == remoteNet) return rce;
                }
            }
            return null;
        }


        /// <summary>
        /// A route whose MAC is not an IP endpoint is reported and treated as not a local router.
        /// Otherwise the result is true as soon as any cached route uses the same MAC.
        /// </summary>
        public bool isLocalRouter(BACnetRoute route)
        {
            var addr = route.bacnetAddress.mac as BACnetMACaddressIPEP;
            if (addr == null)
            {
                Reports.MessagePanic("m2161 - " + route);
                return false;
            }
            lock (accessibleNetworks)
            {
                foreach (var rce in accessibleNetworks)
                {
                    if (rce.bacnetRoute.bacnetAddress.mac.Equals(addr))
                        return true;
                }
            }
                return false;
        }
        // Search the routing table
        public BACnetRouteDirect FindRouteToNetwork(ushort remoteNet)
        {
            // Returns the cached current route for the network, or null. This method never sends a
            // discovery message itself.
            var rce = FindRouterCacheEntry(remoteNet);
            return (rce == null) ? null : rce.bacnetRoute;
        }

        private void SubmitRoutesToNetwork(ReqTypeNetworkMessageWithRoutingTable iamr)
        {
            SubmitRoutesToNetwork(iamr.bacnetRoute, iamr.networkNumberList);
        }
        
        public void SubmitRoutesToNetwork(ExchTypeNetworkMessageIAmRouter iamr)
        {
            SubmitRoutesToNetwork(iamr.bacnetRoute, iamr.networkNumberList);
        }

        /// <summary>
        /// Each announced network is recorded separately through SubmitRouteToNetwork with the same
        /// router route.
        /// </summary>
        public void SubmitRoutesToNetwork(BACnetRouteDirect route, List<ushort> remoteNets)
        {
            //  The same router can announce multiple networks in a single message
            //  
            foreach (var remoteNet in remoteNets)
            {
                SubmitRouteToNetwork(route, remoteNet);
            }
        }

        public void SubmitRouteToNetwork(BACnetRouteDirect route, ushort remoteNet)
        {
            // Monitor locks are re-entrant, so the nested lock here and the one inside
            // FindRouterCacheEntry, all on the same list, do not block this thread.
            lock (accessibleNetworks)
            {
                // check if we already know a route
                var rce = FindRouterCacheEntry(remoteNet);
                if (rce == null)
                {
                    lock (accessibleNetworks)
                    {
                        accessibleNetworks.Add(new RouterCacheEntry(remoteNet, route));
                    }
                }
                else
                {
                    // A repeat announcement over the current route changes nothing. A different
                    // route is recorded in dupHashSet next to the old one and becomes current. For
                    // example, if network 5 is known via router A and router B announces it, the
                    // set becomes {A, B} with B current. If A announces again later, A is current
                    // again and the set still holds two routes.
                    if (rce.bacnetRoute.Equals(route))
                        return;

                    rce.dupHashSet.Add(rce.bacnetRoute);
                    rce.dupHashSet.Add(route);
                    rce.bacnetRoute = route;
                }

            }
        }

        /// <summary>
        /// Returns a known route to the remote network, or broadcasts Who-Is-Router-To-Network to find one
        /// </summary>
        /// <param name="remoteNet"></param>
        /// <returns></returns>
        public BACnetRouteDirect EstablishRouteToNetwork(ushort remoteNet)
        {
            var route = FindRouteToNetwork(remoteNet);

            if (route != null)
                return route;

            //  Therefore we didn't know a route, have to send broadcast and search
            using (var pq = new PacketQueue(this, "Establishing Route to Network",null,null,null,false))
            {
                for (int t = 0; t < 3; t++)
                {
                    // The counter is per manager, not per call. On a fresh manager the first
                    // call's three rounds send the untargeted form (count 0, 1, 2), and rounds in
                    // later calls send the form that names remoteNet.
                    if (broadcastAttempts++ < 3)
                        SendWhoIsRouterLocalBroadcast();
                    else
                        SendWhoIsRouterLocalBroadcast(remoteNet);

                    var timeOutTimer = Stopwatch.StartNew();
                    while (timeOutTimer.ElapsedMilliseconds < defaultTimeout)
                    {
                        Reports.MessageTodo("m2456 - what about rx I could be router...?", ReleaseTarget.Hypat);
                        var looping = true;
                        // Any result other than an I-Am-Router or I-Could-Be-Router, including a
                        // tolerated timeout, ends the inner loop. The outer while then starts
                        // another wait if the round's time is not used up.
                        while (looping)
                        {
                            var exchange = pq.WaitForExchange(defaultTimeout, timeoutsTolerated: true, 
                                expectedNetworkMessageType: MessageTypeNet.NETWORK_MESSAGE_TYPE.I_AM_ROUTER_TO_NETWORK);
                            if (exchange is ExchTypeNetworkMessageIAmRouter)
                            {
                                if (((ExchTypeNetworkMessageIAmRouter)exchange).networkNumberList.Contains(remoteNet))
                                {
                                    SubmitRoutesToNetwork((ExchTypeNetworkMessageIAmRouter)exchange);
                                    return exchange.bacnetRoute;
                                }

                                // Announcements for other networks are still cached before waiting
                                // continues, so later lookups for those networks can succeed
                                // without another search.
                                SubmitRoutesToNetwork((ExchTypeNetworkMessageIAmRouter)exchange);
                            }
                            else if (exchange is ExchTypeNetworkMessageICouldBeRouter)
                            {
                                Reports.MessageTodo("m2458 - future");
                            }
                            else
                            {
                                looping = false;
                            }
                        }
                    }
                }
            }
            return null;
        }
        public void SendWhoIsRemoteBroadcast(ushort remoteNet)
        {
            // May block during route discovery, and it returns without sending when no router to
            // the network answers.
            var route = EstablishRouteToNetwork(remoteNet);
            if (route == null)
                return;
            var dest = new BACnetRouteBroadcastRemote(route, remoteNet);
            Reports.MessageLog(String.Format("Sending Remote Who-Is to NN:{0} at [{1}]", remoteNet, dest));
            BACnetOutPacket pkt = new BACnetOutPacket(dest, new APDUUnconfirmedServiceRequestWhoIs());
            pkt.EncodeAndSendPacket();
        }
        public void SendWhoIsRemoteBroadcast(ushort remoteNet, uint lowInstance, uint highInstance)
        {
            var route = EstablishRouteToNetwork(remoteNet);
            if (route == null)
                return;
            APDUUnconfirmedServiceRequestWhoIs whoIs = new APDUUnconfirmedServiceRequestWhoIs(lowInstance, highInstance);
            BACnetOutPacket pkt = new BACnetOutPacket(new BACnetRouteBroadcastRemote(route, remoteNet), whoIs);    
            pkt.EncodeAndSendPacket();

        }


        /// <summary>
        /// The default hop count of 255 leaves the NPCI as built. Any other value is written only
        /// if the route has a destination address, and otherwise ProgrammingException is thrown.
        /// The cast to byte wraps larger values, so 300 becomes 44.
        /// </summary>
        public void SendWhoIs(BACnetRoute destRoute, int hopCount = 255)
        {
            BACnetOutPacket pkt = null;

            if ((destRoute is BACnetRouteBroadcastGlobal || destRoute is BACnetRouteBroadcastLocal))
            {
                // Because of the break, a broadcast route sends exactly one packet, using the
                // given route and not the loop's channel. It sends nothing when no channel exists.
                foreach (var chan in listOfBACnetChannels)
                {
                    pkt = new BACnetOutPacket(destRoute, new APDUUnconfirmedServiceRequestWhoIs());

                    if (hopCount != 255)
                    {
                        if (pkt.npci.dadr != null)
                        { 
                            pkt.npci.hopcount = (byte)hopCount;
                        } else
                        {
                            throw new ProgrammingException("m2459 - Trying to manipulate hopcount, but route does not have a DADR: " + destRoute);
                        }
                    }
                    pkt.EncodeAndSendPacket();
                    break;
                }
            }
            else
            {
                pkt = new BACnetOutPacket(destRoute, new APDUUnconfirmedServiceRequestWhoIs());           //  Who Is goes to a broadcast address on designated channel

                if (hopCount != 255)
                {
                    if (pkt.npci.dadr != null)
                    {
                        pkt.npci.hopcount = (byte)hopCount;
                    }
                    else
                    {
                        throw new ProgrammingException("m2460 - Trying to manipulate hopcount, but route does not have a DADR: " + destRoute);
                    }
                }
                pkt.EncodeAndSendPacket();
            }
        }



        /// <summary>
        /// Sends one ranged Who-Is over the given route, without any per-channel fan-out.
        /// </summary>
        public void SendWhoIs(BACnetRoute route, uint lowInstance, uint highInstance)
        {
            APDUUnconfirmedServiceRequestWhoIs whoIs = new APDUUnconfirmedServiceRequestWhoIs(lowInstance, highInstance);
            BACnetOutPacket pkt = new BACnetOutPacket(route, whoIs);           //  Who Is goes to a broadcast address on designated channel
            pkt.EncodeAndSendPacket();
        }
         /// <summary>
         /// A network number is appended only when one is supplied. Zero is appended like any other
         /// value here, unlike in the busy and available senders below.
         /// </summary>
         public void SendWhoIsRouter(BACnetRoute route, ushort? networkNumber = null)
        {
            BACnetOutPacket pkt = new BACnetOutPacket(this, route, MessageTypeNet.NETWORK_MESSAGE_TYPE.WHO_IS_ROUTER_TO_NETWORK);
            if (networkNumber != null)
            {
                pkt.networkMessage.AddNetworkNumber((ushort)networkNumber);
            }
            pkt.EncodeAndSendPacket();
        }
        public void SendWhatIsNetworkNumber(BACnetRoute route)
        {
            BACnetOutPacket pkt = new BACnetOutPacket(this, route, MessageTypeNet.NETWORK_MESSAGE_TYPE.WHAT_IS_NETWORK_NUMBER);
            pkt.EncodeAndSendPacket();
        }
        /// <summary>
        /// Null and 0 are both treated as not given, so the message then carries no network number.
        /// </summary>
        public void SendRouterBusyToNetwork(BACnetRoute route, ushort? networkNumber = null)
        {
            BACnetOutPacket pkt = new BACnetOutPacket(this, route, MessageTypeNet.NETWORK_MESSAGE_TYPE.ROUTER_BUSY_TO_NETWORK);
            if (networkNumber != null && networkNumber != 0)
            {
                pkt.networkMessage.AddNetworkNumber((ushort)networkNumber);
            }
            pkt.EncodeAndSendPacket();
        }
        public void SendRouterAvailableToNetwork(BACnetRoute route, ushort? networkNumber = null)
        {
            BACnetOutPacket pkt = new BACnetOutPacket(this, route, MessageTypeNet.NETWORK_MESSAGE_TYPE.ROUTER_AVAILABLE_TO_NETWORK);
            if (networkNumber != null && networkNumber != 0)
            {
                pkt.networkMessage.AddNetworkNumber((ushort)networkNumber);
            }
            pkt.EncodeAndSendPacket();
        }
        /// <summary>
        /// Assumes the packet built for I_AM_ROUTER_TO_NETWORK carries a NetworkMessageIAmRouter,
        /// and assigns the caller's list instance to it.
        /// </summary>
        public void SendIAmRouter(BACnetRoute route, List<ushort> networkNumberList)
        {
            BACnetOutPacket pkt = new BACnetOutPacket(this, route, MessageTypeNet.NETWORK_MESSAGE_TYPE.I_AM_ROUTER_TO_NETWORK);
            ((NetworkMessageIAmRouter)pkt.networkMessage).networkNumberList = networkNumberList;
            pkt.EncodeAndSendPacket();
        }



        /// <summary>
        /// For BBMD channels the query goes to each registered foreign device, and every other
        /// channel gets a local broadcast. Because the loop sits inside the try, an exception on
        /// one channel is reported and the remaining channels are skipped.
        /// </summary>
        public void SendWhoIsRouterLocalBroadcast(ushort? networkNumber = null)
        {
            try
            {
                foreach (var chan in listOfBACnetChannels)
                {
                    if (chan is CommChannelBACnetBBMD)
                    {
                        lock (((CommChannelBACnetBBMD)chan).foreignDeviceTable)
                        {
                            foreach (var fds in ((CommChannelBACnetBBMD)chan).foreignDeviceTable)
                            {
                                BACnetRouteDirect route = new BACnetRouteDirect(chan, new BACnetMACaddressIPEP(fds.remoteIPEndPoint));
                                SendWhoIsRouter(route, networkNumber);
                            }
                        }
                    }
                    else SendWhoIsRouter(new BACnetRouteBroadcastLocal(chan), networkNumber);
                }
            }
            catch (Exception e)
            {
                Reports.MessagePanic("m1714", e);
            }

        }
        /// <summary>
        /// Uses the same fan-out as SendWhoIsRouterLocalBroadcast. An exception is reported and
        /// stops the remaining channels from being reached.
        /// </summary>
        public void SendWhatIsNetworkNumberLocalBroadcast()
        {
            try
            {
                foreach (var chan in listOfBACnetChannels)
                {
                    if (chan is CommChannelBACnetBBMD)
                    {
                        lock (((CommChannelBACnetBBMD)chan).foreignDeviceTable)
                        {
                            foreach (var fds in ((CommChannelBACnetBBMD)chan).foreignDeviceTable)
                            {
                                BACnetRouteDirect route = new BACnetRouteDirect(chan, new BACnetMACaddressIPEP(fds.remoteIPEndPoint));
                                SendWhatIsNetworkNumber(route);
                            }
                        }
                    }
                    else SendWhatIsNetworkNumber(new BACnetRouteBroadcastLocal(chan));
                }
            }
            catch (Exception e)
            {
                Reports.MessagePanic("m1716", e);
            }
        }
        /// <summary>
        /// Sends a local broadcast on every channel, passing the optional network number through.
        /// </summary>
        public void SendRouterBusyToNetwork(ushort? networkNumber = null)
        {
            foreach (var chan in listOfBACnetChannels)
            {
                SendRouterBusyToNetwork(new BACnetRouteBroadcastLocal(chan), networkNumber);
            }
        }
        public void SendRouterAvailableToNetwork(ushort? networkNumber = null)
        {
            foreach (var chan in listOfBACnetChannels)
            {
                SendRouterAvailableToNetwork(new BACnetRouteBroadcastLocal(chan), networkNumber);
            }
        }
        /// <summary>
        /// Always throws ProgrammingException, so nothing is sent by this method.
        /// </summary>
        public void SendWhoIsRouterGlobalBroadcast(ushort? networkNumber = null)
        {
            throw new ProgrammingException("m2162 - 2020-12-19 - This message is to be sanctioned on live networks. Make sure we are using it properly!");
        }
        /// <summary>
        /// Hands the send to each channel's own implementation instead of building the packet here.
        /// </summary>
        public void SendWhatIsNetworkNumber()
        {
            foreach (var chan in listOfBACnetChannels)
            {
                chan.SendWhatIsNetworkNumber(this);
            };
        }
        public void SendIAmRouter(List<ushort> networkNumberList)
        {

            foreach (var chan in listOfBACnetChannels)
            {
                SendIAmRouter(new BACnetRouteBroadcastLocal(chan), networkNumberList);
            }
        }

        /// <summary>
        /// Forwards the callbacks and pacing to Discovery.StartDiscovery, whose default pace is 100
        /// ms.
        /// </summary>
        public void DiscoverDevices(delegateOnCompletion onCompletion = null, delegateIDmsgReceived idMsgReceived = null, bool runContinuous = false, int paceMs = 100)
        {
            Discovery.StartDiscovery(this, onCompletion, idMsgReceived, runContinuous: runContinuous, paceMs: paceMs);
        }


        public override string ToString()
        {
            return _name;
        }

        /// <summary>
        /// Creates the target directory, truncates or creates the file, and writes the list with
        /// XmlSerializer. Any failure is reported and not thrown, and the stream is closed in every
        /// case.
        /// </summary>
        public void SaveConnectionList(string filename, BaseLibrary.SortableBindingList<ConnectionDetails> connectionlistToSave)
        {
            Stream mystream = null;
            try
            {
                string path = Path.GetDirectoryName(filename);
                Directory.CreateDirectory(path);
                mystream = File.Open(filename, FileMode.Create);
                // Gets the serializer through FromTypes and takes the single element of the
                // returned array.
                XmlSerializer Serializer = XmlSerializer.FromTypes(new[] { typeof(BaseLibrary.SortableBindingList<ConnectionDetails>) })[0];
                Serializer.Serialize(mystream, connectionlistToSave);
            }
            catch (Exception)
            {
                Reports.MessageTodo("m2402 - Replace panic for diagnostics", new DateTime(2015,1,1));
            }
            finally
            {
                if (mystream != null) mystream.Close();
            }
        }

        /// <summary>
        /// Never returns null or an empty list. A missing or unreadable file gives an empty list,
        /// and an empty list gets one default Normal connection on local port 47808. If no entry is
        /// enabled, the first one is enabled. For example, a file with two disabled entries comes
        /// back with its first entry enabled.
        /// </summary>
        public static BaseLibrary.SortableBindingList<ConnectionDetails> LoadConnectionList(string filename)
        {
            BaseLibrary.SortableBindingList<ConnectionDetails> connectionlist = null;

            Stream mystream = null;
            if (File.Exists(filename))
            {
                try
                {
                    mystream = File.Open(filename, FileMode.Open);
                    XmlSerializer Serializer
                        = XmlSerializer.FromTypes(new[] { typeof(BaseLibrary.SortableBindingList<ConnectionDetails>) })[0];
                    connectionlist = (BaseLibrary.SortableBindingList<ConnectionDetails>)Serializer.Deserialize(mystream);
                }
                catch (Exception)
                {
                    Reports.MessageTodo("m2403 - Replace panic for diagnostics", new DateTime(2017, 12, 18));
                    // if something goes wrong during reading, we want to overwrite...
                    connectionlist = new BaseLibrary.SortableBindingList<ConnectionDetails>();
                }
                finally
                {
                    if (mystream != null) mystream.Close();
                }
            }
            else
            {
                connectionlist = new BaseLibrary.SortableBindingList<ConnectionDetails>();
            }

            if (connectionlist.Count == 0)
            {
                connectionlist.Add(
                    new ConnectionDetails
                    {
                        localPort1 = "47808",
                        localPort_Hex = "BAC0",
                        connectionType = ConnectionDetails.ConnectionType.Normal,
                        Description = "Default BACnet Connection"
                    }
                );
            }
            var someEnabled = false;
            foreach (var cd in connectionlist)
            {
                // Stops at the first enabled entry, since a single one is enough to skip the
                // forced enable below.
                if (cd.Enable)
                {
                    someEnabled = true;
                    break;
                }
            }
            if (!someEnabled)
                connectionlist[0].Enable = true;

            return connectionlist;
        }

        /// <summary>
        /// Opens a channel for each enabled entry, chosen by connection type. An entry whose port
        /// or address text does not parse is skipped without any report, and an unknown type is
        /// reported.
        /// </summary>
        public void StartListeners(string connectionFilename)
        {
            var connectionlist = LoadConnectionList(connectionFilename);
            if (connectionlist == null)
                return;
            foreach (ConnectionDetails cd in connectionlist)
            {
                if (cd.Enable)
                {
                    switch (cd.connectionType)
                    {
                        case ConnectionDetails.ConnectionType.Normal:

                            int localPort;

                            // The endpoint records the wildcard address and the local port, while
                            // the listener itself is bound using the entry's interface name.
                            if (int.TryParse(cd.localPort1, out localPort))
                            {
                                    cd.iPEndPoint = new myIPEndPoint(IPAddress.Any, localPort);
                                    AddBACnetListener(cd.ifName, localPort);
                            }
                            break;

                        case ConnectionDetails.ConnectionType.Foreign_Device:
                            // Both the remote IP and the remote port must parse. The
                            // foreign-device client is then given local port 0.
                            if (IPAddress.TryParse(cd.remoteIP_Address, out IPAddress remoteIPAddress))
                            {
                                if (int.TryParse(cd.remotePort1, out int remoteport))
                                {
                                        cd.iPEndPoint = new myIPEndPoint(remoteIPAddress, remoteport);
                                        AddBACnetListenerFDClient(cd.ifName, cd, 0);
                                    }
                            }
                            break;

                        case ConnectionDetails.ConnectionType.BBMD:
                            // Only the local port is parsed, and no endpoint is stored on the
                            // entry.
                            if (int.TryParse(cd.localPort1, out localPort))
                            {
                                AddBACnetListenerFDServer(cd.ifName, localPort);
                            }
                            break;
                        case ConnectionDetails.ConnectionType.Direct:
                            // Reuses the remote address variable declared in the foreign-device
                            // case. The static binding gets local port 0 and parses the address
                            // text again inside AddBACnetListenerStaticBinding.
                            if (IPAddress.TryParse(cd.remoteIP_Address, out remoteIPAddress))
                            {
                                if (int.TryParse(cd.remotePort1, out int remoteport))
                                {
                                    cd.iPEndPoint = new myIPEndPoint(remoteIPAddress, remoteport);
                                    AddBACnetListenerStaticBinding(cd.ifName, 0, cd.remoteIP_Address, remoteport);
                                }
                            }
                            break;
                        default:
                            Reports.MessagePanic("m2172");
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Prefers a channel whose predefined local network number matches. Otherwise it uses the
        /// channel of the cached route to that network, and returns null when neither exists. It
        /// never starts a router search.
        /// </summary>
        public CommChannelBACnet FindCommChannelForNetworkNumber(ushort networkNumber)
        {
            foreach (var commChan in listOfBACnetChannels)
            {
                if (commChan.PredefinedLocalNetworkNumber == networkNumber)
                    return commChan;
            }
            // Eh, this could also be the IAmRouterToNetwork sort static setup I mean predefined setup...

            var dest = FindRouteToNetwork(networkNumber);
            if (dest != null)
                return dest.commChannel;

            return null;
        }


        /// <summary>
        /// Signature for the public OutGoingPacketLog field, which receives the built buffer of an
        /// outgoing packet.
        /// </summary>
        public delegate void OutGoingPacketLogDelegate(BuildBufferBase bbuf);
    }
}
