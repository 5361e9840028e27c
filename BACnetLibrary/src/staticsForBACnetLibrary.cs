/*
 * Process-wide settings and counters of the BACnet library: whether writes are allowed, the
 * invoke-ID counter, the shutdown and polling switches, the countdown shown while waiting for a
 * packet, the site database and where device settings are kept. StartListeners opens the
 * connections of a connection file on the chosen interface.
 */
using BaseLibrary;

namespace BACnetLibrary
{
    public static class staticsForBACnetLibrary
    {
        /// <summary>
        /// Every write (WriteProperty, priority, ...) checks this first.
        /// </summary>
        public static volatile bool writeEnabled = true;

        public static volatile bool stopPolling;

        /// <summary>
        /// Set by the program from its start-up parameters.
        /// </summary>
        public static bool smartServer;
        public static bool tradeShow;

        public static SiteDB siteDatabase = new SiteDB();

        /// <summary>
        /// Folder, under Reports.applicationFileDirectory, that holds the per-node settings files.
        /// </summary>
        public static string deviceSettingsFolder = "DeviceSettings";

        /// <summary>
        /// The local interface (an IPv4 address, or "Any") for connections that do not name one.
        /// </summary>
        public static string interfaceName = "Any";

        /// <summary>
        /// The one shutdown flag of the process, shared with BaseLibrary.
        /// </summary>
        public static bool shutDownInitiated
        {
            get { return staticsForBaseLib.shutDownInitiated; }
            set { staticsForBaseLib.shutDownInitiated = value; }
        }

        static readonly object invokeIDlock = new object();
        static byte lastInvokeID;

        /// <summary>
        /// The next invoke ID for a confirmed request, counting round from 0 to 255.
        /// </summary>
        public static byte newInvokeID()
        {
            lock (invokeIDlock)
            {
                return unchecked(++lastInvokeID);
            }
        }

        #region Remaining delay - the countdown of the current wait, for display

        static long _remainingDelay_ms;

        public static uint remainingDelay_ms
        {
            get { return (uint)System.Threading.Interlocked.Read(ref _remainingDelay_ms); }
        }

        public static void RemainingDelay_Set(uint ms)
        {
            System.Threading.Interlocked.Exchange(ref _remainingDelay_ms, ms);
        }

        public static void RemainingDelay_Update(long ms)
        {
            System.Threading.Interlocked.Exchange(ref _remainingDelay_ms, ms < 0 ? 0 : ms);
        }

        public static void RemainingDelay_Decrement(uint ms)
        {
            long remaining = System.Threading.Interlocked.Read(ref _remainingDelay_ms);
            System.Threading.Interlocked.Exchange(ref _remainingDelay_ms, ms >= remaining ? 0 : remaining - ms);
        }

        #endregion

        public static bool CheckBreakPointFlag(BreakType flag)
        {
            return BaseLib.CheckBreakPointFlag(flag);
        }

        /// <summary>
        /// Opens the enabled connections listed in connectionFile. ifName is the local interface
        /// for connections that do not name their own (including the default connection made when
        /// the file has none).
        /// </summary>
        public static void StartListeners(BACnetManager bacnetManager, string ifName, string connectionFile)
        {
            interfaceName = string.IsNullOrEmpty(ifName) ? "Any" : ifName;
            bacnetManager.StartListeners(connectionFile);
        }
    }
}
