/*
 * Lets the user load a site configuration export into a checkable tree, tick points by applying a
 * CSV template, and then send the selection to the SmartServer. On load the form restores its
 * saved size and reopens the last used export, or else the newest SiteConfig.xml file in the
 * export directory. Template parsing and the two-phase send each run on a BackgroundWorker. The
 * send first creates items on the target and then builds the mapping descriptors, and
 * tasksRemaining tells the progress handler which half of the bar a reported percentage belongs
 * to. The template field, the tree and descriptorList are shared between the UI handlers and the
 * workers, so Send needs a non-empty tree, checked points and a loaded template before it starts.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Timers;
using static SmartServer_Library.LnsPluginCompanion;
using GUILibrary;

namespace SmartServer_Library
{
    public partial class FormLnsPlugin : Form
    {
        /// <summary>
        /// Supplies the target address (loginInfo.IpAddress2) that Send hands to
        /// Tree.CreateItemsOnTarget.
        /// </summary>
        SmartServer smartServer;
        /// <summary>
        /// Counts the send phases still to finish. Send sets it to 2 before the worker starts, and
        /// the worker drops it to 1 after items are created. The progress handler uses it to map
        /// each phase onto one half of the bar.
        /// </summary>
        int tasksRemaining;

        /// <summary>
        /// Shown in the title after "LonMaker Integration Tools:" whenever no export is loaded or a
        /// load failed.
        /// </summary>
        private string defaultConfigFileMesssage = "No file loaded! Please use the 'Open Config' button";
        /// <summary>
        /// Set by the template worker. Null means no usable template, and Send refuses to run while
        /// it is null.
        /// </summary>
        LnsPluginTemplate template;
        /// <summary>
        /// Recreated empty on every Send and filled by GenerateBACnetConfiguration. It is published
        /// to SmartServerGlobals only when that phase succeeds.
        /// </summary>
        SSMappingDescriptorList descriptorList;
        /// <summary>
        /// Created for each Send and stopped in the completion handler, whether or not the run was
        /// cancelled.
        /// </summary>
        BaseLibrary.EtaTimer etaTimer;

       /// <summary>
       /// Reset to false at the start of every Send and set true only when the send worker
       /// completes without being cancelled.
       /// </summary>
       public bool sscfgLoaded;

        /// <summary>
        /// Kept as a field so Cancel and Close can request cancellation of the running send. It is
        /// null until the first Send.
        /// </summary>
        private BackgroundWorker CreateLnsSiteAndBACnetConfig;

        // Constructors
        public FormLnsPlugin(SmartServer smartServer)
        {
            InitializeComponent();
            this.smartServer = smartServer;
        }

        private void FormLnsPlugin_Load(object sender, EventArgs e)
        {
            // Set toolstrip paint behavior
            toolStripLns.Renderer = new MySR();

            this.Icon = BaseLibrary.BaseLib.globalIcon;
            // Initial startup layout settings
            if (Properties.Settings.Default.FormLnsPluginSize.Height > 0 && Properties.Settings.Default.FormLnsPluginSize.Width > 0)
            {
                // The saved size is applied only when both sides are positive; otherwise the
                // designer size stays.
                this.Size = Properties.Settings.Default.FormLnsPluginSize;
            }

            // Hide progress controls on load
            progressBar.Hide();
            labelETA.Hide();
            labelProgressStatus.Hide();

            // Try opening most recent config file and give to tree
            AutoLoadConfig();
        }

        /// <summary>
        /// Reopens the export path stored in settings. Only when no path is stored does it fall
        /// back to the newest export in the directory. A stored path that fails to load is not
        /// replaced and leaves the default title. Returns true only when a tree was loaded;
        /// exceptions are logged and give false.
        /// </summary>
        private bool AutoLoadConfig()
        {
            try
            {
                // Check if there was a lnsLastUsedConfig in settings
                if (!String.IsNullOrEmpty(Properties.Settings.Default.lastUsedLnsConfig))
                {
                    string lastFile = Properties.Settings.Default.lastUsedLnsConfig;
                    if (Tree.XmlToTreeView(lastFile, ref treeViewSiteConfig) == true)
                    {
                        SetCurrentConfigNameOnForm(lastFile);

                        // everything OK
                        return true;
                    }
                    else
                    {
                        SetCurrentConfigNameOnForm(null);
                        return false;
                    }

                }
                else // Otherwise, open most recent, and save file path as lastUsedLnsConfig
                {
                    return LoadMostRecentConfig();
                }
            }
            catch (Exception k)
            {
                Reporters.Reports.LogDiagnosticMessageToFile("m0921 - Failed to auto load configuration! Eror Message: " + k.Message);
                return false;
            }
        }

        /// <summary>
        /// Scans only the top level of the export directory for names containing "SiteConfig.xml"
        /// and picks the latest UTC write time. The strict comparison keeps the first file found
        /// when times tie. Example: A written at 10:00 and B at 11:00 gives B. A missing directory
        /// throws, and the catch returns false.
        /// </summary>
        private bool LoadMostRecentConfig()
        {
            try
            {
                string lnsConfigDir = SmartServerGlobals.GetLnsConfigFileDirectory();
                string[] files = Directory.GetFiles(lnsConfigDir);
                DateTime maxDate = DateTime.MinValue;
                // Stays null if no file matches, which skips loading and returns false.
                string temp = null;

                foreach (string file in files)
                {
                    if (file.Contains("SiteConfig.xml"))
                    {
                        DateTime currDate = System.IO.File.GetLastWriteTimeUtc(file);
                        if (DateTime.Compare(currDate, maxDate) > 0)
                        {
                            maxDate = currDate;
                            temp = file;
                        }

                        else continue;
                    }
                    else continue;
                }

                if (!String.IsNullOrEmpty(temp))
                {
                    if (Tree.XmlToTreeView(temp, ref treeViewSiteConfig) == true)
                    {
                        SetCurrentConfigNameOnForm(temp);

                        // Only a successful load is remembered, so AutoLoadConfig reopens this
                        // file directly next time.
                        Properties.Settings.Default.lastUsedLnsConfig = temp;
                        Properties.Settings.Default.Save();

                        // everything OK
                        return true;
                    }

                    else return false;
                }

                else return false;
            }
            catch (Exception m)
            {
                Reporters.Reports.LogDiagnosticMessageToFile("m0922 - Failure to load most recent LNS configuration file. Error Message: " + m.Message);
                return false;
            }
        }


        /// <summary>
        /// Builds the title from the file name without its directory and ".SiteConfig.xml" suffix:
        /// C:\exports\Site1.SiteConfig.xml becomes Site1. A null or empty path gives the default
        /// message.
        /// </summary>
        private void SetCurrentConfigNameOnForm(string filePath)
        {
            try
            {
                if (string.IsNullOrEmpty(filePath))
                {
                    this.Text = "LonMaker Integration Tools:" + defaultConfigFileMesssage;
                }
                else
                {
                    // The suffix match is case-sensitive. For a path without it, IndexOf returns
                    // -1 and Remove throws, so the catch puts the whole path in the title instead.
                    string configName = filePath.Remove(filePath.IndexOf(".SiteConfig.xml"));
                    // LastIndexOf returns -1 for a bare file name, so adding 1 removes nothing.
                    configName = configName.Remove(0, configName.LastIndexOf(@"\") + 1);
                    this.Text = "LonMaker Integration Tools: " + configName;
                }
            }
            catch(Exception x)
            {
                this.Text = filePath;
                Reporters.Reports.LogDiagnosticMessageToFile("m0923 - Error in setting current config name on form. Error Message: " + x.Message);
            }
        }

        /// <summary>
        /// Shows the template file name without its directory and extension on the label, with the
        /// full path as a tooltip: C:\t\Points.CSV becomes Points.
        /// </summary>
        private void SetCurrentTemplateNameOnForm(string filePath)
        {
            try
            {
                if (string.IsNullOrEmpty(filePath))
                {
                    labelCurrentTemplate.Text = "Current Template: No Template Loaded";
                }
                else
                {
                    // Searching an upper-cased copy matches .csv in any letter case, while the
                    // name keeps its original spelling.
                    string templateName = filePath.Remove(filePath.ToUpperInvariant().IndexOf(".CSV"));
                    templateName = templateName.Remove(0, templateName.LastIndexOf(@"\") + 1);
                    labelCurrentTemplate.Text = "Current Template: " + templateName;
                    var tt = new ToolTip {ShowAlways = true};
                    tt.SetToolTip(labelCurrentTemplate, filePath);
                }
            }
            catch (Exception x)
            {
                labelCurrentTemplate.Text = "Current Template: " + filePath;
                Reporters.Reports.LogDiagnosticMessageToFile("m0924 - Error in setting current template name on form. Error Message: " + x.Message);
            }
        }

        /// <summary>
        /// Lets the user pick an export. The chosen directory is stored before loading, so the next
        /// dialog opens there even when this file fails to load. Only a successful load updates
        /// lastUsedLnsConfig.
        /// </summary>
        private void toolStripButtonOpenConfig_Click(object sender, EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            try
            {
                open.Title = "Open Export";
                open.Filter = "LonMaker Site Configuration|*.SiteConfig.xml";
                open.InitialDirectory = SmartServerGlobals.GetLnsConfigFileDirectory();

                if (open.ShowDialog(this) == DialogResult.OK)
                {
                    SmartServerGlobals.SetLnsConfigFileDirectory(Path.GetDirectoryName(open.FileName));

                    #region One Way Operation
                    if (Tree.XmlToTreeView(open.FileName, ref this.treeViewSiteConfig) == true)
                    {
                        SetCurrentConfigNameOnForm(open.FileName);

                        // After loading a config the last used config will be saved to the settings file
                        Properties.Settings.Default.lastUsedLnsConfig = open.FileName;
                        Properties.Settings.Default.Save();
                    }
                    else
                    {
                        SetCurrentConfigNameOnForm(null);
                        Form form = new Form { TopMost = true };
                        MessageBox.Show(
                            form,
                            "The file you have chosen cannot be loaded. Please check the file to verify that it is valid and not corrupted.",
                            "Cannot Load Configuration!",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);

                        Reporters.Reports.MessagePanic("m0925 - Failure to open Lns Export Configuration file. File: " + open.FileName);
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                Form form = new Form { TopMost = true };
                MessageBox.Show(
                    form,
                    "There was an unexpected issue in opening the configuration file. Please contact support.",
                    "Cannot Load Configuration!",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                Reporters.Reports.MessagePanic("m0926 - Failure to open Lns Export Configuration file. File: " + open.FileName + ". Error Message: " + ex.Message);
            }
        }

        /// <summary>
        /// Refuses to load a template while the tree is empty; GetNodeCount(true) counts nodes at
        /// every depth, so any loaded node is enough. The CSV is parsed on a BackgroundWorker, and
        /// its completion handler checks the matching points and resets the cursor.
        /// </summary>
        private void toolStripButtonOpenTemplate_Click(object sender, EventArgs e)
        {
            if (treeViewSiteConfig.GetNodeCount(true) > 0)
            {
                OpenFileDialog open = new OpenFileDialog();
                try
                {
                    open.Title = "Open Template";
                    open.Filter = "Comma-separated values|*.csv";
                    open.InitialDirectory = SmartServerGlobals.GetLnsTemplateFileDirectory();

                    if (open.ShowDialog(this) == DialogResult.OK)
                    {
                        BackgroundWorker bw = new BackgroundWorker()
                        {
                            WorkerReportsProgress = true,
                            WorkerSupportsCancellation = true
                        };

                        bw.DoWork += new DoWorkEventHandler(ApplyTemplate_DoWork);
                        bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ApplyTemplate_RunWorkerCompleted);

                        // The path travels as the worker argument and comes back as e.Result on
                        // success, which is how the completion handler gets the name for the
                        // label.
                        template = null;
                        bw.RunWorkerAsync(open.FileName);
                        
                        // Turn cursor to loading circle
                        Cursor.Current = Cursors.WaitCursor;
                        
                    }
                }
                catch (Exception ex)
                {
                    Form form = new Form { TopMost = true };
                    MessageBox.Show(
                        form,
                        "The file you have chosen cannot be loaded. Please check the file to verify that it is valid and not corrupted.",
                        "Cannot Load Template!",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    Reporters.Reports.MessagePanic("m0927 - Failed to open template " + open.FileName + " for LNS export. Error Message: " + ex.Message);

                    template = null;
                }
            }
            else
            {
                Form form = new Form { TopMost = true };
                MessageBox.Show(
                    form,
                    "You cannot apply a template to an empty configuration. Please load one and try again",
                    "Configuration Incomplete!",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Runs on the worker thread. The template field is cleared before parsing and set only
        /// after a successful parse, so after a failed parse the earlier template is gone. A non-zero Deserialize result marks the run
        /// cancelled, and the completion handler then reports it and clears the field.
        /// </summary>
        private void ApplyTemplate_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            string file = e.Argument as string;

            if (string.IsNullOrEmpty(file))
            {
                throw new Exception("You forgot to put the filename as an argument to the dowork method here");
            }

            LnsPluginTemplate parsed = new LnsPluginTemplate();
            if (parsed.Deserialize(file) != 0)
            {
                worker.CancelAsync();
                // e.Cancel is what makes RunWorkerCompleted see Cancelled; CancelAsync alone only
                // sets CancellationPending.
                e.Cancel = true;
                return;
            }
            template = parsed;
            e.Result = file;
        }

        /// <summary>
        /// Runs on the UI thread, so it can touch the tree and labels directly.
        /// </summary>
        private void ApplyTemplate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Cursor.Current = Cursors.Default;
            if (!e.Cancelled)
            {
                string filePath = e.Result as string;
                // Send the loaded template to the check method to flag all the selected points
                Tree.CheckSelectedPoints(ref treeViewSiteConfig, template);
                SetCurrentTemplateNameOnForm(filePath);
                
            }
            else
            {
              
                    Form form = new Form { TopMost = true };
                    MessageBox.Show(
                        form,
                        "The file you have chosen cannot be loaded. Please check the file to verify that it is valid and not corrupted.",
                        "Cannot Load Template!",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);

                    // Clears the half-parsed template so Send stays blocked until a template loads
                    // successfully.
                    template = null;
                
            }
            
           
        }

        /// <summary>
        /// Starts the two-phase send only when the tree has nodes, at least one node is checked and
        /// a template is loaded; a missing template and a missing selection share one warning. The
        /// toolbar and tree stay disabled until the completion handler runs, so the shared tree and
        /// template cannot change mid-run.
        /// </summary>
        private void toolStripButtonSend_Click(object sender, EventArgs e)
        {
            sscfgLoaded = false;
            try
            {
                bool xmlLoaded = treeViewSiteConfig.GetNodeCount(true) > 0;
                bool selectedPoints = Tree.CountSelectedNodes(treeViewSiteConfig) > 0;
                bool templateLoaded = template != null;

                if (xmlLoaded)
                {
                    if (selectedPoints && templateLoaded)
                    {
                        #region Tree.WriteTreeToLns()
                        // A new list for each run, so descriptors from an earlier send are not
                        // carried over.
                        descriptorList = new SSMappingDescriptorList();

                        CreateLnsSiteAndBACnetConfig = new BackgroundWorker
                            {
                                WorkerReportsProgress = true,
                                WorkerSupportsCancellation = true
                            };
                        CreateLnsSiteAndBACnetConfig.DoWork += new DoWorkEventHandler(CreateLnsSiteAndBACnetConfig_DoWork);
                        CreateLnsSiteAndBACnetConfig.ProgressChanged += new ProgressChangedEventHandler(CreateLnsSiteAndBACnetConfig_ProgressChanged);
                        CreateLnsSiteAndBACnetConfig.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CreateLnsSiteAndBACnetConfig_RunWorkerCompleted);

                        toolStripLns.Enabled = false;
                        treeViewSiteConfig.Enabled = false;
                        
                        // show the progress bar and set value to zero
                        progressBar.Value = 0;
                        progressBar.Show();

                        // show ETA Label
                        labelETA.Text = string.Empty;
                        labelETA.Show();
                        
                        // show Progress status messages
                        labelProgressStatus.Text = string.Empty;
                        labelProgressStatus.Show();

                        etaTimer = new BaseLibrary.EtaTimer(60, 30, "Configuration Complete!");

                        // The timer's handler, UpdateEtaMessage, reads progressBar.Value to
                        // produce the estimate shown in labelETA.
                        etaTimer.SetEvent(new ElapsedEventHandler(UpdateEtaMessage));
                        etaTimer.Start();

                        // Must be set before RunWorkerAsync so that the first progress reports
                        // land in the lower half of the bar.
                        tasksRemaining = 2;

                        CreateLnsSiteAndBACnetConfig.RunWorkerAsync();
                        #endregion
                    }
                    else
                    {
                        Form form = new Form { TopMost = true };
                        MessageBox.Show(
                            form,
                            "You have not selected any points from the configuration. Please apply a template and try again",
                            "Configuration Incomplete!",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    Form form = new Form { TopMost = true };
                    MessageBox.Show(
                        form,
                        "You have not loaded a configuration file. Please load one and try again",
                        "Configuration Incomplete!",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
            catch (Exception x)
            {
                // Re-enables the controls in case the exception came after they were disabled.
                toolStripLns.Enabled = true;
                treeViewSiteConfig.Enabled = true;
                Reporters.Reports.LogDiagnosticMessageToFile("m0928 - Failed to perform \"send\" operation for LNS export. Error Message: " + x.Message);

                Form form = new Form { TopMost = true };
                MessageBox.Show(
                    form,
                    "There was a problem with creating the configuration. Please contact support.",
                    "Configuration Failed!",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Phase one creates the items on the target from the tree, and phase two builds the
        /// mapping descriptors from the tree and template. Both phases get the worker for progress
        /// reports. Only when phase two succeeds are the descriptors published globally and the
        /// configuration state moved on to Fetch.
        /// </summary>
        private void CreateLnsSiteAndBACnetConfig_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = sender as BackgroundWorker;
            Int32 sessionError = 0;

            // take the tree configuration and write with it the LNS/iLON technologies on tha lonworks segment
            if (!Tree.CreateItemsOnTarget(ref this.treeViewSiteConfig, smartServer.loginInfo.IpAddress2, bw, e))
            {
                sessionError = 1;
                // Returns at once, so phase two never runs after a phase-one failure and
                // tasksRemaining stays 2.
                return;
            }
            // From here on, ProgressChanged maps reports onto the upper half of the bar.
            tasksRemaining--;
            
            // CreateItemsOnTarget works with the native iLON and LNS APIs to create all the objects. Once that is done, we can create the IP stuff and bind it to the iLON/LNS applicaitons
            if (!Tree.GenerateBACnetConfiguration(this.treeViewSiteConfig, this.template, this.descriptorList, bw))
            {
                bw.CancelAsync();
                // Sets Cancelled for the completion handler, which then restores the controls
                // without showing the success message.
                e.Cancel = true;
                if (sessionError == 1)
                {
                    sessionError = 3;
                }
                else sessionError = 2;
            }
            else
            {
                // Save the pointerList globally for fetching BACnet status, etc...
                SmartServerGlobals.descriptorList = descriptorList;

                // Everything went well, move ConfigurationState forward to 'Fetch'
                SmartServerGlobals.ConfigurationState.MoveNext(ConfigurationStateMachine.Command.Fetch);
            }

            // 0 when both phases succeed, 2 when phase two fails.
            e.Result = sessionError;
            // Holds the worker two more seconds before RunWorkerCompleted fires.
            Thread.Sleep(2000);
        }

        /// <summary>
        /// Runs on the UI thread. The percentage is clamped to 0–100 and then halved into the
        /// current phase: 80 shows as 40 in phase one and as 90 in phase two. A report of 130 is
        /// clamped to 100 and shows 50 in phase one. With any other tasksRemaining value the bar is
        /// left as is.
        /// </summary>
        private void CreateLnsSiteAndBACnetConfig_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int percent = e.ProgressPercentage;
            string userState = e.UserState as string;

            if (percent > 100)
            {
                percent = 100;
            }
            else if (percent < 0)
            {
                percent = 0;
            }
            
            if (tasksRemaining == 2)
            {
                progressBar.Value = percent / 2;
            }
            else if (tasksRemaining == 1)
            {
                progressBar.Value = (percent/2) + 50;
            }
            
            // update user messages: cast scope object (which is a string)
            labelProgressStatus.Text = userState;
        }

        /// <summary>
        /// Both paths stop the ETA timer, re-enable the toolbar and tree, and hide the progress
        /// controls. Only the non-cancelled path shows the success message and sets sscfgLoaded.
        /// </summary>
        private void CreateLnsSiteAndBACnetConfig_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled == true)
            {
                sscfgLoaded = false;

                etaTimer.Stop();
                toolStripLns.Enabled = true;
                treeViewSiteConfig.Enabled = true;
                labelETA.Hide();
                labelProgressStatus.Hide();
                progressBar.Hide();
            }
            else
            {
                etaTimer.Stop();
                toolStripLns.Enabled = true;
                treeViewSiteConfig.Enabled = true;
                labelETA.Hide();
                labelProgressStatus.Hide();
                progressBar.Hide();

                Form form = new Form { TopMost = true };
                MessageBox.Show(
                    form,
                    "Your SmartServer has been configured! Please close this window, then send the BACnet configuration to the SmartSever from the previous window.",
                    "Configuration Complete",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                sscfgLoaded = true;
            }
        }

        /// <summary>
        /// Raised by the ETA timer. It writes the estimate for the current bar value through
        /// GUIhelp.ctSetControlText, and does nothing once the label is hidden after completion.
        /// </summary>
        private void UpdateEtaMessage(object sender, ElapsedEventArgs e)
        {
            if (labelETA.Visible)
            {
                BaseLibrary.GUIhelp.ctSetControlText(labelETA, etaTimer.GetETA(progressBar.Value));
            }
        }

        /// <summary>
        /// Requests cancellation of a running send before closing. CancelAsync only sets
        /// CancellationPending, so the worker stops only where it checks that flag.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            buttonCancel_Click(sender, e);
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Null before the first Send, when there is nothing to cancel.
            if(CreateLnsSiteAndBACnetConfig != null)
            {
                CreateLnsSiteAndBACnetConfig.CancelAsync();
            }
        }

        /// <summary>
        /// Check changes made by the user cascade to every descendant; a parent is never updated
        /// from its children. Checks set from code arrive with Action Unknown, so the recursive
        /// sets below do not cascade again from each child.
        /// </summary>
        private void treeViewSiteConfig_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if(e.Action != TreeViewAction.Unknown)
            {
                if (e.Node.Nodes.Count > 0)
                {
                    this.CheckAllChildNodes(e.Node, e.Node.Checked);
                }
            }
        }

        // only applicable to both lonworks and bacnet subnet types
        private void CheckAllChildNodes(TreeNode treeNode, bool nodeChecked)
        {
            // Sets every descendant, depth-first, to the parent's state. Each set raises
            // AfterCheck again, which the Unknown test above ignores.
            foreach (TreeNode tn in treeNode.Nodes)
            {
                tn.Checked = nodeChecked;
                if (tn.Nodes.Count > 0)
                {
                    CheckAllChildNodes(tn, nodeChecked);
                }
            }
        }

        /// <summary>
        /// Stores the window size that FormLnsPlugin_Load restores the next time the form opens.
        /// </summary>
        private void FormLnsPlugin_FormClosing(object sender, FormClosingEventArgs e)
        {
            Properties.Settings.Default.FormLnsPluginSize = this.Size;
            Properties.Settings.Default.Save();
        }
    }
}
