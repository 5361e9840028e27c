/*
 * Manages a BACnet app image across a web site, the local disk and a SmartServer reached over FTP.
 * Download fetches each listed file over HTTP into versioned disk folders, LatestVersionOnDisk and
 * LatestVersionOnWeb read a versions file to pick a version, and Install uploads the
 * SmartServer-bound files by FTP and then asks the server to restart. Other methods move the
 * license file, the gateway config file (a serialized LoginInfo) and an authorization file between
 * disk and server. Most methods read shared state in SmartServerGlobals, above all sServerToUse
 * and appImageFileNames; Download fills the file list on demand, but Install, VerfiyFilesOnDisk
 * and the checksum check expect it already filled. SmartServerAppFileName builds each file's disk,
 * FTP and web paths from its directories, name and version.
 */
using BACnetLibrary;
using Reporters;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Net.Cache;

namespace SmartServer_Library
{
	/// <summary>
	/// Install, SendAppConfigFileToSmartServer, GenerateAppConfigFile and VerfiyFilesOnDisk use the
	/// fields set by the constructor, while the other methods go through
	/// SmartServerGlobals.sServerToUse, which may be a different server object.
	/// </summary>
	public class NewBACnetApp
	{
		/// <summary>
		/// Unknown is returned only when no server is connected; Not and Good report the outcome of
		/// the remote check.
		/// </summary>
		public enum AuthStatus { Not, Good, Unknown };

		private LoginInfo loginInfo;

		private SmartServer smartServer;


		private int timeOutPerFile = 10000;

        public NewBACnetApp(SmartServer smartServer)
		{
			// A null server leaves both fields null, so the methods that use them will then throw
			// a NullReferenceException.
			if (smartServer != null)
			{
				this.smartServer = smartServer;
				loginInfo = smartServer.loginInfo;
			}
		}

		public void SendLicenseFileToSmartServer()
		{
			// Does nothing when the server isn't connected or the local license file is missing,
			// and returns nothing in either case.
			if (SmartServerGlobals.sServerToUse.IsConnected())
			{
				// The host string is derived from the IpAddress2 endpoint, the same way in every
				// method here.
				string host = SmartServer.GetIPaddressStringFromIPEP(SmartServerGlobals.sServerToUse.loginInfo.IpAddress2);
				

				string localPath = SmartServerGlobals.GetTempFilePathForLicenseFile();
				string ftpPath = SmartServerGlobals.GetFtpPathForLicenseFile();
				NetworkCredential credentials = SmartServerGlobals.sServerToUse.loginInfo.Credentials;
				if (!File.Exists(localPath))
					return;
				NewFTP.Upload(host, credentials, localPath, ftpPath);
			}
        }

		public static AuthStatus LicenseFileIsOnSmartServer()
		{
			// Stays Unknown only if the connection check fails; once connected the result is Good
			// or Not.
			AuthStatus returnBool = AuthStatus.Unknown;
			bool connected = false;
			if (SmartServerGlobals.sServerToUse.IsConnected())
			{
				string host = SmartServer.GetIPaddressStringFromIPEP(SmartServerGlobals.sServerToUse.loginInfo.IpAddress2);
				string remotePath = SmartServerGlobals.GetSmartServerLicenseDirectory() + "/" + SmartServerGlobals.LicenseFileName;

				string user = SmartServerGlobals.sServerToUse.loginInfo.User;
				string password = SmartServerGlobals.sServerToUse.loginInfo.Password;
				NetworkCredential credentials = SmartServerGlobals.sServerToUse.loginInfo.Credentials;
				// An exception from FileExists leaves connected false, so a failed check ends as
				// Not, the same as an absent file.
				try { connected = NewFTP.FileExists(host, credentials, remotePath); }
				catch { returnBool = AuthStatus.Not;}
				if (connected)
					returnBool = AuthStatus.Good;
				else
					returnBool = AuthStatus.Not;
				
			}
			return returnBool;
		}

