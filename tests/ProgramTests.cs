/*
 * Tests of the program's jobs: the main window started as Program.Main starts it, its device tree,
 * Rescan and Stop, the main grid (values kept current, saved and loaded, rows removed and cleared)
 * and the Page Browser's pages saved and opened again. Each test runs the main window on its own UI
 * thread, as Application.Run would, with a connection file holding one Direct connection to the
 * device stand-in (so nothing is broadcast); the connection file, the settings a test changes and
 * the library's shut-down flags the window's closing sets are put back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using BACnet_Browser_Baseline;
using BACnetLibrary;
using BaseLibrary;
using GUILibrary;
using Reporters;
using Xunit;

namespace Tests
{
    // Closing the main window sets the process-wide shut-down flag, which ends the socket and FTP
    // loops of any test running beside it: these tests run alone, with a device stand-in of their own.
    [CollectionDefinition("Program", DisableParallelization = true)]
    public class ProgramCollection : ICollectionFixture<StandIn>
    {
    }

    [Collection("Program")]
    public class ProgramTests
    {
        readonly StandIn standIn;

        public ProgramTests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        #region The start and the device tree

        [Fact]
        public void ProgramStartsAndItsTreeShowsTheDeviceWithItsObjectsThenQuits()
        {
            RunProgram(form =>
            {
                Assert.True(Pump(() => DeviceNode(form) != null, 20000));
                Assert.EndsWith("not validated", form.Text);         // the licence check ran, with no licence server
                // The connection file RunProgram writes holds only the Direct entry, so the
                // manager must end up with one channel, of the direct kind.
                Assert.IsType<CommChannelBACnetDirect>(Assert.Single(Manager(form).listOfBACnetChannels));

                Click(form, "toolStripButton2_Click");      // Quit
                // Click calls the handler directly on this thread, so the window is already
                // disposed when the handler returns, with no message pumping in between.
                Assert.True(form.IsDisposed);
                // Quitting must also end discovery and the main page's read thread, not only close
                // the window.
                Assert.False(Discovery.IsRunning);
                Assert.False(form.pageViewMainForm.ThreadRunning());
            });
        }

        [Fact]
        public void RescanClearsTheTreeAndFillsItAgainAndStopEndsDiscovery()
        {
            RunProgram(form =>
            {
                // Items.Find searches the whole tool strip; Single makes the test fail if the name
                // matches no button or more than one.
                var restart = Item(form, "toolStripButtonRestart");
                var stop = Item(form, "toolStripButtonStop");
                // Restart is enabled only once a scan has ended, so this waits for the first scan
                // to finish as well as for the device to appear.
                Assert.True(Pump(() => DeviceNode(form) != null && restart.Enabled, 20000));

                // No messages are pumped between this click and the asserts below, so they see the
                // state the handler leaves: an empty tree and discovery already running.
                Click(form, "toolStripButtonRestart_Click");
                Assert.Empty(Tree(form).Nodes);
                Assert.True(Discovery.IsRunning);
                Assert.True(stop.Enabled && !restart.Enabled);

                Click(form, "toolStripButtonStop_Click");
                Assert.False(Discovery.IsRunning);
                Assert.False(form.pageViewMainForm.ThreadRunning());
                // The buttons change back on a later message, so unlike the checks above this one
                // has to pump.
                Assert.True(Pump(() => restart.Enabled && !stop.Enabled, 2000));

                Click(form, "toolStripButtonRestart_Click");
                // A second Restart after Stop must start the page thread again, and the tree must
                // fill once more.
                Assert.True(form.pageViewMainForm.ThreadRunning());
                Assert.True(Pump(() => DeviceNode(form) != null, 20000));
            });
        }

        [Fact]
        public void RoutersObjectListReadFillsItsNodeWithItsDeviceAndObjects()
        {
            int routerPort = StandIn.FreePort();
            // Declared outside the lambda so the finally block can close the router's listeners
            // even when an assertion fails.
            BACnetManager router = null;
            try
            {
                RunProgram(form =>
                {
                    // Also waits for discovery to end, so the router's announcement arrives after
                    // the scan rather than during it.
                    Assert.True(Pump(() => DeviceNode(form) != null && !Discovery.IsRunning, 20000));
                    // a router the discovery did not meet, made known by its I-Am-Router-To-Network
                    int programPort = ((CommChannelBACnetIP)Manager(form).listOfBACnetChannels[1]).udpComms.localIPEP.Port;
                    // The router's device instance 4321 is the object instance the final check
                    // looks for under the router's device node.
                    router = new BACnetManager("Router", 4321);
                    router.AddBACnetListenerStaticBinding("127.0.0.1", routerPort, "127.0.0.1", programPort);
                    // Announces network 7 on the local route; the program only learns of the
                    // router through this message.
                    router.SendIAmRouter(new BACnetRouteBroadcastLocal(router.listOfBACnetChannels[0]), new List<ushort> { 7 });
                    Assert.True(Pump(() => All(Tree(form).Nodes).OfType<TreeNodeRouter>().Any(), 5000));

                    // right-click on the router, "Read Property - Object List"
                    var routerNode = All(Tree(form).Nodes).OfType<TreeNodeRouter>().Single();
                    // The context-menu handler acts on menuBACnetNode, which a right-click would
                    // set, so the test sets it here by reflection.
                    typeof(FormMain).GetField("menuBACnetNode", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, routerNode.bacnetNode);
                    Click(form, "readPropertyObjectListToolStripMenuItem_Click");
                    Assert.True(Pump(() => All(Tree(form).Nodes).OfType<TreeNodeRouterDevice>()
                        .Any(d => d.Nodes.OfType<TreeNodeObject>().Any(o => o.objectID.objectInstance == 4321)), 5000));
                }, StandIn.Connection(ConnectionDetails.ConnectionType.Direct, 0, routerPort));
            }
            finally { router?.CloseAllListeners(); }
        }

        #endregion

        #region Main grid and Page Browser

        [Fact]
        public void GridRowFollowsAValueWrittenAtTheDevice()
        {
            RunProgram(form =>
            {
                var grid = Find<DataGridView>(form, "dataGridViewMainForm");
                AddToGrid(form, BACnetEnums.OBJECT_TYPE.ANALOG_OUTPUT);
                // The Present_Value cell stays null until the first read answers, so this waits
                // for the row's first values.
                Assert.True(Pump(() => Cell(grid, 0, "Present_Value") != null, 10000));
                lock (form.pageViewMainForm.knownPropertyList2)       // the read interval a grid file may set (10 s by default)
                    form.pageViewMainForm.knownPropertyList2.ForEach(kp => kp.intervalSeconds = 1);

                // SelectedRowToBACnetObject resolves the object from the selected cell, so row 0
                // must be selected first.
                grid.Rows[0].Cells[0].Selected = true;
                var ao = FormMain.SelectedRowToBACnetObject(form.pageViewMainForm, grid);      // as "Change Value" finds it
                try
                {
                    // 71.25 is written at priority 12; with the read interval set to 1 s above,
                    // the re-read comes well within the 10 s wait.
                    ao.WritePresentValue(new BACnetDatatypeReal(71.25), 12);
                    // The failure message shows the last value the cell held.
                    Assert.True(Pump(() => Cell(grid, 0, "Present_Value") == "71.25", 10000), Cell(grid, 0, "Present_Value"));
                }
                finally { ao.WritePresentValue(new BACnetDatatypeNull(), 12); }
            });
        }

        [Fact]
        public void GridSavedClearedAndLoadedGetsItsRowsAndValuesBackOnce()
        {
            // A unique name under the temp folder keeps runs apart; the .bbgv extension is the
            // grid file's.
            string file = Path.Combine(Path.GetTempPath(), "grid-" + Guid.NewGuid().ToString("N") + ".bbgv");
            RunProgram(form =>
            {
                var page = form.pageViewMainForm;
                var grid = Find<DataGridView>(form, "dataGridViewMainForm");
                AddToGrid(form, BACnetEnums.OBJECT_TYPE.ANALOG_OUTPUT);
                AddToGrid(form, BACnetEnums.OBJECT_TYPE.BINARY_INPUT);
                // Row 1's Object_Name is read last, so once it is filled both rows have values.
                Assert.True(Pump(() => grid.Rows.Count == 2 && Cell(grid, 1, "Object_Name") != null, 10000));
                // The names are kept to check that reloading brings the same rows back in the same
                // order.
                string[] names = { Cell(grid, 0, "Object_Name"), Cell(grid, 1, "Object_Name") };

                page.knownPropertyList2.Serialize(file);                // as "Save grid configuration" does
                Click(form, "toolStripButtonClearGridView_Click");
                // Clearing must empty both the grid rows and the known-property list the page
                // thread reads from.
                Assert.Empty(page.dpGridRows);
                Assert.Empty(page.knownPropertyList2);

                LoadGrid(form, file);
                LoadGrid(form, file);                                   // adds nothing the grid holds
                // 8 is two rows times four properties each; RemoveTakesTheSelectedRowOnly shows
                // one row keeps four.
                Assert.Equal(8, page.knownPropertyList2.Count);
                Assert.True(Pump(() => grid.Rows.Count == 2 && Cell(grid, 1, "Object_Name") != null, 10000));
                Assert.Equal(names, new[] { Cell(grid, 0, "Object_Name"), Cell(grid, 1, "Object_Name") });
            });
            File.Delete(file);
        }

        [Fact]
        public void RemoveTakesTheSelectedRowOnly()
        {
            RunProgram(form =>
            {
                var page = form.pageViewMainForm;
                var grid = Find<DataGridView>(form, "dataGridViewMainForm");
                AddToGrid(form, BACnetEnums.OBJECT_TYPE.ANALOG_OUTPUT);
                AddToGrid(form, BACnetEnums.OBJECT_TYPE.BINARY_INPUT);
                // The ID of row 1 is taken before the delete, because row 0's removal shifts that
                // row up to index 0.
                string kept = Cell(grid, 1, "Object_ID");

                // The selected cell's row is the one the delete handler removes.
                grid.Rows[0].Cells[1].Selected = true;
                Click(form, "deletePropertyToolStripMenuItem_Click");
                Assert.Equal(kept, Assert.Single(page.dpGridRows).Object_ID);
                Assert.Equal(4, page.knownPropertyList2.Count);
                // Each of the four remaining known properties must belong to the kept object; none
                // of row 0's may be left.
                Assert.All(page.knownPropertyList2, kp => Assert.Equal(kept, kp.objectID.ToString()));
            });
        }

        [Fact]
        public void PagesSavedAndOpenedAgainShowInThePageBrowserWithTheirPictureAndValues()
        {
            // Both the page file and the picture go in a folder of their own, which is deleted
            // with all its contents at the end.
            string dir = Path.Combine(Path.GetTempPath(), "pages-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "pages.bbpv"), picture = Path.Combine(dir, "picture.png");
            RunProgram(form =>
            {
                try
                {
                    AddToGrid(form, BACnetEnums.OBJECT_TYPE.ANALOG_OUTPUT);
                    // A unique page name lets Single find this page among any others
                    // DeviceBrowserManager already holds.
                    string name = "Page " + Guid.NewGuid().ToString("N");
                    DeviceBrowserManager.CreateNewPageFromMainFormGridView(name, form.pageViewMainForm);     // as "New page" does with the name given
                    using (var bitmap = new Bitmap(40, 30))
                        bitmap.Save(picture);
                    // The page only records the picture's path; pageImageFile is compared with
                    // that same path after reloading.
                    DeviceBrowserManager.GetPages().Single(p => p.pageName == name).SetDeviceImage(picture);

                    DeviceBrowserManager.SaveAllPages(file);
                    DeviceBrowserManager.LoadAllPages(file);
                    // Single also shows that loading the saved file did not add a second page of
                    // the same name.
                    var page = DeviceBrowserManager.GetPages().Single(p => p.pageName == name);
                    Assert.Equal(picture, page.pageImageFile);
                    Assert.Equal(4, page.knownPropertyList2.Count);

                    // Steps through the pages until this one is current, since the Page Browser
                    // shows the current page.
                    while (DeviceBrowserManager.GetCurrentPage() != page)
                        DeviceBrowserManager.GetNextPage();
                    Click(form, "toolStripButtonPageBrowser_Click");
                    var browser = DeviceBrowserManager.pageBrowserForm;
                    var grid = Find<DataGridView>(browser, "dataGridViewDevice");
                    Assert.True(Pump(() => grid.Rows.Count == 1 && Cell(grid, 0, "Present_Value") != null, 10000));
                    // The browser's one row must be the same object as the main grid's row the
                    // page was made from.
                    Assert.Equal(form.pageViewMainForm.dpGridRows[0].Object_ID, Cell(grid, 0, "Object_ID"));
                    Assert.NotNull(Find<PictureBox>(browser, "pictureBoxDevice").Image);

                    // Clone Page, with its name dialog cancelled, clones nothing and shows nothing more
                    var shown = new List<string>();
                    int pages = DeviceBrowserManager.GetPages().Count();
                    // The clone handler shows a modal dialog with its own message loop, where this
                    // UI-thread timer still ticks every 300 ms; each tick records the type of
                    // every open modal form and closes it, which cancels the dialog.
                    using (var closer = new System.Windows.Forms.Timer { Interval = 300 })
                    {
                        closer.Tick += (s, e) => { foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) { shown.Add(f.GetType().Name); f.Close(); } };
                        closer.Start();
                        Click(browser, "toolStripButtonClonePage_Click");
                    }
                    // Exactly one modal form may appear: the name dialog, and nothing after it is
                    // cancelled.
                    Assert.Equal(new[] { "NewPageViewDialog" }, shown);
                    Assert.Equal(pages, DeviceBrowserManager.GetPages().Count());

                    browser.Close();
                    // Closing the browser must stop the page's read thread.
                    Assert.False(page.ThreadRunning());
                }
                finally
                {
                    // Every page is made current and then removed, so DeviceBrowserManager holds
                    // none of this test's pages afterwards, whether the test passed or failed.
                    foreach (var p in DeviceBrowserManager.GetPages())
                    {
                        DeviceBrowserManager.SetCurrentPage(p);
                        DeviceBrowserManager.RemoveCurrentPage();
                    }
                }
            });
            Directory.Delete(dir, true);
        }

        #endregion

        #region Helpers

        // Starts the main window as Program.Main does, on a UI thread of its own, with the
        // connection file pointing at the stand-in and the legal warning accepted; runs the steps
        // there, closes the window and puts back what the start and the closing changed
        void RunProgram(Action<FormMain> steps, params ConnectionDetails[] moreConnections)
        {
            // the window's Application.ProductName: under the test host Mono takes it from the calling assembly
            string product = typeof(FormMain).Assembly.GetCustomAttribute<AssemblyProductAttribute>().Product;
            // The path where the window reads its connection list: a folder named after the
            // product under local application data.
            string connections = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), product, "connectionsv2.xml");
            // The existing file's bytes are kept so the finally block can write them back; when
            // there was no file, the written one is deleted.
            byte[] savedConnections = File.Exists(connections) ? File.ReadAllBytes(connections) : null;
            // The Settings.Default objects of the library holding LegalBox and of the program's
            // own assembly.
            object gui = Settings(typeof(LegalBox)), program = Settings(typeof(FormMain));
            object legal = Setting(gui, "legalWarningAccepted"), autoLoad = Setting(program, "autoLoadPageBrowser");
            bool tradeShow = staticsForBACnetLibrary.tradeShow;
            FormDebug dbform = Reports.dbform;
            // An exception thrown on the UI thread is captured here and rethrown on the test
            // thread, keeping its original stack trace.
            ExceptionDispatchInfo failure = null;

            // Mono's WindowsFormsSynchronizationContext posts through one control for the whole
            // process, made on the first thread that used it; the window's workers report to theirs
            var invokeControl = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static);
            // Where the field is not found, invokeControl is null and every use of it below is
            // skipped.
            object oldInvokeControl = invokeControl?.GetValue(null);

            var ui = new Thread(() =>
            {
                FormMain form = null;
                try
                {
                    // The context is installed before any control is made, so the window and its
                    // workers post back to this thread.
                    SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                    var control = new Control();
                    control.CreateControl();
                    // The control created on this thread becomes the process-wide invoke control,
                    // so work posted through the context runs here.
                    invokeControl?.SetValue(null, control);
                    // The program's Resources class is internal and is found by name; its two
                    // images go to the window through BBparams.
                    var resources = typeof(FormMain).Assembly.GetType("BACnet_Browser_SmartServer.Properties.Resources");
                    form = new FormMain(new BBparams { corpImage = Resource(resources, "garmetec_logo_small"), appImage = Resource(resources, "BACnetLogo") });
                    Assert.StartsWith(product + " (", form.Text);      // its connection file is the one written, so nothing broadcasts
                    form.Show();
                    // The steps run on the thread that owns the window, so handlers called by
                    // reflection touch its controls from that thread.
                    steps(form);
                }
                catch (Exception e) { failure = ExceptionDispatchInfo.Capture(e); }
                finally
                {
                    if (form != null)
                    {
                        // The manager is read before Close and its listeners closed after; Close
                        // is skipped when Quit has already disposed the window.
                        var bm = Manager(form);
                        if (form.Visible) form.Close();
                        bm.CloseAllListeners();
                    }
                }
            });
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(connections));
                using (var s = File.Create(connections))       // as BACnetManager.SaveConnectionList writes it
                    XmlSerializer.FromTypes(new[] { typeof(SortableBindingList<ConnectionDetails>) })[0].Serialize(s, new SortableBindingList<ConnectionDetails>(
                        new List<ConnectionDetails> { StandIn.Connection(ConnectionDetails.ConnectionType.Direct, 0, standIn.port) }.Concat(moreConnections).ToList()));
                // With the warning already accepted, no modal legal box stops the start, which
                // would otherwise stall until the join below times out.
                Setting(gui, "legalWarningAccepted", true);
                Setting(program, "autoLoadPageBrowser", false);
                // Only the program's settings are saved before the start, because the window
                // reloads them from disk.
                program.GetType().GetMethod("Save").Invoke(program, null);      // the window reloads its settings
                staticsForBACnetLibrary.tradeShow = false;

                // Windows Forms needs a single-threaded apartment; as a background thread, a hung
                // window cannot keep the process alive.
                ui.SetApartmentState(ApartmentState.STA);
                ui.IsBackground = true;
                ui.Start();
                // After 120 s the test fails instead of waiting for ever on a window that never
                // closes.
                Assert.True(ui.Join(120000), "the main window hangs (a modal box?)");
                failure?.Throw();
            }
            finally
            {
                invokeControl?.SetValue(null, oldInvokeControl);
                // Closing the window sets both shut-down flags; left set, they would end the
                // socket and FTP loops of later tests.
                staticsForBACnetLibrary.shutDownInitiated = false;
                BaseLib.shutDownInitiated = false;
                staticsForBACnetLibrary.tradeShow = tradeShow;
                Reports.dbform = dbform;
                Setting(gui, "legalWarningAccepted", legal);
                Setting(program, "autoLoadPageBrowser", autoLoad);
                // Both settings objects are saved again so the restored values reach disk, not
                // just memory.
                gui.GetType().GetMethod("Save").Invoke(gui, null);
                program.GetType().GetMethod("Save").Invoke(program, null);
                if (savedConnections != null) File.WriteAllBytes(connections, savedConnections);
                else File.Delete(connections);
            }
        }

        static BACnetManager Manager(FormMain form)
        {
            // ourBACnetManager is private to FormMain and read by reflection.
            return (BACnetManager)typeof(FormMain).GetField("ourBACnetManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static Image Resource(Type resources, string name)
        {
            // Resource properties are static and non-public.
            return (Image)resources.GetProperty(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        // The device node of the stand-in once its objects are under it
        static TreeNodeDevice DeviceNode(FormMain form)
        {
            // A device node with fewer than seven object nodes is still being filled and does not
            // count yet.
            return All(Tree(form).Nodes).OfType<TreeNodeDevice>()
                .FirstOrDefault(d => d.device.ourInstance == StandIn.Instance && d.Nodes.OfType<TreeNodeObject>().Count() == 7);
        }

        static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            // Flattens the tree depth first, each node before its children, so OfType can search
            // every level.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));
        }

        static TreeView Tree(FormMain form)
        {
            return Find<TreeView>(form, "TreeViewDevicesOnUI");
        }

        // Selects the object's node in the tree and adds it with "Add to Grid View"
        static void AddToGrid(FormMain form, BACnetEnums.OBJECT_TYPE type)
        {
            Assert.True(Pump(() => DeviceNode(form) != null, 20000));
            Tree(form).SelectedNode = DeviceNode(form).Nodes.OfType<TreeNodeObject>().First(o => o.objectID.objectType == type);
            Click(form, "addToGridViewToolStripMenuItem1_Click");
        }

        // What "Load grid configuration" does with the file chosen
        static void LoadGrid(FormMain form, string file)
        {
            var bm = Manager(form);
            var page = form.pageViewMainForm;
            // The test's second load shows that loading the same file again leaves the list at the
            // same count.
            page.knownPropertyList2.Deserialize(file);
            lock (page.knownPropertyList2)
                foreach (var kP in page.knownPropertyList2)
                {
                    // Each loaded entry is bound to its device through the manager before its grid
                    // row is made.
                    kP.device = bm.EstablishDevice(kP.deviceInstance);
                    // The row gets the object ID as text, the same form Cell compares under
                    // Object_ID.
                    page.EstablishDPgridRow(kP).Object_ID = kP.objectID.ToString();
                }
            // RescanAll starts reading values for the loaded rows; until then their cells stay
            // empty.
            page.RescanAll();
        }

        static string Cell(DataGridView grid, int row, string column)
        {
            // Returns null for a row not yet present, so Pump conditions can test it before the
            // grid fills.
            return row < grid.Rows.Count ? (string)grid.Rows[row].Cells[column].Value : null;
        }

        static ToolStripItem Item(FormMain form, string name)
        {
            return form.ourToolStrip.Items.Find(name, true).Single();
        }

        // The Properties.Settings.Default of the part holding this type (the class is internal)
        static object Settings(Type partType)
        {
            // The Settings class is internal, so it is found by its name and a namespace ending in
            // .Properties; Default is its static instance.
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

        static void Click(object o, string handler)
        {
            // Calls the private handler with a null sender and empty event arguments, on the
            // calling thread, and returns when the handler ends.
            o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });
        }

        static T Find<T>(Control form, string name) where T : Control
        {
            // Searches all child controls; Single fails when the name is missing or repeated.
            return (T)form.Controls.Find(name, true).Single();
        }

        // Waits for the condition while the UI thread's messages are handled
        static bool Pump(Func<bool> condition, int ms)
        {
            // DoEvents runs before every check, so messages the window's workers posted to this UI
            // thread are handled while waiting.
            return StandIn.WaitUntil(() => { Application.DoEvents(); return condition(); }, ms);
        }

        #endregion
    }
}
