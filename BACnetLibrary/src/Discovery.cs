/*
 * Finds the devices and routers on the connected networks, on a background thread. A round sends
 * Who-Is on every channel and Who-Is-Router-To-Network on the local networks, then listens: each
 * I-Am makes the manager establish the device and is passed to the caller's delegateIDmsgReceived,
 * each I-Am-Router-To-Network adds the router and its networks, and every network newly learnt
 * gets a remote Who-Is of its own. A round ends when nothing new has been sent for the listening
 * time. Sends are spaced paceMs apart so that large sites are not flooded. With runContinuous the
 * rounds repeat until Stop; otherwise delegateOnCompletion is called after one round.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using BaseLibrary;
using Reporters;

namespace BACnetLibrary
{
    public static class Discovery
    {
        /// <summary>
        /// How long a round listens after its last request (ms).
        /// </summary>
        public static uint listenTimeMs = BACnetManager.defaultTimeout;

        static readonly object runLock = new object();
        static Thread discoveryThread;
        static volatile bool stopRequested;

        public static bool IsRunning
        {
            get
            {
                Thread t = discoveryThread;
                return t != null && t.IsAlive;
            }
        }

        /// <summary>
        /// Starts discovery unless it is already running.
        /// </summary>
        /// <param name="onCompletion">Called when discovery ends (also after Stop)</param>
        /// <param name="idMsgReceived">Called for every I-Am; localonly is true when the device is on the channel's own network</param>
        /// <param name="updateProgress">Called with the percentage of the current round done</param>
        /// <param name="runContinuous">Repeat the rounds until Stop</param>
        /// <param name="paceMs">Gap between two requests sent</param>
        /// <param name="onStart">Called on the discovery thread before the first request</param>
        public static void StartDiscovery(BACnetManager bacnetManager, delegateOnCompletion onCompletion, delegateIDmsgReceived idMsgReceived,
            delegateUpdateProgress updateProgress = null, bool runContinuous = false, int paceMs = 100, delegateOnStart onStart = null)
        {
            lock (runLock)
            {
                if (IsRunning)
                    return;

                stopRequested = false;
                discoveryThread = new Thread(() => Run(bacnetManager, onCompletion, idMsgReceived, updateProgress, runContinuous, paceMs, onStart));
                discoveryThread.Name = "Discovery";
                discoveryThread.IsBackground = true;
                discoveryThread.Start();
            }
        }

        /// <summary>
        /// Stops a running discovery and waits (up to a few seconds) for it to end.
        /// </summary>
        public static void Stop()
        {
            Thread t;
            lock (runLock)
            {
                stopRequested = true;
                t = discoveryThread;
            }
            if (t != null && t != Thread.CurrentThread)
                t.Join(3000);
        }

        /// <summary>
        /// Forgets the devices and routes found so far and discovers again.
        /// </summary>
        public static void Restart(BACnetManager bacnetManager, delegateOnCompletion onCompletion)
        {
            Stop();
            bacnetManager.Clear();
            StartDiscovery(bacnetManager, onCompletion, null);
        }

        static bool Stopping
        {
            get { return stopRequested || staticsForBACnetLibrary.shutDownInitiated; }
        }

        static void Run(BACnetManager bacnetManager, delegateOnCompletion onCompletion, delegateIDmsgReceived idMsgReceived,
            delegateUpdateProgress updateProgress, bool runContinuous, int paceMs, delegateOnStart onStart)
        {
            try
            {
                onStart?.Invoke();
                using (PacketQueue pq = new PacketQueue(bacnetManager, "Discovery", null, null, null, true))
                {
                    do
                    {
                        RunRound(bacnetManager, pq, idMsgReceived, updateProgress, paceMs);
                    }
                    while (runContinuous && !Stopping);
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (ExceptionUserCancel)
            {
            }
            catch (Exception e)
            {
                Reports.MessagePanic("m2912 - Discovery failed", e);
            }
            finally
            {
                // Not running any more once the completion runs, so it may start the next round.
                lock (runLock)
                {
                    if (discoveryThread == Thread.CurrentThread)
                        discoveryThread = null;
                }
                if (!staticsForBACnetLibrary.shutDownInitiated)
                {
                    try
                    {
                        onCompletion?.Invoke();
                    }
                    catch (Exception e)
                    {
                        Reports.MessagePanic("m2913", e);
                    }
                }
            }
        }

        static void RunRound(BACnetManager bacnetManager, PacketQueue pq, delegateIDmsgReceived idMsgReceived,
            delegateUpdateProgress updateProgress, int paceMs)
        {
            // Requests still to send, in order; each is sent paceMs after the one before.
            Queue<Action> pending = new Queue<Action>();
            pending.Enqueue(() => bacnetManager.SendWhoIsGlobalBroadcast());
            pending.Enqueue(() => bacnetManager.SendWhoIsRouterLocalBroadcast());

            HashSet<ushort> networksAsked = new HashSet<ushort>();
            Stopwatch sinceLastSend = Stopwatch.StartNew();
            Stopwatch sincePace = Stopwatch.StartNew();
            long paceDue = 0;

            while (!Stopping)
            {
                if (pending.Count > 0 && sincePace.ElapsedMilliseconds >= paceDue)
                {
                    pending.Dequeue()();
                    sincePace.Restart();
                    paceDue = Math.Max(0, paceMs);
                    sinceLastSend.Restart();
                }
                else if (pending.Count == 0 && sinceLastSend.ElapsedMilliseconds >= listenTimeMs)
                {
                    break;      // quiet for the listening time: round done
                }

                if (updateProgress != null && pending.Count == 0)
                    updateProgress(Math.Min(100.0, 100.0 * sinceLastSend.ElapsedMilliseconds / listenTimeMs));

                BACnetInPacket pkt = pq.WaitForPacket(50, true, true);
                if (pkt == null || !pkt.decoded)
                    continue;

                if (pkt.messageAPDU is APDUUnconfirmedServiceRequestIAm)
                {
                    bacnetManager.EstablishDevice((APDUUnconfirmedServiceRequestIAm)pkt.messageAPDU);
                    idMsgReceived?.Invoke(pkt.RequestAllocator(), pkt.npci?.sourceAdr == null);
                }
                else if (pkt.networkMessage is NetworkMessageIAmRouter)
                {
                    ExchTypeNetworkMessageIAmRouter iamr = pkt.ExchangeAllocator() as ExchTypeNetworkMessageIAmRouter;
                    if (iamr == null || iamr.networkNumberList == null || !iamr.bacnetRoute.isOnLocalBACnetNetwork)
                        continue;
                    bacnetManager.SubmitRoutesToNetwork(iamr);
                    bacnetManager.EstablishRouter(iamr);
                    foreach (ushort net in iamr.networkNumberList)
                    {
                        if (net == 0 || net == BACnetAddress.GLOBAL_BROADCAST_NETWORK || !networksAsked.Add(net))
                            continue;
                        ushort remoteNet = net;
                        pending.Enqueue(() => bacnetManager.SendWhoIsRemoteBroadcast(remoteNet));
                    }
                }
            }
        }
    }
}
