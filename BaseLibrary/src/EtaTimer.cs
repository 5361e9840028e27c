/*
 * A timer for a progress display: it raises its event at a steady rate, and GetETA turns the
 * percentage done so far into a "time remaining" text, starting from an initial estimate until
 * there is progress to go by, and giving the completion message at 100 percent.
 */
using System;
using System.Timers;

namespace BaseLibrary
{
    public class EtaTimer
    {
        private readonly Timer timer;
        private readonly int initialEstimateSeconds;
        private readonly string completeMessage;
        private DateTime startTime;

        /// <param name="initialEstimateSeconds">time remaining shown before any progress is made</param>
        /// <param name="updatesPerMinute">how often the event is raised</param>
        /// <param name="completeMessage">text GetETA returns at 100 percent</param>
        public EtaTimer(int initialEstimateSeconds, int updatesPerMinute, string completeMessage)
        {
            this.initialEstimateSeconds = initialEstimateSeconds;
            this.completeMessage = completeMessage;
            timer = new Timer(60000.0 / Math.Max(1, updatesPerMinute));
            timer.AutoReset = true;
            startTime = DateTime.Now;
        }

        public void SetEvent(ElapsedEventHandler handler)
        {
            timer.Elapsed += handler;
        }

        public void Start()
        {
            startTime = DateTime.Now;
            timer.Start();
        }

        public void Stop()
        {
            timer.Stop();
        }

        public string GetETA(int percent)
        {
            if (percent >= 100) return completeMessage;

            double elapsed = (DateTime.Now - startTime).TotalSeconds;
            double remaining;
            if (percent <= 0)
                remaining = Math.Max(0, initialEstimateSeconds - elapsed);
            else
                remaining = elapsed * (100 - percent) / percent;

            TimeSpan ts = TimeSpan.FromSeconds(Math.Ceiling(remaining));
            if (ts.TotalHours >= 1)
                return string.Format("About {0}h {1:D2}m remaining", (int)ts.TotalHours, ts.Minutes);
            if (ts.TotalMinutes >= 1)
                return string.Format("About {0}m {1:D2}s remaining", ts.Minutes, ts.Seconds);
            return string.Format("About {0}s remaining", ts.Seconds);
        }
    }
}
