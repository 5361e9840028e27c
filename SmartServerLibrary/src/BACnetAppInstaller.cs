/*
 * Checks which controller application version is on disk and which is on the web, then lets the
 * user download the newest one and upload it to the connected controller. The Load handler starts
 * a chain of background workers: the network test, then the version check, then the two action
 * buttons are enabled. The download and upload workers run only from button clicks. Worker threads
 * write the version fields, and the completion handlers read them on the UI thread. Each handler
 * disables both buttons while its job runs and re-enables them when it completes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SmartServer_Library
{

    public partial class BACnetAppInstaller : Form
    {
        /// <summary>
        /// Each worker is created and wired in SetUpBackgroundWorkers, which must run before any
        /// RunWorkerAsync call.
        /// </summary>
        private BackgroundWorker NetworkTest;
        private BackgroundWorker VerChecker;
        private BackgroundWorker AppDownloader;
        private BackgroundWorker FileVerifier;
        private BackgroundWorker AppUploader;
        private BackgroundWorker AppVerifier;

        SmartServer sServerToUse;
        List<string> sServerImageVersions;
        /// <summary>
        /// Stays null when the web lookup fails; the version check then shows it as unknown.
        /// </summary>
        string latestVersionOnWeb = null;
        /// <summary>
        /// Null or empty means no local image was found; in that case the version check enables
        /// only the download button.
        /// </summary>
        string latestVersionOnDisk = null;
        private bool smartServerConnected;
        bool appDownloadSucceeded;

        Form parentForm;




        /// <summary>
        /// The given controller is used by the download and upload workers. The network and version
        /// checks read SmartServerGlobals.sServerToUse instead.
        /// </summary>
        public BACnetAppInstaller(SmartServer sServerToUse)
        {
            this.InitializeComponent();

            this.sServerToUse = sServerToUse;
        }


        private void BACnetAppInstaller_Load(object sender, EventArgs e)
        {
            this.Icon = BaseLibrary.BaseLib.globalIcon;

            toolStrip1.Renderer = new GUILibrary.MySR();

            // The browse tool strip stays hidden until an upload completes.
            toolStrip1.Visible = false;
            toolStrip1.Enabled = false;
            

            // Both buttons stay disabled until VerChecker_RunWorkerCompleted decides which ones
            // apply.
            DeactivateButton(buttonInstall);
            DeactivateButton(buttonDownload);

            SetUpBackgroundWorkers();

            UpdateLabels("Testing network connections...");
            // Starts the chain: NetworkTest's completion handler starts VerChecker.
            NetworkTest.RunWorkerAsync();
        }

        private void SetUpBackgroundWorkers()
        {
            // Setup Background Workers
            NetworkTest = new BackgroundWorker();
            NetworkTest.WorkerReportsProgress = true;
            NetworkTest.WorkerSupportsCancellation = true;
            NetworkTest.DoWork += NetworkTest_DoWork;
            NetworkTest.ProgressChanged += NetworkTest_ProgressChanged;
            NetworkTest.RunWorkerCompleted += NetworkTest_RunWorkerCompleted;

            VerChecker = new BackgroundWorker();
            VerChecker.WorkerReportsProgress = true;
            VerChecker.WorkerSupportsCancellation = true;
            VerChecker.DoWork += VerChecker_DoWork;
            VerChecker.ProgressChanged += VerChecker_ProgressChanged;
            VerChecker.RunWorkerCompleted += VerChecker_RunWorkerCompleted;

            AppDownloader = new BackgroundWorker();
            AppDownloader.WorkerReportsProgress = true;
            AppDownloader.WorkerSupportsCancellation = true;
            AppDownloader.DoWork += AppDownloader_DoWork;
            AppDownloader.ProgressChanged += AppDownloader_ProgressChanged;
            AppDownloader.RunWorkerCompleted += AppDownloader_RunWorkerCompleted;
            
            AppUploader = new BackgroundWorker();
            AppUploader.WorkerReportsProgress = true;
            AppUploader.WorkerSupportsCancellation = true;
            AppUploader.DoWork += AppUploader_DoWork;
            AppUploader.ProgressChanged += AppUploader_ProgressChanged;
            AppUploader.RunWorkerCompleted += AppUploader_RunWorkerCompleted;
            
        }


        /// <summary>
        /// Runs on a worker thread and records whether the global controller reports a connection.
        /// A null global controller counts as not connected.
        /// </summary>
        private void NetworkTest_DoWork(object sender, DoWorkEventArgs e)
        {
            (sender as BackgroundWorker).ReportProgress(30);
            BackgroundWorker worker = sender as BackgroundWorker;

            if (SmartServerGlobals.sServerToUse != null)
            {
                smartServerConnected = SmartServerGlobals.sServerToUse.IsConnected();
            }
            else
            {
                smartServerConnected = false;
            }
            worker.ReportProgress(60);


            worker.ReportProgress(100);
            // Keeps the full progress bar on screen for half a second before the completion
            // handler starts the version check.
            System.Threading.Thread.Sleep(500);
        }

        private void NetworkTest_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            UpdateProgressBar(e.ProgressPercentage);
        }

        private void NetworkTest_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            UpdateProgressBar(100);
            VerChecker.RunWorkerAsync();
        }
        private void TellUserToConnectToInternetAndDownloadFiles()
        {
            UpdateLabels(null);
            // The throwaway TopMost owner form puts the message box above other windows.
            using (Form owner = new Form() { TopMost = true })
            {
                MessageBox.Show(  owner ,
                                "You must first download the application before you can install it. Please conntect to the internet and try again.", 
                                "No Application to Install", 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Warning
                );
            }
            // Closes the whole dialog after the warning, not just the message box.
            this.Close();
        }
        private void TellUserTheyNeedInternet()
        {
            using (Form owner = new Form() { TopMost = true })
                MessageBox.Show(owner,
                                "Please connect to the internet to download the application files.",
                                "No Internect Connection",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information
                );
        }


        private void buttonCancelClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Needs every file in SmartServerGlobals.appImageFileNames under the image directory. It
        /// returns false at the first missing file, and true when the list is empty.
        /// </summary>
        bool ImageFilesExistOnDisk()
        {
            string pathToImageOnDisk = SmartServerGlobals.GetSmartServerImageDirectory();

            foreach (SmartServerAppFileName fileName in SmartServerGlobals.appImageFileNames)
            {
                if (!System.IO.File.Exists(pathToImageOnDisk + @"\" + fileName))
                {
                    return false;
                }
            }
            return true;
        }

        private void BACnetAppInstaller_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Checks for a missing controller and for a disconnected one separately, with the same
        /// message, before the IsConnected call can run on null.
        /// </summary>
        private void buttonInstall_Click(object sender, EventArgs e)
        {
            if (sServerToUse == null)
            {
                using (Form owner = new Form() { TopMost = true })
                    MessageBox.Show(owner,
                                    "You are not connected to a SmartServer. Please connect to one and try again.",
                                    "SmartServer Not Connected",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation
                    );
                return;
            }
            else if (!sServerToUse.IsConnected())
            {
                using (Form owner = new Form() { TopMost = true })
                    MessageBox.Show(owner,
                                    "You are not connected to a SmartServer. Please connect to one and try again.",
                                    "SmartServer Not Connected",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation
                    );
                return;
            }
               
            UpdateLabels("Uploading BSSS01 (" + latestVersionOnDisk + ") to SmartServer...");
            // Only the caption changes; the button's click handler still just closes the dialog.
            buttonClose.Text = "Cancel";
            DeactivateButton(buttonInstall);
            DeactivateButton(buttonDownload);
            AppUploader.RunWorkerAsync();
        }
        /// <summary>
        /// Clamps to the bar's range before assigning, so out-of-range values are accepted. With
        /// the default 0–100 range, the upload worker's -1 becomes 0 and 150 becomes 100.
        /// </summary>
        private void UpdateProgressBar(int progressPercentage)
        {
            if (progressPercentage < progressBarAppInstall.Minimum)
            {
                progressPercentage = progressBarAppInstall.Minimum;
            }
            else if (progressPercentage > progressBarAppInstall.Maximum)
            {
                progressPercentage = progressBarAppInstall.Maximum;
            }

            progressBarAppInstall.Value = progressPercentage;
        }
        /// <summary>
        /// Leaving out the second message clears the second label, because null is assigned.
        /// </summary>
        private void UpdateLabels(string message1, string message2 = null)
        {
            labelInstallStatusMessages1.Text = message1;
            labelInstallStatusMessages2.Text = message2;
        }

        /// <summary>
        /// Reads the disk version first and the web version second, writing both into shared fields
        /// for the completion handler. The worker is passed to LatestVersionOnWeb, so that call may
        /// report progress through VerChecker_ProgressChanged.
        /// </summary>
        private void VerChecker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            
            NewBACnetApp tempApp = new NewBACnetApp(SmartServerGlobals.sServerToUse);

            worker.ReportProgress(30, "Checking version on disk");
            latestVersionOnDisk = tempApp.LatestVersionOnDisk();
            System.Threading.Thread.Sleep(500);

            worker.ReportProgress(100, "Checking version on LanvoRix website");
            latestVersionOnWeb = tempApp.LatestVersionOnWeb(worker);
            System.Threading.Thread.Sleep(500);
               
        }

        /// <summary>
        /// A report without a UserState string moves only the bar and leaves the labels as they
        /// are.
        /// </summary>
        private void VerChecker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            UpdateProgressBar(e.ProgressPercentage);
            if (e.UserState != null)
            {
                string message = e.UserState as string;

                UpdateLabels("Checking available versions...", message);
            }
        }

        /// <summary>
        /// Substitute texts are for display only. The button choice below uses the raw fields.
        /// </summary>
        private void VerChecker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string webVer = latestVersionOnWeb;
            string diskVer = latestVersionOnDisk;
            UpdateProgressBar(100);

            if (string.IsNullOrEmpty(webVer))
            {
                webVer = "Unknown - no internet";
            }
            if (string.IsNullOrEmpty(diskVer))
            {
                diskVer = "None - no images found";
            }
            UpdateLabels("Version on disk: " + diskVer, "Version on LanvoRix website: " + webVer);

            // No disk version means there is nothing to upload, so only download is offered. When
            // a disk version exists, both buttons are enabled whether or not it matches the web
            // version; a null web version just makes Equals return false.
            if (string.IsNullOrEmpty(latestVersionOnDisk))
            {
                ActivateButton(buttonDownload);
                return;
            }
            else if (latestVersionOnDisk.Equals(latestVersionOnWeb))
            {
                ActivateButton(buttonInstall);
                ActivateButton(buttonDownload);
            }
            else
            {
                ActivateButton(buttonInstall);
                ActivateButton(buttonDownload);
            }
        }

        

        private void ActivateButton(Button button)
        {
            button.Enabled = true;
            button.Visible = true;
        }
        /// <summary>
        /// Leaves the button visible and only greys it out, unlike ActivateButton, which also shows
        /// it.
        /// </summary>
        private void DeactivateButton(Button button)
        {
            button.Enabled = false;
        }


        /// <summary>
        /// Downloads the web version, then reads the disk version again. Success requires the new
        /// disk version to equal the web version; for example, if "2.1" was requested but "2.0" is
        /// still found, the result is failure. The outcome goes into appDownloadSucceeded for the
        /// completion handler.
        /// </summary>
        private void AppDownloader_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;


            NewBACnetApp tempApp = new NewBACnetApp(this.sServerToUse);
            bool downloadSucceeded = tempApp.Download(this.latestVersionOnWeb, worker);
            if(!downloadSucceeded)
            {
                this.appDownloadSucceeded = false;
                return;
            }

            // Overwrites the shared disk version even when it does not match, so the labels after
            // a failure show what is actually on disk.
            this.latestVersionOnDisk = tempApp.LatestVersionOnDisk();
            if (this.latestVersionOnDisk != null && this.latestVersionOnDisk.Equals(this.latestVersionOnWeb))
            {
                this.appDownloadSucceeded = true;
                return;
            }
            this.appDownloadSucceeded = false;
        }

        private void AppDownloader_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            UpdateProgressBar(e.ProgressPercentage);
            if (e.UserState != null)
            {
                string nameOfFile = e.UserState as string;

                UpdateLabels("Downloading app from web...", "Downloading " + nameOfFile);
            }
        }

        /// <summary>
        /// Runs on the UI thread after the download worker ends and shows success or the failure
        /// box based on appDownloadSucceeded.
        /// </summary>
        private void AppDownloader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            UpdateProgressBar(100);
            if (e.Error == null && this.appDownloadSucceeded)
            {
                UpdateLabels("Latest image (" + latestVersionOnDisk + ") on disk!", "Ready to upload to SmartServer...");
            }
            else
            {
                MessageBox.Show("Version " + this.latestVersionOnWeb + " of the app did not download to your PC successfully. Please try downloading again. If the problem persists, please contact support.",
                                    "App Download Failed!",
                                        MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                UpdateLabels("Version on this PC: " + latestVersionOnDisk, "Version on LanvoRix website: " + latestVersionOnWeb);
            }
            // Download is re-enabled after success or failure, and install whenever a disk version
            // exists, so the user can retry either step.
            buttonClose.Text = "Close";
            if (!string.IsNullOrEmpty(latestVersionOnDisk))
            {
                ActivateButton(buttonInstall);
            }
            ActivateButton(buttonDownload);
        }

        /// <summary>
        /// Uploads whatever version is recorded on disk. A failed Install is signalled by reporting
        /// progress -1 and by a false result.
        /// </summary>
        private void AppUploader_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;


            NewBACnetApp tempApp = new NewBACnetApp(this.sServerToUse);
            bool uploadSucceeded = tempApp.Install(this.latestVersionOnDisk, worker);
            e.Result = uploadSucceeded;
            if (!uploadSucceeded)
            {
                worker.ReportProgress(-1);
                return;
            }

            return;
        }

        private void AppUploader_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // -1 is the failure signal from AppUploader_DoWork. Any other value is treated as
            // normal progress with an optional file name.
            if (e.ProgressPercentage <= -1)
            {
                MessageBox.Show(this,
                                    "Upload to SmartServer failed. Please try again. If the problem persists, please contact support.",
                                        "App Upload Failed!",
                                            MessageBoxButtons.OK,
                                                MessageBoxIcon.Error);
                return;
            }
            else if (e.ProgressPercentage >= -1)
            {
                UpdateProgressBar(e.ProgressPercentage);
                if (e.UserState != null)
                {
                    string nameOfFile = e.UserState as string;

                    UpdateLabels("Uploading BSSS01 (" + latestVersionOnDisk + ") to SmartServer...", "Uploading " + nameOfFile);
                }
            }
        }
        
        /// <summary>
        /// Clamps the bar to full, and after a successful upload changes the close caption, shows the
        /// commissioning link and the browse tool strip. Both buttons are re-enabled either way.
        /// </summary>
        private void AppUploader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            UpdateProgressBar(100);

            if (e.Error != null || !(e.Result is bool) || !(bool)e.Result)
            {
                if (e.Error != null)
                {
                    MessageBox.Show(this,
                                        "Upload to SmartServer failed. Please try again. If the problem persists, please contact support.",
                                            "App Upload Failed!",
                                                MessageBoxButtons.OK,
                                                    MessageBoxIcon.Error);
                }
                buttonClose.Text = "Close";
                UpdateLabels("Upload to SmartServer failed.");
                ActivateButton(buttonInstall);
                ActivateButton(buttonDownload);
                return;
            }

            buttonClose.Text = "Ok";

            UpdateLabels("BSSS01 (" + latestVersionOnDisk + ") uploaded! Commission application now...");

            linkLabelCommissioningTutorial.Visible = true;
            linkLabelCommissioningTutorial.Enabled = true;

            toolStrip1.Visible = true;
            toolStrip1.Enabled = true;

            ActivateButton(buttonInstall);
            ActivateButton(buttonDownload);
        }

        /// <summary>
        /// Opens the web interface of the controller passed to the constructor.
        /// </summary>
        private void toolStripButtonBrowseSmartServer_Click(object sender, EventArgs e)
        {
            SmartServerGlobals.BrowseToSsWebInterface(sServerToUse);
        }

        /// <summary>
        /// Any exception from starting the tutorial link is caught and only sent to the reporter
        /// with its code, so the dialog stays open.
        /// </summary>
        private void linkLabelCommissioningTutorial_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(SmartServerGlobals.LinkToVideoTutorial_Commissioning);
            }
            catch
            {
                Reporters.Reports.MessageTodoBecauseSomeoneInTheFieldGotHere("m0782");
            }
        }


        /// <summary>
        /// Checks internet connectivity first. Without it, only a message is shown and the buttons
        /// keep their state.
        /// </summary>
        private void buttonDownload_Click(object sender, EventArgs e)
        {
            if (Network.Internet.IsConnected)
            {
                buttonClose.Text = "Cancel";

                UpdateLabels("Downloading app from web...");
                DeactivateButton(buttonInstall);
                DeactivateButton(buttonDownload);
                AppDownloader.RunWorkerAsync();
            }
            else
            {
                using (Form owner = new Form() { TopMost = true })
                    MessageBox.Show(    owner,
                                            "You are not connected to the internet. Please check your connection and try again.",
                                                "Internet Not Connected",
                                                    MessageBoxButtons.OK,
                                                        MessageBoxIcon.Exclamation
                    );
            }
        }
    }
}
