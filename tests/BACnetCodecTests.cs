/*
 * Runs the BACnet library's encoders and decoders end to end with xUnit. Hex and Bvlc turn hex
 * text into raw datagrams, loopback UdpClients or StandIn managers send them, and Next or the
 * PacketQueue wait methods pull the decoded packets back out. FromAck wraps a property value in a
 * ReadProperty-ACK so that BACnetProperty.Factory decodes it on its own, and EncodedHex turns an
 * encoder's output back into hex for round-trip checks. The traffic analyser tests build
 * PacketRecordBACnet and PacketRecordMSTP records and read them through FillField and
 * PacketListManager. The tests built on StandIn managers close them in finally, and the one test
 * that changes PacketRecordMSTP.showTokenPass restores it.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using BACnetLibrary;
using BaseLibrary;
using Network;
using Reporters;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Packets and properties encoded and decoded as the program does it, and the traffic
    /// analyser's records of captured packets. Every socket is on 127.0.0.1.
    /// </summary>
    public class BACnetCodecTests
    {
        static byte[] Hex(string hex)
        {
            hex = hex.Replace(" ", "");
            // Drops the spaces, then parses each pair of characters as one base-16 octet, so "0A
            // 1F" gives { 0x0A, 0x1F }. A trailing odd character is ignored because the count is
            // hex.Length / 2.
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
        }

        /// <summary>
        /// The next packet in the queue that matches, within 5 s.
        /// </summary>
        static BACnetInPacket Next(PacketQueue pq, Func<BACnetInPacket, bool> match)
        {
            // Packets that do not match are dequeued and dropped, so a later call cannot find
            // them. A null result from BlockingDequeue just loops until the 5 s deadline passes,
            // which throws TimeoutException.
            var end = DateTime.UtcNow.AddSeconds(5);
            while (DateTime.UtcNow < end)
            {
                var p = pq.BlockingDequeue(500);
                if (p != null && match(p))
                    return p;
            }
            throw new TimeoutException("no matching packet");
        }

        /// <summary>
        /// A BVLC Original-Unicast-NPDU (or the given function) around an NPDU, with its length.
        /// </summary>
        static byte[] Bvlc(string npdu, BVLC_FUNCTION function = BVLC_FUNCTION.ORIGINAL_UNICAST_NPDU, string header = "")
        {
            byte[] body = Hex(header + npdu);
            // The header is the BIP type, the function and a two-octet length written as 0 then
            // body + 4, so "0100 1008" (4 octets) gives length 8 and an 8-octet datagram. The
            // header hex goes in front of the NPDU, which is how the Forwarded-NPDU test adds its
            // originator address. The length is right only for bodies of up to 251 octets.
            return new byte[] { BACnetEnums.BVLC_TYPE_BIP, (byte)function, 0, (byte)(body.Length + 4) }.Concat(body).ToArray();
        }

        // ---- packets, messages, routes and the receive chain

        [Fact]
        public void PacketsSentOnAChannelArriveDecodedAsTheSameMessage()
        {
            int peerPort = StandIn.FreePort();
            var a = StandIn.DirectTo(peerPort);
            var b = StandIn.Peer(a, peerPort, 4330);
            try
            {
                using (var pq = new PacketQueue(b, "codec", null, null, null, true))
                {
                    var channel = a.listOfBACnetChannels[0];
                    // Every send below goes out through this route, and its localMACaddress is
                    // reused as the router's address for the routed read further down.
                    var toB = new BACnetRouteDirect(channel);

                    a.SendWhoIsGlobalBroadcast(10u, 20u);
                    // Each Next picks out one message type, so other packets arriving in between
                    // do not upset the order of the checks.
                    var whoIs = (APDUUnconfirmedServiceRequestWhoIs)Next(pq, p => p.messageAPDU is APDUUnconfirmedServiceRequestWhoIs).messageAPDU;
                    Assert.Equal(new uint[] { 10, 20 }, new[] { whoIs.range.deviceInstanceLowRange, whoIs.range.deviceInstanceHighRange });

                    a.SendIAm(toB);
                    var iam = (APDUUnconfirmedServiceRequestIAm)Next(pq, p => p.messageAPDU is APDUUnconfirmedServiceRequestIAm).messageAPDU;
                    Assert.Equal(a.device.ourInstance, iam.objectID.objectInstance);
                    Assert.Equal(1476, iam.maxAPDUlen.ToInt());

                    var oid = new BACnetDatatypeObjectIdentifier(BACnetEnums.OBJECT_TYPE.ANALOG_OUTPUT, 3);
                    var read = new BACnetOutPacket(toB, APDUConfirmedService.CONFIRMED_SERVICE.READ_PROPERTY, oid, PROPERTY_ID.PRIORITY_ARRAY, 8);
                    read.EncodeAndSendPacket();
                    var rp = (APDUconfirmedServiceRequestReadProperty)Next(pq, p => p.messageAPDU is APDUconfirmedServiceRequestReadProperty).messageAPDU;
                    // The invoke ID that the out packet chose while encoding must survive the
                    // trip, along with the object, the property and array index 8.
                    Assert.Equal(read.invokeID, rp.invokeID);
                    Assert.Equal(oid.ToString(), rp.objectID.ToString());
                    Assert.Equal(PROPERTY_ID.PRIORITY_ARRAY, rp.propertyID.value);
                    Assert.Equal(8u, rp.arrayIndex);

                    var cov = new APDUconfirmedServiceRequestSubscribeCOVproperty(oid) { processID = 7, confirmed = true, lifeTime = 60,
                        propertyReference = new BACnetPropertyReference(PROPERTY_ID.PRESENT_VALUE), covIncrement = 0.5f };
                    new BACnetOutPacket(toB, cov).EncodeAndSendPacket();
                    var covp = (APDUconfirmedServiceRequestSubscribeCOVproperty)Next(pq, p => p.messageAPDU is APDUconfirmedServiceRequestSubscribeCOVproperty).messageAPDU;
                    Assert.Equal(PROPERTY_ID.PRESENT_VALUE, covp.propertyReference.propertyID);
                    Assert.Equal(0.5f, covp.covIncrement);

                    // The GetEventInformation ack is decoded from hex by APDUComplexAckIn.Factory
                    // with no packet, then re-encoded and sent. The moreEvents flag therefore has
                    // to survive decode, encode and decode again.
                    var events = (APDUComplexAckGetEventInformation)APDUComplexAckIn.Factory(null, Buffer("30051D 0E0F 1901"));
                    new BACnetOutPacket(toB, events).EncodeAndSendPacket();
                    Assert.True(((APDUComplexAckGetEventInformation)Next(pq, p => p.messageAPDU is APDUComplexAckGetEventInformation).messageAPDU).moreEvents);

                    // to MS/TP station 5 on network 6, through the router that b stands for
                    var routed = new BACnetRouteDirect(channel, toB.localMACaddress, 6, new BACnetMACAddressMSTP(5));
                    new BACnetOutPacket(routed, APDUConfirmedService.CONFIRMED_SERVICE.READ_PROPERTY, oid, PROPERTY_ID.OBJECT_NAME).EncodeAndSendPacket();
                    // Only a packet with a destination address in its NPCI matches, which keeps
                    // the earlier unrouted ReadProperty from being taken here.
                    var remote = Next(pq, p => p.npci?.dadr != null && p.messageAPDU is APDUconfirmedServiceRequestReadProperty);
                    Assert.Equal(6, remote.npci.dadr.networkNumber);
                    Assert.Equal(new BACnetMACAddressMSTP(5), remote.npci.dadr.mac);
                    // A routed packet must carry hop count 255 in its NPCI.
                    Assert.Equal((byte?)255, remote.npci.hopcount);
                    Assert.Equal(PROPERTY_ID.OBJECT_NAME, remote.messageAPDU.propertyID.value);
                }
            }
            finally { StandIn.Close(a, b); }
        }

        [Fact]
        public void TruncatedOrMalformedDatagramIsQueuedAsADecodingErrorAndNotAnswered()
        {
            using (var device = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                // The manager's direct connection names the UdpClient's port, so replies from the
                // manager reach device, as the final Receive shows.
                var m = StandIn.Manager(4340, StandIn.Connection(ConnectionDetails.ConnectionType.Direct, 0, ((IPEndPoint)device.Client.LocalEndPoint).Port));
                try
                {
                    var to = new IPEndPoint(IPAddress.Loopback, ((CommChannelBACnetIP)m.listOfBACnetChannels[0]).udpComms.localIPEP.Port);
                    // With a 1.5 s receive timeout, Receive throws SocketException when nothing
                    // arrives, which is how the test shows that the malformed datagrams got no
                    // answer.
                    device.Client.ReceiveTimeout = 1500;
                    using (var pq = new PacketQueue(m, "malformed"))
                    {
                        // Who-Is 4340..4340 without its high limit; NPCI version 2; a BVLC longer than the datagram
                        foreach (var datagram in new[] { Bvlc("0100 1008 0A10F4"), Bvlc("0200 1008"), Bvlc("0100 1008").Take(5).ToArray() })
                        {
                            // The third datagram is the 8-octet one cut to its first 5 octets, so
                            // its BVLC length of 8 exceeds what actually arrived.
                            device.Send(datagram, datagram.Length, to);
                            // x => true takes whatever packet comes next, since each malformed
                            // datagram must itself be queued, marked DecodingError and
                            // dontRespond.
                            var p = Next(pq, x => true);
                            Assert.Equal(BACnetInPacket.RESPONSE_STATUS.DecodingError, p.decodeStatus);
                            Assert.True(p.dontRespond);
                        }
                        IPEndPoint from = null;
                        Assert.Throws<SocketException>(() => device.Receive(ref from));

                        // The same Who-Is with its high limit present is decoded as Good and
                        // answered.
                        var whole = Bvlc("0100 1008 0A10F4 1A10F4");
                        device.Send(whole, whole.Length, to);
                        Assert.Equal(BACnetInPacket.RESPONSE_STATUS.Good, Next(pq, x => true).decodeStatus);
                        // Skips the four BVLC octets and two more, then compares the next two
                        // octets of the reply with those of an I-Am.
                        Assert.Equal(new byte[] { 0x10, 0x00 }, device.Receive(ref from).Skip(6).Take(2));      // I-Am
                    }
                }
                finally { StandIn.Close(m); }
            }
        }

        [Fact]
        public void ForwardedNpduOriginatorBecomesTheSource()
        {
            using (var bbmd = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                // The BBMD socket is the connection's peer, while a second free port stands for
                // the original sender, which never opens a socket.
                int bbmdPort = ((IPEndPoint)bbmd.Client.LocalEndPoint).Port;
                int originPort = StandIn.FreePort();
                var m = StandIn.Manager(4341, StandIn.Connection(ConnectionDetails.ConnectionType.Direct, 0, bbmdPort));
                try
                {
                    var to = new IPEndPoint(IPAddress.Loopback, ((CommChannelBACnetIP)m.listOfBACnetChannels[0]).udpComms.localIPEP.Port);
                    using (var pq = new PacketQueue(m, "forwarded", null, null, null, true))
                    {
                        // I-Am of device 4342 forwarded by the BBMD from 127.0.0.1:originPort
                        var datagram = Bvlc("0100 1000 C4020010F6 2205C4 9103 210F", BVLC_FUNCTION.FORWARDED_NPDU, "7F000001" + originPort.ToString("X4"));
                        // originPort is written as four hex digits after the address, so 47808
                        // becomes "BAC0".
                        bbmd.Send(datagram, datagram.Length, to);
                        var p = Next(pq, x => x.messageAPDU is APDUUnconfirmedServiceRequestIAm);
                        // The UDP source is still the BBMD, but the BACnet MAC address, and from
                        // it the device's route, come from the originator in the Forwarded-NPDU
                        // header.
                        Assert.Equal(bbmdPort, p.srcIPEP.Port);
                        Assert.Equal(new BACnetMACaddressIPEP(IPAddress.Loopback, originPort), p.directlyConnectedBACnetMACAddress);
                        var device = m.EstablishDevice((APDUUnconfirmedServiceRequestIAm)p.messageAPDU);
                        Assert.Equal(new BACnetMACaddressIPEP(IPAddress.Loopback, originPort), device.bacnetRoute.localMACaddress);
                    }
                }
                finally { StandIn.Close(m); }
            }
        }

        [Fact]
        public void QueueForOneDeviceWaitsOnlyForThatDevicesPackets()
        {
            using (var device = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            using (var other = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                int devicePort = ((IPEndPoint)device.Client.LocalEndPoint).Port;
                var m = StandIn.Manager(4344, StandIn.Connection(ConnectionDetails.ConnectionType.Direct, 0, devicePort));
                try
                {
                    var to = new IPEndPoint(IPAddress.Loopback, ((CommChannelBACnetIP)m.listOfBACnetChannels[0]).udpComms.localIPEP.Port);
                    // The route names device's port, so the queue built on it only looks at that
                    // device's packets.
                    var route = new BACnetRouteDirect(m.listOfBACnetChannels[0], new BACnetMACaddressIPEP(IPAddress.Loopback, devicePort));
                    using (var pq = new PacketQueue(m, "one device", route))
                    {
                        // I-Am of device 4346 from the other port, then of device 4345 from the device's
                        var otherIAm = Bvlc("0100 1000 C4020010FA 2205C4 9103 210F");
                        other.Send(otherIAm, otherIAm.Length, to);
                        var iam = Bvlc("0100 1000 C4020010F9 2205C4 9103 210F");
                        device.Send(iam, iam.Length, to);
                        // The other socket's I-Am arrives first, so WaitForExchange must pass over
                        // it and return device 4345.
                        var exchange = (ReqTypeIAm)pq.WaitForExchange(3000);
                        Assert.Equal(4345u, exchange.deviceObjectID.objectInstance);

                        // the first five seconds pass quietly, then the router announces itself
                        var announce = Bvlc("0180 01 0006");
                        // The Timer fires once after 6000 ms (its period is Infinite), past the
                        // quiet five seconds. WaitForResponseFromRouterStartup gets up to 9000 ms
                        // to see the announcement, and disposing the Timer in using ends it.
                        using (new Timer(_ => device.Send(announce, announce.Length, to), null, 6000, Timeout.Infinite))
                            Assert.True(pq.WaitForResponseFromRouterStartup(9000));

                        // I-Ams are no answer: a wait for one among them ends at its timeout
                        using (new Timer(_ => device.Send(iam, iam.Length, to), null, 0, 200))
                        {
                            // The Timer sends the I-Am at once and then every 200 ms, so matching
                            // packets keep arriving throughout the 1000 ms wait. The wait runs on
                            // a task bounded by Wait(5000), so a wait that never ends fails the
                            // assertion instead of hanging the test.
                            var wait = Task.Run(() => pq.WaitForResponse(route, true, 1000));
                            Assert.True(wait.Wait(5000));
                            Assert.IsType<RespTypeTimeout>(wait.Result);
                        }
                    }
                }
                finally { StandIn.Close(m); }
            }
        }

        // ---- the property classes

        /// <summary>
        /// A ReadProperty-ACK carrying the value, decoded by BACnetProperty.Factory from the start of
        /// the value; the closing tag must be next when it is done.
        /// </summary>
        static BACnetProperty FromAck(BACnetEnums.OBJECT_TYPE type, PROPERTY_ID pid, string valueHex, uint? index = null)
        {
            var ack = new BuildBuffer();
            ack.AddBytes(Hex("30010C"));        // complex ack, invoke ID 1, ReadProperty
            new BACnetDatatypeObjectIdentifier(type, 1).EncodeContextTag(ack, 0);
            ack.EncodeContextTag(1, pid);
            // The array index goes in as context tag 2 only when one is given, and the same index
            // is passed to Factory.
            if (index != null)
                ack.EncodeContextTag(2, index.Value);
            ack.EncodeContextOpeningTag(3);
            // start marks the first octet after opening tag 3, where the value begins.
            int start = ack.ptr;
            // Appends the closing tag after the value, so CheckConstructedContextClosingTag fails
            // if Factory read too few or too many octets.
            ack.AddBytes(Hex(valueHex + "3F"));
            // A new buffer over the whole ack with ptr moved to start, so Factory reads from the
            // value onward.
            var rx = new BuildBuffer(ack.buildbuf, 0, ack.ptr) { ptr = start };
            var property = BACnetProperty.Factory(type, pid, rx, index);
            Assert.True(rx.CheckConstructedContextClosingTag(3));
            return property;
        }

        [Theory]
        [InlineData(BACnetEnums.OBJECT_TYPE.ANALOG_INPUT, PROPERTY_ID.PRESENT_VALUE, "4441AC0000", typeof(BACnetDatatypeReal), "21.50")]
        [InlineData(BACnetEnums.OBJECT_TYPE.ANALOG_INPUT, PROPERTY_ID.UNITS, "913E", typeof(BACnetDatatypeEnumerated), "62")]
        [InlineData(BACnetEnums.OBJECT_TYPE.DEVICE, PROPERTY_ID.MAX_APDU_LENGTH_ACCEPTED, "2205C4", typeof(BACnetDatatypeUnsignedInt), "1476")]
        [InlineData(BACnetEnums.OBJECT_TYPE.DEVICE, PROPERTY_ID.OBJECT_NAME, "750600526F6F6D31", typeof(BACnetDatatypeCharacterString), "Room1")]
        [InlineData(BACnetEnums.OBJECT_TYPE.ANALOG_INPUT, PROPERTY_ID.STATUS_FLAGS, "820440", typeof(BACnetStatusFlags), "al FLT or oos")]
        [InlineData(BACnetEnums.OBJECT_TYPE.ANALOG_INPUT, PROPERTY_ID.OBJECT_IDENTIFIER, "C400000007", typeof(BACnetDatatypeObjectIdentifier), "AI:0000007")]
        [InlineData(BACnetEnums.OBJECT_TYPE.BINARY_OUTPUT, PROPERTY_ID.PRIORITY_ARRAY, "00000000000000 9101 0000000000000000", typeof(BACnetDatatypeArray),
            "NULL, NULL, NULL, NULL, NULL, NULL, NULL, Active, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL")]
        [InlineData(BACnetEnums.OBJECT_TYPE.TIME_VALUE, PROPERTY_ID.PRESENT_VALUE, "B40C1E0000", typeof(BACnetTime), "12.30.00.00")]
        public void ReadPropertyAckDecodesIntoTheRightPropertyAndValue(BACnetEnums.OBJECT_TYPE type, PROPERTY_ID pid, string valueHex, Type datatype, string value)
        {
            var property = FromAck(type, pid, valueHex);
            Assert.Equal(pid, property.propertyID);
            Assert.IsType(datatype, property.GetBACnetApplicationData());
            Assert.Equal(value, property.GetBACnetApplicationData().ToString());
        }

        [Fact]
        public void CharacterStringLongerThan253BytesDecodesWhole()
        {
            var text = new string('A', 300);
            // The 300 'A' characters are turned into hex and appended after the tag octets, so the
            // decoded string must hold all 300 and not a cut-off prefix.
            var property = FromAck(BACnetEnums.OBJECT_TYPE.DEVICE, PROPERTY_ID.DESCRIPTION, "75FE012D00" + BitConverter.ToString(System.Text.Encoding.ASCII.GetBytes(text)).Replace("-", ""));
            Assert.Equal(text, property.GetBACnetApplicationData().ToString());
        }

        static string EncodedHex(Action<BuildBuffer> encode)
        {
            var bbuf = new BuildBuffer();
            encode(bbuf);
            // BitConverter.ToString gives uppercase text such as "0A-1F". Dropping the dashes
            // gives "0A1F", the same form Hex reads once its spaces are removed, so expected and
            // encoded hex compare directly.
            return BitConverter.ToString(bbuf.buildbuf, 0, bbuf.ptr).Replace("-", "");
        }

        static BuildBuffer Buffer(string hex)
        {
            byte[] bytes = Hex(hex);
            // The buffer spans every parsed octet, for decoders that are handed the bytes directly
            // instead of a whole ack.
            return new BuildBuffer(bytes, 0, bytes.Length);
        }

        [Theory]
        [InlineData(BACnetEnums.OBJECT_TYPE.ACCUMULATOR, PROPERTY_ID.SCALE, "0C41A00000")]
        [InlineData(BACnetEnums.OBJECT_TYPE.ACCUMULATOR, PROPERTY_ID.SCALE, "19FD")]
        [InlineData(BACnetEnums.OBJECT_TYPE.DEVICE, PROPERTY_ID.ACTIVE_COV_SUBSCRIPTIONS, "0E0E1E21006506C0A8011ABAC01F0F19070F1E0C000000011955 1F 2901 3A0E10 4C3F000000")]
        public void ConstructedValueEncodesBackToTheBytesItDecodesFrom(BACnetEnums.OBJECT_TYPE type, PROPERTY_ID pid, string valueHex)
        {
            var property = FromAck(type, pid, valueHex);
            // Spaces in the InlineData only group octets for reading, so they are removed before
            // comparing.
            Assert.Equal(valueHex.Replace(" ", ""), EncodedHex(property.Encode));
        }

        [Fact]
        public void FaultStateParametersKeepEveryState()
        {
            var property = FromAck(BACnetEnums.OBJECT_TYPE.MULTI_STATE_VALUE, PROPERTY_ID.FAULT_PARAMETERS, "4E 0E 1901 1902 0F 4F");
            Assert.Equal("State: Tag:BINARY_VALUE, Value: 1, State: Tag:BINARY_VALUE, Value: 2", property.GetBACnetApplicationData().ToString());
        }

        [Fact]
        public void ValuesInsideServiceMessagesEncodeBackToTheBytesTheyDecodeFrom()
        {
            // a property value holding two reals; a change-list error; an action command writing AO:1
            string valueHex = "0955 2E 4441A00000 4442200000 2F";
            // Each of the three values is decoded from its hex and encoded again, and equal hex
            // shows that no octet is lost or added.
            var value = new BACnetPropertyValue(BACnetEnums.OBJECT_TYPE.ANALOG_VALUE, Buffer(valueHex));
            Assert.Equal(valueHex.Replace(" ", ""), EncodedHex(value.Encode));

            string errorHex = "0E 9102 9120 0F 1902";
            Assert.Equal(errorHex.Replace(" ", ""), EncodedHex(new ErrorChangeList(Buffer(errorHex)).Encode));

            string actionHex = "1C00400001 2955 4E 4441A00000 4F 5908 7900 8901";
            Assert.Equal(actionHex.Replace(" ", ""), EncodedHex(new BACnetDatatypeActionCommand(Buffer(actionHex)).EncodeConstructedData));
        }

        [Fact]
        public void PropertyOfNoKnownDatatypeKeepsEveryApplicationItemOfItsConstruction()
        {
            // a context 1 item of one octet is passed over; the boolean and the unsigned are kept
            var property = (BACnetPropertyTypeList)FromAck(BACnetEnums.OBJECT_TYPE.ANALOG_INPUT, (PROPERTY_ID)600, "0E 1905 11 2107 0F");
            // FromAck's closing-tag check also shows that the whole construction, the passed-over
            // item included, was consumed.
            Assert.Equal(new[] { "TRUE", "7" }, property.values.Select(v => v.ToString()));
        }

        [Fact]
        public void UnsignedValuesEncodeInTheFewestOctetsAndDecodeWithoutAnError()
        {
            Assert.Equal("1983", EncodedHex(b => b.EncodeContextTag(1, PROPERTY_ID.LOG_BUFFER)));
            // 200 fits in one octet, so each of these forms carries a single value octet after its
            // tag.
            Assert.Equal("91C8", EncodedHex(b => b.EncodeApplicationTagEnumerated(200)));
            Assert.Equal("19C8", EncodedHex(b => b.EncodeContextTagEnumerated(1, 200)));
            Assert.Equal("21C8", EncodedHex(b => b.EncodeApplicationTag(MessageTypeApp.APPLICATION_TAG.UNSIGNED_INT, 200)));
            Assert.Equal("28", EncodedHex(b => new BACnetDatatypeNull().EncodeContextTag(b, 2)));
            // Only the tag and length octets are compared, not the 300 zero octets that follow
            // them.
            Assert.StartsWith("65FE012C00", EncodedHex(b => b.EncodeApplicationTagOctetString(new byte[300])));

            // unsigned 0, signed 0 and signed 128
            var values = Buffer("2100 3100 320080");
            // Each DecodeApplicationDatatype call reads the next value from the same buffer, so
            // the three calls return the three values in order. metacomments staying null shows
            // that none of them recorded a decoding problem.
            Assert.Equal(new[] { "0", "0", "128" }, Enumerable.Range(0, 3).Select(i => values.DecodeApplicationDatatype().ToString()));
            Assert.Null(values.metacomments);
        }

        [Fact]
        public void TrendLogRecordsKeepBooleanUnsignedAndSignedValues()
        {
            string time = "0E A47A0C1205 B40C1E0000 0F";
            var log = FromAck(BACnetEnums.OBJECT_TYPE.TRENDLOG, PROPERTY_ID.LOG_BUFFER, time + "1E 1901 1F" + time + "1E 4907 1F" + time + "1E 59FE 1F");
            // Each log record's text ends with its value, so only the last space-separated word is
            // compared: TRUE, 7 and -2.
            Assert.Equal(new[] { "TRUE", "7", "-2" }, ((BACnetPropertyTypeList)log).values.Select(v => v.ToString().Split(' ').Last()));
        }

        [Fact]
        public void EmptyUtcOffsetIsDecodedWithItsError()
        {
            var property = FromAck(BACnetEnums.OBJECT_TYPE.DEVICE, PROPERTY_ID.UTC_OFFSET, "");
            Assert.IsType<BACnetPropertyUTCoffset>(property);
            // An empty value does not throw; the property is still created and carries its error
            // in metaCommentsProperty.
            Assert.NotNull(property.metaCommentsProperty);
        }

        [Fact]
        public void PriorityArrayIndexZeroIsTheSizeAndIndexNIsOneSlot()
        {
            // Index 0 asks for the array size, so size is 16 and no slot values are kept.
            var size = (BACnetPropertyPriorityArray)FromAck(BACnetEnums.OBJECT_TYPE.ANALOG_OUTPUT, PROPERTY_ID.PRIORITY_ARRAY, "2110", 0);
            Assert.Equal(16, size.size);
            Assert.Null(size.values);

            // Index 8 gives a list of exactly one slot, decoded as a binary present value for a
            // binary value object.
            var slot = (BACnetPropertyPriorityArray)FromAck(BACnetEnums.OBJECT_TYPE.BINARY_VALUE, PROPERTY_ID.PRIORITY_ARRAY, "9100", 8);
            Assert.Equal(8u, slot.arrayIndex);
            Assert.Equal("Inactive", slot.values.Single().ToString());
            Assert.IsType<BACnetDatatypeBinaryPV>(slot.values[0]);
        }

        [Theory]
        [InlineData(BACnetEnums.OBJECT_TYPE.DEVICE, PROPERTY_ID.OBJECT_NAME, "4441AC0000")]
        [InlineData(BACnetEnums.OBJECT_TYPE.ANALOG_INPUT, PROPERTY_ID.UNITS, "4441AC0000")]
        [InlineData(BACnetEnums.OBJECT_TYPE.ANALOG_INPUT, PROPERTY_ID.OBJECT_IDENTIFIER, "913E")]
        public void ValueOfTheWrongDatatypeIsAProtocolError(BACnetEnums.OBJECT_TYPE type, PROPERTY_ID pid, string valueHex)
        {
            // ThrowsAny also accepts any subclass of ProtocolException, so the test does not pin
            // which one the decoder raises.
            Assert.ThrowsAny<ProtocolException>(() => FromAck(type, pid, valueHex));
        }

        [Fact]
        public void EveryPropertyTheLocalDevicePublishesDecodesBackToItsValue()
        {
            var bm = new BACnetManager("codec", 4343);
            // Each property in the device object's list is encoded, decoded through FromAck as a
            // Device property with the same ID, and must come back with the same class and text.
            foreach (var published in bm.device.bacnetDeviceObject.propertyList.ToList())
            {
                var back = FromAck(BACnetEnums.OBJECT_TYPE.DEVICE, published.propertyID.Value, EncodedHex(published.Encode));
                Assert.Equal(published.GetType(), back.GetType());
                Assert.Equal(published.ToString(), back.ToString());
            }
        }

        // ---- the traffic analyser's records

        [Fact]
        public void CapturedBACnetIpDatagramBecomesARecordThatIsListedAndLogged()
        {
            // ReadProperty AI:1 Present_Value, invoke ID 15, expecting a reply
            byte[] datagram = Bvlc("0104 00050F0C 0C00000001 1955");
            // A pcap-file capture channel on loopback port 47808 is enough to decode into, and the
            // datagram is attributed to loopback port 47810.
            var capture = new CommChannelBACnetPcapFile(null, new IPEndPoint(IPAddress.Loopback, 47808));
            var record = new PacketRecordBACnet();
            record.bacnetPacket = new BACnetInPacket(capture, new CommChannelPacketUDP(null, new BuildBufferBase(datagram, 0), null, new myIPEndPoint("127.0.0.1:47810")));

            // FillField gives each analyser column's text, and BVLC, NPCI, invoke ID and the
            // packet summary all come from the one decoded datagram.
            Assert.Equal("Original Unicast", record.FillField(ColHdr.BVLC));
            Assert.Equal("DER", record.FillField(ColHdr.NPCI));
            Assert.Equal("15", record.FillField(ColHdr.InvokeID));
            Assert.Equal("Read Property / AI:0000001, PRESENT_VALUE", record.FillField(ColHdr.Packet));

            var list = new PacketListManager();
            // The log name holds the current UTC hour, so it is computed again after logging. If
            // the hour changed in between, a new file was started and is read from its beginning.
            Func<string> log = () => Path.Combine(Reports.applicationFileDirectory, PacketListManager.logfileDir, string.Format("BTA Packet Log - {0:yyyy.MM.dd.HH}.txt", DateTime.UtcNow));
            string file = log();
            // Takes the length before logging, so only text appended by RecordIncomingPacket is
            // searched.
            long before = File.Exists(file) ? new FileInfo(file).Length : 0;
            list.RecordIncomingPacket(record);
            Assert.Same(record, list.incomingPacketList.Single());
            // The same record object lands in both the stored list and the displayed list.
            Assert.Same(record, list.filteredDisplayList.Single());
            string written = File.ReadAllText(log()).Substring(file == log() ? (int)before : 0);
            Assert.Contains("BVLC: Orig. U'cast", written);
            Assert.Contains("[15] Read Property / AI:0000001, PRESENT_VALUE", written);
        }

        /// <summary>
        /// An MS/TP frame in the analyser's binary format: timestamp, remote agent, flags, port ID,
        /// then at offset 22 frame type, destination, source, length, a header byte and the NPDU.
        /// </summary>
        static BuildBufferBase MstpFrame(PacketRecordMSTP.MSTPtype type, byte flags, string npdu)
        {
            byte[] body = Hex(npdu);
            var bbuf = new BuildBufferBase();
            new Timestamp().Encode(bbuf);
            new myIPEndPoint("127.0.0.1:47812").Encode(bbuf);
            bbuf.AddByte(flags);
            bbuf.AddByte(3);                    // port ID
            // Jumps to offset 22, where the frame part of the format starts, past whatever the
            // timestamp and agent fields used.
            bbuf.ptr = 22;
            bbuf.AddByte((int)type);
            bbuf.AddByte(10);                   // destination
            bbuf.AddByte(20);                   // source
            // The body length takes two octets, followed by one header octet (0x55) before the
            // NPDU octets.
            bbuf.AddUInt16(body.Length);
            bbuf.AddByte(0x55);
            bbuf.AddBytes(body);
            // A new buffer over octets 0 to ptr, so the record reads exactly the octets written.
            return new BuildBufferBase(bbuf.buildbuf, 0, bbuf.ptr);
        }

        [Fact]
        public void MstpFrameDecodesIntoItsRecordAndOnlyTokenFramesAreKept()
        {
            // routed ReadProperty: DNET 6 DADR 5, SNET 7 SADR 9, hop count 255, invoke ID 15
            var record = new PacketRecordMSTP(MstpFrame(PacketRecordMSTP.MSTPtype.DER, 1, "012C 0006 01 05 0007 01 09 FF 00050F0C 0C00000001 1955"));
            // With flag octet 1 the direction column reads T, and port ID 3 and MAC addresses 20
            // and 10 come straight from the frame.
            Assert.Equal("T", record.FillField(ColHdr.TxRx));
            Assert.Equal("127.0.0.1", record.FillField(ColHdr.RemAgent));
            Assert.Equal("3", record.FillField(ColHdr.PortID));
            Assert.Equal("20", record.FillField(ColHdr.SourceMAC));
            Assert.Equal("10", record.FillField(ColHdr.DestMAC));
            Assert.Equal("15", record.FillField(ColHdr.InvokeID));
            // SADR and DADR come from the NPCI inside the frame: network 7 station 9, and network
            // 6 station 5.
            Assert.Equal("NN:7 :: MAC:9", record.FillField(ColHdr.SADR));
            Assert.Equal("NN:6 :: MAC:5", record.FillField(ColHdr.DADR));
            Assert.Equal("Read Property / AI:0000001, PRESENT_VALUE", record.FillField(ColHdr.Packet));

            var list = new PacketListManager();
            list.RecordIncomingPacket(record);
            // The data frame is decoded but not added to incomingPacketList; a token-pass frame is
            // added once showTokenPass is on.
            Assert.Empty(list.incomingPacketList);
            // showTokenPass is static and shared with other tests, so its value is saved here and
            // restored in finally even if an assertion fails.
            bool shown = PacketRecordMSTP.showTokenPass;
            try
            {
                PacketRecordMSTP.showTokenPass = true;
                var token = new PacketRecordMSTP(MstpFrame(PacketRecordMSTP.MSTPtype.TokenPass, 0, ""));
                list.RecordIncomingPacket(token);
                Assert.Same(token, list.incomingPacketList.Single());
            }
            finally { PacketRecordMSTP.showTokenPass = shown; }
        }

        [Fact]
        public void InternetCheckReachesThisMachine()
        {
            // The result depends on the machine running the tests, not on any socket this class
            // opens.
            Assert.True(Internet.IsConnected);
        }

        [Fact]
        public void PingToAnAddressWithNoRouteOrAnUnknownHostFails()
        {
            // The first address lies in a block reserved for documentation, so nothing answers it.
            // The .invalid top-level domain never resolves, and PingTTL reports that as -1.
            Assert.False(Internet.PingSucceeds("192.0.2.1", 400, 1));
            Assert.Equal(-1, Internet.PingTTL("no-such-host.invalid", 400, 1));
        }
    }
}
