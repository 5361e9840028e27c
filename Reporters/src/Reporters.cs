using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Reporters
{
    [SuppressMessage(
    "StyleCop.CSharp.SpacingRules",
     "SA1020:IncrementDecrementSymbolsMustBeSpacedCorrectly",
     Justification = "keeping all logging in sync")]
    [SuppressMessage(
     "StyleCop.CSharp.SpacingRules",
      "SA1021:NegativeSignsMustBeSpacedCorrectly",
      Justification = "keeping all logging in sync")]
    public static class staticsForReporters
    {
        public static Icon _globalIcon;
    }

    /// <summary>
    /// Only the first five members have explicit values; every label after NextTarget is numbered
    /// implicitly from 5 upward, so inserting a member changes the numbers of all the labels that
    /// follow it.
    /// </summary>
    public enum ReleaseTarget
    {
        FarFuture = 0,
        Future = 1,
        CurrentTarget = 2,
        SuppressDuringDevelopmentButForThisTarget = 3,
        NextTarget = 4,

        // labels that callers in the other libraries tag their todos with; only CurrentTarget reports
        ALPHA, Alpha, alpha01, always, bacnetsharp, BSA, CurrentVersion, developer, Development, Hypat,
        JUST_SHIP_IT, KnownIssue, MEDTEST, MICRO__PCAPPLICATION, MICRO__PCAPPLICATION_EXTRA,
        NEW_FUNCTIONALITY, NeverRelease, NextRelease, PUBLIC, RELEASE, RELEASE_1, Release, releaseBuild,
        UNIVERSAL,
    }

    /// <summary>
    /// BACNET_TEST_SERVER and every later member take implicit values counting up from 3, so the
    /// order of this list fixes their numbers.
    /// </summary>
    public enum ApplicationID
    {
        Unspecified = 0,
        BSM = 1,
        BSA = 2,
        BACNET_TEST_SERVER,
        BEHAVIOR_VERIFICATION_AGENT,
        BTT_SITE_AUDITOR,
        BTT_SITE_MONITOR,
        BTT_SITE_MONITOR_SERVICE,
        BTT_SITE_MONITOR_CONTROL,
        who_is_tool,
        device_scanner,
    }

    /// <summary>
    /// Values are explicit and not contiguous (4 and 11 are unused), so each priority is defined by
    /// its number rather than its position.
    /// </summary>
    public enum TLD_Prio
    {
        TLDP_System_Error = 0,
        TLDP_Configuration_Error = 1,
        TLDP_User_Error = 2,
        TLDP_Protocol_Error = 3,
        TLDP_Configuration_Message = 5,
        TLDP_User_Message = 6,
        TLDP_Message_Terminal = 7,
        TLDP_Trace_1 = 8,
        TLDP_Trace_2 = 9,
        TLDP_Trace_3 = 10,
        TLDP_Todo_priority = 12,
        TLDP_Todo = 13,
        TLDP_Startup = 14,
        TLDP_Shutdown = 15,

        // relayed by BaseLibrary's SiteErrorRelay, which ignores values of 32 and above
        Scribe = 16,
        Panic = 17,
        PlgError = 18,
        Config = 19,
        Backtrack = 20,
        Notify = 21,
        Task = 22,
        Filter = 23,
        Error = 24,
        Prgmer = 25,
        Status = 26,
        License = 27,
    }

    public static class Reports
    {
        [SuppressMessage(
        "StyleCop.CSharp.OrderingRules",
            "SA1201:ElementsMustAppearInTheCorrectOrder",
            Justification = "reviewed, cosistent with rest of module")]
        public enum MESSAGE_TYPE { Notification = 1, Panic, Startup, LOG_ALWAYS, DEBUG };

        public static bool developerMode = false;

        public static ApplicationID applicationID = ApplicationID.Unspecified;

        public static string productVersion
        {
            get { return Application.ProductVersion; }
        }

        public static FormPacketLog packetLogForm = null;

        public static ReportQueue<string> userLogMessageQueue = new ReportQueue<string>();
        internal static ReportQueue<string> systemLogMessageQueue = new ReportQueue<string>();
        internal static ReportQueueManager milestoneMessages = new ReportQueueManager(false);

        public static ReportQueue<string> DiagnosticLogTodo = new ReportQueue<string>();
        public static ReportQueue<string> DiagnosticLogProtocol = new ReportQueue<string>();
        public static ReportQueue<string> DiagnosticLogPanic = new ReportQueue<string>();
        internal static ReportQueue<string> DiagnosticLogLog = new ReportQueue<string>();

        [SuppressMessage(
            "StyleCop.CSharp.NamingRules",
            "SA1311:StaticReadonlyFieldsMustBeginWithUpperCaseLetter",
            Justification = "reviewed, cosistent with rest of module")]
        public static string helpLinkNeat = "LanvoRix.zendesk.com";

        [SuppressMessage(
            "StyleCop.CSharp.NamingRules",
            "SA1311:StaticReadonlyFieldsMustBeginWithUpperCaseLetter",
            Justification = "reviewed, cosistent with rest of module")]
        public static string helpLink = "https://lanvorix.zendesk.com/anonymous_requests/new";

        /// <summary>
        /// When set, MessagePanic and MessageTodoBecauseSomeoneInTheFieldGotHere put this text in
        /// front of every report they build.
        /// </summary>
        public static string recentCheckpoint = null;

        /// <summary>
        /// Texts already reported by MessageTodo(string); a repeat of the exact same text is
        /// dropped.
        /// </summary>
        private static List<string> todoList = new List<string>();

        private static string userSettingsSubdirectory = "Settings";
        private static string userLogfileSubdirectory = "User Logs";
        private static string diagnosticFileSubdirectory = "Diagnostic Logs";

        private const string errorLogfileName = "Diagnostic Log";
        private const string userLogfileName = "User Log";

        /// <summary>
        /// Texts already forwarded by the panic paths. MessagePanic stores the full built text,
        /// including the checkpoint prefix, while MessageTodoBecauseSomeoneInTheFieldGotHere stores
        /// the bare message.
        /// </summary>
        public static List<string> panicList = new List<string>();

        public static FormDebug dbform = null;

        public static OurDelegates ourDelegates = null;
        /// <summary>
        /// Number of spaces MessageLog puts before each line; kept at zero or above by
        /// MessageLogStep.
        /// </summary>
        internal static int messageLogStep = 0;

        /// <summary>
        /// Saved indent levels for MessageLogStepPush and MessageLogStepPop.
        /// </summary>
        private static Stack<int> stepstack = new Stack<int>();

        public static Queue<string> DiagnosticLogConfig = new Queue<string>();

        [SuppressMessage(
            "StyleCop.CSharp.NamingRules",
            "SA1311:StaticReadonlyFieldsMustBeginWithUpperCaseLetter",
            Justification = "reviewed, cosistent with rest of module")]
        private static object keepFileSafe = new object();

        /// <summary>
        /// Reading this property creates the folder if it is missing, so callers can write into the
        /// returned path straight away; the same holds for the other directory properties below.
        /// </summary>
        public static string diagnosticLogfileDirectory
        {
            get
            {
                string path = Path.Combine(applicationFileDirectory, diagnosticFileSubdirectory);
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string userLogfileDirectory
        {
            get
            {
                string path = Path.Combine(applicationFileDirectory, userLogfileSubdirectory);
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string applicationFileDirectory
        {
            get
            {
                // Files live in a folder named after the product under the user's Personal
                // (Documents) folder.
                string path = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                    Application.ProductName);
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string settingsFileDirectory
        {
            get
            {
                string path = Path.Combine(applicationFileDirectory, userSettingsSubdirectory);
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void Initialize(Form mainForm)
        {
            // Must run before MessageProtocol, which drops every message while dbform is null.
            dbform = new FormDebug(mainForm);
            ourDelegates = new OurDelegates();

            /* this next bit is a stupid little workaround to how Forms are handled in .NET */
            /* It will create an placeholder FormHandle that we can use, if events require   */
            /* use before the windows is legitimately displayed (for example receiving a routerentry update packet before receiving a config packet                      )            */
            dbform.WindowState = FormWindowState.Minimized;
            dbform.Show();
            dbform.Hide();
        }

        public static void LVClear(ListView listView1)
        {
            listView1.Items.Clear();
        }

        public static void LVSetup(ListView listView1, string title)
        {
            listView1.Clear();

            listView1.Columns.Add(title);
            listView1.View = View.Details;
            // A width of -2 makes the ListView size the single column to its header text.
            listView1.Columns[0].Width = -2;
        }

        public static void LVAdd(ListView lvtoProcess, string message)
        {
            // Keeps the view near 1000 rows. For example, with 1003 rows the loop removes three
            // rows from the top, which are the two marker rows from the previous trim and the
            // oldest real entry, then puts the marker rows back, so each later add keeps the count
            // at about 1003.
            uint maxEntriesInDialog = 1000;

            if (lvtoProcess.Items.Count > maxEntriesInDialog)
            {
                while (lvtoProcess.Items.Count > maxEntriesInDialog)
                {
                    lvtoProcess.Items.RemoveAt(0);
                }

                lvtoProcess.Items.Insert(0, " ");
                lvtoProcess.Items.Insert(0, ".... earlier items removed, see logfiles for full history ....");
            }

            ListViewItem toAdd = new ListViewItem(message);

            lvtoProcess.Items.Add(toAdd);
            lvtoProcess.Items[lvtoProcess.Items.Count - 1].EnsureVisible(); // scroll it automatically
        }

        public static void MessageTodo(string msg, ReleaseTarget target)
        {
            if (target != ReleaseTarget.CurrentTarget)
            {
                return;
            }

            MessageTodo(msg);
        }

        /// <summary>
        /// Silent until the local clock passes the deadline; after that, every call raises a panic
        /// that carries the deadline.
        /// </summary>
        public static void MessageTodo(string msg, DateTime deadline)
        {
            if (DateTime.Now > deadline)
            {
                MessagePanic("Todo: " + msg + " - Deadline was " + deadline.ToString());
            }
        }

        public static void MessageTodo(string msg)
        {
            if (developerMode)
            {
                MessagePanic(msg);

                return;
            }

            if (todoList.Contains(msg))
            {
                return;
            }

            todoList.Add(msg);
            LogDiagnosticMessageToFile(msg);
            SendDebugString(MESSAGE_TYPE.Notification, msg);
            DiagnosticLogTodo.myEnqueue(msg + Environment.NewLine);
        }

        /// <summary>
        /// Compares against UTC, unlike the deadline overload above, which uses local time.
        /// </summary>
        public static void MessageTodoBecauseSomeoneInTheFieldGotHere(string msg, DateTime suppressUntil)
        {
            if (DateTime.UtcNow < suppressUntil)
            {
                return;
            }

            MessageTodoBecauseSomeoneInTheFieldGotHere(msg, null);
        }

        /// <summary>
        /// The file log gets every call, even repeats. The panic queue and UDP send happen only the
        /// first time this exact msg text is seen; the checkpoint and exception are left out of
        /// that check.
        /// </summary>
        public static void MessageTodoBecauseSomeoneInTheFieldGotHere(string msg, Exception ex = null)
        {
            var build = string.Empty;

            if (recentCheckpoint != null)
            {
                build = build + "At checkpoint: " + recentCheckpoint + " " + Environment.NewLine;
            }

            build = build + msg;

            if (ex != null)
            {
                build = build + " " + ex;
            }

            build = build + Environment.NewLine + Environment.NewLine;

            LogErrorMessageToFile(build);

            if (panicList.Contains(msg))
            {
                return;
            }

            panicList.Add(msg);
            DiagnosticLogPanic.myEnqueue(build);
            SendDebugString(MESSAGE_TYPE.Panic, build);
        }

        public static void LogErrorMessageToFile(string msg)
        {
            LogGenericMessageToFile(msg, diagnosticFileSubdirectory, errorLogfileName);
        }

        public static void LogUserMessageToFile(string msg)
        {
            LogGenericMessageToFile(msg, userLogfileSubdirectory, userLogfileName, false);
        }

        /// <summary>
        /// Appends one timestamped line to a file named for the current UTC day, for example "User
        /// Log - yyyy.MM.dd.txt". When showApplication is true, the product name and short version
        /// go before the message. Any failure to open or write the file is swallowed, so logging
        /// never throws to the caller.
        /// </summary>
        private static void LogGenericMessageToFile(string msg, string subdir, string fileName, bool showApplication = true)
        {
            lock (keepFileSafe)
            {
                string path = Path.Combine(applicationFileDirectory, subdir);
                Directory.CreateDirectory(path);
                string filename = Path.Combine(path, string.Format(fileName + " - {0:yyyy.MM.dd}.txt", DateTime.UtcNow));

                try
                {
                    string message;
                    StreamWriter fp = new StreamWriter(filename, true);

                    try
                    {
                        if (showApplication)
                        {
                            message = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}: {1}", DateTime.UtcNow, Application.ProductName + " " + version + " " + msg);
                        }
                        else
                        {
                            message = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}: {1}", DateTime.UtcNow, msg);
                        }

                        fp.WriteLine(message);
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        fp.Close();
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Each overload below formats its arguments into one string and ends in
        /// MessagePanic(string).
        /// </summary>
        public static void MessagePanic(string message, Exception ex)
        {
            MessagePanic(message + ": " + ex);
        }

        public static void MessagePanic(Exception ex)
        {
            MessagePanic(ex.ToString());
        }

        public static void MessagePanic(string format, params object[] args)
        {
            MessagePanic(string.Format(format, args));
        }

        public static void MessagePanic(string msga, string msgb)
        {
            MessagePanic(msga + " - " + msgb);
        }

        /// <summary>
        /// The text is written to the diagnostic file before the duplicate check, so repeats still
        /// reach the file. Duplicates are matched on the text including any checkpoint prefix, so
        /// the same message reported at a new checkpoint counts as new.
        /// </summary>
        public static void MessagePanic(string panicmessage)
        {
            string build = string.Empty;

            if (recentCheckpoint != null)
            {
                build = build + "At checkpoint: " + recentCheckpoint + Environment.NewLine;
            }

            build = build + panicmessage + Environment.NewLine + Environment.NewLine;

            LogErrorMessageToFile(build);

            if (panicList.Contains(build))
            {
                return;
            }

            panicList.Add(build);

            /* panic mode is never active except in developer mode */
            if (!developerMode)
            {
                SendDebugString(MESSAGE_TYPE.Panic, build);
            }
            else
            {
                DiagnosticLogPanic.myEnqueue(build);
            }
        }

        /// <summary>
        /// Lets panics that were already reported be forwarded again.
        /// </summary>
        public static void MessagePanicClear()
        {
            panicList.Clear();
        }

        /// <summary>
        /// Does nothing until Initialize has created the debug form; after that, each message goes
        /// to the form and, followed by a blank line, to the user log queue.
        /// </summary>
        public static void MessageProtocol(string message)
        {
            if (dbform == null)
            {
                return;
            }

            dbform.AddProtocol(message);
            userLogMessageQueue.myEnqueue(message + Environment.NewLine + Environment.NewLine);
        }

        public static void MessageProtocol(string message, Exception ex)
        {
            MessageProtocol(message + ": " + ex.ToString());
        }

        public static void MessageLogStepIn()
        {
            // One level is three spaces; two StepIn calls give a six-space prefix to later
            // MessageLog lines.
            MessageLogStep(+3);
        }

        public static void MessageLogStepOut()
        {
            MessageLogStep(-3);
        }

        public static void MessageLogStep(int stepsize)
        {
            messageLogStep += stepsize;

            if (messageLogStep < 0)
            {
                messageLogStep = 0;
            }
        }

        /// <summary>
        /// Saves the current indent before changing it, so the matching Pop restores it exactly
        /// however many Step calls happened in between.
        /// </summary>
        public static void MessageLogStepPush(int stepsize)
        {
            stepstack.Push(messageLogStep);
            MessageLogStep(stepsize);
        }

        public static void MessageLogStepPop()
        {
            // An unmatched Pop resets the indent to zero instead of throwing.
            if (stepstack.Count == 0)
            {
                messageLogStep = 0;
                return;
            }

            messageLogStep = stepstack.Pop();
        }

        public static void MessageNotify(string message)
        {
            LogErrorMessageToFile(message);
            DiagnosticLogLog.myEnqueue(message);

            SendDebugString(MESSAGE_TYPE.Notification, message);
        }

        /// <summary>
        /// A null message is ignored. The user file always receives the indented line, the display
        /// queue receives it only when logDisplay is true, DiagnosticLogLog receives it without
        /// indent, and the UDP notification is sent only when logRemote is true.
        /// </summary>
        public static void MessageLog(string message, bool logDisplay = true, bool logRemote = false)
        {
            if (message == null)
            {
                return;
            }

            string prefix = string.Empty;

            for (int i = 0; i < messageLogStep; i++)
            {
                prefix = prefix + " ";
            }

            if (developerMode)
            {
                Console.WriteLine(prefix + message);
            }

            if (logDisplay)
            {
                userLogMessageQueue.myEnqueue(prefix + message);
            }

            LogUserMessageToFile(prefix + message);

            DiagnosticLogLog.myEnqueue(message);

            if (logRemote)
            {
                SendDebugString(MESSAGE_TYPE.Notification, message);
            }
        }

        /// <summary>
        /// Indents this one message by one level, then restores the previous indent.
        /// </summary>
        public static void MessageLogStepOnce(string message, bool logDisplay = true, bool logRemote = false)
        {
            MessageLogStepIn();
            MessageLog(message, logDisplay, logRemote);
            MessageLogStepOut();
        }

        public static void MessageConfig(string message)
        {
            // Accepts at most 21 pending entries; after that, new config messages are dropped and
            // a panic is raised instead.
            if (DiagnosticLogConfig.Count > 20)
            {
                Reports.MessagePanic("m0387 - no one is sinking config change queue");
                return;
            }

            DiagnosticLogConfig.Enqueue(message);
        }

        [Obsolete("Specify the type of message this is as the first parameter")]
        public static void SendDebugString(string msg)
        {
            SendDebugString(MESSAGE_TYPE.Panic, msg);
        }

        public static string copyright
        {
            get
            {
                // The end year comes from the local clock each time the property is read.
                return Application.ProductName + string.Format(" Copyright © 2009-{0} " + Application.CompanyName, DateTime.Now.Year.ToString());
            }
        }

        public static string version
        {
            get
            {
                string[] versionParts = Application.ProductVersion.Split('.');
                return "v" + versionParts[0] + "." + versionParts[1] + "." + versionParts[2];
            }
        }

        [SuppressMessage(
            "StyleCop.CSharp.NamingRules",
            "SA1311:StaticReadonlyFieldsMustBeginWithUpperCaseLetter",
            Justification = "reviewed, cosistent with rest of module")]
        private static bool dontRecurse = false;

        /// <summary>
        /// Does nothing in developer mode.
        /// </summary>
        public static void SendDebugString(MESSAGE_TYPE mt, string msg)
        {
            if (developerMode)
            {
                return;
            }

            // While one send is in progress, a nested call to this method returns at once. The
            // flag is cleared after the send because both exception handlers swallow any error.
            if (dontRecurse)
            {
                return;
            }

            dontRecurse = true;

            // Packet layout: ASCII "Probe" in bytes 0-4, the message type in byte 5, the product
            // name, version and message from byte 6 on, then a zero byte. The text is cut to fit
            // the 10000-byte buffer.
            var client = new UdpClient();
            var packet = new byte[10000];
            Encoding.ASCII.GetBytes("Probe", 0, 5, packet, 0);

            packet[5] = (byte)mt;

            string applicationspec = Application.ProductName + " " + version + " ";

            // ASCII gives one byte per character, so count equals the number of characters copied
            // and 6 + count is the index just past the text.
            int count = Encoding.ASCII.GetBytes(applicationspec + msg, 0, Math.Min(applicationspec.Length + msg.Length, packet.Length - 7), packet, 0 + 6);

            // null termination
            packet[6 + count] = 0;

            try
            {
                // Sends at most 1200 bytes. For a 50-character text, count + 7 is 57, so 57 bytes
                // go out; longer texts lose their terminator and tail. The target host comes from
                // application settings, on port 502.
                client.Send(packet, Math.Min(1200, count + 7), Properties.Settings.Default.diagnosticsServerName, 502);
            }
            catch (SocketException)
            {
            }
            catch
            {
            }

            dontRecurse = false;
        }

        /// <summary>
        /// Writes to the same daily diagnostic file as LogErrorMessageToFile.
        /// </summary>
        public static void LogDiagnosticMessageToFile(string msg)
        {
            LogGenericMessageToFile(msg, diagnosticFileSubdirectory, errorLogfileName);
        }

        /* The following code is used to assist debugging broken protocol streams by
        * allowing the protocol data as sent/received by rex to be written out as a WireShark .pcap file.
        */
        private static void WriteLibpcapFileHeader(Stream file)
        {
            // Writes the libpcap global header. BinaryWriter stores integers little-endian, so
            // readers take the magic value to mean little-endian fields.
            var writer = new BinaryWriter(file);

            // global header
            writer.Write(0xA1B2C3D4); // magic
            writer.Write((ushort)2); // version_major
            writer.Write((ushort)4); // version_minor
            writer.Write(0); // thiszone
            writer.Write((uint)0); // sigfigs
            writer.Write((uint)0xFFFF); // snaplen
            writer.Write((uint)165); // network
        }

        /// <summary>
        /// Writes one record. Both timestamps are zero. The captured length is len plus 10: the 8
        /// header bytes written below and the 2-byte trailer. For len = 100 both length fields hold
        /// 110.
        /// </summary>
        private static void WriteLibpcapFilePacket(Stream file, byte[] bytes, int len, int from, int to)
        {
            var writer = new BinaryWriter(file);

            // packet common header
            writer.Write((uint)0);              // seconds
            writer.Write((uint)0);              // microseconds
            writer.Write((uint)(len + 8 + 2));  // incl_len
            writer.Write((uint)(len + 8 + 2));  // orig_len

            // packet header (8+len+2 bytes)
            // nominal format = XmHHSSS + payload, where X[0..4] is a nominal VLAN ID and Y[0..7] is the vm number
            // however it is always generated with a magic VLAN, here 3[10101010], indicating a rex packet. In addition,
            // if it was high priority (payload type 1XXXXXXX) then m=1, otherwise if from the low priority (payload type
            // 0XXXXXXXX) then m=0.  Hence format is always [10101mm0] + [interface number] + HHSSS2 + payload.
            writer.Write((byte)85);
            writer.Write((byte)(0xFF)); // destination mac address is always fixed
            writer.Write((byte)6);  // rex hub really, kind of ( i know my lies will catch up with me )
            writer.Write((byte)to);
            writer.Write((byte)from);
            // Unlike the little-endian record fields above, the payload length here is stored
            // big-endian by hand, so len = 300 becomes 0x01, 0x2C.
            writer.Write((byte)(len >> 8));
            writer.Write((byte)(len & 0xFF));

            // for a cast protocol used for everything, this will be set to the type of cast, as this even for a directed cast, is always 1.
            writer.Write((byte)0);

            // data, variable...
            writer.Write(bytes, 0, len);

            // footer - checksum
            writer.Write((ushort)0); // TCRC
        }

        /// <summary>
        /// The first call in a process creates a new file named after the current UTC file time and
        /// writes the header and first packet to it. Every later call appends one packet to that
        /// same file. CreateNew throws if the name already exists.
        /// </summary>
        public static void WriteLibpcapFile(byte[] bytes, int len, int from, int to)
        {
            if (captureFilename == null)
            {
                captureFilename = @"c:\temp\pcapfile" + DateTime.UtcNow.ToFileTime().ToString() + ".pcap";

                // create the file, write the header
                var file = new FileStream(captureFilename, FileMode.CreateNew);
                WriteLibpcapFileHeader(file);
                WriteLibpcapFilePacket(file, bytes, len, from, to);
                file.Close();
                return;
            }

            FileStream previousFile = null;

            try
            {
                previousFile = new FileStream(captureFilename, FileMode.Append);
                WriteLibpcapFilePacket(previousFile, bytes, len, from, to);
            }
            finally
            {
                if (previousFile != null)
                {
                    previousFile.Close();
                }
            }
        }

        [SuppressMessage(
            "StyleCop.CSharp.NamingRules",
            "SA1311:StaticReadonlyFieldsMustBeginWithUpperCaseLetter",
            Justification = "reviewed, cosistent with rest of module")]
        private static string captureFilename = null;

        /// <summary>
        /// In developer mode this breaks into an attached debugger first; the exception is then
        /// reported as a panic either way.
        /// </summary>
        private static void MyUnhandledHandler(object sender, UnhandledExceptionEventArgs e)
        {
            string message = e.ExceptionObject.ToString();

            if (developerMode)
            {
                Debugger.Break();
            }

            MessagePanic(string.Format("m2242 - Unhandled Exception {0}", message));
        }

        public static void AddUnhandledExceptionHandler()
        {
            var curDomain = Thread.GetDomain();
            var myDomain = AppDomain.CurrentDomain;

            // handle unhandled exceptions
            UnhandledExceptionEventHandler del = new UnhandledExceptionEventHandler(MyUnhandledHandler);
            // Two delegates for the same static method compare equal, so removing before adding
            // means repeated calls leave exactly one registration.
            myDomain.UnhandledException -= del;
            myDomain.UnhandledException += del;
        }
    }
}
