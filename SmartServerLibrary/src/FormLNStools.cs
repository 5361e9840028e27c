/*
 * Provides a Windows Forms window for working with a SmartServer's LNS network database over SOAP.
 * It runs XPath list queries, reads and writes channel, device, function-block and datapoint
 * configuration, and builds a list of devices and their space-temperature points. Each SOAP helper
 * binds a client, makes one List, Get or Set call through
 * SmartServerGlobals.sServerToUse.iLonSmartServer, and closes the binding in a finally block, so a
 * binding is held only for that one call. Scans and transfers go to LNStools on thread-pool
 * threads, each with a DoScanParam filled from the form on the UI thread, and a timer moves
 * LNStools' queued messages into the list view. A site configuration XML file is loaded into a
 * checkable tree, filtered, and its checked nodes are created on a target, with each parent
 * created before its children.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Reporters;
using BaseLibrary;
using static SmartServer_Library.LnsPluginCompanion;

namespace SmartServer_Library
{
    public partial class FormLNStools : Form
    {
        /// <summary>
        /// Sets the target IP after InitializeComponent so the passed address replaces the
        /// designer's default text; the Load handler runs later and leaves this box alone.
        /// </summary>
        public FormLNStools(string ipaddr)
        {
            InitializeComponent();
            textBoxToIp.Text = ipaddr;
        }

        /// <summary>
        /// Lists the names of the items selected by the XPath query
        ///  in the command box.
        /// </summary>
        private void buttonList_Click(object sender, EventArgs e)
        {
            // Binds to the address typed in the list IP box, not the selected server's login
            // address; the finally block closes _iLON and nulls it whether or not the call
            // succeeds.
            iLON_SoapCalls.BindClientToSmartServer(this.textBoxListIPAddress.Text);

            try
            {
                // Cleared before the call so that a fault or an exception leaves an empty list
                // rather than the previous results.
                this.listView1.Clear();

                ServiceReferenceLNS.E_xSelect selectChannelList = new ServiceReferenceLNS.E_xSelect();
                selectChannelList.xSelect =this.textBoxListCommand.Text;

                ServiceReferenceLNS.messageProperties msgProps = new ServiceReferenceLNS.messageProperties();
                // The XPath in the command box decides which items the server lists; only their
                // UCPTname values are used below.
                ServiceReferenceLNS.Item_Coll response = SmartServerGlobals.sServerToUse.iLonSmartServer.List(ref msgProps, selectChannelList);
                if (response == null)
                {
                    throw new Exception("m0316 - ?");
                }
                // A non-zero fault count ends the handler silently, leaving the list empty and
                // both found boxes unchanged.
                if (response.UCPTfaultCount > 0)
                {
                    return;
                }

                if (response.Item != null)
                {
                    // The first and second names, when present, go to the two found boxes; with a
                    // single result the second box keeps its old text.
                    if (response.Item.Length > 0) this.textBoxFound1.Text = response.Item[0].UCPTname;
                    if (response.Item.Length > 1) this.textBoxFound2.Text = response.Item[1].UCPTname;

                    // BeginUpdate and EndUpdate batch the redraws while the list is rebuilt with
                    // one column, resized to its content after each row.
                    this.listView1.BeginUpdate();
                    this.listView1.Clear();
                    this.listView1.Columns.Add("Col1");

                    foreach (var item in response.Item)
                    {
                        this.listView1.Items.Add(new ListViewItem(item.UCPTname.ToString()));
                        this.listView1.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);
                    }
                    this.listView1.EndUpdate();
                }
            }
            catch (Exception es)
            {
                Reports.MessagePanic("m0930 - Error Message: " + es.Message);
            }
            finally
            {
                iLON_SoapCalls._iLON.Close();
                iLON_SoapCalls._iLON = null;
            }
        }

        /// <summary>
        /// Thin wrappers so that every message for listView1 goes through the Reports list-view
        /// helpers.
        /// </summary>
        private void LVClear()
        {
            Reports.LVClear(this.listView1);
        }
        private void LVAdd(string text)
        {
            Reports.LVAdd(this.listView1, text);
        }


        /// <summary>
        /// Load handler wired in the designer: it restores the working folder and both CSV names
        /// from settings, applies the standard form setup and the Messages column, then fills the
        /// query presets. GetTransferListsDirectory creates the folder if it is missing, so opening
        /// the form can create it.
        /// </summary>
        private void FormLNSTools(object sender, EventArgs e)
        {
            ToolTip toolTip1 = new ToolTip();

            this.textBoxWorkingDir.Text = this.GetTransferListsDirectory();
            toolTip1.SetToolTip(this.textBoxWorkingDir, this.GetTransferListsDirectory());
            toolTip1.Active = true;

            // Restore the output filename
            this.textBoxOutputFilename.Text = Properties.Settings.Default.outputFilename;

            this.textBoxFilename.Text = Properties.Settings.Default.transferFilename;

            BaseLibrary.GUIhelp.SetupStandardForm(this, "LNS Utilities");
            Reporters.Reports.LVSetup(this.listView1, "Messages");

            ReloadComboList();
        }
        /// <summary>
        /// Refills the preset XPath queries and shows the first one in the combo; the command box
        /// that the List button sends is only updated when the user picks an item.
        /// </summary>
        private void ReloadComboList()
        {
            this.comboBoxList.Items.Clear();
            this.comboBoxList.Items.Add(@"//Item[@xsi:type=""LON_Network_Cfg""]");
            this.comboBoxList.Items.Add(@"//Item[@xsi:type=""LON_Channel_Cfg""][starts-with(UCPTname,""Obtevio"")]");
            this.comboBoxList.Items.Add(@"//Item[@xsi:type=""LON_Dp_Cfg""][contains(UCPTname,""nvo"")]");
            this.comboBoxList.Items.Add(@"//Item[@xsi:type=""Dp_Cfg""][contains(UCPTname,""nvo"")]");
            this.comboBoxList.Items.Add(@"//Item[@xsi:type=""Device_Cfg""][contains(UCPTname,""BAC"")]");
            
            this.comboBoxList.Text = this.comboBoxList.Items[0].ToString();
        }

        /// <summary>
        /// Copies the chosen preset into the command box, which is the text buttonList_Click
        /// actually queries.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.comboBoxList.Text = this.comboBoxList.SelectedItem.ToString();
            textBoxListCommand.Text = this.comboBoxList.Text;
        }

        private void listCommandsBindingSource_CurrentChanged(object sender, EventArgs e)
        {
        }

        private void buttonGetCfg1_Click(object sender, EventArgs e)
        {
            GetList(@"//Item[@xsi:type=""Channel_Cfg""]");
        }

        /// <summary>
        /// Overload that uses IpAddress2 from the current server's login info.
        /// </summary>
        private ServiceReferenceLNS.Item_CfgColl GetChannelConfig(string channelName)
        {
            return GetChannelConfig(SmartServerGlobals.sServerToUse.loginInfo.IpAddress2, channelName);
        }
        /// <summary>
        /// Gets one channel's configuration: xSelect limits the type to LON_Channel_Cfg and the
        /// single Item's UCPTname names the channel. Exceptions are reported and become null, and
        /// the binding is closed in finally either way.
        /// </summary>
        private ServiceReferenceLNS.Item_CfgColl GetChannelConfig(string ipAddr, string channelName)
        {
            iLON_SoapCalls.BindClientToSmartServer(ipAddr);

            try
            {
                ServiceReferenceLNS.Item_Coll reqParam = new ServiceReferenceLNS.Item_Coll();
                reqParam.xSelect = @"//Item[@xsi:type=""LON_Channel_Cfg""]";

                reqParam.Item = new ServiceReferenceLNS.Item[1];
                reqParam.Item[0] = new ServiceReferenceLNS.Item();
                reqParam.Item[0].UCPTname = channelName;

                ServiceReferenceLNS.messageProperties msgProps = new ServiceReferenceLNS.messageProperties();
                return SmartServerGlobals.sServerToUse.iLonSmartServer.Get(ref msgProps, reqParam);
            }
            catch (Exception es)
            {
                Reports.MessagePanic("m0931 - Error Message: " + es.Message);
                return null;
            }
            finally
            {
                iLON_SoapCalls.CloseBindingToSmartServer();
            }
        }

        /// <summary>
        /// Writes a channel configuration with Set; returns false when the reply is null or an
        /// exception is reported, true otherwise. The binding is closed in finally before the
        /// result reaches the caller.
        /// </summary>
        private bool SetChannelConfig(string ipAddr, ServiceReferenceLNS.Item_CfgColl channelConfig)
        {
            iLON_SoapCalls.BindClientToSmartServer(ipAddr);

            try
            {
                ServiceReferenceLNS.messageProperties msgProps = new ServiceReferenceLNS.messageProperties();
                ServiceReferenceLNS.messageProperties response = SmartServerGlobals.sServerToUse.iLonSmartServer.Set(ref msgProps, channelConfig);
                if (response == null)
                {
                    LVAdd("Set failed");
                    return false;
                }
            }
            catch (Exception es)
            {
                Reports.MessagePanic("m0932 - Error Message: " + es.Message);
                return false;
            }
            finally
            {
                iLON_SoapCalls.CloseBindingToSmartServer();
            }
            return true;
        }
        /// <summary>
        /// The typed setters all delegate to SetConfig, because the configuration collection
        /// carries the items and one Set call handles any of them.
        /// </summary>
        private bool SetDeviceConfig(string ipAddr, ServiceReferenceLNS.Item_CfgColl deviceConfig)
        {
            return SetConfig(ipAddr, deviceConfig);
        }
        private bool SetFunctionblockConfig(string ipAddr, ServiceReferenceLNS.Item_CfgColl functionblockConfig)
        {
            return this.SetConfig(ipAddr, functionblockConfig);
        }
        private bool SetDatapointConfig(string ipAddr, ServiceReferenceLNS.Item_CfgColl datapointConfig)
        {
            return this.SetConfig(ipAddr, datapointConfig);
        }

        /// <summary>
        /// Generic - Set ANY type in the LNS via SOAP
        /// </summary>
        private bool SetConfig(string ipAddr, ServiceReferenceLNS.Item_CfgColl genericConfig)
        {
            // Same flow as SetChannelConfig: bind by address, make one Set call, close in finally;
            // a null reply logs "Set failed" to the list and gives false.
            iLON_SoapCalls.BindClientToSmartServer(ipAddr);

            try
            {
                ServiceReferenceLNS.messageProperties msgProps = new ServiceReferenceLNS.messageProperties();
                ServiceReferenceLNS.messageProperties response = SmartServerGlobals.sServerToUse.iLonSmartServer.Set(ref msgProps, genericConfig);
                if (response == null)
                {
                    LVAdd("Set failed");
                    return false;
                }
            }
            catch (Exception es)
            {
                Reports.MessagePanic("m0933 - Error Message: " + es.Message);
                return false;
            }
            finally
            {
                iLON_SoapCalls.CloseBindingToSmartServer();
            }
            return true;
        }


        private ServiceReferenceLNS.Item_CfgColl GetConfig(string typeName, string itemName)
        {
            SmartServerGlobals.sServerToUse.BindSmartServer();

            try
            {
                ServiceReferenceLNS.Item_Coll reqParam = new ServiceReferenceLNS.Item_Coll();
                reqParam.xSelect = "//Item[@xsi:type=\"" + typeName + "\"]";

                reqParam.Item = new ServiceReferenceLNS.Item[1];
                reqParam.Item[0] = new ServiceReferenceLNS.Item();
                reqParam.Item[0].UCPTname = itemName;

                ServiceReferenceLNS.messageProperties msgProps = new ServiceReferenceLNS.messageProperties();
                return SmartServerGlobals.sServerToUse.iLonSmartServer.Get(ref msgProps, reqParam);
            }
            catch (Exception es)
            {
                Reports.MessagePanic("m0934 - Error Message: " + es.Message);
                return null;
            }
            finally
            {
                iLON_SoapCalls.CloseBindingToSmartServer();
            }
        }
        /// <summary>
        /// Same request as the two-argument GetConfig but bound to an explicit address; any
        /// exception is reported and null is returned.
        /// </summary>
        private ServiceReferenceLNS.Item_CfgColl GetConfig(string ipAddress, string typeName, string itemName)
        {
            iLON_SoapCalls.BindClientToSmartServer(ipAddress);

            try
            {
                ServiceReferenceLNS.Item_Coll reqParam = new ServiceReferenceLNS.Item_Coll();
                reqParam.xSelect = "//Item[@xsi:type=\"" + typeName + "\"]";

                reqParam.Item = new ServiceReferenceLNS.Item[1];
                reqParam.Item[0] = new ServiceReferenceLNS.Item();
                reqParam.Item[0].UCPTname = itemName;

                ServiceReferenceLNS.messageProperties msgProps = new ServiceReferenceLNS.messageProperties();
                return SmartServerGlobals.sServerToUse.iLonSmartServer.Get(ref msgProps, reqParam);
            }
            catch (Exception es)
            {
                Reports.MessagePanic("m0935 - Error Message: " + es.Message);
                return null;
            }
            finally
            {
                iLON_SoapCalls.CloseBindingToSmartServer();
            }
        }

        /// <summary>
        /// Type-specific wrappers that only supply the LON_*_Cfg type name to GetConfig.
        /// </summary>
        private ServiceReferenceLNS.Item_CfgColl GetDeviceConfig(string deviceName)
        {
            return this.GetConfig("LON_Device_Cfg", deviceName);
        }
        private ServiceReferenceLNS.Item_CfgColl GetDeviceConfig(string ipAddress, string deviceName)
        {
            return this.GetConfig(ipAddress, "LON_Device_Cfg", deviceName);
        }
        private ServiceReferenceLNS.Item_CfgColl GetFunctionblockConfig(string ipAddress, string name)
        {
            return this.GetConfig(ipAddress, "LON_Fb_Cfg", name);
        }
        private ServiceReferenceLNS.Item_CfgColl GetDatapointConfig(string ipAddress, string name)
        {
            return GetConfig(ipAddress, "LON_Dp_Cfg", name);
        }


        /// <summary>
        /// Turns a device's program ID into lowercase hex, two digits per element; for example,
        /// elements 0x90, 0x00 and 0x01 give "900001", and eight elements give the 16-character
        /// strings compared in buttonFD_Click. Returns null when the first returned item is not a
        /// LON_Device_Cfg.
        /// </summary>
        private string GetProgramId(string deviceName)
        {
            ServiceReferenceLNS.Item_CfgColl deviceConfig = GetDeviceConfig(deviceName);
            if (deviceConfig != null && deviceConfig.Item != null && deviceConfig.Item.Length > 0 &&
                deviceConfig.Item[0] is ServiceReferenceLNS.LON_Device_Cfg)
            {
                ServiceReferenceLNS.LON_Device_Cfg cfg = deviceConfig.Item[0] as ServiceReferenceLNS.LON_Device_Cfg;
                string s = "";
                for (int i = 0; i < cfg.UCPTprogramId.Length; i++)
                {
                    s += string.Format("{0:x2}", cfg.UCPTprogramId[i]);
                }
                return s;
            }
            return null;
        }

        /// <summary>
        /// Runs a List query with the given XPath and returns each item's UCPTname. A fault count,
        /// no items or an exception all give an empty list, never null, so callers can loop over
        /// the result without checks.
        /// </summary>
        private List<string> GetList(string nameFilter)
        {
            List<string> returnList = new List<string>();
                
            SmartServerGlobals.sServerToUse.BindSmartServer();

            try
            {
                ServiceReferenceLNS.E_xSelect sel = new ServiceReferenceLNS.E_xSelect();
                sel.xSelect = nameFilter;

                ServiceReferenceLNS.messageProperties msgProps = new ServiceReferenceLNS.messageProperties();
                ServiceReferenceLNS.Item_Coll response = SmartServerGlobals.sServerToUse.iLonSmartServer.List(ref msgProps, sel);
                if (response.UCPTfaultCount > 0)
                {
                    return returnList;
                }

                if (response.Item != null)
                {
                    foreach (var item in response.Item)
                    {
                        returnList.Add(item.UCPTname);
                    }
                }
                return returnList;
            }
            catch (Exception es)
            {
                Reports.MessagePanic("m0936 - Error Message: " + es.Message);
                return returnList;
            }
            finally
            {
                iLON_SoapCalls.CloseBindingToSmartServer();
            }
        }

        /// <summary>
        /// Selects Device_Cfg items whose names start with root; with a channel path as root, for
        /// example "Net/Ch1", this returns names such as "Net/Ch1/Dev".
        /// </summary>
        private List<string> GetDeviceList(string root)
        {
            string nameFilter = "//Item[@xsi:type=\"Device_Cfg\"][starts-with(UCPTname,\"" + root + "\")]";
            return GetList(nameFilter);
        }
        /// <summary>
        /// The same prefix match for LON_Dp_Cfg datapoints, used here with a device name to get
        /// that device's points.
        /// </summary>
        private List<string> GetPointList(string root)
        {
            string nameFilter = "//Item[@xsi:type=\"LON_Dp_Cfg\"][starts-with(UCPTname,\"" + root + "\")]";
            return GetList(nameFilter);
        }


        private void buttonReload_Click(object sender, EventArgs e)
        {
            ReloadComboList();
        }

        /// <summary>
        /// Builds the transfer list in three passes. It keeps channels whose transceiver ID is
        /// TP_FT_10, lists the devices under each kept channel and drops those whose program ID
        /// matches one of the fixed IDs, then collects each remaining device's points whose names
        /// contain nvoSpaceTemp. Every SOAP call binds and closes on its own, so each channel,
        /// device and point list costs a separate round trip.
        /// </summary>
        private void buttonFD_Click(object sender, EventArgs e)
        {
            try
            {
                List<string> allChannels = this.GetList(@"//Item[@xsi:type=""LON_Channel_Cfg""]");

                List<string> freeTopoChannels = new List<string>();
                foreach (var chan in allChannels)
                {
                    ServiceReferenceLNS.Item_CfgColl chanCfg = GetChannelConfig(chan);
                    if (chanCfg != null && chanCfg.Item.Length > 0)
                    {
                        // The type test guards the cast, so only LON_Channel_Cfg items have their
                        // transceiver checked.
                        if (chanCfg.Item[0] is ServiceReferenceLNS.LON_Channel_Cfg &&
                            ((chanCfg.Item[0] as ServiceReferenceLNS.LON_Channel_Cfg).UCPTtransceiverId.Value.Equals("TP_FT_10")))
                        {
                            freeTopoChannels.Add(chan);
                        }
                    }
                }

                List<string> allDevices = new List<string>();
                foreach (var chan in freeTopoChannels)
                {
                    List<string> list = this.GetDeviceList(chan);
                    foreach (var dv in list)
                    {
                        string s = GetProgramId(dv) ?? "";
                        // A device whose program ID matches one of these fixed strings is left out
                        // of both the list view and the device list.
                        if (s.Equals("0000000000000000") ||
                            s.Equals("900001012881040c") ||
                            s.Equals("9000010102810401") ||
                            s.Equals("9000010103800002") ||
                            s.Equals("900001012881040c") ||
                            s.Equals("900001012881040c") ||
                            s.Equals("900001012881040c") ||
                            s.Equals("4c354d6970000000"))
                        {
                            continue;
                        }

                        LVAdd(chan + " " + dv + " " + s);
                        allDevices.Add(dv);

                        // Each kept device is also added, with its program ID, to the shared
                        // static DeviceInfo.deviceInfoList.
                        DeviceInfo.deviceInfoList.Add(
                            new DeviceInfo { deviceName = dv, programId = s});
                    }
                }

                // The shared static transfer list is emptied before it is refilled, so it holds
                // only points from this run.
                TransferRecord.transferList.Clear();
                foreach (var dv in allDevices)
                {
                    List<string> points = this.GetPointList(dv);
                    foreach (var pt in points)
                    {
                        if (!pt.Contains("nvoSpaceTemp")) continue;
                        LVAdd(pt);
                        
                        TransferRecord.transferList.Add(
                            new TransferRecord{ datapointName = pt});
                    }
                }
            }
            catch (Exception es)
            {
                Reports.MessagePanic("m0937 - Error Message: " + es.Message);
            }

            // Runs even after an exception, replacing the per-device lines with the points
            // collected so far.
            LVClear();
            foreach(var point in TransferRecord.transferList)
            {
                LVAdd(point.datapointName);
            }
        }

        /// <summary>
        /// Just one point, copied DB to DB.
        /// Uses default data structure, not the file
        /// </summary>
        private void buttonOneTransfer_Click(object sender, EventArgs e)
        {
            // Transfers the single point path in the text box synchronously on the UI thread.
            // CleanStartLNS runs on both the source and the target address first, and the transfer
            // always overwrites and uses the Run action.
            LNStools.UsrMsg("Transferring");

            var fromPath = this.textBoxFromIp.Text;
            LNStools.CleanStartLNS(fromPath);
            var toPath = this.textBoxToIp.Text;
            LNStools.CleanStartLNS(toPath);
            var pathToPoint = this.textBox1.Text;
            LNStools.TransferPoint(fromPath, toPath, pathToPoint, new LNStools.DoScanParam { overWrite= true}, LNStools.DoScanParam.Actions.Run);
        }

        /// <summary>
        /// Returns the saved working folder, or the Transfer Lists folder under the application
        /// file directory when none is saved. The folder is created if missing, so callers always
        /// get one that exists.
        /// </summary>
        private string GetTransferListsDirectory()
        {
            string folderPath;

            if (string.IsNullOrEmpty(
                (Properties.Settings.Default.transferDirectory)))
            {
                folderPath = Reports.applicationFileDirectory + @"\Transfer Lists";
            }
            else
            {
                folderPath = Properties.Settings.Default.transferDirectory;
            }

            if (!System.IO.Directory.Exists(folderPath))
            {
                System.IO.Directory.CreateDirectory(folderPath);
            }

            return folderPath;
        }
        /// <summary>
        /// Joins the working folder with the saved input file name; for example, folder &lt;dir&gt;
        /// and name points.csv give &lt;dir&gt;\points.csv.
        /// </summary>
        private string GetTransferFilePath()
        {
            return this.GetTransferListsDirectory()
                + @"\"
                + Properties.Settings.Default.transferFilename;
        }

        /// <summary>
        /// Performs the same pattern as GetTransferFilePath()
        /// Returns the full path for the output device list CSV.
        /// </summary>
        private string GetOutputFilePath()
        {
            // DirectorySeparatorChar is the backslash on Windows, so this builds the same form of
            // path as GetTransferFilePath.
            return this.GetTransferListsDirectory()
                + System.IO.Path.DirectorySeparatorChar
                + Properties.Settings.Default.outputFilename;
        }

        /// <summary>
        /// Lets the user select the csv input file and remembers
        ///  its directory and name.
        /// </summary>
        private void buttonOpenTransferFile_Click(object sender, EventArgs e)
        {
            // The dialog opens in the working folder with the current input file preselected.
            this.openFileDialogTransferList.InitialDirectory = this.GetTransferListsDirectory();
            this.openFileDialogTransferList.DefaultExt = "csv";
            this.openFileDialogTransferList.Filter = "Filter|*.csv";
            this.openFileDialogTransferList.FileName = this.GetTransferFilePath();

            DialogResult result = this.openFileDialogTransferList.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            string path = this.openFileDialogTransferList.FileName;
            // Any result other than OK, or an empty name, leaves the settings untouched.
            if (string.IsNullOrEmpty(path) || result != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            this.textBoxFilename.Text = System.IO.Path.GetFileName(path);

            // Saving both the folder and the name makes GetTransferListsDirectory and
            // GetTransferFilePath point at the chosen file from now on.
            Properties.Settings.Default.transferDirectory = System.IO.Path.GetDirectoryName(path);
            Properties.Settings.Default.transferFilename = System.IO.Path.GetFileName(path);
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Creates a list of points to transfer from the LNS.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // Only the source address and the output path are set, and the other DoScanParam
            // fields keep their defaults. The scan runs on a thread-pool thread so the form stays
            // responsive.
            LNStools.DoScanParam param = new LNStools.DoScanParam();
            param.fromIP = this.textBoxFromIp.Text;

            param.targetFilename = this.GetOutputFilePath();

            // multi-threaded for the UI
            ThreadPool.QueueUserWorkItem(LNStools.DoScan, param);
        }

        /// <summary>
        /// The timer is enabled in the designer. On each tick it moves every message in
        /// LNStools.listOfMessagesForUser into the list, so messages left there by background work
        /// are shown from the UI thread.
        /// </summary>
        private void timerUsrMsg_Tick(object sender, EventArgs e)
        {
            // Suspend the user interface while stuffing 
            //      the list with items.
            this.listView1.SuspendLayout();

            while (LNStools.listOfMessagesForUser.Count > 0)
            {
                string msg = LNStools.listOfMessagesForUser.Dequeue();
                this.LVAdd(msg);
            }
            
            this.listView1.ResumeLayout();
        }

        private void buttonStartTransfer_Click(object sender, EventArgs e)
        {
            // Each of these buttons queues DoTransfer with a new DoScanParam that differs only in
            // action type: Run here, and DryRun, CheckFiles and VerifyPoints below.
            ThreadPool.QueueUserWorkItem(LNStools.DoTransfer, 
                this.SetupDSC(LNStools.DoScanParam.Actions.Run));
        }

        /// <summary>
        /// Copies the form's values into the parameter object on the UI thread, because Windows
        /// Forms controls must be read from the thread that created them and the queued job
        /// receives only this object.
        /// </summary>
        private void DSCSetup(LNStools.DoScanParam dsc)
        {
            dsc.fromIP = this.textBoxFromIp.Text;
            dsc.toIP = this.textBoxToIp.Text;
            dsc.folderPath = this.GetTransferListsDirectory();

            dsc.targetFilename = this.GetTransferFilePath();

            dsc.overWrite = this.checkBoxOverwrite.Checked;
        }

        private void buttonDryRun_Click(object sender, EventArgs e)
        {
            ThreadPool.QueueUserWorkItem(LNStools.DoTransfer,
                this.SetupDSC(LNStools.DoScanParam.Actions.DryRun));
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            this.LVClear();
        }

        private void buttonShow_Click(object sender, EventArgs e)
        {
            // CreateDirectory does nothing when the folder already exists, so the shell always has
            // a folder to open; a failure to start the shell is reported with code m0784.
            System.IO.Directory.CreateDirectory(Reports.userLogfileDirectory);
            try
            {
                System.Diagnostics.Process.Start(Reports.userLogfileDirectory);
            }
            catch
            {
                Reports.MessageTodoBecauseSomeoneInTheFieldGotHere("m0784",null);
            }

        }

        /// <summary>
        /// Sets the same static cancel flags as the Cancel button before closing, so jobs queued
        /// from this form can still find cancelTransfer set after the window is gone.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            LNStools.cancelTransfer = true;
            LNStools.transferCanceled = false;
            this.Close();
        }

        /// <summary>
        /// Leaving the target IP box saves its text to the transferIPAddress setting.
        /// </summary>
        private void textBoxToIp_Leave(object sender, EventArgs e)
        {
            Properties.Settings.Default.transferIPAddress = this.textBoxToIp.Text;
            Properties.Settings.Default.Save();
        }

        private void buttonCheckFile_Click(object sender, EventArgs e)
        {
            ThreadPool.QueueUserWorkItem(LNStools.DoTransfer,
                this.SetupDSC(LNStools.DoScanParam.Actions.CheckFiles));
        }

        /// <summary>
        /// Creates a new object on every click, so a job that is already queued keeps the values
        /// read when its own button was pressed.
        /// </summary>
        private LNStools.DoScanParam SetupDSC(LNStools.DoScanParam.Actions action)
        {
            LNStools.DoScanParam param = new LNStools.DoScanParam();
            this.DSCSetup(param);
            param.actionType = action;
            return param;
        }

        private void buttonVerifyPoints_Click(object sender, EventArgs e)
        {
            ThreadPool.QueueUserWorkItem(LNStools.DoTransfer,
                this.SetupDSC(LNStools.DoScanParam.Actions.VerifyPoints));
        }

        /// <summary>
        /// Tells the user first, then clears transferCanceled and sets cancelTransfer; both are
        /// static fields on LNStools that the thread-pool jobs can read.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            LNStools.UsrMsg("Canceling");
            LNStools.transferCanceled = false;
            LNStools.cancelTransfer = true;
        }

        private void buttonCreateConfig_Click(object sender, EventArgs e)
        {
            // Create Config also passes the Validate checkbox as checkPointExists.
            LNStools.DoScanParam param = this.SetupDSC(LNStools.DoScanParam.Actions.CreateConfig);
            param.checkPointExists = this.checkBoxValidate.Checked;
            ThreadPool.QueueUserWorkItem(LNStools.DoTransfer, param);
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void buttonOpenConfig_Click(object sender, EventArgs e)
        {
            //Open a file dialogue and pass it to the xml parse tool
            OpenFileDialog fileDialogue = new OpenFileDialog();
            // Only files ending in .SiteConfig.xml are offered; on cancel the tree stays as it
            // was.
            fileDialogue.Filter = "Site Configuration|*.SiteConfig.xml";
            if (fileDialogue.ShowDialog(this) == DialogResult.OK)
            {
                LnsPluginCompanion.Tree.XmlToTreeView(fileDialogue.FileName, ref treeViewSiteConfig);
            }
        }

        /// <summary>
        /// Check changes made in code, including those made by CheckAllChildNodes, raise AfterCheck
        /// with TreeViewAction.Unknown. The action test stops the cascade from running again for
        /// every descendant, so only user clicks or keys propagate.
        /// </summary>
        private void treeViewSiteConfig_AfterCheck(object sender, TreeViewEventArgs e)
        {
            //When the user changes a node's check state, all of its child nodes follow it.
            if (e.Action != TreeViewAction.Unknown)
            {
                if (e.Node.Nodes.Count > 0)
                {
                    this.CheckAllChildNodes(e.Node, e.Node.Checked);
                }
            }
        }

        /// <summary>
        /// Depth-first: sets each child, then recurses into that child's children, so every
        /// descendant at any depth gets the same check state.
        /// </summary>
        private void CheckAllChildNodes(TreeNode treeNode, bool nodeChecked)
        {
            foreach (TreeNode node in treeNode.Nodes)
            {
                node.Checked = nodeChecked;
                if (node.Nodes.Count > 0)
                {
                    this.CheckAllChildNodes(node, nodeChecked);
                }
            }
        }

        /// <summary>
        /// Lets the user set up a device filter and applies it
        ///  to the site configuration tree.
        /// </summary>
        private void buttonFilterDevices_Click(object sender, EventArgs e)
        {
            // The dialog fills the filter through a ref parameter, and the filter is applied to
            // the tree after the dialog closes, however the user closed it.
            LnsPluginCompanion.DeviceFilter lnsFilter = new LnsPluginCompanion.DeviceFilter();
            FormLnsConfigFilter formLnsConfigFilter = new FormLnsConfigFilter(ref lnsFilter);
            formLnsConfigFilter.ShowDialog(this);
            lnsFilter.ApplyToTreeView(ref treeViewSiteConfig);
        }

        private void buttonRunTestCode_Click(object sender, EventArgs e)
        {
            LnsPluginCompanion.TestBench.TestCode();
        }

        private void buttonCreateSite_Click(object sender, EventArgs e)
        {
            // Runs synchronously on the UI thread, so the window does not respond until every
            // checked item is created; the elapsed time is shown on success or failure.
            Stopwatch sw = new Stopwatch();
            this.UseWaitCursor = true;
            sw.Start();
            bool success = CreateItemsOnTarget(ref treeViewSiteConfig,
                                               textBoxTargetIP.Text);
            sw.Stop();
            this.UseWaitCursor = false;

            if (success)
            {
                MessageBox.Show("All Okay! Time Elapsed: " + sw.Elapsed.ToString());
            }
            else
            {
                MessageBox.Show("Something went wrong. Time Elapsed: " + sw.Elapsed.ToString());
            }
        }

        /// <summary>
        /// Creates the checked items of the tree on the target.
        /// </summary>
        public static bool CreateItemsOnTarget(ref TreeView tree, string targetIP)
        {
            // Visits the top-level nodes in order and stops at the first one that reports failure;
            // any exception is written to the diagnostic log file and gives false.
            try
            {
                foreach (TreeNode node in tree.Nodes)
                {
                    if (!CreateItemOnTarget(node, targetIP))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception es)
            {
                Reports.LogDiagnosticMessageToFile("m0962 - Failure in CreateItemsOnTarget(). Error Message: " + es.Message);
                return false;
            }
        }

        /// <summary>
        /// Pre-order walk: a checked node is created before its children, so parent items exist on
        /// the target before the items under them. An unchecked node creates nothing, but its
        /// children are still visited, so checked items under an unchecked parent are created too.
        /// A checked node whose Tag is not an LnsObject creates nothing.
        /// </summary>
        private static bool CreateItemOnTarget(TreeNode node, string targetIP)
        {
            if (node == null)
            {
                return false;
            }

            bool success = false;
            if (node.Checked)
            {
                LnsPluginCompanion.LnsObject lnsObject = node.Tag as LnsPluginCompanion.LnsObject;
                if (lnsObject != null)
                {
                    // A checked object with an empty path is refused unless it is a system or a
                    // subsystem, and that refusal ends the walk above it.
                    if (string.IsNullOrEmpty(lnsObject.Path) &&
                        !(lnsObject is LnsPluginCompanion.LnsSubSystem) &&
                        !(lnsObject is LnsPluginCompanion.LnsSystem))
                    {
                        return false;
                    }

                    success = lnsObject.CreateOnTarget(targetIP);
                    if (!success)
                    {
                        return false;
                    }
                }
            }
            else
            {
                success = true;
            }

            if (node.Nodes.Count > 0)
            {
                bool childrenSucceeded = true;
                foreach (TreeNode child in node.Nodes)
                {
                    childrenSucceeded = CreateItemOnTarget(child, targetIP) && childrenSucceeded;
                }
                success = childrenSucceeded;
            }
            return success;
        }

        private void buttonExpandTree_Click(object sender, EventArgs e)
        {
            treeViewSiteConfig.ExpandAll();
        }

        private void buttonCollapseTree_Click(object sender, EventArgs e)
        {
            treeViewSiteConfig.CollapseAll();
        }

        /// <summary>
        /// Simple user LNS plugin dialog;
        /// uses SmartServerGlobals to point to the PC or
        ///  SmartServer for settings.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // The plugin dialog receives the global server object, so it opens only when that
            // server reports a connection.
            if(SmartServerGlobals.sServerToUse.IsConnected())
            {
                FormLnsPlugin ourDialog = new FormLnsPlugin(SmartServerGlobals.sServerToUse);
                ourDialog.ShowDialog(this);
            }
            else
            {
                // A new TopMost form owns the warning box so that it appears above other windows.
                using (Form owner = new Form()
                    { 
                        TopMost = true 
                    })
                {
                    MessageBox.Show(
                        owner, 
                        "You are not connected to a SmartServer. Please connect to a SmartServer then try again."
                        , "SmartServer Not Connected!"
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Lets the user open a new working directory for storing and
        ///  creating point lists.
        /// </summary>
        private void buttonChangeWorkingDir_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current working folder. Only OK changes the text box and the
            // saved transferDirectory, which GetTransferListsDirectory returns from then on.
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.SelectedPath = GetTransferListsDirectory();
            folderBrowserDialog.Description = "Select Working Folder for Point Transfers";

            DialogResult result = folderBrowserDialog.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                this.textBoxWorkingDir.Text = folderBrowserDialog.SelectedPath;
                Properties.Settings.Default.transferDirectory = folderBrowserDialog.SelectedPath;
                Properties.Settings.Default.Save();

                // A new tooltip shows the full path on hover, appearing after 10 ms and hiding
                // after 5 s.
                ToolTip toolTip1 = new ToolTip();
                toolTip1.SetToolTip(this.textBoxWorkingDir, folderBrowserDialog.SelectedPath);
                toolTip1.Active = true;
                toolTip1.InitialDelay = 10;
                toolTip1.AutoPopDelay = 5000;
            }
        }

        /// <summary>
        /// Handles the input filename changes
        /// </summary>
        private void textBoxFilename_Leave(object sender, EventArgs e)
        {
            // EndsWith is case-sensitive here, so "points" becomes "points.csv" while "points.CSV"
            // becomes "points.CSV.csv".
            if (!this.textBoxFilename.Text.EndsWith(".csv"))
            {
                this.textBoxFilename.Text += ".csv";
            }

            // Saved at once, so GetTransferFilePath uses the new name for the next transfer.
            Properties.Settings.Default.transferFilename = this.textBoxFilename.Text;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Handles the output filename changes
        /// </summary>
        private void textBoxOutputFilename_Leave(object sender, EventArgs e)
        {
            if (!this.textBoxOutputFilename.Text.EndsWith(".csv"))
            {
                this.textBoxOutputFilename.Text += ".csv";
            }

            // Saved for GetOutputFilePath, which gives the path the Create Device List scan
            // receives as its target file.
            Properties.Settings.Default.outputFilename = this.textBoxOutputFilename.Text;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Opens the working directory in the shell
        /// </summary>
        private void buttonShowDir_Click(object sender, EventArgs e)
        {
            // GetTransferListsDirectory creates the folder first if needed, so the shell always
            // has a folder to open.
            System.Diagnostics.Process.Start(this.GetTransferListsDirectory());
        }
    }
}