		/**
		 * Reads login info from SmartServer.
		 */
		public LoginInfo GetNameAndInstanceFromSmartServer()
		{
			// Stays null when the server isn't connected, when the download returns a code other
			// than 0 or -2, or when the XML can't be deserialized.
			LoginInfo li = null;

            Stream serverDataStream = null;

			if (SmartServerGlobals.sServerToUse.IsConnected())
			{
				string host = SmartServer.GetIPaddressStringFromIPEP(SmartServerGlobals.sServerToUse.loginInfo.IpAddress2);
				string remotePath = SmartServerGlobals.GetSmartServerAppFtpDirectoryAddress() + SmartServerGlobals.configurationFileForFPMCFG;

				string user = SmartServerGlobals.sServerToUse.loginInfo.User;
				string password = SmartServerGlobals.sServerToUse.loginInfo.Password;
				NetworkCredential credentials = SmartServerGlobals.sServerToUse.loginInfo.Credentials;

				string path = SmartServerGlobals.GetTempFilePathForFPMCFG();
				// A result of 0 means the file was fetched to path, -2 is treated as the file
				// being absent on the server, and any other code raises a panic message.
				int result = NewFTP.Download(host, credentials, remotePath, path);

				if (result == 0)
				{
					if (File.Exists(path))
					{
						try
						{
							// The temp path is the same one GenerateAppConfigFile writes to, so a
							// download here replaces any locally generated copy.
							serverDataStream = File.OpenRead(path);
							XmlSerializer deserAtt = new XmlSerializer(typeof(LoginInfo));
							li = (LoginInfo)deserAtt.Deserialize(serverDataStream);
						}
						catch (Exception e)
						{
							Reports.LogDiagnosticMessageToFile("m0987 - Failed to read login info from SmartServer. Error Message: " + e.Message);
						}
                        finally
                        {
                            if (serverDataStream != null)
                                serverDataStream.Close();
                        }
					}
				}
				else if (result == -2)
				{
					//file was not on SS. This is acceptable as the user may have gotten the SS out of the box within this version.
					li = new LoginInfo(host, null, null, "Please name your SmartServer", "462001");
				}
				else
				{
					Reports.MessagePanic("m0634 - Could not download config file from " + remotePath + " to " + path);
				}
			}
			return li;
		}

