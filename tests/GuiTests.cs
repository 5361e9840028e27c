/*
 * Tests of the GUI library's and the program's jobs: the device tree fed from a manager talking to
 * the device stand-in, the write-value and connections dialogs through their own handlers, the
 * login against the licence-server stand-in (stubs/licence-server.py), and the Settings dialog.
 * Files and settings a test changes (connection list, password store, user settings) are put back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BACnet_Browser_Baseline;
using BACnetLibrary;
using BaseLibrary;
using GUILibrary;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one at a time, so these tests do not use the network
    /// while another test of the "Network" collection does.
    /// </summary>
    [Collection("Network")]
    public class GuiTests
    {
        /// <summary>
        /// xUnit supplies this through the constructor; its port is where each test sends requests
        /// to the device.
        /// </summary>
        readonly StandIn standIn;

        public GuiTests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        #region Device tree

        [Fact]
        public void DeviceTreeShowsTheChannelTheDeviceItsObjectsAndTheirProperties()
        {
            var bm = StandIn.DirectTo(standIn.port);
            var queue = new PacketQueue(bm, "TreeView", null, null, null, true);
            var treeView = new BufferedTreeView();
            try
            {
                var tree = new DeviceTreeView(treeView);
                Discover(bm, tree, queue);
                // Each round feeds the queued packets into the tree until seven objects show their
                // name and description, the same count the object list shows below.
                Assert.True(Pump(() => { GUIutils.UpdateDeviceTreeFromQueue(tree, queue); return Named(tree).Count() == 7; }, 15000));

                // The tree's only root node must be the channel node, and it must wrap the
                // manager's only channel.
                var channel = Assert.IsType<TreeNodeChannel>(treeView.Nodes.Cast<TreeNode>().Single());
                Assert.Same(bm.listOfBACnetChannels.Single(), channel.channel);
                var device = tree.AllTreeNodeDevices().Single();
                Assert.Same(channel, device.Parent);
                // "D7" pads the instance to seven digits, for example 4321 becomes "0004321", as
                // the router test below relies on.
                Assert.StartsWith("Device Dev:" + StandIn.Instance.ToString("D7"), device.Text);
                var ao = Named(tree).Single(o => o.objectID.objectType == BACnetEnums.OBJECT_TYPE.ANALOG_OUTPUT);
                Assert.EndsWith("/ AO-1 Valve Position / Analog output stand-in", ao.Text);
                var deviceObject = Named(tree).Single(o => o.objectID.objectType == BACnetEnums.OBJECT_TYPE.DEVICE);
                Assert.Contains("Stand-in Device", deviceObject.FindTreeNodeProperty(PROPERTY_ID.MODEL_NAME).Text);
                Assert.Equal(7, deviceObject.FindTreeNodeProperty(PROPERTY_ID.OBJECT_LIST).Nodes.Count);
            }
            finally { Discovery.Stop(); queue.Dispose(); treeView.Dispose(); StandIn.Close(bm); }
        }

        [Fact]
        public void RepeatedIAmKeepsOneDeviceNodeAndAnotherClaimingItsInstanceDeactivatesOne()
        {
            int peerPort = StandIn.FreePort();
            var bm = StandIn.DirectTo(standIn.port);
            var queue = new PacketQueue(bm, "TreeView", null, null, null, true);
            var treeView = new BufferedTreeView();
            BACnetManager peer = null;
            try
            {
                var tree = new DeviceTreeView(treeView);
                Discover(bm, tree, queue);
                // A second round makes the device send its I-Am again; the tree must still hold
                // one active node for it.
                Discover(bm, tree, queue);
                Assert.False(Assert.Single(tree.AllTreeNodeDevices()).deactivated2);

                // The peer claims the same device instance from another port, and the static
                // binding makes the manager hear from it.
                peer = StandIn.Peer(bm, peerPort, StandIn.Instance);
                bm.AddBACnetListenerStaticBinding("127.0.0.1", 0, "127.0.0.1", peerPort);
                Discover(bm, tree, queue);
                var devices = tree.AllTreeNodeDevices().ToList();
                // One of the device nodes carries the peer's loopback port in its route leaf.
                Assert.Contains(devices, d => d.FindmyTreeNodeLeaf(myTreeNode.TREENODE_LEAF_TYPE.Route).Text == "127.0.0.1:" + peerPort);
                // Exactly one of the device nodes with the same instance ends up deactivated, and
                // its tooltip gives the reason.
                Assert.Contains("identical Instance", Assert.Single(devices, d => d.deactivated2).ToolTipText);
            }
            finally
            {
                Discovery.Stop(); queue.Dispose(); treeView.Dispose();
                StandIn.Close(bm);
                // The peer is null when setup failed before it was created, so it is closed only
                // if it exists.
                if (peer != null) StandIn.Close(peer);
            }
        }

        [Fact]
        public void DeviceTurningOutToBeARouterKeepsItsObjectsOnce()
        {
            int peerPort = StandIn.FreePort();
            // The manager is aimed at the peer's port, where the router answers as device 4321.
            var bm = StandIn.DirectTo(peerPort);
            var router = StandIn.Peer(bm, peerPort, 4321);
            var queue = new PacketQueue(bm, "TreeView", null, null, null, true);
            var treeView = new BufferedTreeView();
            try
            {
                var tree = new DeviceTreeView(treeView);
                Discover(bm, tree, queue);
                // an I-Am it routes from network 7 shows the device is a router too
                var routed = new BACnetOutPacket(new BACnetRouteBroadcastLocal(router.listOfBACnetChannels[0]), new APDUUnconfirmedServiceRequestIAm(
                    new BACnetPropertyObjectIdentifier(BACnetEnums.OBJECT_TYPE.DEVICE, 7001), 1476, new BACnetPropertySegmentation(), VendorID.BACTest));
                // Giving the packet source network 7 makes the I-Am look routed from a remote
                // network rather than local.
                routed.SetSourceAddress(new ADR(7, new BACnetMACaddressIPEP(IPAddress.Loopback, 47807)));
                routed.EncodeAndSendPacket();
                Assert.True(Pump(() => { GUIutils.UpdateDeviceTreeFromQueue(tree, queue); return tree.AllTreeNodeDevices().Any(d => d is TreeNodeRouterDevice); }, 5000));
                Discover(bm, tree, queue);      // its I-Am again

                var routerDevice = tree.AllTreeNodeDevices().OfType<TreeNodeRouterDevice>().Single();
                // Single fails if the device's own object node appears twice or not at all under
                // the router node after the repeated I-Am.
                var deviceObject = Assert.Single(routerDevice.Nodes.Cast<TreeNode>(), n => n.Text.StartsWith("Dev:0004321"));
                Assert.NotNull(Assert.IsType<TreeNodeObject>(deviceObject).FindTreeNodeProperty(PROPERTY_ID.VENDOR_IDENTIFIER));
            }
            finally { Discovery.Stop(); queue.Dispose(); treeView.Dispose(); StandIn.Close(bm, router); }
        }

        [Fact]
        public void RefreshPropertyOnAPropertyFromTheIAmReadsItFromTheDevice()
        {
            var bm = StandIn.DirectTo(standIn.port);
            var queue = new PacketQueue(bm, "TreeView", null, null, null, true);
            var treeView = new BufferedTreeView();
            try
            {
                var tree = new DeviceTreeView(treeView);
                Discover(bm, tree, queue);
                var deviceObject = tree.AllTreeNodeDevices().Single().Nodes.OfType<TreeNodeObject>().Single(o => o.objectID.objectType == BACnetEnums.OBJECT_TYPE.DEVICE);
                var vendor = deviceObject.FindTreeNodeProperty(PROPERTY_ID.VENDOR_IDENTIFIER);

                // The private click handler is called through reflection, with a null sender,
                // empty event arguments and the property node as its third argument.
                typeof(GUIutils).GetMethod("ReadPropertyToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { null, EventArgs.Empty, vendor });
                Assert.False(vendor.associatedProperty.neverRead);      // read from the device
                // A condition that is always false just handles messages for the full 500 ms, so
                // queued answers reach the tree; the result is ignored.
                Pump(() => { GUIutils.UpdateDeviceTreeFromQueue(tree, queue); return false; }, 500);
                Assert.EndsWith(vendor.associatedProperty.ToString(), vendor.Text);
            }
            finally { Discovery.Stop(); queue.Dispose(); treeView.Dispose(); StandIn.Close(bm); }
        }

        // One discovery round, its packets fed into the tree as the main form's timer does
        static void Discover(BACnetManager bm, DeviceTreeView tree, PacketQueue queue)
        {
            var done = new ManualResetEvent(false);
            // The completion callback sets the event, and a round that does not finish within 15
            // seconds fails the test.
            Discovery.StartDiscovery(bm, () => done.Set(), null, null, false, 100, null);
            Assert.True(done.WaitOne(15000));
            Discovery.Stop();       // the round's thread ends after its callback
            // As in other places, an always-false condition gives a fixed one second drain of the
            // queue into the tree.
            Pump(() => { GUIutils.UpdateDeviceTreeFromQueue(tree, queue); return false; }, 1000);
        }

        // The objects whose node shows the name the tree read
        static IEnumerable<TreeNodeObject> Named(DeviceTreeView tree)
        {
            // Only objects whose name and description have both been read count, so the caller can
            // tell when the reads are done.
            return tree.AllTreeNodeDevices().SelectMany(d => d.Nodes.OfType<TreeNodeObject>())
                .Where(o => o.referencedBACnetObject.propObjectName != null && o.referencedBACnetObject.propDescription != null);
        }

        #endregion

        #region Dialogs

        [Fact]
        public void WriteValueDialogWritesAtAPriorityAndRelinquishesIt()
        {
            var bm = StandIn.DirectTo(standIn.port);
            try
            {
                var ao = StandIn.FindDevice(bm, StandIn.Instance).EstablishObject(new BACnetDatatypeObjectIdentifier(BACnetEnums.OBJECT_TYPE.ANALOG_OUTPUT, 1));
                var form = new FormWritePresentValue(ao);
                try
                {
                    form.Show();
                    // Row 9 of the priority rows is priority 10, the slot checked below through
                    // Slot(ao, 10).
                    var row = ((IList)Field(form, "tblist"))[9];
                    var box = (TextBox)Field(row, "tb");

                    box.Text = "33.5";
                    Click(row, "ourSetButtonClick");
                    // Slot reads the priority array back from the device, so this checks the
                    // written value rather than the dialog's own state.
                    Assert.Equal(33.5f, ((BACnetDatatypeReal)Slot(ao, 10)).value);

                    Click(row, "ourRelinquishButtonClick");
                    // Relinquishing leaves a Null in the slot that held 33.5.
                    Assert.IsType<BACnetDatatypeNull>(Slot(ao, 10));

                    box.Text = "not a number";
                    Click(row, "ourSetButtonClick");
                    // Text that is not a number writes nothing, so the slot stays Null.
                    Assert.IsType<BACnetDatatypeNull>(Slot(ao, 10));

                    Find<TextBox>(form, "textBoxValue").Text = "not a number";
                    Click(form, "buttonPVset_Click");       // reported as the row's Set reports it
                }
                finally { form.Close(); form.Dispose(); }
            }
            finally { StandIn.Close(bm); }
        }

        [Fact]
        public void WriteValueDialogWithCovTickedShowsTheNotifiedPresentValue()
        {
            var bm = StandIn.DirectTo(standIn.port);
            try
            {
                // an object of its own, as the grid's Change Value makes it (FormMain.SelectedRowToBACnetObject)
                var ao = BACnetObject.Factory(StandIn.FindDevice(bm, StandIn.Instance), new BACnetDatatypeObjectIdentifier(BACnetEnums.OBJECT_TYPE.ANALOG_OUTPUT, 1));
                var form = new FormWritePresentValue(ao);
                try
                {
                    form.Show();
                    var cov = Find<CheckBox>(form, "checkBoxCOV");
                    // Only the newest waiting request gets the device's answers, so the dialog's poll is
                    // held, as while the user types a value, around the test's own requests
                    Action<bool> hold = on => form.GetType().GetField("pvUnderFocus", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, on);
                    // Holding the poll for 1.5 seconds before the COV click lets the dialog's
                    // waiting request give way to the test's own requests.
                    hold(true);
                    Pump(() => false, 1500);
                    cov.Checked = true;
                    Click(form, "checkBoxCOV_Click");
                    // The value is written at priority 8, which the finally block relinquishes
                    // again.
                    ao.WritePresentValue(66.5, 8);
                    hold(false);
                    // The text box must show the notified value within 8 seconds once the poll is
                    // released.
                    Assert.True(Pump(() => Find<TextBox>(form, "textBoxValue").Text.StartsWith("66.5"), 8000));
                    hold(true);
                    Pump(() => false, 1500);
                    cov.Checked = false;
                    Click(form, "checkBoxCOV_Click");
                }
                finally
                {
                    form.Close(); form.Dispose();
                    // Writing Null at priority 8 relinquishes the test's write, so the device is
                    // left as it was for other tests.
                    ao.WriteProperty(PROPERTY_ID.PRESENT_VALUE, new BACnetDatatypeNull(), 8, -1, false, false, 3u);
                }
            }
            finally { StandIn.Close(bm); }
        }

        [Fact]
        public void ConnectionsDialogSavesTheEditedConnectionOnOkAndTheManagerOpensIt()
        {
            string file = FormConnectionsV2.connectionFilename;
            // The existing connection file is kept as bytes and written back in the finally block,
            // or deleted if there was none.
            byte[] saved = File.Exists(file) ? File.ReadAllBytes(file) : null;
            string folder = file.Substring(0, file.LastIndexOf('\\'));
            // If the folder does not exist yet, the test removes it at the end.
            bool folderMade = !Directory.Exists(folder);
            // A free port with nothing listening, so the manager's first connection reaches no
            // device.
            int deadPort = StandIn.FreePort();
            var bm = StandIn.Manager(208883u, StandIn.Connection(ConnectionDetails.ConnectionType.Direct, 0, deadPort));
            try
            {
                // The file starts with one connection to the dead port, matching the manager's
                // channel.
                bm.SaveConnectionList(file, new SortableBindingList<ConnectionDetails>(new List<ConnectionDetails>
                    { StandIn.Connection(ConnectionDetails.ConnectionType.Direct, 0, deadPort) }));
                int rescans = 0;

                // Cancel must leave the file, the manager's channel and the rescan count
                // unchanged.
                EditConnection(bm, () => rescans++, "buttonCancel_Click");
                Assert.Equal(deadPort.ToString(), BACnetManager.LoadConnectionList(file).Single().remotePort1);
                Assert.Equal(deadPort, RemotePort(bm));
                Assert.Equal(0, rescans);

                // OK must save the description, reopen the manager's channel on the device's port
                // and call the rescan delegate exactly once.
                EditConnection(bm, () => rescans++, "buttonOK_Click");
                Assert.Equal("Stand-in", BACnetManager.LoadConnectionList(file).Single().Description);
                Assert.Equal(standIn.port, RemotePort(bm));
                Assert.Equal(1, rescans);
                // The device is then looked up through the reopened channel.
                StandIn.FindDevice(bm, StandIn.Instance);
            }
            finally
            {
                StandIn.Close(bm);
                if (saved != null) File.WriteAllBytes(file, saved);
                else File.Delete(file);
                if (folderMade) Directory.Delete(folder);
            }
        }

        // Opens the dialog, points its one connection at the device stand-in and closes it with the handler
        void EditConnection(BACnetManager bm, delegateOnCompletion rescan, string handler)
        {
            // A plain form serves as the dialog's owner and is disposed with it.
            using (var main = new Form())
            using (var form = new FormConnectionsV2(main, bm, null, rescan, true))
            {
                form.Show();
                // Handling pending messages lets the dialog fill its grid before row 0 is read.
                Application.DoEvents();
                var row = Find<DataGridView>(form, "dataGridViewConnections").Rows[0];
                row.Cells["remotePort1"].Value = standIn.port.ToString();
                row.Cells["Description"].Value = "Stand-in";
                Click(form, handler);
            }
        }

        static int RemotePort(BACnetManager bm)
        {
            // The cast requires the manager's single channel to have a remote port; any other
            // channel type throws.
            return ((CommChannelBACnetWithRemotePort)bm.listOfBACnetChannels.Single()).staticRemoteEndPoint.Port;
        }

        static BACnetDatatype Slot(BACnetObject bo, int priority)
        {
            // Priorities count from 1 and the array from 0, so priority 10 reads values[9].
            return ((BACnetPropertyPriorityArray)bo.ReadPropertyResp(PROPERTY_ID.PRIORITY_ARRAY).GetBACnetProperty()).values[priority - 1];
        }

        #endregion

        #region Licence and user

        static readonly UserDetailsFromDisk tester = new UserDetailsFromDisk { email = "tester@example.invalid", organization = "Tests", password = "pw" };

        [Fact]
        public void LicenceServerRefusingLeavesTheUserNotValidatedAndTheTitleSaysSo()
        {
            int port = StandIn.FreePort();
            // The working directory is set to the solution root so the script's relative path
            // resolves; its output is redirected so the reader thread can see the server's log
            // lines.
            var server = Process.Start(new ProcessStartInfo("python3", "stubs/licence-server.py " + port)
                { WorkingDirectory = Root(), UseShellExecute = false, RedirectStandardOutput = true });
            var lines = new List<string>();
            new Thread(() =>    // its own thread: a pool thread may come late while other tests run
            {
                // The list is filled on this thread and read on the test thread, so every access
                // takes the lock.
                for (string line; (line = server.StandardOutput.ReadLine()) != null;) lock (lines) lines.Add(line);
            }) { IsBackground = true }.Start();
            try
            {
                // The first output line shows the server has started and is ready for the login.
                Assert.True(StandIn.WaitUntil(() => { lock (lines) return lines.Count > 0; }));
                WithLogin(port, tester, () =>
                {
                    var sw = Stopwatch.StartNew();
                    UserLogin.Startup();
                    // Returning in under 1.5 seconds shows an answer arrived, not the give-up
                    // timeout.
                    Assert.True(sw.ElapsedMilliseconds < 1500);       // answered, not timed out
                    Assert.False(UserManagement.validated);
                    Assert.True(StandIn.WaitUntil(() => { lock (lines) return lines.Any(l => l.Contains("'tester@example.invalid': refused")); }));
                    using (var form = new Form { Text = "Browser (1.0.0)" })
                    {
                        UserManagement.UpdateTitle(form);
                        // Updating twice must still give the same title, with the user part added
                        // only once.
                        UserManagement.UpdateTitle(form);
                        Assert.Equal("Browser (1.0.0) - User: tester@example.invalid, not validated", form.Text);
                    }
                });
            }
            finally { server.Kill(); server.Dispose(); }
        }

        [Fact]
        public void WithTheLicenceServerSilentOrNoStoredUserTheStartGoesOnNotValidated()
        {
            // A bound socket that never replies stands in for a silent server; its port becomes
            // the login target.
            using (var silent = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                WithLogin(((IPEndPoint)silent.Client.LocalEndPoint).Port, tester, () =>
                {
                    // Running the login on its own thread lets Join bound the wait to 5 seconds.
                    var login = new Thread(UserLogin.Startup);
                    login.Start();
                    Assert.True(login.Join(5000));      // gives up waiting for the answer
                    // Data waiting on the silent socket proves the login request was sent there.
                    Assert.True(silent.Available > 0);
                    Assert.False(UserManagement.validated);
                });
            // With a null user the store is deleted, so the login finds no stored user.
            WithLogin(StandIn.FreePort(), null, () =>
            {
                UserLogin.Startup();
                Assert.Null(UserManagement.userDetails);
                using (var form = new Form { Text = "Browser" })
                {
                    UserManagement.UpdateTitle(form);
                    Assert.Equal("Browser - User: none, not validated", form.Text);
                }
            });
        }

        // Runs the login steps with the licence server on this port and this user in the password store (none if null), then puts both back
        static void WithLogin(int port, UserDetailsFromDisk user, Action steps)
        {
            // The store path is a private static property, read through reflection.
            string store = (string)typeof(UserLogin).GetProperty("passwordStorePath", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            byte[] saved = File.Exists(store) ? File.ReadAllBytes(store) : null;
            object settings = Settings(typeof(UserLogin));
            // The old port is kept so the finally block can restore it even when the steps throw.
            object oldPort = Setting(settings, "licenseServerPort");
            try
            {
                Setting(settings, "licenseServerPort", port);
                if (user != null) UserLogin.Save(user);
                else File.Delete(store);
                steps();
            }
            finally
            {
                Setting(settings, "licenseServerPort", oldPort);
                if (saved != null) File.WriteAllBytes(store, saved);
                else File.Delete(store);
            }
        }

        #endregion

        #region Settings

        [Fact]
        public void SettingsOkSavesTheChoicesAndCancelLeavesThem()
        {
            object settings = Settings(typeof(FormSettings));
            string[] names = { "configModeOn", "demoModeOn", "slideShowSpeed", "autoLoadPageBrowser" };
            object[] old = names.Select(n => Setting(settings, n)).ToArray();
            try
            {
                bool config = !(bool)old[0], demo = !(bool)old[1], autoLoad = !(bool)old[3];
                // 42 is used unless the saved speed is already 42, so the new value always
                // differs, for example 42 becomes 43.
                int speed = (int)old[2] == 42 ? 43 : 42;
                using (var form = new FormSettings(null, false))
                {
                    Find<CheckBox>(form, "checkBoxConfigMode").Checked = config;
                    Find<CheckBox>(form, "checkBoxDemoMode").Checked = demo;
                    Find<NumericUpDown>(form, "numericUpDownSlideShowSpeed").Value = speed;
                    Find<CheckBox>(form, "checkBoxAutoLoadPageBrowser").Checked = autoLoad;
                    Click(form, "buttonOK_Click");
                }
                // Reload reads the values back from storage, so the check sees what OK saved
                // rather than what is only held in memory.
                settings.GetType().GetMethod("Reload").Invoke(settings, null);
                Assert.Equal(new object[] { config, demo, speed, autoLoad }, names.Select(n => Setting(settings, n)));

                using (var form = new FormSettings(null, false))
                {
                    // A new dialog must open showing the saved speed.
                    Assert.Equal(speed, (int)Find<NumericUpDown>(form, "numericUpDownSlideShowSpeed").Value);
                    Find<CheckBox>(form, "checkBoxConfigMode").Checked = !config;
                    Find<NumericUpDown>(form, "numericUpDownSlideShowSpeed").Value = speed + 1;
                    Click(form, "buttonCancel_Click");
                }
                settings.GetType().GetMethod("Reload").Invoke(settings, null);
                // After Cancel the stored values still equal the ones OK saved.
                Assert.Equal(new object[] { config, demo, speed, autoLoad }, names.Select(n => Setting(settings, n)));
            }
            finally
            {
                // The old values are written back and saved, even when an assertion fails.
                for (int i = 0; i < names.Length; i++)
                    Setting(settings, names[i], old[i]);
                settings.GetType().GetMethod("Save").Invoke(settings, null);
            }
        }

        #endregion

        #region Helpers

        // The Properties.Settings.Default of the part holding this type (the class is internal)
        static object Settings(Type partType)
        {
            // Single throws unless exactly one type named Settings sits in a namespace ending in
            // ".Properties".
            return partType.Assembly.GetTypes().Single(t => t.Name == "Settings" && t.Namespace.EndsWith(".Properties"))
                .GetProperty("Default").GetValue(null);
        }

        static object Setting(object settings, string name)
        {
            return settings.GetType().GetProperty(name).GetValue(settings);
        }

        static void Setting(object settings, string name, object value)
        {
            settings.GetType().GetProperty(name).SetValue(settings, value);
        }

        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void Click(object o, string handler)
        {
            // The handler runs at once on this thread with a null sender and empty event
            // arguments, as when the control raises its event.
            o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });
        }

        static T Find<T>(Control form, string name) where T : Control
        {
            // The search covers nested controls, and Single requires exactly one control with that
            // name.
            return (T)form.Controls.Find(name, true).Single();
        }

        // Waits for the condition while the forms' messages are handled
        static bool Pump(Func<bool> condition, int ms)
        {
            // Messages are handled before each check of the condition; the result is whatever
            // WaitUntil returns.
            return StandIn.WaitUntil(() => { Application.DoEvents(); return condition(); }, ms);
        }

        static string Root()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up one directory at a time from the test binaries until the folder holding the
            // solution file is found.
            while (!File.Exists(Path.Combine(root, "BACnetBrowser.sln")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            return root;
        }

        #endregion
    }
}
