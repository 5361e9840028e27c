/*
 * Runs xUnit tests of BACnetManager's public jobs over loopback UDP: discovery, reading and
 * writing properties, COV subscriptions, router and network-number messages, BBMD foreign-device
 * registration, and the error, reject, abort and timeout answers. Each test builds its own
 * managers through StandIn helpers. A manager is either aimed at the shared StandIn device or
 * paired with a second manager on a free port, and is closed in a finally block so its sockets are
 * released even when an assertion fails. Tests that check raw traffic open a PacketQueue on the
 * receiving manager before the other side sends, then wait on it for one message type.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BACnetLibrary;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The jobs the BACnet library offers the program, run through BACnetManager against the
    /// device stand-in or a second manager on loopback.
    /// </summary>
    [Collection("Network")]
    public class BACnetLibraryNetworkTests
    {
        /// <summary>
        /// Shared fixture handed in by xUnit for the Network collection; tests use its port and its
        /// log, and leave its objects as they found them.
        /// </summary>
        readonly StandIn standIn;

        public BACnetLibraryNetworkTests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        /// <summary>
        /// Locks the manager's device list while searching it, so the lookup does not race other
        /// code that takes the same lock. Single throws if no device, or more than one device, has
        /// that instance, which fails the test.
        /// </summary>
        static BACnetDevice Device(BACnetManager bm, uint instance)
        {
            lock (bm.listOfBACnetDevices)
                return bm.listOfBACnetDevices.OfType<BACnetDevice>().Single(d => d.ourInstance == instance);
        }

        /// <summary>
        /// Every test works on instance 1 of the requested object type on the device.
        /// </summary>
        static BACnetObject Object(BACnetDevice device, BACnetEnums.OBJECT_TYPE type)
        {
            return device.EstablishObject(new BACnetDatatypeObjectIdentifier(type, 1));
        }

        /// <summary>
        /// The cast throws InvalidCastException when the value is not a real, so a wrongly typed
        /// answer fails the test rather than comparing as zero.
        /// </summary>
        static float Real(BACnetDatatype value)
        {
            return ((BACnetDatatypeReal)value).value;
        }

        [Fact]
        public void DiscoveryEstablishesTheDeviceAndCallsBack()
        {
            var bm = StandIn.DirectTo(standIn.port);
            try
            {
                var done = new ManualResetEvent(false);
                var iams = new List<ExchangeType>();
                // The I-Am callback adds under a lock because it may run on another thread than
                // the test.
                Discovery.StartDiscovery(bm, () => done.Set(), (iam, local) => { lock (iams) iams.Add(iam); }, null, false, 100, null);
                // IsRunning is already true here, so StartDiscovery returns before discovery
                // finishes and completion is signalled later through the event.
                Assert.True(Discovery.IsRunning);
                Assert.True(done.WaitOne(10000));
                Assert.False(Discovery.IsRunning);
                // Single also checks that exactly one I-Am was reported.
                Assert.Equal(StandIn.Instance, ((ReqTypeIAm)iams.Single()).deviceObjectID.objectInstance);
                Assert.NotNull(Device(bm, StandIn.Instance));
            }
            finally { StandIn.Close(bm); }
        }

        [Fact]
        public void ContinuousDiscoveryRepeatsUntilStoppedAndRestartsAfresh()
        {
            var bm = StandIn.DirectTo(standIn.port);
            try
            {
                int iams = 0, completions = 0;
                // Callbacks bump the counters with Interlocked because they run on other threads
                // while the test polls them.
                bm.DiscoverDevices(() => Interlocked.Increment(ref completions), (iam, local) => Interlocked.Increment(ref iams), runContinuous: true, paceMs: 50);
                // Two or more I-Ams from the one device show that discovery repeats.
                Assert.True(StandIn.WaitUntil(() => iams >= 2, 8000));
                Assert.True(Discovery.IsRunning);
                Discovery.Stop();
                Assert.False(Discovery.IsRunning);
                // Stopping continuous discovery gives exactly one completion callback.
                Assert.Equal(1, completions);

                var before = Device(bm, StandIn.Instance);
                var done = new ManualResetEvent(false);
                // Restart forgets known devices, so the device found afterwards is a new object
                // and not the one held in before.
                Discovery.Restart(bm, () => done.Set());
                Assert.True(done.WaitOne(10000));
                Assert.NotSame(before, Device(bm, StandIn.Instance));     // forgotten, then found again
            }
            finally { StandIn.Close(bm); }
        }

        [Fact]
        public void ReadReturnsTheDevicesValues()
        {
            var bm = StandIn.DirectTo(standIn.port);
            try
            {
                var device = StandIn.FindDevice(bm, StandIn.Instance);
                Assert.Equal("Stand-in Device " + StandIn.Instance, device.ReadProperty(PROPERTY_ID.OBJECT_NAME).ToString());
                var ai = Object(device, BACnetEnums.OBJECT_TYPE.ANALOG_INPUT);
                // The analog input's present value on the StandIn device is 21.5.
                Assert.Equal(21.5f, Real(ai.ReadProperty(PROPERTY_ID.PRESENT_VALUE).GetBACnetApplicationData()));
                Assert.Equal((uint)BACnetEnums.ENGINEERING_UNITS.DEGREES_CELSIUS, ai.ReadPropertyResp(PROPERTY_ID.UNITS).GetBACnetDatatype().ToUInt());
                // ReadPropertyMultiple answers with a complex ack. The next line shows that the
                // description it carried is kept in the object, because FindProperty reads it back
                // without sending a new request.
                Assert.IsType<RespTypeComplexAck>(ai.ReadPropertyMultipleResp(PROPERTY_ID.DESCRIPTION));
                Assert.Equal("Analog input stand-in", ai.FindProperty(PROPERTY_ID.DESCRIPTION).ToString());
                var objects = device.ReadProperty(device.bacnetDeviceObject.propObjectID.objectID, PROPERTY_ID.OBJECT_LIST);
                // The device's object list has seven entries.
                Assert.Equal(7, ((BACnetPropertyTypeArray)objects.GetBACnetProperty()).values.Length);
            }
            finally { StandIn.Close(bm); }
        }

        [Fact]
        public void WriteCommandsAtAPriorityAndRelinquishes()
        {
            var bm = StandIn.DirectTo(standIn.port);
            try
            {
                var ao = Object(StandIn.FindDevice(bm, StandIn.Instance), BACnetEnums.OBJECT_TYPE.ANALOG_OUTPUT);
                // The relinquish default is set to 5 first, so that once the command is
                // relinquished below the present value falls back to a known number.
                Assert.True(ao.WriteProperty(PROPERTY_ID.RELINQUISH_DEFAULT, new BACnetDatatypeReal(5)));
                Assert.IsType<RespTypeSimpleAck>(ao.WritePresentValue(42.0, 8));
                Assert.Equal(42f, Real(ao.ReadPropertyResp(PROPERTY_ID.PRESENT_VALUE).GetBACnetDatatype()));
                // Priority 8 sits at index 7 because the priority array is read zero-based:
                // priorities 1..16 map to values[0..15].
                Assert.Equal(42f, Real(((BACnetPropertyPriorityArray)ao.ReadPropertyResp(PROPERTY_ID.PRIORITY_ARRAY).GetBACnetProperty()).values[7]));

                // Writing Null at the same priority 8 relinquishes the command. With no other
                // priority set, the present value returns to the relinquish default of 5.
                Assert.IsType<RespTypeSimpleAck>(ao.WriteProperty(PROPERTY_ID.PRESENT_VALUE, new BACnetDatatypeNull(), 8, -1, false, false, 3u));
                Assert.Equal(5f, Real(ao.ReadPropertyResp(PROPERTY_ID.PRESENT_VALUE).GetBACnetDatatype()));

                Assert.True(ao.WriteProperty(PROPERTY_ID.OUT_OF_SERVICE, true));
                Assert.True(ao.ReadPropertyResp(PROPERTY_ID.OUT_OF_SERVICE).GetBACnetDatatype().ToBool());
                // Returns the object to service so that later tests on the shared device find it
                // as before.
                Assert.True(ao.WriteProperty(PROPERTY_ID.OUT_OF_SERVICE, false));
            }
            finally { StandIn.Close(bm); }
        }

        [Fact]
        public void CovNotificationsAreAcknowledgedAndStoredInTheObject()
        {
            var bm = StandIn.DirectTo(standIn.port);
            try
            {
                var device = StandIn.FindDevice(bm, StandIn.Instance);
                var av = Object(device, BACnetEnums.OBJECT_TYPE.ANALOG_VALUE);
                // Reads only the locally stored present value. It gives null when the property is
                // absent or not a real, so WaitUntil keeps polling until a notification has stored
                // the expected number.
                Func<float?> stored = () => (av.FindProperty(PROPERTY_ID.PRESENT_VALUE)?.GetBACnetApplicationData() as BACnetDatatypeReal)?.value;

                // The object-level subscription is used first. The device-level call below asks
                // for confirmed notifications, which the library must acknowledge.
                Assert.IsType<RespTypeSimpleAck>(av.SubscribeCOV());
                av.WritePresentValue(31.0, 9);
                Assert.True(StandIn.WaitUntil(() => stored() == 31f));
                Assert.IsType<RespTypeSimpleAck>(av.UnsubscribeCOV());

                Assert.IsType<RespTypeSimpleAck>(device.SubscribeCOV(av.propObjectID.objectID, confirmed: true));
                av.WritePresentValue(32.0, 9);
                Assert.True(StandIn.WaitUntil(() => stored() == 32f));
                Thread.Sleep(3500);     // the stand-in gives up on an unacknowledged notification after 3 s
                // No "failed" entry in the StandIn log shows that each confirmed notification was
                // acknowledged within its time.
                Assert.False(standIn.Logged("failed"));
                Assert.IsType<RespTypeSimpleAck>(device.UnsubscribeCOV(av.propObjectID.objectID));
                // Relinquishes priority 9 so the analog value goes back to its default for other
                // tests.
                av.WriteProperty(PROPERTY_ID.PRESENT_VALUE, new BACnetDatatypeNull(), 9, -1, false, false, 3u);
            }
            finally { StandIn.Close(bm); }
        }

        [Fact]
        public void WhoIsRouterIsAnsweredWithIAmRouterAndRoutesAreKept()
        {
            int peerPort = StandIn.FreePort();
            var a = StandIn.DirectTo(peerPort);
            // Second manager b with device instance 4321; the two managers talk over loopback
            // through peerPort.
            var b = StandIn.Peer(a, peerPort, 4321);
            try
            {
                // The queue on b is opened before any request is sent, so the Who-Is-Router cannot
                // arrive unseen.
                using (var pq = new PacketQueue(b, "router", null, null, null, true))
                {
                    // b answers on its own thread because EstablishRouteToNetwork blocks the test
                    // thread until an I-Am-Router comes back.
                    var answer = new Thread(() =>
                    {
                        var who = pq.WaitForExchange(10000, true, expectedNetworkMessageType: MessageTypeNet.NETWORK_MESSAGE_TYPE.WHO_IS_ROUTER_TO_NETWORK);
                        if (who is ReqTypeNetworkMessageWhoIsRouterToNetwork)
                            b.SendIAmRouter(who.bacnetRoute, new List<ushort> { 5, 6 });
                    });
                    answer.Start();
                    var route = a.EstablishRouteToNetwork(5);
                    answer.Join();
                    // The route points at b's port, the only manager that answered.
                    Assert.Equal(peerPort, route.localMACaddress.ipEndPoint.Port);
                    // b announced networks 5 and 6 in one I-Am-Router, so both are reached by the
                    // same route.
                    Assert.Equal(route, a.FindRouteToNetwork(6));

                    // a remote Who-Is now goes to the router, addressed to the network behind it
                    a.SendWhoIsRemoteBroadcast(6);
                    // This queue is on b, so the Who-Is seen here is the one a sent to the router.
                    var whoIs = pq.WaitForRequest(5000, expectedUnconfirmed5: APDUUnconfirmedService.UNCONFIRMED_SERVICE.WHO_IS);
                    Assert.Equal(6, whoIs.bacnetInPacket.npci.dadr.networkNumber);
                }
            }
            finally { StandIn.Close(a, b); }
        }

        [Fact]
        public void NetworkNumberAndRoutingTableAreAnsweredByAnotherManager()
        {
            int peerPort = StandIn.FreePort();
            var a = StandIn.DirectTo(peerPort);
            var b = StandIn.Peer(a, peerPort, 4322);
            try
            {
                using (var pqa = new PacketQueue(a, "requester", null, null, null, true))
                using (var pqb = new PacketQueue(b, "router", null, null, null, true))
                {
                    // a broadcasts the question, and b's queue catches it; b then answers with
                    // Network-Number-Is 77 sent back over the route the question came in on.
                    a.SendWhatIsNetworkNumberLocalBroadcast();
                    var what = pqb.WaitForExchange(5000, expectedNetworkMessageType: MessageTypeNet.NETWORK_MESSAGE_TYPE.WHAT_IS_NETWORK_NUMBER);
                    Assert.IsType<ReqTypeNetworkMessageWhatIsNetworkNumber>(what);
                    var nnIs = new BACnetOutPacket(b, what.bacnetRoute, MessageTypeNet.NETWORK_MESSAGE_TYPE.NETWORK_NUMBER_IS);
                    ((NetworkMessageNetworkNumberIs)nnIs.networkMessage).networkNumber = 77;
                    nnIs.EncodeAndSendPacket();
                    var nn = pqa.WaitForExchange(5000, expectedNetworkMessageType: MessageTypeNet.NETWORK_MESSAGE_TYPE.NETWORK_NUMBER_IS);
                    Assert.Equal(77, ((ExchTypeNetworkNumberIs)nn).networkNumber);

                    // The Initialize-Routing-Table request goes as a local broadcast on a's first
                    // channel.
                    BACnetUtil.SendInitRoutingTable(new BACnetRouteBroadcastLocal(a.listOfBACnetChannels[0]));
                    var init = pqb.WaitForExchange(5000, expectedNetworkMessageType: MessageTypeNet.NETWORK_MESSAGE_TYPE.INIT_RT_TABLE);
                    Assert.IsType<RespTypeNetworkMessageInitRoutingTable>(init);
                    var ack = new BACnetOutPacket(b, init.bacnetRoute, MessageTypeNet.NETWORK_MESSAGE_TYPE.INIT_RT_TABLE_ACK);
                    ((NetworkMessageInitRtTableAck)ack.networkMessage).routerTableList = new List<RoutingTableEntry> { new RoutingTableEntry(77, 1), new RoutingTableEntry(5, 2) };
                    ack.EncodeAndSendPacket();
                    var table = (RespTypeNetworkMessageInitRoutingTableAck)pqa.WaitForResponse(5000, expectedNetworkMessageType: MessageTypeNet.NETWORK_MESSAGE_TYPE.INIT_RT_TABLE_ACK);
                    Assert.Equal(new ushort[] { 77, 5 }, table.routingTable.Select(r => r.networkNumber));
                    Assert.Equal(2, table.routingTable[1].BACnetRouterPortID);
                }
            }
            finally { StandIn.Close(a, b); }
        }

        [Fact]
        public void ForeignDeviceRegistersWithBBMDAndBroadcastsPassThroughIt()
        {
            int bbmdPort = StandIn.FreePort();
            // m hosts the BBMD on bbmdPort with device 4400; f is a foreign device with device
            // 4401 that registers with that same port.
            var m = StandIn.Manager(4400, StandIn.Connection(ConnectionDetails.ConnectionType.BBMD, bbmdPort, 0));
            var f = StandIn.Manager(4401, StandIn.Connection(ConnectionDetails.ConnectionType.Foreign_Device, 0, bbmdPort));
            try
            {
                var client = (CommChannelBACnetFDClient)f.listOfBACnetChannels.Single();
                var bbmd = (CommChannelBACnetBBMD)m.listOfBACnetChannels.Single();
                // connected turns true once registration has gone through; only then is the
                // foreign device table checked.
                Assert.True(StandIn.WaitUntil(() => client.connected));
                // The BBMD holds one foreign device entry, and its port is the foreign device's
                // local port.
                Assert.Equal(client.udpComms.localIPEP.Port, bbmd.foreignDeviceTable.Single().remoteIPEndPoint.Port);

                // the foreign device's Who-Is goes to the BBMD, whose device answers
                Assert.Equal(4400u, StandIn.FindDevice(f, 4400).ourInstance);
                // the BBMD's Who-Is is forwarded to the registered foreign device, which answers
                Assert.Equal(4401u, StandIn.FindDevice(m, 4401).ourInstance);
                // so is a ranged Who-Is
                using (var pq = new PacketQueue(m, "ranged", null, null, null, true))
                {
                    // The range 4401..4401 limits the Who-Is to the foreign device's instance. Its
                    // I-Am passes back through the BBMD to m's queue.
                    m.SendWhoIs(4401, 4401);
                    var iam = pq.WaitForRequest(5000, true, expectedUnconfirmed5: APDUUnconfirmedService.UNCONFIRMED_SERVICE.I_AM) as ReqTypeIAm;
                    // iam is null if the request was not an I-Am, and the null then fails the
                    // comparison.
                    Assert.Equal(4401u, iam?.deviceObjectID.objectInstance);
                }
            }
            finally { StandIn.Close(m, f); }
        }

        [Fact]
        public void LocalDeviceAnswersWhoIsAndReadPropertyFromAnotherManager()
        {
            int peerPort = StandIn.FreePort();
            var a = StandIn.DirectTo(peerPort);
            var b = StandIn.Peer(a, peerPort, 4323);
            try
            {
                var device = StandIn.FindDevice(a, 4323);
                // The name comes from b's own device object, with no network request.
                string name = b.device.bacnetDeviceObject.FindProperty(PROPERTY_ID.OBJECT_NAME).ToString();
                Assert.Equal(name, device.ReadPropertyResp(PROPERTY_ID.OBJECT_NAME).ToString());
                // The device object has no UNITS property. With errorsTolerated the error PDU is
                // returned instead of thrown.
                var error = (RespTypeErrorPDU)device.ReadPropertyResp(PROPERTY_ID.UNITS, errorsTolerated: true);
                Assert.Equal(MessageTypeApp.ERROR_CODE.UNKNOWN_PROPERTY, error.errorCode);
            }
            finally { StandIn.Close(a, b); }
        }

        [Fact]
        public void DeviceErrorsComeBackAsErrorsOrThrow()
        {
            var bm = StandIn.DirectTo(standIn.port);
            try
            {
                var device = StandIn.FindDevice(bm, StandIn.Instance);
                var ai = Object(device, BACnetEnums.OBJECT_TYPE.ANALOG_INPUT);
                // An analog input's present value is read-only on this device, so the write is
                // denied.
                var denied = (RespTypeErrorPDU)ai.WritePresentValue(new BACnetDatatypeReal(1), null, errorsTolerated: true);
                Assert.True(denied.Equals(MessageTypeApp.ERROR_CLASS.PROPERTY, MessageTypeApp.ERROR_CODE.WRITE_ACCESS_DENIED));
                var noProperty = (RespTypeErrorPDU)device.ReadPropertyResp(PROPERTY_ID.UNITS, errorsTolerated: true);
                Assert.True(noProperty.Equals(MessageTypeApp.ERROR_CLASS.PROPERTY, MessageTypeApp.ERROR_CODE.UNKNOWN_PROPERTY));
                var oid = new BACnetDatatypeObjectIdentifier(BACnetEnums.OBJECT_TYPE.ANALOG_INPUT, 99);
                // There is no analog input 99 on the device, so the error is in the object class
                // rather than the property class.
                var noObject = (RespTypeErrorPDU)device.ReadProperty(oid, PROPERTY_ID.PRESENT_VALUE, errorsTolerated: true);
                Assert.True(noObject.Equals(MessageTypeApp.ERROR_CLASS.OBJECT, MessageTypeApp.ERROR_CODE.UNKNOWN_OBJECT));
                // The same read that returned an error above throws when errors are not tolerated.
                Assert.Throws<BACnetErrorException>(() => device.ReadPropertyResp(PROPERTY_ID.UNITS));
            }
            finally { StandIn.Close(bm); }
        }

        [Fact]
        public void DeviceWritesTheGivenPropertyAndReturnsTheAnswer()
        {
            var bm = StandIn.DirectTo(standIn.port);
            try
            {
                var device = StandIn.FindDevice(bm, StandIn.Instance);
                var av = Object(device, BACnetEnums.OBJECT_TYPE.ANALOG_VALUE);
                Assert.IsType<RespTypeSimpleAck>(device.WriteProperty(av.propObjectID.objectID, PROPERTY_ID.RELINQUISH_DEFAULT, new BACnetDatatypeReal(11)));
                Assert.Equal(11f, Real(av.ReadPropertyResp(PROPERTY_ID.RELINQUISH_DEFAULT).GetBACnetDatatype()));
                // Sets the relinquish default to 20 after the check, which the shared device keeps
                // for later tests.
                device.WriteProperty(av.propObjectID.objectID, PROPERTY_ID.RELINQUISH_DEFAULT, new BACnetDatatypeReal(20));
                var ai = Object(device, BACnetEnums.OBJECT_TYPE.ANALOG_INPUT);
                // Unlike ReadPropertyResp, this WriteProperty overload returns the error PDU even
                // though errorsTolerated is not set.
                var denied = (RespTypeErrorPDU)device.WriteProperty(ai.propObjectID.objectID, PROPERTY_ID.PRESENT_VALUE, new BACnetDatatypeReal(1));
                Assert.True(denied.Equals(MessageTypeApp.ERROR_CLASS.PROPERTY, MessageTypeApp.ERROR_CODE.WRITE_ACCESS_DENIED));
            }
            finally { StandIn.Close(bm); }
        }

        [Fact]
        public void RejectFromTheDeviceIsReturned()
        {
            int peerPort = StandIn.FreePort();
            var a = StandIn.DirectTo(peerPort);
            var b = StandIn.Peer(a, peerPort, 4326);
            try
            {
                // the library's own device rejects ReadPropertyMultiple as an unrecognized service
                var device = StandIn.FindDevice(a, 4326);
                // The call goes from a to b's device object, and b answers with a reject, which is
                // returned as RespTypeRejectPDU.
                var reject = device.bacnetDeviceObject.ReadPropertyMultipleResp(PROPERTY_ID.OBJECT_NAME, errorsTolerated: true);
                Assert.Equal(APDURejectPDU.REJECT_REASON.UNRECOGNIZED_SERVICE, ((RespTypeRejectPDU)reject)._rejectReason);
            }
            finally { StandIn.Close(a, b); }
        }

        [Fact]
        public void SegmentationRefusedByTheDeviceIsAnAbortAndAFailedRead()
        {
            int peerPort = StandIn.FreePort();
            var a = StandIn.DirectTo(peerPort);
            var b = StandIn.Peer(a, peerPort, 4327);
            try
            {
                var device = StandIn.FindDevice(a, 4327);
                // Closing b frees peerPort, so the raw socket below can bind to it while a still
                // sends to that port.
                StandIn.Close(b);
                // in its place, a device that refuses to segment any answer
                using (var refusing = new UdpClient(new IPEndPoint(IPAddress.Loopback, peerPort)))
                {
                    // The loop ends when the UdpClient is disposed at the end of the using block,
                    // through either exception caught below.
                    new Thread(() =>
                    {
                        try
                        {
                            while (true)
                            {
                                IPEndPoint from = null;
                                byte[] request = refusing.Receive(ref from);
                                // BVLC unicast, NPDU with no addresses, Abort from the server with the request's invoke ID
                                byte[] abort = { 0x81, 0x0A, 0, 9, 0x01, 0x00, 0x71, request[8], (byte)MessageTypeApp.ABORT_REASON.SEGMENTATION_NOT_SUPPORTED };
                                refusing.Send(abort, abort.Length, from);
                            }
                        }
                        catch (ObjectDisposedException) { }
                        catch (SocketException) { }
                    }) { IsBackground = true }.Start();
                    // The abort is returned as RespTypeAbortPDU when errors are tolerated.
                    var refused = (RespTypeAbortPDU)device.ReadPropertyResp(PROPERTY_ID.OBJECT_NAME, errorsTolerated: true);
                    Assert.Equal(MessageTypeApp.ABORT_REASON.SEGMENTATION_NOT_SUPPORTED, refused.abortReason);
                    // The object's ReadProperty gives null for the aborted read when tolerating
                    // errors, and throws otherwise.
                    Assert.Null(device.bacnetDeviceObject.ReadProperty(PROPERTY_ID.OBJECT_NAME, errorsTolerated: true));
                    Assert.Throws<BACnetErrorException>(() => device.bacnetDeviceObject.ReadProperty(PROPERTY_ID.OBJECT_NAME, errorsTolerated: false));
                }
            }
            finally { StandIn.Close(a); }
        }

        [Fact]
        public void SilentDeviceTimesOutAfterEveryRetry()
        {
            int peerPort = StandIn.FreePort();
            var a = StandIn.DirectTo(peerPort);
            var b = StandIn.Peer(a, peerPort, 4325);
            try
            {
                var device = StandIn.FindDevice(a, 4325);
                // With b closed nothing answers on peerPort, so every try runs to its timeout.
                StandIn.Close(b);
                var sw = Stopwatch.StartNew();
                // Two retries mean three tries of 300 ms each, so at least 900 ms must pass. The
                // 5000 ms bound catches extra tries or waits.
                Assert.IsType<RespTypeTimeout>(device.ReadPropertyResp(PROPERTY_ID.OBJECT_NAME, timeoutsTolerated: true, timeout: 300, retries: 2));
                Assert.InRange(sw.ElapsedMilliseconds, 900, 5000);
                // With no retries and timeouts not tolerated, the timeout is thrown as
                // TimeoutException.
                Assert.Throws<TimeoutException>(() => device.ReadPropertyResp(PROPERTY_ID.OBJECT_NAME, timeout: 300, retries: 0));
            }
            finally { StandIn.Close(a); }
        }
    }
}
