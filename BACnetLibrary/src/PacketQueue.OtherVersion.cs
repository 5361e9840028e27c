/*
 * Holds incoming BACnet packets for one waiter and hands back the first one that passes the
 * caller's filters. On construction the queue registers itself with the BACnetManager, in the
 * promiscuous collection or on the private stack, and Dispose takes it back out; the finalizer
 * reports any queue that was never disposed. WaitForPacketRoute is the core. It dequeues until the
 * timeout, decodes BVLC for IP channels, applies route, MAC and expected-message filters, then
 * matches on service, invoke ID or the original request. The other Wait methods wrap it and turn
 * the packet, a timeout or a bad decode into request, exchange or response objects.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Threading;
using BaseLibrary;
using Reporters;
using static BACnetLibrary.staticsForBACnetLibrary;

namespace BACnetLibrary {
    public partial class PacketQueue : myQueue<BACnetInPacket>, IDisposable {
        /// <summary>
        /// An explicit filterRoute wins over filterDevice's route. With both null the queue has no
        /// route filter, and filterMac is kept separately.
        /// </summary>
        public PacketQueue(BACnetManager bacnetManager, string name, BACnetRoute filterRoute = null, BACnetNode filterDevice = null, BACnetMACaddress filterMac = null, bool fpromiscuous = false) : base(name) {
            myName = name;
            if(filterRoute != null) {
                this.filterRoute = filterRoute;
            }
            else {
                this.filterRoute = filterDevice?.bacnetRoute;
            }
            this.filterMac = filterMac;
            this.bacnetManager = bacnetManager;
            lpromiscuous = fpromiscuous;
            if(name == null) {
                Reports.MessagePanic("m2213");
            }
            if(lpromiscuous) {
                // Both registrations wait at most 1000 ms for the manager's lock. If the lock
                // isn't taken in that time, the queue is not registered anywhere and only a panic
                // report is made.
                if(System.Threading.Monitor.TryEnter(bacnetManager.promiscuousPacketReceiveQueues, 1000)) {
                    try {
                        bacnetManager.promiscuousPacketReceiveQueues.Add(this);
                        if(bacnetManager.promiscuousPacketReceiveQueues.Count > 7) {
                            string tempS = "";
                            foreach(PacketQueue q in bacnetManager.promiscuousPacketReceiveQueues) {
                                tempS += q + ", ";
                            }
                            Reports.MessageTodo("m1442 - Resolve packet queue instantiation issues - " + tempS);
                        }
                        if(bacnetManager.promiscuousPacketReceiveQueues.Count > 500) {
                            Reports.MessagePanic("m1443 - SOMEONE is not .Removing() their queues when finished with them");

                        }
                    }
                    catch(Exception) {
                        throw;
                    }
                    finally {
                        System.Threading.Monitor.Exit(bacnetManager.promiscuousPacketReceiveQueues);
                    }
                }
                else {
                    Reports.MessagePanic("m1444");
                }

            }
            else {

                if(System.Threading.Monitor.TryEnter(bacnetManager.privatePacketReceiveQueues, 1000)) {
                    try {
                        // Private queues go on a stack, and Dispose expects the most recently
                        // created queue to be on top.
                        bacnetManager.privatePacketReceiveQueues.Push(this);
                        if(bacnetManager.privatePacketReceiveQueues.Count > 7) {
                            string tempS = "";
                            foreach(PacketQueue q in bacnetManager.privatePacketReceiveQueues) {
                                string s = q.ToString();
                                tempS += s + ", ";
                            }
                            Reports.MessageTodo("m0885 - Resolve packet queue instantiation issues - " + tempS);
                        }
                        if(bacnetManager.privatePacketReceiveQueues.Count > 500) {
                            Reports.MessagePanic("m0283 - SOMEONE is not .Removing() their queues when finished with them");

                        }
                    }
                    catch {
                        throw;
                    }
                    finally {
                        System.Threading.Monitor.Exit(bacnetManager.privatePacketReceiveQueues);
                    }
                }
                else {
                    Reports.MessagePanic("m1233");
                }

            }
        }

        /// <summary>
        /// Runs only if Dispose never set disposedCorrectly, for example when neither lock was
        /// taken in Dispose.
        /// </summary>
        ~PacketQueue() {
            if(!disposedCorrectly) {
                ToString();
                Reports.MessagePanic("m1128 - Disposing PacketQueue: " + ToString());
            }
        }
        /// <summary>
        /// A private queue is first taken off the stack. Every queue, private ones included, is
        /// then also removed from the promiscuous collection, each step under its own one-second
        /// lock attempt.
        /// </summary>
        public void Dispose() {
            if(!lpromiscuous) {
                if(System.Threading.Monitor.TryEnter(bacnetManager.privatePacketReceiveQueues, 1000)) {
                    try {
                        if(this == bacnetManager.privatePacketReceiveQueues.Peek()) {
                            bacnetManager.privatePacketReceiveQueues.Pop();
                        }
                        else {
                            // Queues above this one are popped into save, this one is popped, and
                            // the saved ones are pushed back so their order is kept. Example, top
                            // to bottom A,B,C, disposing C: A and B move to save, C is popped,
                            // then B and A are pushed back, giving A,B. If this queue isn't on the
                            // stack, the loop empties it, nothing extra is popped, and it is
                            // restored unchanged.
                            Stack<PacketQueue> save = new Stack<PacketQueue>();
                            while(bacnetManager.privatePacketReceiveQueues.Count > 0) {
                                save.Push(bacnetManager.privatePacketReceiveQueues.Pop());
                                if(bacnetManager.privatePacketReceiveQueues.Count > 0 && bacnetManager.privatePacketReceiveQueues.Peek() == this) {
                                    break;
                                }
                            }
                            if(bacnetManager.privatePacketReceiveQueues.Count > 0) {
                                bacnetManager.privatePacketReceiveQueues.Pop();
                            }
                            while(save.Count > 0) {
                                bacnetManager.privatePacketReceiveQueues.Push(save.Pop());
                            }
                            Reports.MessageTodo("m1425 - Private packetQueue not on top of stack..", new DateTime(2016, 7, 23));
                        }
                    }
                    catch(Exception ex) {
                        Reports.MessagePanic("m1445 - why is this happening?", ex);
                    }
                    // Set only when the lock was taken, so a failed lock attempt leaves the
                    // finalizer's report armed.
                    disposedCorrectly = true;
                    System.Threading.Monitor.Exit(bacnetManager.privatePacketReceiveQueues);
                }
                else {
                    Reports.MessagePanic("m1446");
                }

            }
            if(System.Threading.Monitor.TryEnter(bacnetManager.promiscuousPacketReceiveQueues, 1000)) {
                try {
                    bacnetManager.promiscuousPacketReceiveQueues.Remove(this);
                }
                catch {
                    Reports.MessageTodo("m0328 - why is this happening?");
                }
                disposedCorrectly = true;
                System.Threading.Monitor.Exit(bacnetManager.promiscuousPacketReceiveQueues);
            }
            else {
                Reports.MessagePanic("m1130");
            }

        }
        /// <summary>
        /// When the original was a confirmed request, a Reject is refused and a ComplexAck is
        /// accepted at once. Any other reply falls to the checks on the incoming message's own
        /// type, and anything not refused there is accepted.
        /// </summary>
        private bool CheckResponseAgainstRequest(BACnetOutPacket origPkt, BACnetInPacket bpk) {
            if(origPkt.messageAPDU is APDUconfirmedServiceRequest) {
                if(bpk.messageAPDU is APDURejectPDU) {
                    return false;
                }
                if(bpk.messageAPDU is APDUConfirmedServiceComplexAck) {
                    return true;
                }
            }
            // An incoming confirmed request passes only if it is also a ComplexAck and its service
            // is not ReadProperty.
            if(bpk.messageAPDU is APDUconfirmedServiceRequest) {
                if(!(bpk.messageAPDU is APDUConfirmedServiceComplexAck)) {
                    return false;
                }
                if((bpk.messageAPDU as APDUConfirmedService).confirmedServiceChoice_local == APDUConfirmedService.CONFIRMED_SERVICE.READ_PROPERTY) {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Only turns filterNode into its route. A null node leaves the route filter to the queue's
        /// own.
        /// </summary>
        public BACnetInPacket WaitForPacket(uint timeout = 5000, bool timeoutTolerated = false, bool badDecodeTolerated = false, bool errorReturnsTolerated = true, BACnetOutPacket outPacket = null, int? invokeID = null, BACnetNode filterNode = null, APDUUnconfirmedService.UNCONFIRMED_SERVICE? expectedUnconfirmed2 = null, APDUConfirmedService.CONFIRMED_SERVICE? expectedConfirmed = null, BVLC_FUNCTION? expectedBVLCfunction = null, MessageTypeNet.NETWORK_MESSAGE_TYPE? expectedNetworkMessage = null) {
            return WaitForPacketRoute(timeout, timeoutTolerated, badDecodeTolerated, errorReturnsTolerated, outPacket, invokeID, filterNode?.bacnetRoute, expectedUnconfirmed2, expectedConfirmed, expectedBVLCfunction, expectedNetworkMessage);

        }
        public BACnetInPacket WaitForPacketRoute(uint timeout = 5000, bool timeoutTolerated = false, bool badDecodeTolerated = false, bool errorReturnsTolerated = true, BACnetOutPacket outPacket = null, int? invokeID = null, BACnetRoute filterRoute = null, APDUUnconfirmedService.UNCONFIRMED_SERVICE? expectedUnconfirmed2 = null, APDUConfirmedService.CONFIRMED_SERVICE? expectedConfirmed = null, BVLC_FUNCTION? expectedBVLCfunction = null, MessageTypeNet.NETWORK_MESSAGE_TYPE? expectedNetworkMessage = null) {
            filterRoute = filterRoute ?? this.filterRoute;     // without a route of its own, the wait keeps the queue's filter

            // One-shot: the trigger is cleared before breaking, so later waits run on without
            // stopping.
            if(breakPointTrigger.HasFlag(BreakType.WAITFORPACKET)) {
                breakPointTrigger = BreakType.NONE;
                Debugger.Break();
            }
            Stopwatch sw = Stopwatch.StartNew();
            // The remaining-delay value starts at the full timeout, is updated with the
            // milliseconds left after each dequeue attempt, and is set to 0 once a packet arrives
            // or time runs out.
            RemainingDelay_Set(timeout);
            while(sw.ElapsedMilliseconds < timeout) {
                BACnetInPacket bpk = null;
                // Calls BlockingDequeue(32) repeatedly so the stopwatch is rechecked between short
                // waits rather than blocking for the whole timeout.
                while(bpk == null && sw.ElapsedMilliseconds < timeout) {
                    try {
                        bpk = BlockingDequeue(32);
                    }
                    catch(ExceptionUserCancel) {
                        throw;
                    }
                    catch(ThreadAbortException) {
                        // The queue is disposed first, so it is deregistered from the manager
                        // before the abort goes on up.
                        Dispose();
                        throw;
                    }
                    RemainingDelay_Update(timeout - sw.ElapsedMilliseconds);
                }
                RemainingDelay_Update(0);
                // The inner loop ends only with a packet or with time used up, so null here always
                // means the wait timed out.
                if(bpk == null) {
                    if(!timeoutTolerated) {
                        throw new TimeoutException();
                    }
                    else {
                        return null;

                    }
                }
                try {

                    // On IP channels the BVLC header is decoded before any filter. A successful
                    // BVLC-Result is skipped and the wait goes on with the same stopwatch.
                    if(bpk.commChannelBACnet is CommChannelBACnetIP) {
                        bpk.DecodeBVLC();

                        if(bpk.bvlcInfo.function == BVLC_FUNCTION.BVLC_RESULT) {
                            BVLCinfoResult r = bpk.bvlcInfo as BVLCinfoResult;
                            if(r != null && (r.resultCode == RESULT_CODE.Successful_Completion)) {
                                continue;
                            }
                        }
                        // A BVLC-only message is returned when no invoke ID is expected. When one
                        // is expected, it is skipped because it can carry no APDU.
                        if(bpk.bvlcInfo.bvlcOnlyMessage) {
                            if(!invokeID.HasValue) {
                                return bpk;
                            }
                            continue;
                        }
                    }

                    // Only a direct route can match. Any other route kind makes every packet fail
                    // this filter, so the wait can only time out.
                    if(filterRoute != null) {
                        Reports.MessageTodo("m2278 - implement i-have from behind bbmd", ReleaseTarget.Future);
                        BACnetRouteDirect routeD = filterRoute as BACnetRouteDirect;
                        if(routeD == null || !bpk.isFromRoute(routeD)) {
                            continue;
                        }

                    }

                    // A second route check that also requires the sender's MAC address to equal
                    // the route's local MAC address.
                    if(filterRoute != null) {
                        Reports.MessageTodo("m2479 - Filter by Router, and not by MAC only", ReleaseTarget.Future);
                        BACnetRouteDirect routeD = filterRoute as BACnetRouteDirect;
                        if(routeD == null || !bpk.directlyConnectedBACnetMACAddress.Equals(routeD.localMACaddress)) {
                            continue;
                        }

                    }
                    if(filterMac != null) {
                        if(!bpk.directlyConnectedBACnetMACAddress.Equals(filterMac)) {
                            continue;
                        }
                    }
                    Reports.MessageTodo("m2480 - are we decoding or not?", ReleaseTarget.Future);
                    // With a network message expected, anything that isn't a network-layer
                    // message, or has a different function, is skipped.
                    if(expectedNetworkMessage != null) {
                        if(!(bpk.bacnetMessage is MessageTypeNet) || bpk.networkMessage.function != expectedNetworkMessage.Value) {
                            continue;
                        }
                    }

                    // A matching BVLC function returns the packet at once. A mismatch does not
                    // skip the packet; it goes on to the checks below.
                    if(expectedBVLCfunction != null) {
                        if(bpk.bvlcInfo.function == expectedBVLCfunction) {
                            return bpk;
                        }
                    }



                    // Undecoded packets are returned once past the filters above, so the caller
                    // must check decoded. The WaitForResponse overloads do.
                    if(bpk.decoded == false) {
                        return bpk;
                    }
                    // Only one of these branches applies, in this order: expected unconfirmed
                    // service, then expected confirmed service, then no invoke ID, then invoke-ID
                    // matching.
                    if(expectedUnconfirmed2 != null) {
                        if(bpk.messageAPDU != null) {
                            // With errorReturnsTolerated false, an Error or Reject APDU throws
                            // here. The catch below turns it into a null return when
                            // badDecodeTolerated is set; otherwise it is reported as a panic and
                            // rethrown.
                            if(!errorReturnsTolerated) {
                                if(bpk.messageAPDU.pduType == MessageTypeApp.PDU_TYPE.ERROR || bpk.messageAPDU.pduType == MessageTypeApp.PDU_TYPE.REJECT) {
                                    throw new Exception("tpde00726 - Unexpected: " + bpk.messageAPDU?.ToString());
                                }
                            }
                            if(bpk.messageAPDU.pduType == MessageTypeApp.PDU_TYPE.UNCONFIRMED_SERVICE_REQUEST) {
                                if(bpk.messageAPDU.unconfirmedServiceChoice == expectedUnconfirmed2) {
                                    return bpk;
                                }
                            }
                        }
                    }
                    else if(expectedConfirmed != null) {
                        if(bpk.messageAPDU != null) {
                            if(!errorReturnsTolerated) {
                                if(bpk.messageAPDU.pduType == MessageTypeApp.PDU_TYPE.ERROR || bpk.messageAPDU.pduType == MessageTypeApp.PDU_TYPE.REJECT) {
                                    throw new Exception("tpde01523 - Unexpected: " + bpk.messageAPDU?.ToString());
                                }
                            }
                            if(bpk.messageAPDU.pduType == MessageTypeApp.PDU_TYPE.CONFIRMED_SERVICE_REQUEST) {
                                if(bpk.messageAPDU.confirmedServiceChoice == expectedConfirmed) {
                                    return bpk;
                                }
                            }
                        }
                    }
                    else if(!invokeID.HasValue) {
                        if(outPacket != null) {
                            if(CheckResponseAgainstRequest(outPacket, bpk)) {
                                return bpk;
                            }
                        }
                        else {
                            return bpk;
                        }

                    }
                    else {
                        // Only confirmed-service APDUs with the same invoke ID qualify. With
                        // outPacket given, a Reject whose invoke ID equals outPacket's is accepted
                        // before the request/response check.
                        if(bpk.messageAPDU != null && bpk.messageAPDU is APDUConfirmedService) {
                            if((bpk.messageAPDU as APDUConfirmedService).invokeId == invokeID) {
                                if(outPacket != null) {
                                    if(bpk.messageAPDU is APDURejectPDU) {
                                        if((bpk.messageAPDU as APDURejectPDU).invokeId == outPacket.invokeID) {
                                            return bpk;
                                        }
                                    }

                                    if(CheckResponseAgainstRequest(outPacket, bpk)) {
                                        return bpk;
                                    }
                                }
                                else {
                                    return bpk;
                                }
                            }
                        }
                    }
                }
                catch(SilentProtocolException) {

                }
                catch(Exception e) {
                    // With bad decodes tolerated, any other failure is logged and null returned,
                    // so the caller can't tell it from a tolerated timeout.
                    if(badDecodeTolerated) {
                        Reports.MessageProtocol("m0284 - " + e.ToString());
                        return null;
                    }
                    if(!(e is ProtocolException)) {
                        Reports.MessagePanic("m0886", e);
                    }
                    throw;
                }
            }
            // Reached when time runs out right after a packet was filtered out. Null is returned
            // here whatever timeoutTolerated says.
            return null;
        }
        /// <summary>
        /// Waits in 5-second request waits until restartDelay ms pass or shutdown starts. The first
        /// non-timeout request decides: I-Am gives true, anything else false. Because a wait that
        /// has started runs its full 5 s, a restartDelay of 12000 can last about 15000 ms.
        /// </summary>
        public bool WaitForResponseFromRouterStartup(int restartDelay) {
            Stopwatch sw = Stopwatch.StartNew();
            while(sw.ElapsedMilliseconds < restartDelay && !staticsForBaseLib.shutDownInitiated) {
                ReqType req = WaitForRequest(5000, true);
                if(req is ReqTypeTimeout) {
                    continue;
                }
                if(!(req is ReqTypeIAm)) {
                    return false;
                }
                return true;

            }
            return false;
        }
        /// <summary>
        /// A single wait, not a loop. The packet is turned into an exchange object by the packet's
        /// own ExchangeAllocator, and bacnetErrorsOK is not passed on.
        /// </summary>
        public ExchangeType WaitForExchangeRoute(BACnetRoute filterRoute, uint timeout = 5000, bool timeoutsTolerated = false, bool badDecodeTolerated = false, bool bacnetErrorsOK = false,
                                            APDUUnconfirmedService.UNCONFIRMED_SERVICE? expectedUnconfirmed5 = null,
                                            MessageTypeNet.NETWORK_MESSAGE_TYPE? expectedNetworkMessageType = null
                                            ) {
            {
                BACnetInPacket bpk = null;
                try {
                    bpk = WaitForPacketRoute(timeout, timeoutsTolerated, badDecodeTolerated, expectedUnconfirmed2: expectedUnconfirmed5, filterRoute: filterRoute, expectedNetworkMessage: expectedNetworkMessageType);
                }
                catch(TimeoutException) {
                    if(timeoutsTolerated) {
                        Reports.MessageTodo("m1131");
                        return new ExchangeTypeTimeout();
                    }
                    throw;
                }
                catch(ThreadAbortException) {
                }
                catch(ExceptionUserCancel) {
                    throw;
                }
                catch(Exception e) {
                    Reports.MessagePanic("m1132", e);
                    throw;
                }
                if(bpk == null) {
                    if(timeoutsTolerated) {
                        return new ExchangeTypeTimeout();
                    }
                    throw new TimeoutException("m1133");
                }
                // A packet that didn't decode well becomes ExchangeTypeError when tolerated.
                // Otherwise the exception carries the text of the packet's first meta comment.
                if(bpk.decodeStatus != BACnetInPacket.RESPONSE_STATUS.Good) {
                    if(badDecodeTolerated) {
                        return new ExchangeTypeError();
                    }
                    throw new ProtocolException(bpk.metaComments.commentList[0].ToString(), ProtocolException.ExceptionType.FAILURE_OTHER);
                }
                // The message picks the exchange type; an I-Could-Be-Router network message, for
                // example, yields an ExchTypeNetworkMessageICouldBeRouter wrapping the in-packet.
                return bpk.ExchangeAllocator();
            }

        }
        public ExchangeType WaitForExchange(uint timeout = 5000, bool timeoutsTolerated = false, bool badDecodeTolerated = false, bool bacnetErrorsOK = false,
                                            APDUUnconfirmedService.UNCONFIRMED_SERVICE? expectedUnconfirmed5 = null,
                                            BACnetNode filterNode = null,
                                            MessageTypeNet.NETWORK_MESSAGE_TYPE? expectedNetworkMessageType = null
                                            ) {
            // Only turns filterNode into its route before the route-based wait.
            return WaitForExchangeRoute(filterNode?.bacnetRoute, timeout, timeoutsTolerated, badDecodeTolerated, bacnetErrorsOK, expectedUnconfirmed5, expectedNetworkMessageType);

        }
        /// <summary>
        /// Repeats packet waits until one becomes a request. Each WaitForPacket call is given the
        /// full timeout, not what is left, so a call can run past this loop's own deadline.
        /// </summary>
        public ReqType WaitForRequest(uint timeout = 5000, bool timeoutTolerated = false, bool badDecodeTolerated = false, bool bacnetErrorsOK = false, BACnetDevice filterDevice = null,
                                            APDUUnconfirmedService.UNCONFIRMED_SERVICE? expectedUnconfirmed5 = null,
                                            APDUConfirmedService.CONFIRMED_SERVICE? expectedConfirmed = null,
                                            MessageTypeNet.NETWORK_MESSAGE_TYPE? expectedNetworkMessageType = null
                                            ) {
            BACnetInPacket bpk = null;
            Stopwatch sw2 = Stopwatch.StartNew();
            while(sw2.ElapsedMilliseconds < timeout) {
                try {
                    bpk = WaitForPacket(timeout, timeoutTolerated, badDecodeTolerated, expectedUnconfirmed2: expectedUnconfirmed5, expectedConfirmed: expectedConfirmed, expectedNetworkMessage: expectedNetworkMessageType);
                }
                catch(TimeoutException) {
                    if(timeoutTolerated) {
                        Reports.MessageTodo("m1134");
                        return new ReqTypeTimeout();
                    }
                    throw;
                }
                catch(ThreadAbortException) {
                }
                catch(ExceptionUserCancel) {
                    throw;
                }
                catch(Exception e) {
                    Reports.MessagePanic("m1135", e);
                    throw;
                }
                if(bpk == null) {
                    if(timeoutTolerated) {
                        return new ReqTypeTimeout();
                    }
                    throw new TimeoutException("m1136");
                }
                // The device filter compares the sender's MAC address with the device route's
                // local MAC address; a device without a route rejects every packet.
                if(filterDevice != null) {
                    BACnetRouteDirect br = filterDevice.bacnetRoute;
                    if(br == null || !bpk.directlyConnectedBACnetMACAddress.Equals(br.localMACaddress)) {
                        continue;
                    }
                }
                // A null from RequestAllocator means the packet is not a request, so it is dropped
                // and the wait continues.
                ReqType rtype = bpk.RequestAllocator();
                if(rtype != null) {
                    return rtype;
                }

            }
            return new ReqTypeTimeout();
        }
        /// <summary>
        /// Repeats exchange waits with bad decodes not tolerated and BACnet errors allowed,
        /// returning the first exchange that is a response. It stops on an ExchangeTypeTimeout or
        /// once the timeout has elapsed.
        /// </summary>
        public RespType WaitForResponse(BACnetRoute filterRoute, bool timeoutsTolerated = false, uint timeout = 5000, bool errorsTolerated = false) {
            ExchangeType exc;
            Stopwatch sw = Stopwatch.StartNew();
            do {
                exc = WaitForExchangeRoute(filterRoute, timeout, timeoutsTolerated, false, true);
                if(exc is RespType) {
                    return exc as RespType;
                }
            } while(!(exc is ExchangeTypeTimeout) && sw.ElapsedMilliseconds < timeout);
            return new RespTypeTimeout();
        }
        public RespType WaitForResponse(BACnetOutPacket outPkt, uint timeout = 5000, int? invokeID = null, bool timeoutTolerated = false, bool badDecodeTolerated = false, bool bacnetErrorsOK = false) {
            BACnetInPacket bpk = null;
            Stopwatch sw2 = Stopwatch.StartNew();
            while(sw2.ElapsedMilliseconds < timeout) {
                try {
                    // Error and Reject returns are tolerated here, so they reach ResponseAllocator
                    // instead of throwing, and matching uses outPkt and invokeID.
                    bpk = WaitForPacket(timeout, timeoutTolerated, badDecodeTolerated, true, outPkt, invokeID);
                }
                catch(TimeoutException) {
                    if(timeoutTolerated) {
                        Reports.MessageTodo("m1702");
                        return new RespTypeTimeout();
                    }
                    throw;
                }
                catch(ThreadAbortException) {
                }
                catch(ExceptionUserCancel) {
                    throw;
                }
                catch(Exception e) {
                    Reports.MessagePanic("m1703", e);
                    throw;
                }
                if(bpk == null) {
                    if(timeoutTolerated) {
                        return new RespTypeTimeout();
                    }
                    throw new TimeoutException("m1704");
                }
                // An undecoded packet becomes RespTypeMalformed, labelled with its first meta
                // comment followed by ": ", or with m1950 when it has no meta comments.
                if(!bpk.decoded) {
                    if(bpk.metaComments != null) {
                        return new RespTypeMalformed(bpk.metaComments[0]?.ToString() + ": ", bpk.inbuf);
                    }
                    else {
                        return new RespTypeMalformed("m1950", bpk.inbuf);
                    }
                }
                RespType rtype = bpk.ResponseAllocator();
                if(rtype != null) {
                    return rtype;
                }
            }
            return new RespTypeTimeout();

        }
        public RespType WaitForResponse(uint timeout = 5000, bool timeoutTolerated = false, bool badDecodeTolerated = false, bool bacnetErrorsOK = false, int? invokeID = null,
                                        APDUUnconfirmedService.UNCONFIRMED_SERVICE? expectedUnconfirmed3 = null,
                                        MessageTypeNet.NETWORK_MESSAGE_TYPE? expectedNetworkMessageType = null,
                                        BVLC_FUNCTION? expectedBVLCfunction = null,
                                        BACnetNode filterBACnetNode = null) {
            BACnetInPacket bpk = null;
            Stopwatch sw2 = Stopwatch.StartNew();
            // Also stops once shutdown has started, returning RespTypeTimeout.
            while(!BaseLib.shutDownInitiated && sw2.ElapsedMilliseconds < timeout) {
                try {
                    bpk = WaitForPacket(timeout, timeoutTolerated, badDecodeTolerated, true, invokeID: invokeID, expectedUnconfirmed2: expectedUnconfirmed3, expectedNetworkMessage: expectedNetworkMessageType, expectedBVLCfunction: expectedBVLCfunction, filterNode: filterBACnetNode);
                }
                catch(TimeoutException) {
                    if(timeoutTolerated) {
                        Reports.MessageTodo("m0551");
                        return new RespTypeTimeout();
                    }
                    throw;
                }
                catch(ThreadAbortException) {
                    throw;
                }
                catch(ExceptionUserCancel) {
                    throw;
                }
                catch(Exception e) {
                    Reports.MessagePanic("m0054", e);
                    throw;
                }
                if(bpk == null) {
                    if(timeoutTolerated) {
                        return new RespTypeTimeout();
                    }
                    throw new TimeoutException("m0285");
                }
                // An incomplete decode throws instead of returning. The first meta comment and, if
                // present, the second are copied into the exception's cosmetic messages.
                if(bpk.decoded == false) {
                    ProtocolException pe = new ProtocolException("m1302 - Incomplete Decode", bpk.inbuf, ProtocolException.ExceptionType.FAILURE_OTHER);
                    if(bpk.metaComments != null) {
                        pe.cosmeticMessage1 = bpk.metaComments.commentList[0].ToString();
                        if(bpk.metaComments.commentList.Count > 1) {
                            pe.cosmeticMessage2 = bpk.metaComments.commentList[1].ToString();
                        }
                    }
                    throw pe;
                }
                // Only packets whose exchange type is a response are converted, and a null from
                // ResponseAllocator keeps the loop waiting.
                if(bpk.ExchangeAllocator() is RespType) {
                    RespType tempRsp2 = bpk.ResponseAllocator();
                    if(tempRsp2 != null) {
                        return tempRsp2;
                    }
                }
            }
            return new RespTypeTimeout();
        }
    }
}