        /// <summary>
        /// Starts the check on a new BackgroundWorker and returns at once; the optional handler
        /// runs when it finishes. A null handler is allowed, since adding null to an event has no
        /// effect.
        /// </summary>
        public void CheckAuthorization(RunWorkerCompletedEventHandler rwceh = null)
        {
            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += new DoWorkEventHandler(checkAuthorizationBW_DoWork);

            worker.RunWorkerCompleted += rwceh;

            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Confirms that the local password store and the server's authorization.xml both
        /// deserialize as UserDetailsFromDisk, then sets
        /// SmartServerGlobals.authorizationFileIsOnSmartServer. Every failure returns early and
        /// leaves the flag unchanged, and the flag is set to true only, never back to false. The
        /// two objects are checked only for null; their contents are not compared.
        /// </summary>
        private void checkAuthorizationBW_DoWork(object sender, DoWorkEventArgs e)
        {
            string username = null;
            string password = null;

            // The password store lives under the common application data folder, and the
            // downloaded copy goes to the user's temp folder.
            string password_store_path = System.Windows.Forms.Application.CommonAppDataPath + "\\passwordstore.xml";
            string local_authorization_path = Path.GetTempPath() + "authorization.xml";
            string ftp_authorization_path = SmartServerGlobals.GetSmartServerAppFtpDirectoryAddress() + "authorization.xml";
            Stream serverDataStream3 = null;

            //check that the SmartServer was known.
            if (String.IsNullOrEmpty(ftp_authorization_path))
                return; //SmartServer not known.

            //get username and password from the login info
            if (SmartServerGlobals.sServerToUse != null
                && SmartServerGlobals.sServerToUse.loginInfo != null)
            {
                username = SmartServerGlobals.sServerToUse.loginInfo.User;
                password = SmartServerGlobals.sServerToUse.loginInfo.Password;
            }

            // Only null stops the check; empty strings for user or password pass.
            if (username == null || password == null)
                return; //Did not setup User and Password

            if (!File.Exists(password_store_path))
                return; //PasswordStore doesnt exist, so things have gone wrong. User has to relogin.
            BaseLibrary.UserDetailsFromDisk userDetailsFromDisk;
            try
            {
                // The inner catch handles XML errors and the outer catch handles open failures.
                // The stream is closed in both finally blocks, which is harmless because closing a
                // FileStream twice has no further effect.
                serverDataStream3 = File.OpenRead(password_store_path);
                try
                {
                    XmlSerializer deserAtt = new XmlSerializer(typeof(BaseLibrary.UserDetailsFromDisk));
                    userDetailsFromDisk = (BaseLibrary.UserDetailsFromDisk)deserAtt.Deserialize(serverDataStream3);
                }
                catch (Exception ex) { return; }
                finally { serverDataStream3.Close(); }
            }
            catch { return; }
            finally { if (serverDataStream3 != null) serverDataStream3.Close(); }

            //Get the authorization file
            DoWorkEventArgs arg = new DoWorkEventArgs(new UriInfo(
                local_authorization_path,  //Local path
                ftp_authorization_path,  //Remote path      
                username,
                password));
            // Runs FTP's worker handler synchronously on this worker thread, with the paths and
            // credentials wrapped in a UriInfo as its argument.
            FTP.downloadFileBW_DoWork(sender, arg);

            // check if source of authorisation was found
            if (!File.Exists(password_store_path))
                return; //Server did not havae authorization file?

            //authrization file was on SmartServer. Read it for comparison.
            BaseLibrary.UserDetailsFromDisk userDetailsFromDisk2;
            try
            {
                // If the download left no file here, OpenRead throws and the outer catch returns.
                serverDataStream3 = File.OpenRead(local_authorization_path);
                try
                {
                    XmlSerializer deserAtt = new XmlSerializer(typeof(BaseLibrary.UserDetailsFromDisk));
                    userDetailsFromDisk2 = (BaseLibrary.UserDetailsFromDisk)deserAtt.Deserialize(serverDataStream3);
                }
                catch (Exception ex) { return; }
                finally { serverDataStream3.Close(); }
            }
            catch { return; }
            finally { if (serverDataStream3 != null) serverDataStream3.Close(); }

            if(userDetailsFromDisk2 == null ||  userDetailsFromDisk == null)
                return; //couldnt get authorization from SmartServer or our password store for comparison.

            // The only result of the check; callers read it from the globals after the completed
            // handler fires.
            SmartServerGlobals.authorizationFileIsOnSmartServer = true;
        }

        #region Downloading

		/**
		 * Downloads app from www
		 */
		public bool Download(string version, System.ComponentModel.BackgroundWorker worker)
		{
			List<string> successes = new List<string>();
			List<string> failures = new List<string>();

			if (SmartServerGlobals.appImageFileNames == null)
				SmartServerGlobals.Initialize();
			// With 9 files, the fourth file (fileNumber 3) reports 100*3/9 = 33; integer division
			// means the first report is 0 and none reaches 100. With 0 files the loop body never
			// runs, so nothing divides by zero.
			int fileCount = SmartServerGlobals.appImageFileNames.Count;
			int fileNumber = 0;
			// Without an internet connection it logs and returns false before touching the disk.
			if (Network.Internet.IsConnected)
			{
				foreach (SmartServerAppFileName ssafn in SmartServerGlobals.appImageFileNames)
				{
					int progress = 100 * (fileNumber) / fileCount;
					worker.ReportProgress(progress, ssafn.name);
					string address = ssafn.WebLocation(version);
					string path = ssafn.DiskLocation(version);
					// One failed file doesn't stop the others; every file is attempted, and any
					// failure makes the method return false.
					if (HTTP.Download(address, path))
						successes.Add(ssafn.name);
					else
						failures.Add(ssafn.name);
					fileNumber++;
				}
			}
			else
			{
				Reports.MessageLog("Failed to download app due to lack of internet connection. Version:" + version);
				return false;
			}

			if (failures.Count > 0)
				return false;
			return true;
		}
		#endregion

		#region Installing

		/**
		 * Uploads app to SmartServer
		 */
		public bool Install(string version, BackgroundWorker worker)
		{
			// Runs before the try block, so a null loginInfo throws to the caller instead of
			// returning false.
			NetworkCredential credentials = loginInfo.Credentials;
			string host = SmartServer.GetIPaddressStringFromIPEP(loginInfo.IpAddress2);

			int progress = 0;
			int fileNumber = 0;
			// Only SmartServer-destination files are counted, so progress runs across the uploaded
			// files and ClientMachine files are skipped. With a count of 0 the loop body never
			// runs.
			int fileCount = 0;
			foreach (SmartServerAppFileName ssafn in SmartServerGlobals.appImageFileNames)
				if (ssafn.destination == SmartServerAppFileName.Destination.SmartServer)
					fileCount++;

			List<string> successes = new List<string>();
			List<string> failures = new List<string>();

			try
			{
                bool passed = true;
				foreach (SmartServerAppFileName ssafn in SmartServerGlobals.appImageFileNames)
				{
					if (ssafn.destination == SmartServerAppFileName.Destination.SmartServer)
					{
						// update progress UI elements
						progress = 100 * fileNumber / fileCount;
						worker.ReportProgress(progress, ssafn.name);

                        string localPath = ssafn.DiskLocation(version);
						string remotePath = ssafn.FtpLocation();

						// The point configuration file goes through UploadPointConfigFile, which
						// may ask the user before overwriting an existing copy.
						if (remotePath.Contains("configuration.sscfg"))
                            passed = UploadPointConfigFile(credentials, host, localPath, remotePath);
						else
							passed = NewFTP.Upload(host, credentials, localPath, remotePath);

						if (passed)
							successes.Add(ssafn.name);
						else
							failures.Add(ssafn.name);

						fileNumber++;
					}
				}

				// UploadPointConfigFile can set loadDemoGridView during the loop above, so this
				// check must come after it for a fresh point config to be followed by the gateway
				// config.
				if (SmartServerGlobals.loadDemoGridView)
				{
                    passed = SendAppConfigFileToSmartServer();
					if (passed)
						successes.Add(SmartServerGlobals.configurationFileForFPMCFG);
					else
						failures.Add(SmartServerGlobals.configurationFileForFPMCFG);
				}
				// The restart is requested only when every upload succeeded; an exception from it
				// lands in the catch and the method returns false.
				if (failures.Count == 0)
					smartServer.SSInvokeRestart();
			}
			catch (Exception e)
			{
				Reports.MessageLog("m0716 - Exception in BACnetApp.Install(). Error message: " + e.Message);
				return false;
			}

			if (failures.Count > 0)
			{
				// Failed names are joined with "--", so failures ["a","b"] are logged as "a--b".
				string failedFiles = string.Join("--", failures.ToArray());
				Reports.MessageLog("m0635 - The following files failed to upload to the SmartServer: " + failedFiles);
				return false;
			}
			return true;
		}

        /// <summary>
        /// If the remote file is absent it uploads it; if it is present it asks the user, uploading
        /// on Yes and reporting success without uploading on No. loadDemoGridView is set only after
        /// an upload that actually succeeded.
        /// </summary>
        private static bool UploadPointConfigFile(NetworkCredential credentials, string host, string localPath, string remotePath)
        {
            bool passed = false;
            if (!NewFTP.FileExists(host, credentials, remotePath))
            {
                passed = NewFTP.Upload(host, credentials, localPath, remotePath);
                if (passed)
                    SmartServerGlobals.loadDemoGridView = true;
            }
            else
            {
                if (MessageBox.Show("BACnet Points Configuration File already exists in the SmartServer, overwrite it with the Default Configuration?", "File Exists", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly) == System.Windows.Forms.DialogResult.Yes)
                {
                    passed = NewFTP.Upload(host, credentials, localPath, remotePath);
                    if (passed)
                        SmartServerGlobals.loadDemoGridView = true;
                }
                else
                {
                    passed = true;
                }
            }
            return passed;
        }

        public bool SendAppConfigFileToSmartServer(LoginInfo li=null)
        {
            // Host and credentials always come from the loginInfo field, even when li describes
            // other settings.
            string host = SmartServer.GetIPaddressStringFromIPEP(loginInfo.IpAddress2);
            NetworkCredential credentials = loginInfo.Credentials;
            // The config file is regenerated on each call, so the upload sends li or the defaults,
            // never a stale temp file.
            if (GenerateAppConfigFile(li))
            {
                string localPath = SmartServerGlobals.GetTempFilePathForFPMCFG();
                // The remote name is the temp file's own name placed in the app FTP directory.
                string ftpPath = SmartServerGlobals.GetSmartServerAppFtpDirectoryAddress() + Path.GetFileName(localPath);

                if (NewFTP.Upload(host, credentials, localPath, ftpPath))
                    return true;
                else
                    return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Creates or truncates the temp config file and writes li as XML. With no li, it first
        /// resets the name, instance and port on the loginInfo field to defaults and writes that
        /// object, so those defaults remain on the field afterwards.
        /// </summary>
        public bool GenerateAppConfigFile(LoginInfo li = null)
        {
            bool passed = false;
            FileStream fs = null;
            try
            {
                string tempPath = SmartServerGlobals.GetTempFilePathForFPMCFG();
                fs = File.Create(tempPath);
                if (li != null)
                {
                    // The serializer uses the runtime type, so an instance of a derived type is
                    // written with its own type.
                    XmlSerializer serializer = new XmlSerializer(li.GetType());
                    serializer.Serialize(fs, li);
                    passed = true;
                }
                else
                {
                    loginInfo.BACnetDeviceObjectName = "Please name your SmartServer";
                    loginInfo.BACnetObjectInstance = "462001";
                    // The standard BACnet/IP UDP port.
                    loginInfo.bacnetPort = 47808;
                    XmlSerializer serializer = new XmlSerializer(loginInfo.GetType());
                    serializer.Serialize(fs, loginInfo);
                    passed = true;
                }
            }
            catch (Exception e)
            {
             
                // The never-shown TopMost form serves as the owner so the message box appears
                // above other windows.
                Form f = new Form();
                f.TopMost = true;
                Reports.MessagePanic("m1106 - FPM config file failed to serialize. Error message:" + e.Message);
                MessageBox.Show(f, "The gateway application settings file failed generation.");
                passed = false;
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
            return passed;
        }


		#endregion


		#region Checking For App Versions
		/// <summary>
		/// Finds the latest version listed in the versions file whose app image on disk matches its checksum.
		/// </summary>
		/// <param name="worker"></param>
		/// <returns>returns the latest valid version on disk, or null if there is none.</returns>
		public string LatestVersionOnDisk(System.ComponentModel.BackgroundWorker worker = null)
		{
            // Progress values 40 and 60 are fixed marks around reading the versions file.
            if (worker != null)
                worker.ReportProgress(40);
			List<string> versions = ExtractVersionsFromVersionsFile();

            if (worker != null)
                worker.ReportProgress(60);
			if (versions != null)
			{
				string versionOnDisk = null;

				// The last version in file order that passes the checksum wins, so the result is
				// the newest only if the file lists versions oldest first. For ["1.0","1.1","1.2"]
				// where 1.2 fails, "1.1" is returned.
				foreach(string version in versions)
				{
					if (SmartServerAppFileName.VersionMD5sMatchChecksum(version))
					{
						versionOnDisk = version;
					}
				}

				if (!String.IsNullOrEmpty(versionOnDisk))	//A version was on disk
					return versionOnDisk;
			}
			return null;
		}

		//should be called by a bakground worker
        public string LatestVersionOnWeb(System.ComponentModel.BackgroundWorker worker)
		{
            // Returns the last line of a freshly downloaded versions file with no checksum or disk
            // check, and null when offline or when the download fails.
            if (worker != null)
                worker.ReportProgress(40);
			List<string> versions = CheckVersionsFromWeb();

            if (worker != null)
                worker.ReportProgress(60);
			if (versions != null && versions.Count != 0)
			{
				return versions[versions.Count-1];
			}
			else
				return null;

		}

		private List<string> CheckVersionsFromWeb()
		{
			List<string> returnList = null;
			string fileToDownload = SmartServerGlobals.GetVersionsFilePathOnDisk();
			string downloadAddress = SmartServerGlobals.GetVersionsFilePathOnWeb();
			using (WebClient webClient = new WebClient())
			{
				// NoCacheNoStore forces a fresh copy from the server instead of a cached one.
				webClient.CachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);
				if (Network.Internet.IsConnected)
				{
					try
					{
						// Overwrites the local versions file, so later calls to
						// LatestVersionOnDisk read the web's list.
						webClient.DownloadFile(downloadAddress, fileToDownload);
						returnList = ExtractVersionsFromVersionsFile();
					}
					catch (Exception e)
					{
						Reports.MessageLog("m0636 - Failed to download BACnetApp.versions from web. Error Message: " + e.Message);
					}
				}
				else
					returnList = null;
			}

			return returnList;
		}

		/// <summary>
		/// Returns null when the file is missing, can't be opened or fails badly, and returns the
		/// lines read so far when a read fails midway. Empty lines are skipped, so a file of blank
		/// lines gives an empty list, not null.
		/// </summary>
		private List<string> ExtractVersionsFromVersionsFile()
		{
			string disk_file_location = SmartServerGlobals.GetVersionsFilePathOnDisk();
			List<string> returnList = new List<string>();
			if (File.Exists(disk_file_location))
			{
                StreamReader Versions = null;

                string line = "e";
				try
				{
                    try
                    {
                        Versions = new StreamReader(disk_file_location);
                    }
                    catch (Exception e)
                    { Reports.MessageLog("m0637 - Failure to open BACnetApp.versions file. Error Message: " + e.Message); return null; }
                    if (Versions == null)
                    {
                        Reports.LogErrorMessageToFile("m0638 - Stream reader is null after file check passed. Investigate cause.");
                        return null;
                    }
					try
					{
						while ((line = Versions.ReadLine()) != null)
                        {
							if (!String.IsNullOrEmpty(line))
								returnList.Add(line);
                        }
					}
					catch(Exception e)
					{
						Reports.MessageLog("m0639 - Failure to read BACnetApp.versions file. Error Message: " + e.Message);
					}

				}
				catch(Exception e)
				{
					Reports.MessageLog("m0640 - Critical failure while attempting to read BACnetApp.versions file. Error Message: " + e.Message);
					return null;
				}
				finally
                { if (Versions != null) Versions.Close(); }
			}
			else
			{
				returnList = null;
			}
			return returnList;
		}

        /// <summary>
        /// Returns true only when every listed file, of both destinations, exists at its disk path
        /// for this version; a missing file is never counted as a success. A null disk directory
        /// gives a null path, which File.Exists reports as missing.
        /// </summary>
        public bool VerfiyFilesOnDisk(string version)
        {
            List<string> successes = new List<string>();

            foreach(SmartServerAppFileName ssafn in SmartServerGlobals.appImageFileNames)
            {
                string disk_file_location = ssafn.DiskLocation(version);
                string ss_file_location = ssafn.FtpLocation();
                if (!File.Exists(disk_file_location))
                {
                    //check ss next
                    NewFTP.GetMD5(SmartServer.GetIPaddressStringFromIPEP(smartServer.loginInfo.IpAddress2), smartServer.loginInfo.Credentials, ss_file_location);
                }
                else
                    successes.Add(ssafn.name);
            }
            if (successes.Count == SmartServerGlobals.appImageFileNames.Count)
                return true;
            else
                return false;
        }
		#endregion

		#region ProgressUserState Subclass

		/// <summary>
		/// Carries task text as the user state of a BackgroundWorker's progress reports. Setting
		/// overallTask reports percent -1 with this object, so handlers must accept -1. The worker
		/// must have WorkerReportsProgress set, or ReportProgress throws InvalidOperationException.
		/// </summary>
		public class ProgressUserState
		{
			private BackgroundWorker worker;

			private string _overallTask;
			public string overallTask
			{
				get { return _overallTask; }
				set
				{
					_overallTask = value;
					worker.ReportProgress(-1,this);
				}
			}

			public bool errorOccured = false;


			public ProgressUserState(string overallTask,BackgroundWorker worker)
			{
				// The worker must be stored before overallTask is assigned, because the setter
				// reports through it; construction therefore reports twice, at -1 and then at 0.
				this.worker = worker;
				this.overallTask = overallTask;
				worker.ReportProgress(0, this);
			}

			public override string ToString()
			{
				return overallTask;
			}
		}

		#endregion
	}

	/// <summary>
	/// Describes one app image file: its name taken from the Names enum, where it is deployed, and
	/// the directories used to build its disk, FTP and web paths.
	/// </summary>
	public class SmartServerAppFileName
	{
		public readonly string name;
		public readonly Destination destination;
		private string diskDirectory;
		private string ftpDirectory;
		private string webDirectory;

		/// <summary>
		/// When set through ForceFtpLocation, it takes precedence over ftpDirectory plus name.
		/// </summary>
		private string ftpLocation = null;
   
		/// <summary>
		/// Unversioned files sit directly in their directory instead of a per-version subfolder,
		/// and are left out of the checksum comparison.
		/// </summary>
		public bool hasVersion = true;

		public enum Destination { SmartServer, ClientMachine };

		public enum Names
		{
            [Description("BACnetS20.ENU")]
			BACnetS20_ENU,
            [Description("BACnetS20.fmt")]
			BACnetS20_fmt,
            [Description("BACnetS20.fpt")]
			BACnetS20_fpt,
            [Description("BACnetS20.typ")]
			BACnetS20_typ,
            [Description("BACnetS20.xif")]
			BACnetS20_xif,
            [Description(@"#9FFC8F4700060400[5].UFPTBACnetS20.app")]
			UFPTBACnetS20_app,
            [Description("CPU, memory, battery level.sscfg")]
			DemoConfigFile,
            [Description("CPU, memory, battery level.bbgv")]
			DemoGridView,
            [Description("BACnetApp.md5")]
			BACnetApp_MD5
		}


		public SmartServerAppFileName(Names name, string diskDirectory, string webDirectory,string ftpDirectory, bool hasVersion = true, Destination destination = Destination.SmartServer)
		{
			this.name = BACnetEnums.EnumToDescription(name);
			this.diskDirectory = diskDirectory;
			this.ftpDirectory = ftpDirectory;
			this.webDirectory = webDirectory;
			this.hasVersion = hasVersion;
			this.destination = destination;
		}

		public override string ToString()
		{
			return name;
		}

		public string DiskLocation(string version)
		{
			// diskDirectory "C:\apps", version "2.1" and name "BACnetS20.xif" give
			// "C:\apps\2.1\BACnetS20.xif", or "C:\apps\BACnetS20.xif" when hasVersion is false.
			if (diskDirectory == null) return null;
			if (hasVersion)
				return diskDirectory + "\\" + version + "\\" + name;
			else
				return diskDirectory + "\\" + name;
		}

		public string FtpLocation()
		{
			if (ftpLocation != null)
				return ftpLocation;
			if (ftpDirectory == null) return null;
			// No separator is added, so ftpDirectory must end with "/" itself.
			return ftpDirectory + name;
		}

		public void ForceFtpLocation(string ftpLocation)
		{
			this.ftpLocation = ftpLocation;
		}

		public string WebLocation(string version)
		{
			// A versioned name is URL-encoded: version "2.1" with "CPU, memory, battery
			// level.sscfg" gives webDirectory + "2.1/CPU%2c+memory%2c+battery+level.sscfg". An
			// unversioned name is appended without encoding, and webDirectory must end with "/".
			if (webDirectory == null) return null;
			if (hasVersion)
				return webDirectory + version + "/" + HttpUtility.UrlEncode(name);
			else
				return webDirectory + name;
		}

		public string WebMD5(string version)
		{
			return HTTP.GetMD5(WebLocation(version));
		}

        public string DiskMD5(string version)
		{
			return BaseLibrary.FileHandling.GetMD5(DiskLocation(version));
		}

		/// <summary>
		/// Skips the first line of the version's MD5 file and compares each later line, in order,
		/// with "&lt;disk MD5&gt;  &lt;name&gt;" (two spaces) for each versioned, SmartServer-bound
		/// file in appImageFileNames. It returns true only if all compared lines match. It returns
		/// false when the file is missing, when there are no such files, or on any exception, so a
		/// file with too few lines fails through the catch. Extra lines are ignored.
		/// </summary>
		public static bool VersionMD5sMatchChecksum(string version)
		{
			bool toReturn = false;
			List<string> webMD5s = new List<string>();
			List<string> diskMD5s = new List<string>();

			try
			{
				//read checksum file from disk
				string md5LocaionOnDisk = SmartServerGlobals.GetSmartServerImageMD5FilePath(version);
				if (File.Exists(md5LocaionOnDisk))
				{
					using (StreamReader md5FileRead = new StreamReader(md5LocaionOnDisk))
					{
						//read from file
						string line = null;
						md5FileRead.ReadLine();
						while ((line = md5FileRead.ReadLine()) != null)
						{
							webMD5s.Add(line);
						}

						foreach (SmartServerAppFileName ssafn in SmartServerGlobals.appImageFileNames)
						{
							if (ssafn.hasVersion && ssafn.destination == SmartServerAppFileName.Destination.SmartServer)
							{
								// The comparison is exact and case-sensitive, so the hash text
								// from DiskMD5 must match the file's letter case and spacing.
								line = ssafn.DiskMD5(version) + "  " + ssafn.name;
								diskMD5s.Add(line);
							}
						}

						for (int i = 0; i < diskMD5s.Count; i++)
						{
							//compare
							string sit1 = webMD5s[i];
							string sit2 = diskMD5s[i];
							if (webMD5s[i].Equals(diskMD5s[i]))
							{
								toReturn = true;
							}
							else
							{
								toReturn = false;
								break;
							}
						}
					}
				}
				else
					toReturn = false;
				

			}
			catch (Exception e)
			{
				Reports.LogDiagnosticMessageToFile("m0641 - Failure to validate checksum of app image version " + version + ". Error message: " + e.Message);
				toReturn = false;
			}
			return toReturn;
		}
	}
}
