/*
 * Checks connectivity by pinging. Each read of IsConnected pings the host named in the settings, so the read
 * blocks until the pings finish. PingSucceeds and PingTTL both split the timeout across several
 * attempts and log failures.
 */
using System;
using System.Net.NetworkInformation;
using Reporters;

namespace Network {
    public static class Internet {

        private static bool _isConnected;
        private static NetworkInterface _networkInterface;
        public static bool IsConnected {
            get {
                CheckInternetStatus();
                return _isConnected;
            }
            private set { _isConnected = value; }
        }
        public static NetworkInterface networkInterface {
            get { return _networkInterface; }
            private set { _networkInterface = value; }
        }

        public static bool PingSucceeds(string hostname, int timeout = 4000, int attempts = 4) {
            Ping ping = new Ping();
            int good = 0, bad = 0;
            for (int i = 0; i < attempts; i++) {
                try {
                    // The total timeout is split evenly, so the defaults give 4 attempts of 1000
                    // ms each.
                    PingReply reply = ping.Send(hostname, timeout / attempts);
                    if (reply.Status == IPStatus.Success) good++;
                    else bad++;
                }
                catch (Exception e) {
                    Reports.MessageLog("m0702 - Failure in PingSucceeds. Error Message: " +
                                       e.Message + ". Inner Exception: " + e.InnerException?.Message);
                    break;
                }
            }

            // Every attempt must succeed. A single failed reply, or an exception that ends the
            // loop early, returns false.
            if (good == attempts) return true;

            Reports.MessageLog(
                bad.ToString() + " out of " + attempts.ToString() + " pings to " + hostname + " failed");
            return false;
        }

        public static long PingTTL(string hostname, int timeout = 4000, int attempts = 4) {
            long total = 0;
            Ping ping = new Ping();
            for (int i = 0; i < attempts; i++) {
                try {
                    PingReply reply = ping.Send(hostname, timeout / attempts);
                    if (reply.Status == IPStatus.Success) total += reply.RoundtripTime;
                }
                catch (Exception e) {
                    Reports.MessageLog("m0703 - Failure in PingTTL. Error Message: " +
                                       e.Message + ". Inner Exception: " + e.InnerException?.Message);
                    return -1;
                }
            }

            // Failed replies add nothing but still count in the divisor, and the division
            // truncates: replies of 20 and 30 ms with two failures give 50 / 4 = 12.
            return total / attempts;
        }

        private static void CheckInternetStatus(object sender = null, System.EventArgs e = null) { 
            _isConnected = PingSucceeds(Properties.Settings.Default.internetCheckHostName);
        }

    }
}
