/*
 * The main window of a BACnet browser links a device tree on the left with a property grid on the
 * right. Load builds a DevicePage whose background thread fills the grid's bound row list, and
 * starts the library's listeners; Shown starts discovery. Discovered devices arrive in
 * treeViewQueue and the UI timer moves them into the tree. Right-clicks or drags on tree nodes add
 * objects to the grid or to a page chosen in a dialog. Grid contents can be saved to and loaded
 * from .bbgv files. CleanExit sets the shutdown flags, stops the background work and saves
 * settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Reporters;
using GUILibrary;
using BACnetLibrary;
using System.Diagnostics;
using System.Collections.Specialized;
using BaseLibrary;
using SmartServer_Library;

namespace BACnet_Browser_Baseline
{
    public partial class FormMain : FormOurStandard
    {
        #region Members
            /// <summary>
            /// Holds the single open page browser window; it is null when none is open, because
            /// deviceBrowser_FormClosed clears it.
            /// </summary>
            PageBrowser pageBrowserForm;
            public DevicePage pageViewMainForm;                                     // This is the little monster that stocks the mainform's gridview, interacts heavily with it to update various columns
            /// <summary>
            /// Its elapsed time is added to the persisted timeElapsed setting in CleanExit.
            /// </summary>
            Stopwatch trialTime = new Stopwatch();

            private BACnetManager ourBACnetManager = new BACnetManager("EasyPHY", 208883u); //ourBACnetAppName is in Reporters.Reports

            /// <summary>
            /// Shared with every PageBrowser this form creates; Load sets it to true before any
            /// browser can exist.
            /// </summary>
            boolWrapper pageBrowser_FirstTimeLoading;
            /// <summary>
            /// Static, so one wrapper around TreeViewDevicesOnUI is shared by all FormMain
            /// instances; the timer tick and the demo loader both read it.
            /// </summary>
            public static DeviceTreeView treeViewDevices;
            /// <summary>
            /// Set by the latest right-click on a router, object or device node and cleared for
            /// property and other nodes; the router menu handlers send their requests to it.
            /// </summary>
            BACnetNode menuBACnetNode = null;
            /// <summary>
            /// Set only when a right-clicked node is none of the known node types but has the
            /// SS_BACNET leaf type.
            /// </summary>
            myTreeNode savedMTN = null;

            /// <summary>
            /// Filled with discovery results that are meant for the tree; timerUpdateUItick drains
            /// it on the UI thread and CleanExit disposes it.
            /// </summary>
            PacketQueue treeViewQueue;
        #endregion

        #region Props

            /// <summary>
            /// Exposes the main toolbar to other code.
            /// </summary>
            public ToolStrip ourToolStrip
            {
                get { return toolStripMainForm; }
            }

        #endregion

        #region Startup

            /// <summary>
            /// The logo images are set before the try block, so they are still in place if any
            /// later setup step throws.
            /// </summary>
            public FormMain(BBparams parameters)
            {
                InitializeComponent();
                this.pictBoxCorpLogo.Image = parameters.corpImage;
                this.pictBoxBACnet.Image = parameters.appImage;

                // Any failure here is shown in a message box and the constructor still returns, so
                // the form opens with only part of its setup done.
                try
                {
                    BaseLib.globalIcon = this.Icon;
                    
                    Reports.Initialize(this);
                    // The window title is built from the product name with the version in
                    // parentheses.
                    this.Text = System.Windows.Forms.Application.ProductName + " (" + BaseLib.version + ")";

                    linkLabel1.Text = staticsForGUILib.helpLinkNeat;

                    TreeViewDevicesOnUI.ShowNodeToolTips = true;
                    TreeViewDevicesOnUI.ImageList = FormCommonResources.GetCommonImageList();
                }
                catch(Exception Exc)
                {
                    System.Windows.Forms.MessageBox.Show(Exc.ToString(), "Error on Startup", MessageBoxButtons.OK);
                }                                  
            }

            /// <summary>
            /// Sets up the grid, the page thread, saved layout, user login and the network
            /// listeners when the form first loads.
            /// </summary>
            private void MainForm_Load(object sender, EventArgs e)
            {                
                // Both guards stop the runtime setup from running inside the forms designer.
                if (this.DesignMode == true)                {                    return;                }
                if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)                {                    return;                }   
                             
                try
                {
                    toolStripButtonUser.Image = LanvoRixResources.iconUser;
                    toolStripButtonPageBrowser.Image = LanvoRixResources.iconPageBrowser;

                    // Runs after the form exists, so the user can move the main form aside if one
                    // of the connection message boxes appears.
                    NetUtils.ConfirmConnected(UserManagement.licenseServerName); //If one or the other messagebox comes up, the user can now move the main form and view the other form

                    // The page is initialized and its thread started before the grid is bound to
                    // its row list, so that list exists when the grid binds to it.
                    pageViewMainForm = new DevicePage(ourBACnetManager);
                    pageViewMainForm.Initialize("Main Form");
                            
                    pageViewMainForm.StartThread();

                    // The grid builds its columns from this binding, so the saved column layout
                    // can be applied only after it.
                    dataGridViewMainForm.DataSource = pageViewMainForm.dpGridRows;
                    dataGridViewMainForm.AllowUserToOrderColumns = true;
                    dataGridViewMainForm.RowPostPaint += OnRowPostPaint;

                    LoadGridViewSettings();
                    SetInitialLocation(Properties.Settings.Default.MainFormLocation, Properties.Settings.Default.MainFormSize);

                    // The pixel at (1,1) of each logo sets the colour of the panel around it, so
                    // the area outside the centred image matches the image's edge.
                    Bitmap bm = (Bitmap)pictBoxCorpLogo.Image;
                    if (bm != null)
                    {
                        Color pixColor = bm.GetPixel(1, 1);
                        panelCorpLogo.BackColor = pixColor;
                        bm = (Bitmap)pictBoxBACnet.Image;
                        pixColor = bm.GetPixel(1, 1);
                        panelBACnetLogo.BackColor = pixColor;
                    }

                    toolStripMainForm.Renderer = new MySR();
                    toolStripMainFormGridView.Renderer = new MySR();
                    toolStripMainFormTreeView.Renderer = new MySR();

                    RedrawConfigControls();
                    // Column sorting is turned off, so rows stay in the order the page keeps them.
                    foreach (var t in dataGridViewMainForm.Columns)
                    {
                        ((DataGridViewColumn)t).SortMode = DataGridViewColumnSortMode.NotSortable;
                    }

                    UserLogin.Startup();
                    // The log line holds the user's email and organization when a user is known,
                    // and only the product name otherwise.
                    if (UserManagement.userDetails != null)
                        Reports.SendDebugString(Reports.MESSAGE_TYPE.LOG_ALWAYS, UserManagement.userDetails.email + "/" + UserManagement.organization);
                    else
                        Reports.SendDebugString(Reports.MESSAGE_TYPE.LOG_ALWAYS, System.Windows.Forms.Application.ProductName);

                    UserManagement.UpdateTitle(this);           

                }
                catch (Exception Exc)
                {
                    MessageBox.Show(Exc.ToString(), "Error on Startup", MessageBoxButtons.OK);
                }

                // These steps sit outside the try block, so the tree queue, the tree wrapper and
                // the listeners are set up even if an earlier step failed.
                treeViewQueue = new PacketQueue(ourBACnetManager, "TreeView", null, null, null, true);
                pageBrowser_FirstTimeLoading = new boolWrapper(true);
                TreeViewDevicesOnUI.ShowNodeToolTips = true;
                TreeViewDevicesOnUI.ImageList = FormCommonResources.GetCommonImageList();
                // The wrapper is created after the image list is set, so nodes it adds can show
                // their icons.
                treeViewDevices = new DeviceTreeView(TreeViewDevicesOnUI);
                LegalBox.CheckThenShowWarningBox(this);
                // The listeners read their connection settings from connectionsv2.xml in the
                // product's folder under the user's local application data.
                BACnetLibrary.staticsForBACnetLibrary.StartListeners(ourBACnetManager, "Any", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\" + System.Windows.Forms.Application.ProductName + "\\connectionsv2.xml");
            }

            /// <summary>
            /// Copies the smartServer and tradeShow flags into the library's statics; devMode is
            /// not stored.
            /// </summary>
            private static void RememberMainFormParameters(bool smartServer, bool devMode, bool tradeShow)
            {
                staticsForBACnetLibrary.smartServer = smartServer;
                staticsForBACnetLibrary.tradeShow = tradeShow;
            }

            /// <summary>
            /// Reading mainFormGridSettings after Reload forces the user settings file to be
            /// parsed, so a corrupt file shows up here and not later in startup.
            /// </summary>
            protected override void BulletproofMySettings()
            {
                try
                {
                    Properties.Settings.Default.Reload();
                    StringCollection lp = Properties.Settings.Default.mainFormGridSettings;
                }
                catch (System.Configuration.ConfigurationException e)
                {
                    // The inner ConfigurationException names the settings file that failed to
                    // parse.
                    string fileToDelete = ((System.Configuration.ConfigurationException)e.InnerException).Filename;

                    // If the user answers Yes, the file is deleted and the settings reload with
                    // their defaults; any other answer kills the process at once.
                    System.Windows.Forms.DialogResult dr = BulletproofMessageHelper();
                    if (dr == System.Windows.Forms.DialogResult.Yes)
                    {
                        File.Delete(fileToDelete);
                        Properties.Settings.Default.Reload();
                    }
                    else
                        Process.GetCurrentProcess().Kill();
                }
                catch (Exception e)
                {
                    Reports.MessagePanic("m1551", e);
                }
                // A second refresh and reload follows, with errors ignored, so settings are reread
                // after a deleted file as well.
                try
                {
                    System.Configuration.ConfigurationManager.RefreshSection("appSettings");
                    Properties.Settings.Default.Reload();
                }
                catch (Exception) { }
            }
        #endregion

        #region Shutdown

            /// <summary>
            /// Every close, whatever the reason, goes through CleanExit.
            /// </summary>
            private void mainform_closing(object sender, FormClosingEventArgs e)
            {
                CleanExit();
            } 

            /// <summary>
            /// Shutdown runs in order: flags, threads, settings, queue, and then process exit in
            /// trade-show mode.
            /// </summary>
            private void CleanExit()
            {
                // These flags are set first, so the polling loops in waitForTreeView_DoWork and
                // loadDemoGridView_DoWork see them and return.
                staticsForBACnetLibrary.shutDownInitiated = true;
                BaseLib.shutDownInitiated = true;

                NetUtils.ShutDown();

                // 1) STOP BACKGROUND THREADS - we dont want threads to break FormMainHelper and backup functions while its operating!
                pageViewMainForm.StopThread();
                Reports.dbform.Cleanup();
                BACnetLibrary.Discovery.Stop();

                // 2) SAVE PROPERTIES
                SaveFormSizeAndPosition();
                // Adds this session's stopwatch time to the stored total before the settings are
                // saved.
                Properties.Settings.Default.timeElapsed += trialTime.Elapsed;

                // The grid layout is written into the settings here, and the Save that follows
                // writes it to disk together with the elapsed time.
                SaveGridViewSettings();
                Properties.Settings.Default.Save();

                //3 - release queue since window closed
                System.Threading.Thread.Sleep(100);
                // Disposed only after the 100 ms pause, so work still in flight has time to finish
                // posting to the queue.
                treeViewQueue.Dispose();

                // In trade-show mode the process ends here with exit code 0.
                if (staticsForBACnetLibrary.tradeShow == true)
                    Environment.Exit(0);
            }

            /// <summary>
            /// Saves the window's size, position and state and writes the settings straight away.
            /// </summary>
            private void SaveFormSizeAndPosition()
            {                
                Properties.Settings.Default.MainFormSize = this.Size;
                Properties.Settings.Default.MainFormLocation = this.Location;
                Properties.Settings.Default.mainFormWindowState = this.WindowState;
                Properties.Settings.Default.Save();                
            }

            /// <summary>
            /// Stores one "display,width,visible,index" string for each column; the index is the
            /// column's place in the Columns collection. For example, column 2 shown first at 80 px
            /// wide is stored as "00,80,True,2".
            /// </summary>
            private void SaveGridViewSettings()
            {
                StringCollection setGrid = new StringCollection();
                int i = 0;
                foreach (DataGridViewColumn col in dataGridViewMainForm.Columns)
                {
                    // The display index is padded to two digits, so a string sort orders entries
                    // the same way a numeric sort would for indexes up to 99.
                    setGrid.Add(String.Format("{0},{1},{2},{3}", col.DisplayIndex.ToString("D2"),
                        col.Width,
                        col.Visible,
                        i++));
                }
                Properties.Settings.Default.mainFormGridSettings = setGrid;
            }

            /// <summary>
            /// Reapplies the layout saved by SaveGridViewSettings, or an even default layout when
            /// the column count no longer matches.
            /// </summary>
            private void LoadGridViewSettings()
            {
                int iDGVc = 0;
                try
                {
                    StringCollection temp = Properties.Settings.Default.mainFormGridSettings;

                    string[] sortHelper = new string[temp.Count];

                    temp.CopyTo(sortHelper, 0);
                    // Sorting the strings puts them in ascending display-index order, since each
                    // starts with the two-digit index: "09" sorts before "10", where "9" would
                    // sort after it. Each column is then given its display index in that order.
                    Array.Sort(sortHelper);

                    // A mismatch, such as saved settings from a grid with a different set of
                    // columns, resets every column to its natural order, shows it, and gives it an
                    // equal share of the width: 377 px over 5 columns gives 75 px each, by integer
                    // division.
                    if (temp.Count != dataGridViewMainForm.Columns.Count)
                        for (int i = 0; i < dataGridViewMainForm.Columns.Count; i++)
                        {
                            dataGridViewMainForm.Columns[i].DisplayIndex = i;
                            dataGridViewMainForm.Columns[i].Width = dataGridViewMainForm.Width / dataGridViewMainForm.Columns.Count;
                            dataGridViewMainForm.Columns[i].Visible = true;
                        }
                    else
                    {
                        for (int i = 0; i < sortHelper.Length; i++)
                        {
                            string[] thisColumn = sortHelper[i].Split(',');

                            // Field 3 picks which column to update, and fields 0 to 2 give its
                            // display index, width and visibility.
                            iDGVc = int.Parse(thisColumn[3]);
                            dataGridViewMainForm.Columns[iDGVc].DisplayIndex = short.Parse(thisColumn[0]);
                            dataGridViewMainForm.Columns[iDGVc].Width = short.Parse(thisColumn[1]);
                            dataGridViewMainForm.Columns[iDGVc].Visible = bool.Parse(thisColumn[2]);
                        }
                    }

                    // The Description column then takes whatever width is left; this throws if no
                    // column has that name, and the catch reports it.
                    dataGridViewMainForm.Columns["Description"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                catch (Exception e)
                {
                    // A parse or index error leaves the columns that were already updated as they
                    // are and reports a panic.
                    Reports.MessagePanic("m1637 - Failure to load gridview settings in MainForm. Error message: " + e.Message);                   
                }
            }

            /// <summary>
            /// Removes every row from the main page while holding its row list locked.
            /// </summary>
            private void clearGridView()
            {
                lock (pageViewMainForm.dpGridRows)
                {
                    // The rows are copied first, so deleting them does not change the list being
                    // enumerated.
                    List<DPgridRow> toDelete = pageViewMainForm.dpGridRows.ToList();
                    foreach (var doomedRow in toDelete)
                        pageViewMainForm.DeletePropertyFromPage(doomedRow.Device_ID, doomedRow.Object_ID);
                }
            }

        #endregion

        private void helpToolStripButton_Click(object sender, EventArgs e)
        {
            // Opens the help menu 40 px below the top of the Help button, just under the 38 px
            // toolbar.
            contextMenuStripHelp.Show(toolStripMainForm, (sender as ToolStripItem).Bounds.Location.X, (sender as ToolStripItem).Bounds.Location.Y + 40);
        }

        private void SendWhoIsButton(object sender, EventArgs e)
        {
            // Sends a global Who-Is broadcast with -1 as its argument.
            ourBACnetManager.SendWhoIsGlobalBroadcast(-1);
        }

        private void buttonStartScan_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A WinForms timer ticks on the UI thread, so the queued discovery results can update the
        /// tree control directly.
        /// </summary>
        private void timerUpdateUItick(object sender, EventArgs e)
        {
            try
            {                
                GUIutils.UpdateDeviceTreeFromQueue(treeViewDevices, treeViewQueue);
            }
            catch (Exception Exc)
            {
                // Errors are reported so that they do not stop later ticks.
                Reports.MessagePanic("m1638", Exc);
            }
        }

        private void Quit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void whoisrouterbtn_Click(object sender, EventArgs e)
        {
            this.ourBACnetManager.SendWhoIsRouterLocalBroadcast(null);
        }

        private void Initialize_Routing_Table_Click(object sender, EventArgs e)
        {
            foreach (var t in ourBACnetManager.listOfBACnetChannels)
            {
            }
        }

        private void SendWhoIs_Tick(object sender, EventArgs e)
        {
            ourBACnetManager.SendWhoIsGlobalBroadcast(-1);
        }

        /// <summary>
        /// A right-click first selects the node, so handlers that read SelectedNode, such as the
        /// object menu items, act on the node that was clicked.
        /// </summary>
        private void BACnetInternetworkTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    TreeViewDevicesOnUI.SelectedNode = e.Node;

                    if (e.Node is myTreeNode)
                    {
                        myTreeNode mtn = (myTreeNode)e.Node;

                        // A device node only records its node; no menu is shown for it.
                        if (mtn is TreeNodeDevice)
                            menuBACnetNode = mtn.bacnetNode;

                        else if (mtn is TreeNodeRouter)
                        {
                            menuBACnetNode = mtn.bacnetNode;
                            this.contextMenuStripForRouter.Show(this.TreeViewDevicesOnUI, e.Location);
                        }
                        else if (mtn is TreeNodeObject)
                        {
                            menuBACnetNode = mtn.bacnetNode;
                            this.contextMenuStripForObject.Show(this.TreeViewDevicesOnUI, e.Location);
                        }
                        else if (mtn is TreeNodeProperty)
                        {
                            // Property nodes get their menu from the GUI library and clear the
                            // saved node, so router commands cannot act on an old target.
                            menuBACnetNode = null;
                            GUIutils.ToolStripForProperty(this.TreeViewDevicesOnUI, e);
                        }
                        else
                        {
                            menuBACnetNode = null;
                            if (mtn.leafType == myTreeNode.TREENODE_LEAF_TYPE.SS_BACNET)
                                savedMTN = mtn;
                        }
                    }
                }
            }
            catch (Exception Exc)
            {
                Reports.MessagePanic("m0070", Exc);
            }
        }

        /// <summary>
        /// Sends the Who-Is to the node recorded by the latest right-click.
        /// </summary>
        private void whoIsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BACnetUtil.SendWhoIs(menuBACnetNode);
        }

        private void readPropertyObjectListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A router's device instance is not known: the wildcard instance addresses its Device
            // object. The answer reaches the tree through its packet queue, as a device's object list
            // does during discovery; a router that does not answer ends in the library's timeout report.
            new BACnetDevice(menuBACnetNode, BACnetEnums.DEVICE_WILDCARD).ReadObjectList();
        }

        /// <summary>
        /// Hides the form and drops it from the taskbar; notifyIcon1_DoubleClick shows it again.
        /// </summary>
        private void buttonMinimize_Click(object sender, EventArgs e)
        {
            ShowInTaskbar = false;            
            Hide();
        }

        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            Show();            
            WindowState = FormWindowState.Normal;
        }

        public void TimerHeartbeatWhoIsEnable(bool state)
        {
            Reports.MessageTodo("m1642 - Do we want a regular who-is?");
        }

        /// <summary>
        /// Closing the form runs mainform_closing and so CleanExit, unlike Application.Exit in
        /// Quit_Click.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The settings dialog is modal, so RedrawConfigControls runs only after it closes and then
        /// applies any change to config mode.
        /// </summary>
        private void toolStripButtonSettings_Click(object sender, EventArgs e)
        {
            FormSettings formSettings = new FormSettings(this, false);            
            formSettings.ShowDialog(this);
            RedrawConfigControls();
        }

        /// <summary>
        /// Config mode shows or hides the grid save button, the connections button, the
        /// remove-from-grid menu item and the new-page button together.
        /// </summary>
        private void RedrawConfigControls()
        { 
            bool show = Properties.Settings.Default.configModeOn;
                                                            
            toolStripButtonSaveGrid.Visible = show;
            toolStripButtonConnections.Visible = show;
            deletePropertyToolStripMenuItem.Visible = show;
            toolStripButtonNewPage.Visible = show;  

            this.Refresh(); 
        }                

        #region Diagnostics

            private void buttonDiagPopulate_Click(object sender, EventArgs e)
            {
                GUIutils.UpdateDeviceTreeFromQueue(treeViewDevices, treeViewQueue);
            }            
        
        #endregion

        private void buttonTest_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Called by discovery when a scan ends; it puts the toolbar back in its idle state, with
        /// Rescan enabled, Stop disabled and the Busy label hidden.
        /// </summary>
        private void OurOnCompletion()           
        {
            GUIhelp.ctSetToolStripEnable(toolStripMainForm, toolStripButtonRestart, true);
            GUIhelp.ctSetToolStripEnable(toolStripMainForm, toolStripButtonStop, false);
            GUIhelp.ctSetVisible(labelRun, false);
        }

        /// <summary>
        /// The reverse of OurOnCompletion: it shows Busy, swaps the button states, clears the tree
        /// and restarts discovery. The connections dialog also calls it.
        /// </summary>
        protected void StartGUIDiscovery()
        {
            try
            {                
                GUIhelp.ctSetVisible(this.labelRun, true);
                GUIhelp.ctSetToolStripEnable(toolStripMainForm, toolStripButtonRestart, false);
                GUIhelp.ctSetToolStripEnable(toolStripMainForm, toolStripButtonStop, true);
                GUIhelp.ctTreeViewClear(TreeViewDevicesOnUI);
                Discovery.Restart(ourBACnetManager, OurOnCompletion);
                // The Stop button and MainForm_Leave stop the page thread, so it is restarted here
                // before every grid row is rescanned.
                if (!pageViewMainForm.ThreadRunning())
                    pageViewMainForm.StartThread();
                pageViewMainForm.RescanAll();
            }
            catch (Exception ee)
            {
                Reports.MessagePanic("m1644", ee);
            }
        }

        private void toolStripButtonRestart_Click(object sender, EventArgs e)
        {
            StartGUIDiscovery();
        }

        private void toolStripButtonStop_Click(object sender, EventArgs e)
        {
            // Stops discovery and the grid's polling thread; StartGUIDiscovery restarts both.
            Discovery.Stop();
            pageViewMainForm.StopThread();
        }

        private void toolStripButtonConnections_Click(object sender, EventArgs e)
        {
            // StartGUIDiscovery is passed to the dialog, so a change of connection can start a
            // fresh scan.
            FormConnectionsV2 fConnections = new FormConnectionsV2(this, ourBACnetManager, null, StartGUIDiscovery, true);
            fConnections.ShowDialog();
        }

        #region DataGridView stuff

            /// <summary>
            /// Runs after each row is painted and colours the row by its reliability text: white
            /// for NO_FAULT_DETECTED or "No Fault", coral for anything else. A row with null
            /// reliability keeps its current colour.
            /// </summary>
            private void OnRowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
            {
                DPgridRow grid = (DPgridRow)dataGridViewMainForm.Rows[e.RowIndex].DataBoundItem;
                if (grid.Reliability != null)
                {
                    if (grid.Reliability.Contains("NO_FAULT_DETECTED") || grid.Reliability.Contains("No Fault"))
                    {
                        dataGridViewMainForm.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
                    }
                    else
                    {
                        dataGridViewMainForm.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Coral;
                    }
                }
            }

        #endregion

        /// <summary>
        /// The object menu is shown only for TreeNodeObject nodes, and the right-click selected
        /// that node, so the cast finds it.
        /// </summary>
        private void addToGridViewToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            TreeNodeObject selectedNode = TreeViewDevicesOnUI.SelectedNode as TreeNodeObject;
            // The selection is cleared afterwards, so no row stays highlighted once the new row
            // appears.
            pageViewMainForm.AddObjectFromTreeView(selectedNode);
            dataGridViewMainForm.ClearSelection();
        }

        /// <summary>
        /// Asks the user to pick a page; if the dialog returns no page, nothing is added.
        /// </summary>
        private void addToPageBrowserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNodeObject selectedNode = TreeViewDevicesOnUI.SelectedNode as TreeNodeObject;
            DevicePage selectedDevPage = null;
            using (SelectPageView popUpSelectPage = new SelectPageView(ourBACnetManager))
            {
                popUpSelectPage.ShowDialog(this);
                selectedDevPage = popUpSelectPage.selectedPage;
            }
            if (selectedDevPage != null)
                selectedDevPage.AddObjectFromTreeView(selectedNode);
        }

        private void TreeViewDevices_AfterExpand(object sender, TreeViewEventArgs e)
        {
            StandardTreeViewDevices_AfterExpand(sender, e);
        }

        /// <summary>
        /// Clearing the reference lets the next Page View click create a new browser window.
        /// </summary>
        private void deviceBrowser_FormClosed(object sender, FormClosedEventArgs e)
        {            
            pageBrowserForm = null;
            this.Focus();
        }

        private void toolStripButtonSaveGrid_Click(object sender, EventArgs e)
        {
            // An empty property list shows a warning above other windows, through a TopMost owner
            // form, and nothing is saved.
            if (pageViewMainForm.knownPropertyList2.Count == 0)
            {
                using (Form owner = new Form() { TopMost = true })
                    MessageBox.Show(owner, "There are no items on the grid to save.", "Grid Empty", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The grid-view folder is created if needed, so the dialog can open in it.
            string gridViewPath = staticsForBACnetBrowserBaseline.GetMainFormGridViewFileDirectory();

            if (!Directory.Exists(gridViewPath))
                Directory.CreateDirectory(gridViewPath);

            // now the file
            saveFileDialogGridView.DefaultExt = "bbgv";
            saveFileDialogGridView.Filter = "BACnet Browser Grid View|*.bbgv";
            saveFileDialogGridView.InitialDirectory = gridViewPath;
            // The dialog suggests the name of the last file used, or a generated name when there
            // is none.
            if (!(String.IsNullOrEmpty(Properties.Settings.Default.lastUsedGridViewFile)))
                saveFileDialogGridView.FileName = Path.GetFileName(Properties.Settings.Default.lastUsedGridViewFile);
            else
                saveFileDialogGridView.FileName = staticsForBACnetBrowserBaseline.GetAutoGeneratedGridViewFileName();

            if (saveFileDialogGridView.ShowDialog(this) == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                if (!(String.IsNullOrEmpty(saveFileDialogGridView.FileName)))
                {
                    Cursor.Current = Cursors.WaitCursor;
                    try
                    {
                        // Only the known property list is written; on success its path becomes the
                        // default for the next save or load.
                        pageViewMainForm.knownPropertyList2.Serialize(saveFileDialogGridView.FileName);
                        Properties.Settings.Default.lastUsedGridViewFile = saveFileDialogGridView.FileName;
                        Properties.Settings.Default.Save();
                    }
                    catch (Exception E)
                    {
                        // A failed save is logged and shown to the user, and the last-used file
                        // setting is left as it was.
                        Reports.MessageLog("m1645 - A gridview failed to serialize: " + E.Message, false, false);                           
                        MessageBox.Show(this, "The grid could not be saved: " + E.Message, "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    Cursor.Current = Cursors.Default;
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Keeps at most one page browser open: the first click creates and shows it, and later
        /// clicks restore it, focus it and flash it.
        /// </summary>
        private void toolStripButtonPageView_Click(object sender, EventArgs e)
        {
            if (pageBrowserForm == null)
            {
                pageBrowserForm = new PageBrowser(ourBACnetManager, labelRun, pageBrowser_FirstTimeLoading);
                pageBrowserForm.FormClosed += new FormClosedEventHandler(deviceBrowser_FormClosed);    
            
                pageBrowserForm.Show(this);
                // The open browser is also registered with DeviceBrowserManager.
                DeviceBrowserManager.pageBrowserForm = pageBrowserForm;
            }            
            else
            {
                if (pageBrowserForm.WindowState == FormWindowState.Minimized)
                    pageBrowserForm.WindowState = FormWindowState.Normal;
                pageBrowserForm.Focus();
                FlashWindow.Flash(pageBrowserForm, 7, 70);
            }
        }

        /// <summary>
        /// Any error while clearing is reported, and the cursor is reset either way.
        /// </summary>
        private void toolStripButtonClearGridView_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;                
            try
            {
                clearGridView();
            }
            catch (Exception E)
            {
                Reports.MessagePanic("m0272", E);
            }
            Cursor.Current = Cursors.Default;                
        }

        private void toolStripButtonClearTreeView_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;                
            GUIhelp.ctTreeViewClear(TreeViewDevicesOnUI);
            Cursor.Current = Cursors.Default;
        }

        private void toolStripButtonCollapseTreeView_Click(object sender, EventArgs e)
        {
            TreeViewDevicesOnUI.CollapseAll();
        }

        private void toolStripButtonExpandTreeView_Click(object sender, EventArgs e)
        {
            TreeViewDevicesOnUI.ExpandAll();
        }

        private void OnStartBrowse()
        {
            GUIhelp.ctSetVisible(this.labelRun, false);
        }

        /// <summary>
        /// Loads a saved .bbgv property list, links each entry to a device and creates its grid
        /// row, then rescans all rows.
        /// </summary>
        private void toolStripButtonLoadGrid_Click(object sender, EventArgs e)
        {
            // step 1) Get filename from user
            try
            {
                string gridViewPath = staticsForBACnetBrowserBaseline.GetMainFormGridViewFileDirectory();
                openFileDialogGridView.DefaultExt = "bbgv";
                openFileDialogGridView.Filter = "BACnet Browser Grid View|*.bbgv";
                openFileDialogGridView.InitialDirectory = gridViewPath;
                if (!(String.IsNullOrEmpty(Properties.Settings.Default.lastUsedGridViewFile)))
                    openFileDialogGridView.FileName = Path.GetFileName(Properties.Settings.Default.lastUsedGridViewFile);
                else
                    openFileDialogGridView.FileName = "GridView.bbgv";

                if (openFileDialogGridView.ShowDialog(this) == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;                    
                    // The chosen path is saved as the last-used file before it is read, so it is
                    // kept even if loading then fails.
                    Properties.Settings.Default.lastUsedGridViewFile = openFileDialogGridView.FileName;
                    Properties.Settings.Default.Save();

                    // step 2) Scan for devices, establish DPgridrows, and perhaps add objects to TreeViewDevices

                    if (!(String.IsNullOrEmpty(openFileDialogGridView.FileName)))
                    {
                        pageViewMainForm.knownPropertyList2.Deserialize(openFileDialogGridView.FileName);

                        // Locks the list while each entry gets its device from the manager by
                        // instance number and a grid row showing its object ID.
                        lock (pageViewMainForm.knownPropertyList2)
                            foreach (var kP in pageViewMainForm.knownPropertyList2)
                            {
                                kP.device = ourBACnetManager.EstablishDevice(kP.deviceInstance);
                                pageViewMainForm.EstablishDPgridRow(kP).Object_ID = kP.objectID.ToString();
                            }
                    }

                    // The rescan fills in the values of the new rows; it runs whenever the dialog
                    // returns OK, even if no file name was given.
                    pageViewMainForm.RescanAll();
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception Exc)
            {
                Reports.MessagePanic("m0015", Exc);
            }
        }

        /// <summary>
        /// Needs at least one grid row, then asks for a page name; a null name, as when the dialog
        /// is cancelled, creates nothing.
        /// </summary>
        private void toolStripButtonNewPage_Click(object sender, EventArgs e)
        {
            string title = "New Page View";
            if (dataGridViewMainForm.Rows.Count == 0)
            {
                using (Form owner = new Form() { TopMost = true })
                    MessageBox.Show(owner, "There are no grid items to create a new page from. Please right-click items on the left pane to add items to the grid", title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            using (NewPageViewDialog newPageViewDialog = new NewPageViewDialog())
            {

                newPageViewDialog.ShowDialog(this);
                if (newPageViewDialog.newPageName != null)
                    DeviceBrowserManager.CreateNewPageFromMainFormGridView(newPageViewDialog.newPageName, pageViewMainForm);
            }
        }

        /// <summary>
        /// Builds a BACnetObject for the row of the first selected cell. Cells 0 and 1 hold the
        /// device and object IDs that key the page's known properties. With no selected cell the
        /// index throws; changeValueToolStripMenuItem_Click catches that and reports it.
        /// </summary>
        public static BACnetObject SelectedRowToBACnetObject(DevicePage locDevPage, DataGridView dgvloc)
        {
            DataGridViewCell sCell = dgvloc.SelectedCells[0];
            string dvcID = dgvloc.Rows[sCell.RowIndex].Cells[0].Value.ToString();
            string objID = dgvloc.Rows[sCell.RowIndex].Cells[1].Value.ToString();

            KnownProperty kp = locDevPage.FindAnyKnownProperty(dvcID, objID);
            BACnetObjectIdentifier oId = kp.objectID;
            return BACnetObject.Factory(kp.device, new BACnetDatatypeObjectIdentifier(oId.objectType, oId.objectInstance));
        }

        private void changeValueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                FormWritePresentValue wPV = new FormWritePresentValue(SelectedRowToBACnetObject(pageViewMainForm, dataGridViewMainForm));
                wPV.ShowDialog(this);
            }
            catch (Exception E)
            {
                Reports.MessagePanic("m1646", E);                
            }        
        }

        /// <summary>
        /// Clicks on the header row have index -1 and are ignored.
        /// </summary>
        private void dataGridViewMainForm_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            dataGridViewMainForm.ClearSelection();                      // Need to deselect "boxes" that appear around multiple selected cells b4 proceed
            // The whole row is selected, so the refresh, change and remove handlers read this row
            // from SelectedRows or SelectedCells.
            dataGridViewMainForm.Rows[e.RowIndex].Selected = true;

            if (e.Button == MouseButtons.Right)
                contextMenuStripMainFormGridView.Show(dataGridViewMainForm, dataGridViewMainForm.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Location);
        }                

        private void contextMenuStripMainFormGridView_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var selection = dataGridViewMainForm.SelectedRows;
            if (selection.Count == 0)
                return;
        }

        /// <summary>
        /// Removes the selected row's property from the page only when the row exists and its
        /// device and object ID cells both hold values; otherwise an error box is shown.
        /// </summary>
        private void deletePropertyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(dataGridViewMainForm.SelectedCells.Count > 0)
            {
                DataGridViewCell sCell = dataGridViewMainForm.SelectedCells[0];
                if (dataGridViewMainForm.Rows.Count > sCell.RowIndex && dataGridViewMainForm.Rows[sCell.RowIndex].Cells.Count > 1 && dataGridViewMainForm.Rows[sCell.RowIndex].Cells[0].Value != null && dataGridViewMainForm.Rows[sCell.RowIndex].Cells[1].Value != null)
                {
                    string dvcID = dataGridViewMainForm.Rows[sCell.RowIndex].Cells[0].Value.ToString();
                    string objID = dataGridViewMainForm.Rows[sCell.RowIndex].Cells[1].Value.ToString();

                    pageViewMainForm.DeletePropertyFromPage(dvcID, objID);
                }
                else
                {
                    using (Form owner = new Form() { TopMost = true })
                        MessageBox.Show(owner, "Failed to delete selected property.", "Delete Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                using (Form owner = new Form() { TopMost = true })
                    MessageBox.Show(owner, "No cells selected for deletion. Please try again.", "Delete Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Discovery starts once the window is visible; the page browser pop-up may follow.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            BACnetLibrary.Discovery.StartDiscovery(ourBACnetManager, OurOnCompletion, null, null, false, 100, null);
            PageBrowserPopUp();       
        }

        /// <summary>
        /// With auto-load on, a worker waits for the tree to fill while a modal dialog stays open,
        /// and then opens the page browser.
        /// </summary>
        private void PageBrowserPopUp()
        {
            if (Properties.Settings.Default.autoLoadPageBrowser)
            {
                BackgroundWorker bgwscanBeforePageBrowserLoads = new BackgroundWorker();
                bgwscanBeforePageBrowserLoads.DoWork += new DoWorkEventHandler(waitForTreeView_DoWork);
                bgwscanBeforePageBrowserLoads.ProgressChanged += new ProgressChangedEventHandler(waitForTreeView_ProgressChanged);
                bgwscanBeforePageBrowserLoads.WorkerReportsProgress = true;
                bgwscanBeforePageBrowserLoads.WorkerSupportsCancellation = false;
                // two important things here... bgw must start device.discovery, it must wait for its tick to cause stuff to occur on page browser
                BACnetLibrary.Discovery.StartDiscovery(ourBACnetManager, OurOnCompletion, null, null, false, 100, null); //required since bgw can only be called @mainform once
                bgwscanBeforePageBrowserLoads.RunWorkerAsync();
                CancelPageBrowserPopUp cancelPopUp = new CancelPageBrowserPopUp();
                cancelPopUp.ShowDialog(this);
            }            
        }

        /// <summary>
        /// ProgressChanged is raised on the thread that started the worker, here the UI thread, so
        /// the page browser can be created in it.
        /// </summary>
        private void waitForTreeView_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            toolStripButtonPageView_Click(null, null);
        }

        /// <summary>
        /// Polls every 100 ms until the tree has a node and gives up if shutdown starts; it then
        /// checks the setting again before reporting progress.
        /// </summary>
        private void waitForTreeView_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            while (TreeViewDevicesOnUI.Nodes.Count == 0)
            {
                System.Threading.Thread.Sleep(100);
                if (BACnetLibrary.staticsForBACnetLibrary.shutDownInitiated)
                    return;
            }
            
            System.Threading.Thread.Sleep(10000); //wait to give tv nodes a chance to populate w/ objects from their device parent before we shove objects into their own page
            if (Properties.Settings.Default.autoLoadPageBrowser)
                worker.ReportProgress(50);           
        }

        /// <summary>
        /// Every column stops auto-sizing, and only the last column in collection order, not
        /// display order, fills the remaining width.
        /// </summary>
        private void dataGridViewMainForm_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            foreach (var t in dataGridViewMainForm.Columns)
                ((DataGridViewColumn)t).AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewMainForm.Columns[dataGridViewMainForm.ColumnCount - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// The main toolbar's Page View button shares the grid toolbar's single-instance logic.
        /// </summary>
        private void toolStripButtonPageBrowser_Click(object sender, EventArgs e)
        {
            toolStripButtonPageView_Click(null, null);
        }

        /// <summary>
        /// Clears the tree and grid selections when focus leaves them, so a later menu action does
        /// not use a stale selection.
        /// </summary>
        private void TreeViewDevices_Leave(object sender, EventArgs e)
        {
            TreeViewDevicesOnUI.SelectedNode = null;
        }

        private void dataGridViewMainForm_Leave(object sender, EventArgs e)
        {
            dataGridViewMainForm.ClearSelection();
        }

        /// <summary>
        /// The page thread runs only while focus is in the main form: leaving stops it and entering
        /// starts it again.
        /// </summary>
        private void MainForm_Leave(object sender, EventArgs e)
        {
            pageViewMainForm.StopThread();
        }

        private void MainForm_Enter(object sender, EventArgs e)
        {
            pageViewMainForm.StartThread();
        }

        /// <summary>
        /// When the demo flag is set, closing that form loads the demo grid configuration.
        /// </summary>
        private void ssDebug_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (staticsForBACnetBrowserBaseline.loadDemoGridView)
            {
                loadGridViewWithDemoConfig();
            }
        }

        /// <summary>
        /// Only TreeNodeObject items are added; other dragged data is ignored.
        /// </summary>
        private void dataGridViewMainForm_DragDrop(object sender, DragEventArgs e)
        {
            TreeNodeObject node = e.Data.GetData(typeof(TreeNodeObject)) as TreeNodeObject;
            if (node != null)
                pageViewMainForm.AddObjectFromTreeView(node);
        }

        /// <summary>
        /// Every drag over the grid is accepted as a copy; DragDrop then filters out what it cannot
        /// use.
        /// </summary>
        private void dataGridViewMainForm_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Drags the node itself, so DragDrop can read it back by its TreeNodeObject type.
        /// </summary>
        private void TreeViewDevices_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeViewDevicesOnUI.DoDragDrop(e.Item, DragDropEffects.Copy);
        }        

        /// <summary>
        /// Opens the help link with the shell; a failure is only reported.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {                
                Process.Start(staticsForGUILib.helpLink);
            }
            catch
            {
                Reports.MessageTodoBecauseSomeoneInTheFieldGotHere("m1647", null);
            }
        }     
            
        /// <summary>
        /// Clears the grid, then loads the demo list on a worker and builds its rows once the
        /// worker completes.
        /// </summary>
        private void loadGridViewWithDemoConfig()
        {
            clearGridView();

            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(loadDemoGridView_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(loadDemoGridView_RunWorkerCompleted);
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Retries discovery every 500 ms until the tree has a node, returning early on shutdown,
        /// and then reads the demo property list from disk.
        /// </summary>
        private void loadDemoGridView_DoWork(object sender, DoWorkEventArgs e)
        {
            while (treeViewDevices.TreeViewOnUI2.Nodes.Count < 1)
            {
                if (staticsForBACnetLibrary.shutDownInitiated)
                    return;
                Discovery.StartDiscovery(ourBACnetManager, OurOnCompletion, null, null, false, 100, null);
                System.Threading.Thread.Sleep(500);
            }
            pageViewMainForm.knownPropertyList2.Deserialize(staticsForBACnetBrowserBaseline.GetDemoGridViewPathOnDisk());
        }

        /// <summary>
        /// Runs on the UI thread after the worker; a worker error is logged and no rows are built.
        /// </summary>
        private void loadDemoGridView_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Reports.MessageLog("Failure to load the demo gridview: " + e.Error.Message, true, false);
                return;
            }
            Cursor.Current = Cursors.WaitCursor;

            // Expands the first child of the first root node, so its objects are visible.
            treeViewDevices.TreeViewOnUI2.Nodes[0].Nodes[0].Expand();

            lock (pageViewMainForm.knownPropertyList2)
                foreach (var kp in pageViewMainForm.knownPropertyList2)
                {
                    try
                    {
                        // The first row that fails to build is logged and ends the method, so the
                        // list is not saved back and no rescan starts.
                        pageViewMainForm.EstablishDPgridRow(kp);
                    }
                    catch (Exception E)
                    {
                        Reports.MessageLog("m1648 - Failure to establish DPgridrow from knownproperty in loadDemoGridView_RunWorkerCompleted(). Error Message: " + E.Message, true, false);                        
                        return;
                    }
                }

            // The list is written back to the demo file after its rows are built.
            pageViewMainForm.knownPropertyList2.Serialize(staticsForBACnetBrowserBaseline.GetDemoGridViewPathOnDisk());
            
            if (!pageViewMainForm.ThreadRunning())
                pageViewMainForm.StartThread();           
            pageViewMainForm.RescanAll();   //Done asynchronously
            // Clearing the flag stops ssDebug_FormClosed from loading the demo again.
            staticsForBACnetBrowserBaseline.loadDemoGridView = false;

            dataGridViewMainForm.ClearSelection();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The refresh runs on a worker, so the UI thread is not held up while the row is read.
        /// </summary>
        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(RefreshKnownProperty_DoWork);            
            bw.RunWorkerAsync();
        }

        private void RefreshKnownProperty_DoWork(object sender, DoWorkEventArgs e)
        {
            // Refreshes the first selected row, which the right-click in CellMouseClick selected.
            pageViewMainForm.RefreshRow((DPgridRow)dataGridViewMainForm.SelectedRows[0].DataBoundItem);
        }

        private void toolStripButtonUser_Click(object sender, EventArgs e)
        {
            UserContextMenuStrip userMenu = new UserContextMenuStrip(this);
            // The user menu opens 40 px below the top of the button, as the help menu does.
            userMenu.Show(toolStripMainForm, (sender as ToolStripItem).Bounds.Location.X, (sender as ToolStripItem).Bounds.Location.Y + 40);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            About about = new About(true);
            about.ShowDialog();
        }

        private void updateSmartServerImagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The server globals are initialized first, because the installer is built for the
            // server they select.
            SmartServerGlobals.Initialize();
            BACnetAppInstaller installer = new BACnetAppInstaller(SmartServerGlobals.sServerToUse);
            installer.ShowDialog(this);
        }

        private void diagnosticReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The file name uses a UTC timestamp with hyphens in place of colons, since
                // Windows does not allow colons in file names.
                string file = Path.Combine(Reports.diagnosticLogfileDirectory, "Diagnostic Report - " + DateTime.UtcNow.ToString("yyyy-MM-dd HH-mm-ss") + ".txt");
                // The report holds the product name and version, the OS version, the number of
                // panics reported and then each panic on its own line.
                File.WriteAllText(file, System.Windows.Forms.Application.ProductName + " " + Reports.version + Environment.NewLine + Environment.OSVersion + Environment.NewLine
                    + "Panics reported: " + Reports.panicList.Count + Environment.NewLine + Environment.NewLine + String.Join(Environment.NewLine, Reports.panicList.ToArray()));
                MessageBox.Show(this, "Diagnostic report written to " + file, "Diagnostic Report", MessageBoxButtons.OK);
            }
            catch (Exception ex)
            {
                // Any write failure is shown to the user instead of being thrown.
                MessageBox.Show(this, ex.Message, "Diagnostic Report", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void toolStripMenuItemOtherDiagnostics_Click(object sender, EventArgs e)
        {
            FormOtherDiagnostics fOD = new FormOtherDiagnostics();
            fOD.ShowDialog(this);            
        }

        private void tableLayoutPanel2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void tableLayoutPanel3_Paint(object sender, PaintEventArgs e)
        {

        }

        private void dataGridViewMainForm_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
    }
}
