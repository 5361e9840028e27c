/*
 * Shared helpers of the BACnet library tests. StandIn runs the device stand-in
 * (node stubs/bacnet-device.js <port> 1234, from the repository root) for the "Network" collection
 * and kills it afterwards. Managers are built as the program builds them: new BACnetManager, then
 * staticsForBACnetLibrary.StartListeners on a connection file saved by the library. Every socket is
 * on 127.0.0.1 and every connection is Direct, Foreign_Device or BBMD, so nothing is broadcast.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BACnetLibrary;
using BaseLibrary;
using Xunit;

namespace Tests
{
    [CollectionDefinition("Network")]
    public class NetworkCollection : ICollectionFixture<StandIn>
    {
    }

    public sealed class StandIn : IDisposable
    {
        public const uint Instance = 1234;
        public readonly int port = FreePort();
        public readonly List<string> output = new List<string>();
        readonly Process node;

        public StandIn()
        {
            ThreadPool.SetMinThreads(64, 64);     // Mono adds pool threads slowly, and the tests keep many waiting
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "BACnetBrowser.sln")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            var listening = new ManualResetEvent(false);
            node = new Process { StartInfo = new ProcessStartInfo("node", $"stubs/bacnet-device.js {port} {Instance}")
                { WorkingDirectory = root, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true } };
            node.OutputDataReceived += (s, e) =>
            {
                if (e.Data == null) return;
                lock (output) output.Add(e.Data);
                if (e.Data.StartsWith("listening")) listening.Set();
            };
            node.Start();
            node.BeginOutputReadLine();
            node.BeginErrorReadLine();
            if (!listening.WaitOne(15000))
                throw new InvalidOperationException("the device stand-in did not start");
            Discovery.listenTimeMs = 1000;      // a loopback answer comes at once
        }

        public void Dispose()
        {
            try { node.Kill(); } catch (InvalidOperationException) { }
            node.Dispose();
        }

        public bool Logged(string text)
        {
            lock (output) return output.Exists(l => l.Contains(text));
        }

        public static int FreePort()
        {
            using (var u = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                return ((IPEndPoint)u.Client.LocalEndPoint).Port;
        }

        public static ConnectionDetails Connection(ConnectionDetails.ConnectionType type, int localPort, int remotePort)
        {
            return new ConnectionDetails { Enable = true, connectionType = type, ifName = "127.0.0.1",
                localPort1 = localPort.ToString(), remoteIP_Address = "127.0.0.1", remotePort1 = remotePort.ToString() };
        }

        /// <summary>
        /// A manager started from a connection file, as the program starts its own.
        /// </summary>
        public static BACnetManager Manager(uint instance, params ConnectionDetails[] connections)
        {
            var bm = new BACnetManager("EasyPHY", instance);
            string file = Path.Combine(Path.GetTempPath(), "bacnet-tests-" + Guid.NewGuid().ToString("N"), "connectionsv2.xml");
            bm.SaveConnectionList(file, new SortableBindingList<ConnectionDetails>(new List<ConnectionDetails>(connections)));
            staticsForBACnetLibrary.StartListeners(bm, "127.0.0.1", file);
            Directory.Delete(Path.GetDirectoryName(file), true);
            return bm;
        }

        /// <summary>
        /// The program's manager with a Direct connection to the given port.
        /// </summary>
        public static BACnetManager DirectTo(int remotePort)
        {
            return Manager(208883u, Connection(ConnectionDetails.ConnectionType.Direct, 0, remotePort));
        }

        /// <summary>
        /// A second manager bound to peerPort with a Direct channel back to a's channel.
        /// </summary>
        public static BACnetManager Peer(BACnetManager a, int peerPort, uint instance)
        {
            var b = new BACnetManager("Peer", instance);
            int aPort = ((CommChannelBACnetIP)a.listOfBACnetChannels[0]).udpComms.localIPEP.Port;
            b.AddBACnetListenerStaticBinding("127.0.0.1", peerPort, "127.0.0.1", aPort);
            return b;
        }

        /// <summary>
        /// Sends Who-Is for one instance and establishes the device from its I-Am.
        /// </summary>
        public static BACnetDevice FindDevice(BACnetManager bm, uint instance)
        {
            using (var pq = new PacketQueue(bm, "FindDevice", null, null, null, true))
            {
                bm.SendWhoIsGlobalBroadcast((int)instance);
                var sw = Stopwatch.StartNew();
                while (sw.ElapsedMilliseconds < 5000)
                {
                    var iam = pq.WaitForRequest(5000, expectedUnconfirmed5: APDUUnconfirmedService.UNCONFIRMED_SERVICE.I_AM) as ReqTypeIAm;
                    if (iam?.deviceObjectID.objectInstance == instance)
                        return bm.EstablishDevice((APDUUnconfirmedServiceRequestIAm)iam.bacnetInPacket.messageAPDU);
                }
                throw new TimeoutException("no I-Am from " + instance);
            }
        }

        public static void Close(params BACnetManager[] managers)
        {
            foreach (var bm in managers)
                bm.CloseAllListeners();
        }

        public static bool WaitUntil(Func<bool> condition, int ms = 5000)
        {
            var sw = Stopwatch.StartNew();
            while (!condition() && sw.ElapsedMilliseconds < ms)
                Thread.Sleep(20);
            return condition();
        }
    }
}
