/*
 * The diagnostics window that Reports.Initialize creates and hides. A timer drains the queues that
 * Reports fills (user log, protocol, todo, panic) into one list view each; Cleanup stops it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Reporters
{
    public class FormDebug : Form
    {
        private readonly Timer drainTimer = new Timer();
        private readonly TabControl tabs = new TabControl();
        private readonly List<KeyValuePair<ReportQueue<string>, ListView>> views = new List<KeyValuePair<ReportQueue<string>, ListView>>();

        public FormDebug(Form mainForm)
        {
            Owner = mainForm;
            Text = "Diagnostics";
            Width = 800;
            Height = 500;
            tabs.Dock = DockStyle.Fill;
            Controls.Add(tabs);

            AddView("Log", Reports.userLogMessageQueue);
            AddView("Protocol", Reports.DiagnosticLogProtocol);
            AddView("Todo", Reports.DiagnosticLogTodo);
            AddView("Panic", Reports.DiagnosticLogPanic);

            drainTimer.Interval = 500;
            drainTimer.Tick += (s, e) => Drain();
            drainTimer.Start();

            // closing only hides the window, so that Reports can keep using it
            FormClosing += (s, e) =>
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    Hide();
                }
            };
        }

        private void AddView(string title, ReportQueue<string> queue)
        {
            ListView lv = new ListView { Dock = DockStyle.Fill };
            Reports.LVSetup(lv, title);
            TabPage page = new TabPage(title);
            page.Controls.Add(lv);
            tabs.TabPages.Add(page);
            views.Add(new KeyValuePair<ReportQueue<string>, ListView>(queue, lv));
        }

        public void Drain()
        {
            foreach (var view in views)
            {
                string message;
                while (view.Key.myTryDequeue(out message))
                {
                    Reports.LVAdd(view.Value, message);
                }
            }
        }

        public void AddProtocol(string message)
        {
            Reports.DiagnosticLogProtocol.myEnqueue(message);
        }

        public void Cleanup()
        {
            drainTimer.Stop();
            Dispose();
        }
    }

    /// <summary>
    /// A packet log window; Reports keeps a slot for one, nothing opens it yet.
    /// </summary>
    public class FormPacketLog : Form
    {
    }

    public class OurDelegates
    {
    }

    /// <summary>
    /// A thread-safe queue of report lines that keeps only the newest maxEntries, since the window
    /// that drains it may never be shown.
    /// </summary>
    public class ReportQueue<T>
    {
        private const int maxEntries = 1000;
        private readonly Queue<T> queue = new Queue<T>();

        public int Count
        {
            get { lock (queue) { return queue.Count; } }
        }

        public void myEnqueue(T item)
        {
            lock (queue)
            {
                queue.Enqueue(item);
                while (queue.Count > maxEntries)
                {
                    queue.Dequeue();
                }
            }
        }

        public bool myTryDequeue(out T item)
        {
            lock (queue)
            {
                if (queue.Count == 0)
                {
                    item = default(T);
                    return false;
                }

                item = queue.Dequeue();
                return true;
            }
        }
    }

    public class ReportQueueManager
    {
        public ReportQueue<string> queue = new ReportQueue<string>();
        public bool enabled;

        public ReportQueueManager(bool enabled)
        {
            this.enabled = enabled;
        }
    }
}
