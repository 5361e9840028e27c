/*
 * Tests of the SmartServer library's jobs against its stand-ins, all on 127.0.0.1 (see
 * stubs/start-stand-ins.sh): the SmartServer's SOAP service on port 80 and FTP server on port 21,
 * the LNS server's SOAP service on port 8080, the downloads web site on port 8931. The fixture
 * starts those not already listening and stops what it started. Every test names its own items,
 * so the tests hold in any order against one set of stand-ins.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using SmartServer_Library;
using SmartServer_Library.ServiceReferenceLNS;
using Xunit;
using static SmartServer_Library.LnsPluginCompanion;

namespace Tests
{
    // alone: the FTP client waits on pool threads for each reply, which other tests' waits would hold up
    [CollectionDefinition("SmartServer", DisableParallelization = true)]
    public class SmartServerCollection : ICollectionFixture<SmartServerStandIns>
    {
    }

    public sealed class SmartServerStandIns : IDisposable
    {
        public const string User = "ilon", Password = "standin";
        readonly List<Process> started = new List<Process>();
        public static readonly string Scratch = Path.Combine(Path.GetTempPath(), "smartserver-tests-" + Guid.NewGuid().ToString("N"));
        readonly string ftpRoot = Path.Combine(Scratch, "ftp-root");

        public SmartServerStandIns()
        {
            ThreadPool.SetMinThreads(64, 64);     // Mono adds pool threads slowly, and the tests keep many waiting
            Directory.CreateDirectory(Scratch);
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test output folder until it reaches the folder holding the
            // solution file, where stubs lives.
            while (!File.Exists(Path.Combine(root, "BACnetBrowser.sln")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            string stubs = Path.Combine(root, "stubs");

            // Only when nothing serves FTP yet: empty copies of the top-level folders of
            // stubs/ftp-root are made under the scratch root (folders only, no files), and the
            // server is started on them with write access.
            if (!Listening(21))
            {
                foreach (string dir in Directory.GetDirectories(Path.Combine(stubs, "ftp-root")))
                    Directory.CreateDirectory(Path.Combine(ftpRoot, Path.GetFileName(dir)));
                Start(21, "/usr/bin/python3", $"ftp-server.py -i 127.0.0.1 -p 21 -w -u {User} -P {Password} -d {ftpRoot}", stubs);
            }
            Start(80, "python3", "ilon-soap.py 80", stubs);
            Start(8080, "python3", "ilon-soap.py 8080", stubs);
            Start(8931, "python3", "-m http.server 8931 --bind 127.0.0.1 --directory app-images", stubs);

            // Server reads this global, so every test logs in as the user and password above.
            SmartServerGlobals.sServerToUse = new SmartServer(new LoginInfo("127.0.0.1", User, Password));
            try { _ = SmartServer_Library.Properties.Settings.Default.downloadsAddress; }
            // Mono's first read of a configuration file can fail while another thread reads one
            catch (Exception) { _ = SmartServer_Library.Properties.Settings.Default.downloadsAddress; }
            // Initialize runs only after the settings have been read once.
            SmartServerGlobals.Initialize();
        }

        void Start(int port, string program, string arguments, string directory)
        {
            if (Listening(port)) return;
            // their logs go to a file: under Mono each redirected stream read holds a pool thread
            var p = Process.Start(new ProcessStartInfo("sh", $"-c 'exec {program} {arguments} >>\"{Scratch}/stand-ins.log\" 2>&1'")
                { WorkingDirectory = directory, UseShellExecute = false });
            // The process is added before the wait, so Dispose kills it even when it never starts
            // listening.
            started.Add(p);
            if (!SmartServerTests.WaitUntil(() => Listening(port), 10000))
                throw new InvalidOperationException(program + " " + arguments + " did not start");
        }

        static bool Listening(int port)
        {
            try
            {
                // A successful connection means something listens there; the client is closed at
                // once by the using block.
                using (new TcpClient("127.0.0.1", port)) return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            foreach (Process p in started)
            {
                // Kill throws InvalidOperationException for a process that has already exited,
                // which is ignored.
                try { p.Kill(); } catch (InvalidOperationException) { }
                p.Dispose();
            }
            if (Directory.Exists(Scratch)) Directory.Delete(Scratch, true);
        }
    }

    [Collection("SmartServer")]
    public class SmartServerTests
    {
        const string SS = "127.0.0.1", Lns = "127.0.0.1:8080", ProgramId = "9000010102810499";
        static SmartServer Server => SmartServerGlobals.sServerToUse;

        #region Jobs

        [Fact]
        public void LnsToolsListShowsTheItemsTheXPathSelects()
        {
            // A unique network name keeps items from other tests and earlier runs out of the
            // result.
            string net = Unique("ListNet");
            Seed(SS, new LON_Network_Cfg { UCPTname = net });
            using (var form = new FormLNStools(SS))
            {
                Find<TextBox>(form, "textBoxListIPAddress").Text = SS;
                // Selects the network items whose name starts with this test's name, so exactly
                // one is expected.
                Find<TextBox>(form, "textBoxListCommand").Text = "//Item[@xsi:type=\"LON_Network_Cfg\"][starts-with(UCPTname,\"" + net + "\")]";
                Click(form, "buttonList_Click");
                Assert.Equal(new[] { net }, Listed(form));
            }
        }

        [Fact]
        public void MakeListKeepsTheSpaceTemperaturesOfDevicesOnFreeTopologyChannels()
        {
            string net = Unique("MakeNet");
            // The list must keep only this point: a free-topology channel and the default program
            // ID; the next one differs in its program ID, the third in its channel type.
            SeedPoint(SS, net + "/FT/Room1/Sensor/nvoSpaceTemp", channelType: "TP_FT_10");
            SeedPoint(SS, net + "/FT/Router/Sensor/nvoSpaceTemp", "9000010102810401", "TP_FT_10");   // a program ID the list leaves out
            SeedPoint(SS, net + "/XF/Room2/Sensor/nvoSpaceTemp");
            using (var form = new FormLNStools(SS))
            {
                Click(form, "buttonFD_Click");
                // The list covers every network on the server, so only this test's points are
                // compared.
                string[] points = Listed(form).Where(p => p.StartsWith(net + "/")).ToArray();
                Assert.Equal(new[] { net + "/FT/Room1/Sensor/nvoSpaceTemp" }, points);
            }
        }

        [Fact]
        public void TransferDryRunReportsWhatItWouldCreateAndCreatesNothing()
        {
            string point = Unique("DryNet") + "/LON/Room1/Sensor/nvoSpaceTemp";
            SeedPoint(Lns, point);
            // A header line and one line that names only the point.
            string list = TempFile("TransferList.csv", "Point,Device,Program ID,Type,Direction\n" + point + ",,,,\n");
            // Drains earlier messages, so the next call returns only those of this transfer.
            Messages();
            LNStools.DoTransfer(new LNStools.DoScanParam { fromIP = Lns, toIP = SS, targetFilename = list, actionType = LNStools.DoScanParam.Actions.DryRun });
            Assert.Contains("Would create " + point + " on " + SS, Messages());
            Assert.NotNull(LNStools.GetNetworkVariableConfig(SS, point).Item[0].fault);
        }

        [Fact]
        public void CreateSiteCreatesTheCheckedItemsOfALonMakerExportOnTheTarget()
        {
            string net = Unique("SiteNet");
            TreeView tree = LoadSite(net);
            CheckAll(tree.Nodes);
            Assert.True(FormLNStools.CreateItemsOnTarget(ref tree, SS));
            var device = (LON_Device_Cfg)LNStools.GetDeviceConfig(SS, net + "/LON/Room1").Item[0];
            var point = (LON_Dp_Cfg)LNStools.GetNetworkVariableConfig(SS, net + "/LON/Room1/Sensor/nvoSpaceTemp").Item[0];
            // The device's program ID bytes, written as two hex digits each, must match the ID in
            // the export.
            Assert.Equal(ProgramId, string.Concat(device.UCPTprogramId.Select(b => b.ToString("x2"))));
            Assert.Equal("DIR_OUT", point.UCPTdirection.Value);
        }

        [Fact]
        public void TemplateChecksItsPointsAndTheirBACnetMapGoesToTheSmartServer()
        {
            string net = Unique("MapNet");
            TreeView tree = LoadSite(net);
            var template = new LnsPluginTemplate();
            // Deserialize returns 0 for a valid file; BadCsvLinesAreRejected shows the codes 1 and
            // 2.
            Assert.Equal(0, template.Deserialize(TempFile("Template.csv", ProgramId + ",Sensor/nvoSpaceTemp,AI,DEG,Room temperature,Enabled\n")));
            // Checks the tree's points that the template names for the device's program ID.
            Tree.CheckSelectedPoints(ref tree, template);
            var map = new SSMappingDescriptorList();
            Assert.True(Tree.GenerateBACnetConfiguration(tree, template, map, Worker()));

            bool sent = false;
            // Mono posts through one control for the whole process, made on the thread of the first
            // window test, which may be gone: here the upload's completion runs on the thread pool
            SynchronizationContext context = SynchronizationContext.Current;
            // A plain SynchronizationContext posts to the thread pool, so the completion does not
            // need a message loop.
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            try
            {
                // sent is set only for a completion without error.
                Assert.True(Server.SendConfigurationToSmartServer(map, out string error, null, (s, e) => sent = e.Error == null));
            }
            finally { SynchronizationContext.SetSynchronizationContext(context); }
            Assert.True(WaitUntil(() => sent, 30000));
            var onServer = (SSMappingDescriptorList)new XmlSerializer(typeof(SSMappingDescriptorList))
                .Deserialize(new StringReader(FtpText("/modules/User/ConnectEx/configuration.sscfg")));
            SSMappingDescriptor mapping = Assert.Single(onServer.list);
            Assert.Equal(net + "/LON/Room1/Sensor/nvoSpaceTemp", mapping.iLonName);
            // The template's AI and DEG must have become these BACnet names, and its description
            // is prefixed with the device name.
            Assert.Equal(("ANALOG_INPUT", "DEGREES_CELSIUS", "Room1: Room temperature"), (mapping.BACnetObjectType, mapping.BACnetUnits, mapping.BACnetDescription));
        }

        [Fact]
        public void FtpBrowserListsTheSmartServerFoldersAndUploadsIntoTheSelectedOne()
        {
            // The form logs in with the password from settings.
            SmartServer_Library.Properties.Settings.Default.FTPpassword = SmartServerStandIns.Password;
            string file = TempFile(Unique("upload") + ".txt", "uploaded");
            using (var form = new FormFTP())
            {
                Click(form, "btnGetDirectoryListing_Click");
                var tree = Find<TreeView>(form, "treeViewFTPdirectory");
                // The first node is the server's root; its folder children are compared as a set.
                var root = (ftpDirectoryEntry)tree.Nodes[0];
                var folders = root.Nodes.Cast<ftpDirectoryEntry>().Where(n => n.isFolder).Select(n => n.Text);
                Assert.Superset(new HashSet<string> { "config", "lonWorks", "modules" }, new HashSet<string>(folders));

                tree.SelectedNode = root.FindNode("config");
                // The upload handler takes the file from the dialog's FileName, which the test
                // sets in place of a user's choice.
                var dialog = (OpenFileDialog)typeof(FormFTP).GetField("openFileDialogFTP", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                dialog.FileName = file;
                Click(form, "btnUploadFile_Click");

                // a file whose name holds "ftp", and whose bytes are no text, comes back whole
                string binary = TempFile(Unique("ftpimage") + ".bin", "");
                // All 256 byte values, so any text-mode change on the way would show in the
                // comparison.
                File.WriteAllBytes(binary, Enumerable.Range(0, 256).Select(i => (byte)i).ToArray());
                dialog.FileName = binary;
                Click(form, "btnUploadFile_Click");
                string back = binary + ".back";
                bool done = false;
                // The completion sets done; it arrives through the form's message loop, so the
                // loop below pumps.
                Assert.NotNull(FTP.DownloadFileAsync(back, SS + "/config/" + Path.GetFileName(binary), SmartServerStandIns.User, SmartServerStandIns.Password, null, (s, e) => done = true));
                for (var sw = Stopwatch.StartNew(); !done && sw.ElapsedMilliseconds < 10000; Thread.Sleep(10))
                    Application.DoEvents();     // the completion comes through the form's message loop
                Assert.Equal(File.ReadAllBytes(binary), File.ReadAllBytes(back));
            }
            // The first upload is checked after the form is gone by downloading it again.
            Assert.Equal("uploaded", FtpText("/config/" + Path.GetFileName(file)));
        }

        [Fact]
        public void FtpTransfersThatFailOrAreCancelledSaySoToTheirCompletion()
        {
            string folder = "/config/" + Unique("folder");
            // Makes a folder of its own for this test, so what it uploads cannot meet another
            // test's files.
            FTP.EstablishDirectory(SS, folder + "/", SmartServerStandIns.User, SmartServerStandIns.Password);
            Assert.True(FTP.DirectoryExists("ftp://" + SS + folder + "/", SmartServerStandIns.User, SmartServerStandIns.Password));
            Assert.False(FTP.DirectoryExists("ftp://" + SS + folder + "/missing/", SmartServerStandIns.User, SmartServerStandIns.Password));

            // onto the folder's name; into a local folder that is not there; cancelled at its first progress
            string file = TempFile(Unique("file") + ".txt", "text");
            // An upload aimed at the folder's own name must report an Error, while the plain
            // upload below to a file inside it succeeds.
            Assert.NotNull(Completion(rwceh => FTP.UploadFileAsync(file, SS + folder, SmartServerStandIns.User, SmartServerStandIns.Password, null, rwceh)).Error);
            Assert.True(FTP.UploadFile(file, SS + folder + "/file.txt", SmartServerStandIns.User, SmartServerStandIns.Password));
            // A download into a local folder that does not exist reports Cancelled rather than
            // Error.
            Assert.True(Completion(rwceh => FTP.DownloadFileAsync(Path.Combine(SmartServerStandIns.Scratch, "missing", "file.txt"), SS + folder + "/file.txt",
                SmartServerStandIns.User, SmartServerStandIns.Password, null, rwceh)).Cancelled);
            // 10,000,000 bytes makes the upload report progress before it ends; the progress
            // handler cancels the worker at its first report.
            string big = TempFile(Unique("big") + ".bin", new string('x', 10000000));
            Assert.True(Completion(rwceh => FTP.UploadFileAsync(big, SS + folder + "/big.bin", SmartServerStandIns.User, SmartServerStandIns.Password, (s, e) => ((BackgroundWorker)s).CancelAsync(), rwceh)).Cancelled);
            // The cancelled upload must leave no file on the server.
            Assert.False(FTP.FileExists(SS + folder + "/big.bin", SmartServerStandIns.User, SmartServerStandIns.Password));
        }

        static RunWorkerCompletedEventArgs Completion(Func<RunWorkerCompletedEventHandler, BackgroundWorker> start)
        {
            // Set by the completion handler and polled below.
            RunWorkerCompletedEventArgs completed = null;
            // the worker posts its completion through the context it starts under: the thread pool's, not a
            // window's that may be gone (see TemplateChecksItsPointsAndTheirBACnetMapGoesToTheSmartServer)
            SynchronizationContext context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            // start must return the worker it started; the handler passed in records the
            // completion's arguments.
            try { Assert.NotNull(start((s, e) => completed = e)); }
            finally { SynchronizationContext.SetSynchronizationContext(context); }
            // Up to 30 s for the completion.
            Assert.True(WaitUntil(() => completed != null, 30000));
            return completed;
        }

        [Fact]
        public void AppImageIsDownloadedFromTheWebAndInstalledOnTheSmartServer()
        {
            // An earlier install left the point map there; Install would ask before replacing it.
            FTP.DeleteFile(SS + "/modules/User/LanvoRix/configuration.sscfg", SmartServerStandIns.User, SmartServerStandIns.Password);
            var app = new NewBACnetApp(Server);
            string version = app.LatestVersionOnWeb(Worker());
            Assert.Equal("2.1.0", version);
            Assert.True(app.Download(version, Worker()));
            Assert.Equal(version, app.LatestVersionOnDisk());
            Assert.True(app.Install(version, Worker()));
            Assert.True(NewFTP.FileExists(SS, Server.loginInfo.Credentials, "/modules/User/LanvoRix/#9FFC8F4700060400[5].UFPTBACnetS20.app"));
            Assert.StartsWith("<?xml", FtpText("/modules/User/LanvoRix/configuration.sscfg"));
        }

        [Fact]
        public void SmartServerFindsAndReadsItsDataPoints()
        {
            string net = Unique("FindNet");
            string point = net + "/LON/Room1/Sensor/nvoSpaceTemp";
            SeedPoint(SS, point);
            // The value is written through the proxy, since the library itself only reads values.
            Write(point, "21.5");
            // Searching by this test's network name must find exactly one point and one device.
            Assert.Equal(point, Assert.Single(Server.SSfindDatapoint(net).Item).UCPTname);
            Assert.Equal(net + "/LON/Room1", Assert.Single(Server.SSfindDevice(net).Item).UCPTname);
            Assert.Equal("21.5", Server.SSReadItemData(point));
        }

        [Fact]
        public void ReadDataPointsFillsInTypesAndDescriptions()
        {
            string point = Unique("ReadNet") + "/LON/Room1/Sensor/nvoSpaceTemp";
            SeedPoint(SS, point);
            var list = new SSMappingDescriptorList();
            // A descriptor made from the point name alone; ReadDataPoints fills in the rest from
            // the server.
            list.Add(new SSMappingDescriptor(new Item { UCPTname = point }));
            Server.ReadDataPoints(list);
            SSMappingDescriptor d = list.list[0];
            d.ExtractLonTypeAndBACnetDescriptionFromDataPoint();
            // The type comes from the end of the seeded format description; the description joins
            // the device and point names.
            Assert.Equal(("SNVT_temp_p", "Room1 : nvoSpaceTemp"), (d.iLonType, d.BACnetDescription));
        }

        [Fact]
        public void GatewaySettingsSentToTheSmartServerAreReadBack()
        {
            var app = new NewBACnetApp(Server);
            // The gateway's name and instance are sent as a LoginInfo and then read back from the
            // SmartServer.
            Assert.True(app.SendAppConfigFileToSmartServer(new LoginInfo(SS, ssName: "Hall 3", instance: "462077")));
            LoginInfo sent = app.GetNameAndInstanceFromSmartServer();
            Assert.Equal(("Hall 3", "462077"), (sent.BACnetDeviceObjectName, sent.BACnetObjectInstance));
        }

        #endregion

        #region Rules the jobs rest on

        [Fact]
        public void AnXPathTheServiceRejectsListsNothing()
        {
            using (var form = new FormLNStools(SS))
            {
                Find<TextBox>(form, "textBoxListIPAddress").Text = SS;
                // An XPath without the item type, which the service rejects, so the list must stay
                // empty.
                Find<TextBox>(form, "textBoxListCommand").Text = "//Device";
                Click(form, "buttonList_Click");
                Assert.Empty(Listed(form));
            }
        }

        [Fact]
        public void APointMissingOnTheLnsServerIsNotTransferred()
        {
            string point = Unique("NoNet") + "/LON/Room1/Sensor/nvoSpaceTemp";
            Messages();
            Assert.False(LNStools.TransferPoint(Lns, SS, point, new LNStools.DoScanParam(), LNStools.DoScanParam.Actions.Run));
            // The message names only the network, the first part of the path.
            Assert.Contains(point.Split('/')[0] + " not found on " + Lns, Messages());
            Assert.False(LNStools.CleanStartLNS("127.0.0.1:" + StandIn.FreePort()));    // nothing answers there
        }

        [Fact]
        public void MissingFilesAreReportedAndChangeNothing()
        {
            string missing = Path.Combine(SmartServerStandIns.Scratch, Guid.NewGuid().ToString("N"));
            Messages();
            // The transfer list file does not exist; DoTransfer only reports it.
            LNStools.DoTransfer(new LNStools.DoScanParam { targetFilename = missing + ".csv", actionType = LNStools.DoScanParam.Actions.Run });
            Assert.Contains("Transfer list not found: " + missing + ".csv", Messages());
            var tree = new TreeView();
            Assert.False(Tree.XmlToTreeView(missing + ".SiteConfig.xml", ref tree));
            // -2 is the result for a remote file that is not there; FtpText expects 0 on success.
            Assert.Equal(-2, NewFTP.Download(SS, Server.loginInfo.Credentials, "/config/" + Path.GetFileName(missing), missing));
        }

        [Fact]
        public void BadCsvLinesAreRejected()
        {
            // 1 for a program ID of only 8 hex digits instead of 16.
            Assert.Equal(1, new LnsPluginTemplate().Deserialize(TempFile("Short.csv", "90000101,Sensor/nvoSpaceTemp,AI,DEG,Room,Enabled\n")));
            // 2 for a line with too few fields.
            Assert.Equal(2, new LnsPluginTemplate().Deserialize(TempFile("Fields.csv", ProgramId + ",Sensor/nvoSpaceTemp,AI\n")));
            Messages();
            LNStools.DoTransfer(new LNStools.DoScanParam { actionType = LNStools.DoScanParam.Actions.CheckFiles,
                targetFilename = TempFile("TransferList.csv", "Point,Device,Program ID,Type,Direction\nNet/LON/Room1,,12,SNVT_nothing,\n") });
            // One message lists every fault in the line: the path has too few parts, the program
            // ID is the wrong length and the type is unknown.
            Assert.Contains("Line 2 (Net/LON/Room1): not a network/channel/device/block/point path; program ID is not 16 hex digits; unknown type SNVT_nothing", Messages());
        }

        [Fact]
        public void ASmartServerThatRefusesTheLoginIsNotConnected()
        {
            // The right user with a wrong password.
            var wrong = new SmartServer(new LoginInfo(SS, SmartServerStandIns.User, "wrong"));
            Assert.False(wrong.IsConnected());
            Assert.False(wrong.SendConfigurationToSmartServer(new SSMappingDescriptorList(), out string error, null, null));
            // The upload is refused before anything is sent, with an error that says there is no
            // connection.
            Assert.StartsWith("You are not connected", error);
        }

        [Fact]
        public void ASmartServerWithoutGatewaySettingsGetsTheDefaultNameAndInstance()
        {
            // With the settings file deleted, the default name and instance are expected.
            FTP.DeleteFile(SS + "/modules/User/LanvoRix/configuration.fpmcfg", SmartServerStandIns.User, SmartServerStandIns.Password);
            LoginInfo li = new NewBACnetApp(Server).GetNameAndInstanceFromSmartServer();
            Assert.Equal(("Please name your SmartServer", "462001"), (li.BACnetDeviceObjectName, li.BACnetObjectInstance));
        }

        #endregion

        #region Helpers

        /// <summary>
        /// The first 8 hex digits of a new GUID, enough to keep names apart across tests and runs.
        /// </summary>
        static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 8);

        static void Seed(string ip, params Item_Cfg[] items)
        {
            // Every item is written in a single SetConfig call, which must report success.
            Assert.True(LNStools.SetConfig(ip, new Item_CfgColl { Item = items }));
        }

        /// <summary>
        /// A data point network/channel/device/block/point with everything above it.
        /// </summary>
        static void SeedPoint(string ip, string point, string programId = ProgramId, string channelType = "TP_XF_1250")
        {
            string[] p = point.Split('/');
            // Path(n) joins the first n parts: for "Net/FT/Room1/Sensor/nvoSpaceTemp", Path(2) is
            // "Net/FT", Path(3) "Net/FT/Room1", Path(4) "Net/FT/Room1/Sensor".
            string Path(int levels) => string.Join("/", p, 0, levels);
            // The program ID's 16 hex digits become 8 bytes, two digits per byte.
            Seed(ip,
                new LON_Network_Cfg { UCPTname = p[0] },
                new LON_Channel_Cfg { UCPTname = Path(2), UCPTtransceiverId = new E_LonString { Value = channelType } },
                new LON_Device_Cfg { UCPTname = Path(3), UCPTprogramId = Enumerable.Range(0, 8).Select(i => Convert.ToByte(programId.Substring(2 * i, 2), 16)).ToArray() },
                new LON_Fb_Cfg { UCPTname = Path(4) },
                new LON_Dp_Cfg { UCPTname = point, UCPTformatDescription = "#0000000000000000[0].SNVT_temp_p", UCPTdirection = new E_LonString { Value = "DIR_OUT" } });
        }

        static void Write(string point, string value)
        {
            // The binding is made for SS and closed in finally, even when the call throws.
            iLON_SoapCalls.BindClientToSmartServer(SS);
            try
            {
                // The library reads values but writes none: the proxy's Write, reached by reflection
                // because the tests do not reference WCF.
                object client = typeof(iLON_SoapCalls).GetField("_iLON").GetValue(null);
                client.GetType().GetMethod("Write").Invoke(client, new object[] { new messageProperties(), new Item_DataColl { Item = new Item_Data[] {
                    new Dp_Data { UCPTname = point, UCPTvalue = new[] { new E_LonString { Value = value } } } } } });
            }
            finally
            {
                iLON_SoapCalls.CloseBindingToSmartServer();
            }
        }

        /// <summary>
        /// A LonMaker export of one device with a space temperature sensor, loaded into a tree.
        /// </summary>
        static TreeView LoadSite(string network)
        {
            // One device Room1 on channel LON, with one block Sensor holding an output and an
            // input variable.
            string xml = "<SiteConfig><Network><Name>" + network + "</Name><System><Name>Site</Name><Subsystem><Name>Floor 1</Name>" +
                "<Device><Name>Room1</Name><ProgramId>" + ProgramId + "</ProgramId><NeuronId>0102030405A6</NeuronId><Channel>LON</Channel>" +
                "<FunctionalBlock><Name>Sensor</Name><Index>1</Index><Type>3</Type>" +
                "<Variable><Name>nvoSpaceTemp</Name><Type>" + (int)iLonTypes.LonType.SNVT_TEMP_P + "</Type><Dynamic>false</Dynamic><Index>3</Index><Poll>30</Poll></Variable>" +
                "<Variable><Name>nviSetpoint</Name><Type>" + (int)iLonTypes.LonType.SNVT_TEMP_P + "</Type><Dynamic>false</Dynamic><Index>4</Index><Poll>0</Poll></Variable>" +
                "</FunctionalBlock></Device></Subsystem></System></Network></SiteConfig>";
            var tree = new TreeView();
            // Fails the test when the export cannot be loaded.
            Assert.True(Tree.XmlToTreeView(TempFile(network + ".SiteConfig.xml", xml), ref tree));
            return tree;
        }

        static void CheckAll(TreeNodeCollection nodes)
        {
            // Checks each node and then all of its children.
            foreach (TreeNode node in nodes)
            {
                node.Checked = true;
                CheckAll(node.Nodes);
            }
        }

        static string TempFile(string name, string text)
        {
            // Each file gets a fresh subfolder, so tests that use the same file name never
            // overwrite each other.
            string path = Path.Combine(SmartServerStandIns.Scratch, Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        static string FtpText(string remotePath)
        {
            string local = TempFile("download", "");
            // 0 means the download succeeded.
            Assert.Equal(0, NewFTP.Download(SS, Server.loginInfo.Credentials, remotePath, local));
            return File.ReadAllText(local);
        }

        /// <summary>
        /// Reports progress, since the library's long jobs report through it.
        /// </summary>
        static BackgroundWorker Worker() => new BackgroundWorker { WorkerReportsProgress = true };

        /// <summary>
        /// The messages LNStools queued for its window since the last call.
        /// </summary>
        static List<string> Messages()
        {
            var messages = new List<string>();
            // Dequeues under the queue's own lock, so the queue is emptied in one step.
            lock (LNStools.listOfMessagesForUser)
                while (LNStools.listOfMessagesForUser.Count > 0)
                    messages.Add(LNStools.listOfMessagesForUser.Dequeue());
            return messages;
        }

        /// <summary>
        /// Takes the first match, where ProgramTests.Find insists on exactly one.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        static string[] Listed(Form form) => Find<ListView>(form, "listView1").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();

        static void Click(Form form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Waits, handling window messages meanwhile, so that completion events posted to this
        /// thread's message loop can run.
        /// </summary>
        public static bool WaitUntil(Func<bool> condition, int ms)
        {
            // Polls every 20 ms, pumping messages each time; the condition is checked once more
            // after the time runs out, so a late success still counts.
            var sw = Stopwatch.StartNew();
            while (!condition() && sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }

        #endregion
    }
}
