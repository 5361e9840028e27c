/*
 * Checks whether a host answers ICMP echo and traces the route to it. ConfirmConnected keeps the
 * host name and the time of the last successful DoPing in statics, and answers from that time for
 * 21 seconds before pinging again. Its first call also starts a background thread, which ShutDown
 * stops. GetTraceRoute probes one hop at a time by raising the TTL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using Reporters;

namespace BaseLibrary
{
    public class NetUtils
    {
        #region Ping - used to determine for sure you are connected to the Internet
        /// <summary>
        /// Payload of 32 ASCII bytes carried by each trace-route probe.
        /// </summary>
        const string Data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";

        private static bool threadStarted;
        private static string ourHostname;
        /// <summary>
        /// Axiom: This returns true the first time it is invoked if it detects that it is connected. At that
        /// point it spins off a background thread tied to the specified address.
        /// Later calls for the same host answer from the last successful ping if it is recent enough.
        /// </summary>
        /// <param name="hostname"></param>
        /// <returns></returns>
        public static bool ConfirmConnected(string hostname)
        {
            // This is the fast path.
            if (ourHostname == null)
            {
                // The first call records the host and starts the background thread. Its answer
                // still comes from the DoPing at the end, because lastPing starts five minutes in
                // the past.
                if (!threadStarted)
                {
                    ourHostname = hostname;
                    // IMPORTANT axiom fire off this thread, but never check it again, this prevents us from wasting
                    // a lot of time. We are assuming for the life of the program instance (app instance) that connectivity
                    // is provide at all times once we have it.
                    localThread = new Thread(DoPings);
                    localThread.Name = "License Server Connection Ping";
                    localThread.IsBackground = true;
                    localThread.Start();
                }
                threadStarted = true;
            }
            else
            {
                if (ourHostname.Equals(hostname))
                {
                    // A success within the last 21 seconds answers without any network traffic.
                    // Example: after a success at time t, calls return true until t + 21 s; after
                    // that DoPing runs and moves lastPing forward only if it succeeds.
                    if (DateTime.UtcNow.CompareTo(lastPing.AddSeconds(21)) < 0)
                    {
                        return true;
                    }
                    else
                    {
                        return DoPing(ourHostname);
                    }
                }
                else
                {
                    // Switching hosts replaces ourHostname and pings the new host right away.
                    lock (ourHostname)
                    {
                        ourHostname = hostname;
                    }
                    return DoPing(ourHostname);
                }
            }
            return DoPing(hostname);
        }
        public static void ShutDown()
        {
            // Aborts the background thread if one was started.
            if (localThread != null)
                localThread.Abort();
        }
        /// <summary>
        /// This routine takes the provided hostname and returns an IEnumerable list of all the IP addresses
        /// that it takes to call out to that IP address or hostname and get an answer. If the hostname or
        /// address cannot be reached then an empty set is returned.
        /// 
        /// http://stackoverflow.com/questions/2069620/how-to-get-trace-route
        /// 
        /// </summary>
        /// <param name="hostNameOrAddress"></param>
        /// <param name="ttl"></param>
        /// <returns></returns>
        public static IEnumerable<System.Net.IPAddress> GetTraceRoute(string hostNameOrAddress, int ttl)
        {
            Ping pinger = new Ping();
            // Each call sends one probe with the given TTL and don't-fragment set, waiting up to
            // 10 seconds; exceptions from Send are not caught here.
            PingOptions pingerOptions = new PingOptions(ttl, true);
            int timeout = 10000;
            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(Data);

            PingReply reply = null;
            try
            {
                reply = pinger.Send(hostNameOrAddress, timeout, buffer, pingerOptions);
            }
            finally
            {
                pinger.Dispose();
            }

            List<System.Net.IPAddress> result = new List<System.Net.IPAddress>();
            if (reply.Status == IPStatus.Success)
            {
                // Reaching the destination ends the trace, with the destination's address last.
                result.Add(reply.Address);
            }
            else if (reply.Status == IPStatus.TtlExpired || reply.Status == IPStatus.TimedOut)
            {
                //add the currently returned address if an hop exceeded response was received
                if (reply.Status == IPStatus.TtlExpired)
                    result.Add(reply.Address);

                // Recursion 
                IEnumerable<System.Net.IPAddress> tempResult = null;
                // A hop that answered TtlExpired has already added its address, a timed-out hop
                // adds nothing, and either way the next call raises the TTL by one. Example: from
                // ttl 1, two routers and then the host give three addresses in hop order.
                if (ttl < 255)
                    tempResult = GetTraceRoute(hostNameOrAddress, ttl + 1);
                else
                    tempResult = Enumerable.Empty<System.Net.IPAddress>();
                result.AddRange(tempResult);
            }
            else
            {
                //failure 
            }
            return result;
        }

        /// <summary>
        /// Pings the given hostname and records the time of a successful reply.
        /// </summary>
        /// <param name="hostname"></param>
        /// <returns></returns>
        public static bool DoPing(string hostname)
        {
            Ping ping = new Ping();
            try
            {
                // Waits up to 2 seconds; only a successful reply moves lastPing, and any exception
                // counts as not connected.
                PingReply reply = ping.Send(hostname, 2000);
                if (reply.Status == IPStatus.Success)
                {
                    lastPing = DateTime.UtcNow;
                    return true;
                }
            }
            catch (Exception)
            {
                // ignoring the exceptions		
            }
            finally
            {
                ping.Dispose();
            }
            return false;
        }

        /// <summary>
        /// Starts five minutes in the past, so the first cache check in ConfirmConnected always
        /// pings.
        /// </summary>
        private static DateTime lastPing = DateTime.UtcNow.AddMinutes(-5);

        /// <summary>
        /// This thread wakes up every once in a while.
        /// This must be a background thread, but now played with the issue that setting it to be a background thread changes the semantics
        /// of various things. I think the idea is that if all other threads have exited this thread will exit even if it has an infinite loop delay
        /// or something.
        /// </summary>
        private static Thread localThread;
        private static void DoPings()
        {
            // Runs until staticsForBaseLib.shutDownInitiated is set or ShutDown aborts it, waking
            // every 10 seconds.
            while (!staticsForBaseLib.shutDownInitiated)
            {
                lock (ourHostname)
                {
                    Reports.MessageTodo("m2042 -replace alpha01", ReleaseTarget.alpha01);
                }
                Thread.Sleep(10000);
            }

        }

        #endregion
    }
}
