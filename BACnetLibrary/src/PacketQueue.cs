/*
 * Holds incoming BACnetInPacket objects for one consumer, and records itself with a BACnetManager
 * so received packets can be delivered to it. A promiscuous queue goes into the manager's
 * promiscuous collection; any other queue is pushed onto the manager's private stack. Dispose
 * takes it back out, and the finalizer reports a panic if that never happened. WaitForPacketRoute
 * is the core wait: it dequeues in 32 ms slices under one overall stopwatch and skips packets that
 * fail the route, MAC, network-message, BVLC or service filters. The exchange, request and
 * response waits all funnel into it and turn the packet it returns into an ExchangeType, ReqType
 * or RespType through the packet's allocators.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Reporters;
using BaseLibrary;

namespace BACnetLibrary
    {
    /// <summary>
    /// The base myQueue supplies BlockingDequeue, which every wait method uses. The BACnetManager
    /// collections hold a reference to this object until Dispose removes it, so each instance must
    /// be disposed when its owner is done with it.
    /// </summary>
    public class PacketQueue : myQueue<BACnetInPacket>, IDisposable
        {
        internal string myName; // just for diagnostics
        /// <summary>
        /// Only Dispose sets this, once it has obtained a manager lock. The finalizer tests it to
        /// detect queues that were dropped without Dispose.
        /// </summary>
        bool disposedCorrectly = false;
        /// <summary>
        /// Default route filter for WaitForPacketRoute, used whenever a call passes no route of its
        /// own. It stays null when neither a route nor a device was given to the constructor.
        /// </summary>
        BACnetRoute filterRoute;
        /// <summary>
        /// Set only in the constructor. When it is not null, WaitForPacketRoute skips every packet
        /// whose directly connected MAC address differs from it.
        /// </summary>
        BACnetMACaddress filterMac;
        BACnetManager bacnetManager;
        /// <summary>
        /// Chooses which manager collection this queue is registered in. Dispose reads it to decide
        /// whether the private stack must also be searched.
        /// </summary>
        bool lpromiscuous;

        //      -------------------------------------- Constructor - Destructor -----------------------------

        public PacketQueue(BACnetManager bacnetManager, string name, BACnetRoute filterRoute = null, BACnetNode filterDevice = null, BACnetMACaddress filterMac = null, bool fpromiscuous = false)
            : base(name)
            {
            myName = name;
            // An explicit route wins over the device. When both are null, the queue has no default
            // route filter.
            if (filterRoute != null) { this.filterRoute = filterRoute; }
            else { this.filterRoute = filterDevice?.bacnetRoute; }

            this.filterMac = filterMac;
            this.bacnetManager = bacnetManager;
            this.lpromiscuous = fpromiscuous;
            // A null name is only reported. The constructor goes on to register the queue anyway,
            // and the same null was already passed to the base constructor.
            if (name == null) { Reports.MessagePanic("m2213"); }

            if (lpromiscuous)
                {
                // The lock is also taken by Dispose and shared with other users of the manager's
                // collection. If it is not obtained within 1000 ms, the queue is not registered
                // and only m1444 is reported.
                if (Monitor.TryEnter(bacnetManager.promiscuousPacketReceiveQueues, 1000))
                    {
                    try
                        {
                        bacnetManager.promiscuousPacketReceiveQueues.Add(this);
                        if (bacnetManager.promiscuousPacketReceiveQueues.Count > 7)
                            {
                            string s = "";
                            foreach (PacketQueue pq in bacnetManager.promiscuousPacketReceiveQueues) { s += pq.ToString() + ", "; }
                            Reports.MessageTodo("m1442 - Resolve packet queue instantiation issues - " + s);
                            }
                        if (bacnetManager.promiscuousPacketReceiveQueues.Count > 500)
                            {
                            Reports.MessagePanic("m1443 - SOMEONE is not .Removing() their queues when finished with them");
                            }
                        }
                    catch (Exception)
                        {
                        // A plain rethrow keeps the original stack trace. The finally block
                        // releases the lock whether or not Add failed.
                        throw;
                        }
                    finally { Monitor.Exit(bacnetManager.promiscuousPacketReceiveQueues); }
                    }
                else
                    { Reports.MessagePanic("m1444"); }
                }
            else
                {
                if (Monitor.TryEnter(bacnetManager.privatePacketReceiveQueues, 1000))
                    {
                    try
                        {
                        // Private queues form a stack, so the newest queue is on top. Dispose
                        // expects to find this queue there and has a slower path when it does not.
                        bacnetManager.privatePacketReceiveQueues.Push(this);
                        if (bacnetManager.privatePacketReceiveQueues.Count > 7)
                            {
                            string s2 = "";
                            foreach (PacketQueue pq in bacnetManager.privatePacketReceiveQueues)
                                {
                                string ss = pq.ToString();
                                s2 += ss + ", ";
                                }
                            Reports.MessageTodo("m0885 - Resolve packet queue instantiation issues - " + s2);
                            }
                        if (bacnetManager.privatePacketReceiveQueues.Count > 500)
                            {
                            Reports.MessagePanic("m0283 - SOMEONE is not .Removing() their queues when finished with them");
                            }
                        }
                    catch
                        {
                        throw;
                        }
                    finally { Monitor.Exit(bacnetManager.privatePacketReceiveQueues); }
                    }
                else
                    { Reports.MessagePanic("m1233"); }
                }
            }

        /// <summary>
        /// Runs only if the garbage collector finalizes the object. Reaching the panic means
        /// Dispose never completed its lock-protected step for this queue.
        /// </summary>
        ~PacketQueue()
            {
            if (!disposedCorrectly)
                {
                string ex = this.ToString();
                Reports.MessagePanic("m1128 - Disposing PacketQueue: " + this.ToString());
                }
            }
        //      ----------------------------------------- Public functions ----------------------------
        public void Dispose()
            {
            // A private queue is first taken off the manager's private stack. After that, every
            // queue goes through the promiscuous removal below.
            if (!lpromiscuous)
                {
                if (Monitor.TryEnter(bacnetManager.privatePacketReceiveQueues, 1000))
                    {
                    try
                        {
                        // Fast path when this queue is the newest private queue. Peek on an empty
                        // stack throws InvalidOperationException, which lands in the m2655
                        // handler.
                        if (this == bacnetManager.privatePacketReceiveQueues.Peek())
                            {
                            bacnetManager.privatePacketReceiveQueues.Pop();
                            }
                        else
                            {
                            // Slow path: queues above this one are moved to a temporary stack,
                            // this one is popped, and the others are pushed back in reverse so
                            // their order is unchanged. Example: top-to-bottom A, B, this, C. A
                            // and B move to tempstack, the loop stops when this is on top, this is
                            // discarded, then B and A are pushed back, giving A, B, C.
                            Stack<PacketQueue> tempstack = new Stack<PacketQueue>();
                            while (bacnetManager.privatePacketReceiveQueues.Count > 0)
                                {
                                tempstack.Push(bacnetManager.privatePacketReceiveQueues.Pop());
                                if (bacnetManager.privatePacketReceiveQueues.Count > 0 && bacnetManager.privatePacketReceiveQueues.Peek() == this)
                                    { break; }
                                }
                            // If this queue was never found, the loop emptied the stack, Count is
                            // 0 and nothing is discarded. Every popped queue is then restored by
                            // the next line.
                            if (bacnetManager.privatePacketReceiveQueues.Count > 0)
                                { bacnetManager.privatePacketReceiveQueues.Pop(); }         // discard this one
                            while (tempstack.Count > 0) { bacnetManager.privatePacketReceiveQueues.Push(tempstack.Pop()); }
                            Reports.MessageTodo("m1425 - Private packetQueue not on top of stack..", new DateTime(2016, 7, 23));
                            }
                        }
                    catch (InvalidOperationException)
                        {
                        // this happen often on server - stack empty
                        Reports.MessageTodo("m2655", default(ReleaseTarget));
                        }
                    catch (Exception e)
                        {
                        Reports.MessagePanic("m1445 - why is this happening?", e);
                        }
                    // The flag is set even when one of the catches above ran. The lock is released
                    // on this path as well, after those handlers.
                    disposedCorrectly = true;
                    Monitor.Exit(bacnetManager.privatePacketReceiveQueues);
                    }
                else
                    { Reports.MessagePanic("m1446"); }
                }   // End of !Promiscuous

            // Runs for both kinds of queue, so a private queue also gets a removal attempt on the
            // promiscuous collection. If this lock is not obtained in 1000 ms, m1130 is reported
            // and the promiscuous step is skipped.
            if (Monitor.TryEnter(bacnetManager.promiscuousPacketReceiveQueues, 1000))
                {
                try
                    {
                    bacnetManager.promiscuousPacketReceiveQueues.Remove(this);
                    }
                catch
                    {
                    Reports.MessageTodo("m0328 - why is this happening?");
                    }
                // Marking here as well means a promiscuous queue counts as disposed once its
                // removal has been attempted under the lock.
                disposedCorrectly = true;
                Monitor.Exit(bacnetManager.promiscuousPacketReceiveQueues);
                }
            else
                { Reports.MessagePanic("m1130"); }
            }
        //      ----------------------------------------- Private functions ----------------------------

        /// <summary>
        /// Check Response Against Request - check to make sure that the received BACnetInPacket is a valid response for outPacket
        /// </summary>
        /// <param name="origPkt">Outgoing BACnetOutPacket</param>
        /// <param name="bpk">Incoming BACnetInPacket</param>
        /// <returns>true if valid, false if incompatible</returns>
        bool CheckResponseAgainstRequest(BACnetOutPacket origPkt, BACnetInPacket bpk)
            {
            // Only an outgoing confirmed request gets the Reject and ComplexAck checks. A Reject
            // answer fails at once, and a ComplexAck passes at once.
            if (origPkt.messageAPDU as APDUconfirmedServiceRequest != null)
                {
                if (bpk.messageAPDU as APDURejectPDU != null)// could be an APDU error
                    { return (false); }

                if ((bpk.messageAPDU as APDUConfirmedServiceComplexAck) != null)// could be an APDU error
                    {
                    return (true);
                    }
                }

            // An incoming confirmed request is judged here. It is refused unless it is also a
            // ComplexAck, or if its service choice is READ_PROPERTY.
            if (bpk.messageAPDU as APDUconfirmedServiceRequest != null)        // This shoudl be a caller request, not a response
                {
                if ((bpk.messageAPDU as APDUConfirmedServiceComplexAck) == null)     // This is neither a response or an error
                    {
                    return false;
                    }
                if (((bpk.messageAPDU as APDUConfirmedService).confirmedServiceChoice_local == APDUConfirmedService.CONFIRMED_SERVICE.READ_PROPERTY))     // we just sent a read request.  Do not accept another read request as a valid responst
                    { return (false); }
                }
            // Anything not decided above is accepted, including packets with no APDU.
            return (true);
            }
        /// <summary>
        /// wait for a packet - generic function - cannot mix with waitforexchange because the packet queue is first-in-first-out...  we might pull a request out of here
        /// This function should accept no call back, and fetch the next packet no matter what it is.  
        /// Used primarily for IAMrouterDiscover, SelectOption, CreateNewBBMD, SelectFirstBBMD
        /// </summary>
        public BACnetInPacket WaitForPacket(uint timeout = 5000, bool timeoutTolerated = false, bool badDecodeTolerated = false, bool errorReturnsTolerated = true,
            BACnetOutPacket outPacket = null, byte? invokeID = null, BACnetNode filterNode = null,
            APDUUnconfirmedService.UNCONFIRMED_SERVICE? expectedUnconfirmed2 = null, APDUConfirmedService.CONFIRMED_SERVICE? expectedConfirmed = null,
            BVLC_FUNCTION? expectedBVLCfunction = null, MessageTypeNet.NETWORK_MESSAGE_TYPE? expectedNetworkMessage = null)
            {
            // Only converts the node to its route; a null node gives a null route. The byte
            // invokeID widens to int? for WaitForPacketRoute.
            return (WaitForPacketRoute(timeout, timeoutTolerated, badDecodeTolerated, errorReturnsTolerated,
                outPacket, invokeID, filterNode?.bacnetRoute, expectedUnconfirmed2, expectedConfirmed,
                expectedBVLCfunction, expectedNetworkMessage));
            }


        public BACnetInPacket WaitForPacketRoute(uint timeout = 5000, bool timeoutTolerated = false, bool badDecodeTolerated = false, bool errorReturnsTolerated = true,
            BACnetOutPacket outPacket = null, int? invokeID = null, BACnetRoute filterRoute = null,
            APDUUnconfirmedService.UNCONFIRMED_SERVICE? expectedUnconfirmed2 = null, APDUConfirmedService.CONFIRMED_SERVICE? expectedConfirmed = null,
            BVLC_FUNCTION? expectedBVLCfunction = null, MessageTypeNet.NETWORK_MESSAGE_TYPE? expectedNetworkMessage = null)
            {
            // One stopwatch covers the whole call, skipped packets included, so timeout is a total
            // budget rather than a per-packet limit.
            var sw = Stopwatch.StartNew();
            filterRoute = filterRoute ?? this.filterRoute;     // without a route of its own, the wait keeps the queue's filter

            // The shared remaining-delay value starts at the full timeout and is refreshed after
            // each dequeue attempt. It is set to 0 once a packet arrives or time runs out.
            staticsForBACnetLibrary.RemainingDelay_Set(timeout);
            while (sw.ElapsedMilliseconds < timeout)
                {
                BACnetInPacket ipkt = null;
                while (ipkt == null && sw.ElapsedMilliseconds < timeout)
                    {
                    try
                        {
                        // Each attempt passes 32 to BlockingDequeue. The inner loop repeats while
                        // it yields null and budget remains; the three listed exception types
                        // propagate to the caller.
                        ipkt = BlockingDequeue(32);
                        }
                    catch (ExceptionUserCancel) { throw; }
                    catch (ExceptionStopOnError) { throw; } 
                    catch (ThreadAbortException) { throw; }
                    staticsForBACnetLibrary.RemainingDelay_Update((long)(timeout - sw.ElapsedMilliseconds));
                    }
                staticsForBACnetLibrary.RemainingDelay_Update((long)0);
                // A null packet here means the inner loop used up the budget. A TimeoutException
                // is thrown unless timeoutTolerated is set, in which case null is returned.
                if (ipkt == null)   // end of countdown - timed-out
                    {
                    if (!timeoutTolerated)
                        { throw new System.TimeoutException(); }
                    return (null);  // quiet return
                    }

                try
                    {   // manage expected packet types - not confirmed or Unconfirmed, but local to library
                    // BVLC decoding is done only for packets from a CommChannelBACnetIP channel. A
                    // BVLC result with SUCCESSFUL_COMPLETION is skipped and never reaches the
                    // caller.
                    if (ipkt.commChannelBACnet is CommChannelBACnetIP)    // only valid for BACnetIP
                        {
                        ipkt.DecodeBVLC();
                        if (ipkt.bvlcInfo.function == BVLC_FUNCTION.RESULT)
                            {
                            if ((ipkt.bvlcInfo as BVLCinfoResult)?.resultCode == BVLC_RESULT.SUCCESSFUL_COMPLETION)
                                {
                                continue;        // ignore success
                                }
                            }
                        // BVLC-only messages are returned only to callers that gave no invokeID.
                        // Callers waiting on an invokeID never see them.
                        if (ipkt.bvlcInfo.bvlcOnlyMessage)
                            {       // if this is not an ACK, and not a regular MSG, then return it - nothing more to do
                            if (invokeID == null) { return (ipkt); }
                            continue;
                            }
                        }

                    if (BaseLib.breakPointTrigger.HasFlag(BreakType.FinishOperation8))
                        {
                        }

                    // A route filter only lets packets through when it is a BACnetRouteDirect. Any
                    // other route type causes every packet to be skipped until the budget runs
                    // out.
                    if (filterRoute != null)
                        {
                        Reports.MessageTodo("m2278 - implement i-have from behind bbmd", ReleaseTarget.releaseBuild);

                        BACnetRouteDirect bdr = filterRoute as BACnetRouteDirect;
                        if (bdr == null || !ipkt.isFromRoute(bdr))     // if filtering by a device, and this one doesn't match, skip it
                            {
                            Reports.MessageTodo("m2527 - handle obsolete router", ReleaseTarget.releaseBuild);
                            continue;
                            }
                        }

                    // Same route filter, now also checking the directly connected MAC against the
                    // route's localMACaddress. A packet must pass both this and the isFromRoute
                    // test above.
                    if (filterRoute != null)
                        {
                        Reports.MessageTodo("m2479 - Filter by Router, and not by MAC only", ReleaseTarget.releaseBuild);
                        BACnetRouteDirect bdr = filterRoute as BACnetRouteDirect;
                        if (bdr == null || !ipkt.directlyConnectedBACnetMACAddress.Equals(bdr.localMACaddress))
                            {
                            continue;        // if filtering by a device, and this one doesn't match, skip it
                            }
                        }

                    // filter by filterMAC
                    if (filterMac != null)
                        {
                        // The queue's own MAC filter applies in addition to any route filter.
                        if (!(ipkt.directlyConnectedBACnetMACAddress.Equals(filterMac)))
                            {
                            continue;        // if filtering by a device, and this one doesn't match, skip it
                            }
                        }

                    // When a network message type is expected, non-network packets are skipped,
                    // and network packets must carry exactly that function.
                    if (expectedNetworkMessage != null)
                        {
                        if (ipkt.bacnetMessage is MessageTypeNet)
                            {
                            if (ipkt.networkMessage.function != expectedNetworkMessage.Value)
                                {
                                continue;        // if filtering by a device, and this one doesn't match, skip it
                                }
                            }
                        else
                            {
                            continue;
                            }
                        }


                    // A BVLC expectation decides the packet on its own. It returns only on a
                    // matching function and skips everything else, before the decoded check, so an
                    // undecoded packet can still be returned here.
                    if (expectedBVLCfunction != null)
                        {
                        if (ipkt.bvlcInfo.function == expectedBVLCfunction)
                            return (ipkt);
                        continue;   // request does not match
                        }

                    // Undecoded packets go back to the caller before any APDU matching. The
                    // callers test decoded or decodeStatus themselves.
                    if (!ipkt.decoded)
                        { return (ipkt); }  // if the packet could not be decoded, return it here instead of at the end of the loop.

                    // The first expectation that is set picks the branch: unconfirmed service,
                    // then confirmed service, then no invokeID, then invokeID match. A packet that
                    // matches none of these leaves the try and the loop waits for the next packet.
                    if (expectedUnconfirmed2 != null)
                        {
                        if (ipkt.messageAPDU != null)
                            {
                            // With errorReturnsTolerated false, an ERROR or REJECT PDU throws. The
                            // catch below turns that into a null return when badDecodeTolerated is
                            // true.
                            if (!errorReturnsTolerated &&
                                    (ipkt.messageAPDU.pduType == MessageTypeApp.PDU_TYPE.ERROR ||
                                    ipkt.messageAPDU.pduType == MessageTypeApp.PDU_TYPE.REJECT))
                                { throw (new Exception("tpde00726 - Unexpected: " + ipkt.messageAPDU)); }

                            if (ipkt.messageAPDU.pduType == MessageTypeApp.PDU_TYPE.UNCONFIRMED_SERVICE_REQUEST
                                && ipkt.messageAPDU.unconfirmedServiceChoice == expectedUnconfirmed2)
                                return (ipkt);          // found it
                            }
                        }
                    else if (expectedConfirmed != null) // for ConfirmedService responses only
                        {
                        if (ipkt.messageAPDU != null)
                            {
                            if (!errorReturnsTolerated &&
                                    (ipkt.messageAPDU.pduType == MessageTypeApp.PDU_TYPE.ERROR ||
                                    ipkt.messageAPDU.pduType == MessageTypeApp.PDU_TYPE.REJECT))
                                { throw (new Exception("tpde01523 - Unexpected: " + ipkt.messageAPDU)); }
                            // Matches pduType CONFIRMED_SERVICE_REQUEST together with the expected
                            // service choice.
                            if (ipkt.messageAPDU.pduType == MessageTypeApp.PDU_TYPE.CONFIRMED_SERVICE_REQUEST
                                && ipkt.messageAPDU.confirmedServiceChoice == expectedConfirmed)
                                return (ipkt);          // found it
                            }
                        }
                    else if (invokeID == null)     // single caller, no invoke Id validation
                        {
                        // Without an invokeID, an outPacket makes CheckResponseAgainstRequest the
                        // gate. Without an outPacket, the first packet that reaches this point is
                        // returned.
                        if (outPacket != null)
                            {                       // validate against the outPacket type
                            if (CheckResponseAgainstRequest(outPacket, ipkt))
                                { return (ipkt); }
                            }
                        else
                            return (ipkt); // who cares about invokeID                            
                        }
                    else if (ipkt.messageAPDU != null && ipkt.messageAPDU as APDUConfirmedService != null
                        && (ipkt.messageAPDU as APDUConfirmedService).invokeID == invokeID
                        )
                        {
                        // This branch is reached only when the APDU is an APDUConfirmedService
                        // whose invokeID equals the one given. A Reject carrying the outPacket's
                        // invokeID is accepted before the general check.
                        if (outPacket != null)
                            {
                            if (ipkt.messageAPDU as APDURejectPDU != null)
                                {
                                if ((ipkt.messageAPDU as APDURejectPDU).invokeID == outPacket.invokeID)
                                    { return (ipkt); }  //found it
                                }

                            if (CheckResponseAgainstRequest(outPacket, ipkt))
                                { return (ipkt); }
                            string ab = "mxxxx - who gets here? - ";

                            Reports.MessageTodo(ab + ipkt); // ignore, but why?
                            // A packet with a matching invokeID that fails
                            // CheckResponseAgainstRequest is reported and skipped, and waiting
                            // continues.
                            continue; // bad packet - not matching outPacket
                            }
                        else
                            { return (ipkt); } // who cares about validation                            
                        }
                    }
                catch (SilentProtocolException) { }
                catch (Exception e)
                    {
                    // With badDecodeTolerated, any exception not already caught ends the wait with
                    // null, including the tpde errors thrown above. Example: an ERROR PDU with
                    // errorReturnsTolerated false and badDecodeTolerated true gives m0284 and a
                    // null return.
                    if (badDecodeTolerated)
                        {
                        Reports.MessageProtocol("m0284 - " + e.ToString());
                        return (null);  // quiet return
                        }
                    // Only non-ProtocolException failures are reported as panics. Both kinds are
                    // rethrown with their original stack.
                    if (!(e is ProtocolException))
                        {
                        Reports.MessagePanic("m0886", e);      // keep as panic
                        throw;
                        }
                    throw;
                    }
                }
            // The outer loop runs out of time only when the last packet it handled was skipped.
            // Null is then returned without a throw, whatever timeoutTolerated says.
            return (null);      // timeout failure, return null
            }

        //      --------------------------------------- Exchanges
        public bool WaitForResponseFromRouterStartup(int restartDelay)
            {
            // Polls with tolerated 5000 ms exchange waits until restartDelay ms pass or shutdown
            // begins. Timeouts and I-Am are skipped, I-Am-Router gives true, and any other
            // exchange gives false at once. One wait can run past restartDelay by up to 5000 ms.
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < restartDelay && !staticsForBaseLib.shutDownInitiated)
                {
                var exch = WaitForExchange(5000, true);
                if (exch is ExchangeTypeTimeout) continue;
                if (exch is ExchTypeNetworkMessageIAmRouter) return (true);
                if (exch is ReqTypeIAm) continue;
                return (false);
                }
            return false;
            }


        /// <summary>
        /// WaitForExchange is used to parse all incoming packets, and instantiate a 
        /// ExchangeObject that can be parsed by DataNotification.
        /// </summary>
        /// <param name="filterRoute"></param>
        /// <param name="timeout">Timeout to wait for a response in milliseconds</param>
        /// <param name="timeoutsTolerated"></param>
        /// <param name="badDecodeTolerated"></param>
        /// <param name="bacnetErrorsOK"></param>
        /// <param name="expectedUnconfirmed5"></param>
        /// <param name="expectedNetworkMessageType"></param>
        /// <returns>Type safe response from a BACnetnode</returns>
       
        public ExchangeType WaitForExchangeRoute(BACnetRoute filterRoute, uint timeout = 5000, bool timeoutsTolerated = false, bool badDecodeTolerated = false, bool bacnetErrorsOK = false,
            APDUUnconfirmedService.UNCONFIRMED_SERVICE? expectedUnconfirmed5 = null, MessageTypeNet.NETWORK_MESSAGE_TYPE? expectedNetworkMessageType = null)
            {
            BACnetInPacket bpk = null;
            try
                {
                // Error PDUs are always tolerated here, and no outPacket or invokeID is given. The
                // bacnetErrorsOK argument is not passed on.
                bpk = WaitForPacketRoute(timeout, timeoutsTolerated, badDecodeTolerated, true, null, null, filterRoute, expectedUnconfirmed5, null, null, expectedNetworkMessageType);
                }
            catch (System.TimeoutException e)   // from timeout
                {
                // With timeoutsTolerated, a timeout becomes an ExchangeTypeTimeout object instead
                // of an exception.
                if (timeoutsTolerated)
                    {
                    Reports.MessageTodo("m1131");          // this happens regularly on i-am-router waits
                    return (new ExchangeTypeTimeout());
                    }
                throw;
                }
            catch (ThreadAbortException) { } // throws exceptions, ignore
            catch (ExceptionUserCancel) { throw; }
            catch (Exception e)
                {
                Reports.MessagePanic("m1132", e);      // keep as panic
                throw;
                }
            // Null comes from a tolerated timeout, from a swallowed bad decode, or from the budget
            // running out after a skipped packet.
            if (bpk == null)
                {
                if (timeoutsTolerated)
                    { return (new ExchangeTypeTimeout()); }
                throw new TimeoutException("m1133");
                }
            // A decode status other than Good becomes an ExchangeTypeError when tolerated.
            // Otherwise a ProtocolException is thrown carrying the first meta comment.
            if (bpk.decodeStatus != BACnetInPacket.RESPONSE_STATUS.Good)
                {
                if (badDecodeTolerated) return (new ExchangeTypeError());
                throw (new ProtocolException(bpk.metaComments.commentList[0].ToString(), ProtocolException.ExceptionType.BadMessage_cantDecode));
                }
            // The packet's own allocator chooses the concrete ExchangeType subclass.
            return (bpk.ExchangeAllocator());
            }

        public ExchangeType WaitForExchange(uint timeout = 5000, bool timeoutsTolerated = false, bool badDecodeTolerated = false, bool bacnetErrorsOK = false,
            APDUUnconfirmedService.UNCONFIRMED_SERVICE? expectedUnconfirmed5 = null, BACnetNode filterNode = null, MessageTypeNet.NETWORK_MESSAGE_TYPE? expectedNetworkMessageType = null)
            {
            // Converts the node to its route and forwards to WaitForExchangeRoute. Note the
            // different parameter order between the two methods.
            return WaitForExchangeRoute(filterNode?.bacnetRoute, timeout, timeoutsTolerated, badDecodeTolerated, bacnetErrorsOK, expectedUnconfirmed5, expectedNetworkMessageType);
            }
        /// <summary>
        /// WaitForRequest is used to parse a response, and instantiate a ReqType object that can be
        /// parsed by a higher-level like WaitForCOVSubscription();
        /// use for:   WaitForCOVSubscription, BACnetClient.WaitForWriteProperty() and ReadPropertyA() [they exchange the remote request for the response and acknowledge]
        /// </summary>
        /// <param name="timeout"></param>
        /// <param name="timeoutTolerated"></param>
        /// <param name="badDecodeTolerated"></param>
        /// <param name="bacnetErrorsOK"></param>
        /// <param name="filterDevice"></param>
        /// <param name="expectedUnconfirmed5"></param>
        /// <param name="expectedConfirmed"></param>
        /// <param name="expectedNetworkMessageType"></param>
        /// <returns></returns>
        public ReqType WaitForRequest(uint timeout = 5000, bool timeoutTolerated = false, bool badDecodeTolerated = false, bool bacnetErrorsOK = false, BACnetDevice filterDevice = null,
                APDUUnconfirmedService.UNCONFIRMED_SERVICE? expectedUnconfirmed5 = null, APDUConfirmedService.CONFIRMED_SERVICE? expectedConfirmed = null,
                MessageTypeNet.NETWORK_MESSAGE_TYPE? expectedNetworkMessageType = null)
            {
            BACnetInPacket bpk = null;
            // Each inner WaitForPacket gets the full timeout again, so the total can exceed it.
            // Example: timeout 5000, a packet at 4000 ms is skipped by the device filter, the loop
            // re-enters, and the next wait may last up to 5000 more, about 9000 ms in all.
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < timeout)
                {
                try
                    {
                    // No route filter is passed, so only this queue's own default route and MAC
                    // filters apply inside the wait. The device filter is applied afterwards.
                    bpk = WaitForPacket(timeout, timeoutTolerated, badDecodeTolerated, true, null, null, null, expectedUnconfirmed5, expectedConfirmed, null, expectedNetworkMessageType);
                    }
                catch (System.TimeoutException)   // from timeout
                    {
                    if (timeoutTolerated)
                        {
                        Reports.MessageTodo("m1134");          // this happens regularly on i-am-router waits
                        return (new ReqTypeTimeout());
                        }
                    throw;
                    }
                catch (ThreadAbortException) { } // throws exceptions, ignore
                catch (ExceptionUserCancel) { throw; }
                catch (Exception e)
                    {
                    Reports.MessagePanic("m1135", e);      // keep as panic
                    throw;
                    }
                if (bpk == null)
                    {
                    if (timeoutTolerated)
                        {
                        return (new ReqTypeTimeout());
                        }
                    throw new TimeoutException("m1136");
                    }

                // Device filtering compares the directly connected MAC with the device route's
                // localMACaddress. A device without a route has every packet skipped.
                if (filterDevice != null)
                    {
                    BACnetRouteDirect bdr = filterDevice.bacnetRoute;
                    if (bdr == null || !bpk.directlyConnectedBACnetMACAddress.Equals(bdr.localMACaddress))
                        {
                        continue;        // if filtering by a device, and this one doesn't match, skip it
                        }
                    }

                // A null from RequestAllocator means the packet is not a request this method
                // returns, so waiting continues with the next packet.
                ReqType exch = bpk.RequestAllocator();
                if (exch != null) return (exch);
                }
            return new ReqTypeTimeout();
            }

        /// <summary>
        /// WaitForResponse is used to parse a response, and instantiate a RespType object that can be
        /// parsed by a higher-level like ReadPropertyMultiple();
        /// </summary>
        /// <param name="filterRoute"></param>
        /// <param name="timeoutsTolerated"></param>
        /// <param name="timeout"></param>
        /// <param name="errorsTolerated"></param>
        /// <returns></returns>
        public RespType WaitForResponse(BACnetRoute filterRoute, bool timeoutsTolerated = false, uint timeout = 5000, bool errorsTolerated = false)
            {
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < timeout)
                {

                ExchangeType a;
                // Bad decodes are not tolerated here. Any exchange that is neither a RespType nor
                // a timeout is dropped, and the loop tries again while time remains.
                a = WaitForExchangeRoute(filterRoute, timeout, timeoutsTolerated, false, true, null, null);
                if (a is RespType) return (a as RespType);
                // A timeout exchange can come back only when timeoutsTolerated is set; otherwise
                // the timeout throws from WaitForExchangeRoute.
                if (a is ExchangeTypeTimeout) return (new RespTypeTimeout());

                }
            return (new RespTypeTimeout());
            }

        /// <summary>
        /// WaitForResponse is used to parse a response, and instantiate a RespType object that can be
        /// parsed by a higher-level like ReadPropertyMultiple();
        /// </summary>
        /// <param name="outPkt"></param>
        /// <param name="timeout"></param>
        /// <param name="invokeID"></param>
        /// <param name="timeoutTolerated"></param>
        /// <param name="badDecodeTolerated"></param>
        /// <param name="bacnetErrorsOK"></param>
        /// <returns></returns>
        public RespType WaitForResponse(BACnetOutPacket outPkt, uint timeout = 5000, byte? invokeID = null, bool timeoutTolerated = false, bool badDecodeTolerated = false, bool bacnetErrorsOK = false)
            {
            BACnetInPacket bpk = null;
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < timeout)
                {
                try
                    {
                    // Passing outPkt and invokeID makes WaitForPacketRoute filter by invokeID and
                    // validate with CheckResponseAgainstRequest.
                    bpk = WaitForPacket(timeout, timeoutTolerated, badDecodeTolerated, true, outPkt, invokeID, null, null, null, null, null);
                    }
                catch (System.TimeoutException)   // from timeout
                    {
                    if (timeoutTolerated)
                        {
                        Reports.MessageTodo("m1702");          // this happens regularly on i-am-router waits
                        return (new RespTypeTimeout());
                        }
                    throw;
                    }
                catch (ThreadAbortException) { } // throws exceptions, ignore
                catch (ExceptionUserCancel) { throw; }
                catch (Exception e)
                    {
                    Reports.MessagePanic("m1703", e);      // keep as panic
                    throw;
                    }
                if (bpk == null)
                    {
                    if (timeoutTolerated)
                        return (new RespTypeTimeout());
                    throw new TimeoutException("m1704");
                    }
                // An undecoded packet is returned as RespTypeMalformed rather than thrown. The
                // message is built from the first meta comment followed by ": ", and the raw inbuf
                // is kept.
                if (!bpk.decoded)
                    {
                    if (bpk.metaComments != null)
                        return (new RespTypeMalformed(((object)bpk.metaComments[0])?.ToString() + ": ", bpk.inbuf));
                    else
                        return (new RespTypeMalformed("m1950", bpk.inbuf));
                    }
                // A null from ResponseAllocator means the packet is not a response, so the loop
                // keeps waiting.
                RespType exch = bpk.ResponseAllocator();
                if (exch != null) return (exch);
                }
            return (new RespTypeTimeout());
            }

        public RespType WaitForResponse(uint timeout = 5000, bool timeoutTolerated = false, bool badDecodeTolerated = false, bool bacnetErrorsOK = false, byte? invokeID = null,
            APDUUnconfirmedService.UNCONFIRMED_SERVICE? expectedUnconfirmed3 = null, MessageTypeNet.NETWORK_MESSAGE_TYPE? expectedNetworkMessageType = null, BVLC_FUNCTION? expectedBVLCfunction = null, BACnetNode filterBACnetNode = null)
            {
            BACnetInPacket bpk = null;
            var sw = Stopwatch.StartNew();
            // This overload also stops early when a shutdown begins, returning RespTypeTimeout.
            while (!BaseLib.shutDownInitiated && sw.ElapsedMilliseconds < timeout)
                {
                ExchangeType exch;
                try
                    {
                    bpk = WaitForPacket(timeout, timeoutTolerated, badDecodeTolerated, true, null, invokeID, filterBACnetNode, expectedUnconfirmed3, null, expectedBVLCfunction, expectedNetworkMessageType);
                    }
                catch (System.TimeoutException)   // from timeout
                    {
                    if (timeoutTolerated)
                        {
                        Reports.MessageTodo("m0551");          // this happens regularly on i-am-router waits
                        return (new RespTypeTimeout());
                        }
                    throw;
                    }
                catch (ThreadAbortException) { throw; }
                catch (ExceptionUserCancel) { throw; }
                catch (Exception e)
                    {
                    Reports.MessagePanic("m0054", e);      // keep as panic
                    throw;
                    }
                if (bpk == null)
                    {
                    if (timeoutTolerated)
                        { return (new RespTypeTimeout()); }
                    throw new TimeoutException("m0285");
                    }
                // Unlike the outPkt overload, an undecoded packet throws here. The
                // ProtocolException carries up to the first two meta comments as cosmetic
                // messages.
                if (!bpk.decoded)
                    {
                    ProtocolException pe = new ProtocolException("m1302 - Incomplete Decode", bpk.inbuf, ProtocolException.ExceptionType.BadMessage_cantDecode);
                    if (bpk.metaComments != null)
                        {
                        pe.cosmeticMessage1 = bpk.metaComments.commentList[0].ToString();
                        if (bpk.metaComments.commentList.Count > 1)
                            { pe.cosmeticMessage2 = bpk.metaComments.commentList[1].ToString(); }
                        }
                    throw pe;
                    }
                // ExchangeAllocator serves only as a type test. The RespType actually returned is
                // built separately by ResponseAllocator.
                exch = bpk.ExchangeAllocator();
                if (exch is RespType)
                    {
                    RespType rpb = bpk.ResponseAllocator();
                    if (rpb != null) return (rpb);
                    }
                }
            return (new RespTypeTimeout());
            }
        }
    }
