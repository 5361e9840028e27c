/*
 * Holds the application's shared state as static fields and builds the paths it uses, both local
 * folders and remote download and FTP addresses. Initialize() must run before the descriptor
 * lists, the instance-number map or the image file table are read, because they stay null until
 * then. The local directory getters create their folders on demand. Folder choices are persisted
 * through Properties.Settings.Default. The login-check helper gates operations that need a
 * connected SmartServer and warns the user when login details are missing.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using Reporters;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using Network;

namespace SmartServer_Library
{
    public static class SmartServerGlobals
    {
        /// <summary>
        /// The connection that login checks and browsing read; it stays null until something
        /// assigns it.
        /// </summary>
        public static SmartServer sServerToUse = null;
        /// <summary>
        /// These three lists stay null until Initialize() creates them, and Initialize never
        /// replaces a list that already exists.
        /// </summary>
        public static SSMappingDescriptorList descriptorList = null;
        public static SSMappingDescriptorList foundVariables = null;
        public static SSMappingDescriptorList selectedVariables = null;
        public static List<SmartServerAppFileName> appImageFileNames = null;
        /// <summary>
        /// Keyed by string with an int value; it is also created lazily in Initialize.
        /// </summary>
        public static Dictionary<string, int> occupiedBACnetInstanceNumbers = null;
        public static string loadedFilename = null;
        /// <summary>
        /// Not touched by any method shown here; other code assigns and reads it.
        /// </summary>
        public static SSMappingDescriptorList backupCopy = null;
        /// <summary>
        /// This is the only one of the two state fields that is set up as an object; the enum-based
        /// field below carries an Obsolete attribute, so any use of it raises a compiler warning.
        /// </summary>
        public static ConfigurationStateMachine ConfigurationState = new ConfigurationStateMachine();
        [Obsolete("Use configurationState instead")]
        public static ConfigFormState ConfigurationState_old = ConfigFormState.Select;
        public static string LinkToVideoTutorial_Commissioning = "http://www.youtube.com/watch?v=GliMv-RDKgc&t=2m30s";
        public static bool loadDemoGridView = false;
        /// <summary>
        /// Both flags start false and are only read or written by other code.
        /// </summary>
        public static bool authorizationFileIsOnSmartServer = false, changesMadeToConfiguration = false;
        public static string strUnSelected = "Click to Select";
        public static string strSelected = "Select";
        /// <summary>
        /// Used as the file name of the temp FPMCFG path, so changing it renames that temp file.
        /// </summary>
        public static string configurationFileForFPMCFG = "configuration.fpmcfg";
        public static string LicenseFileName = "LanvoRixSSBI01Lic.xml";
        public enum ConfigFormState
        {
            Select,
            Modify
        };

        /// <summary>
        /// Safe to call more than once: each collection is created only when it is still null, so
        /// the existing contents survive a repeated call.
        /// </summary>
        public static void Initialize()
        {
            if(descriptorList == null)
            {
                descriptorList = new SSMappingDescriptorList();
            }

            if (foundVariables == null)
            {
                foundVariables = new SSMappingDescriptorList();
            }

            if (selectedVariables == null)
            {
                selectedVariables = new SSMappingDescriptorList();
            }

            if (occupiedBACnetInstanceNumbers == null)
            {
                occupiedBACnetInstanceNumbers = new Dictionary<string, int>();
            }

            if (appImageFileNames == null)
            {
                // Nine entries are added below, so the list grows past its initial capacity; the
                // capacity only sizes the first allocation.
                appImageFileNames = new List<SmartServerAppFileName>(8);
                SmartServerAppFileName item;//for reducing copy/paste

                        // The first four entries share the same local image folder, download root
                        // and FTP type folder, and differ only in the file name enum.
                        item = new SmartServerAppFileName( 
                            SmartServerAppFileName.Names.BACnetS20_ENU, SmartServerGlobals.GetSmartServerImageDirectory(), SmartServerGlobals.GetSmartServerImagesRootAddress(),
                            "/lonWorks/types/user/LanvoRix/", 
                            true, SmartServerAppFileName.Destination.SmartServer
                            );

                        appImageFileNames.Add(item);
                        item = new SmartServerAppFileName( 
                            SmartServerAppFileName.Names.BACnetS20_fmt, SmartServerGlobals.GetSmartServerImageDirectory(), SmartServerGlobals.GetSmartServerImagesRootAddress(),
                            "/lonWorks/types/user/LanvoRix/", 
                            true, SmartServerAppFileName.Destination.SmartServer
                            );

                        appImageFileNames.Add(item);
                        item = new SmartServerAppFileName( 
                            SmartServerAppFileName.Names.BACnetS20_fpt, SmartServerGlobals.GetSmartServerImageDirectory(), SmartServerGlobals.GetSmartServerImagesRootAddress(),
                            "/lonWorks/types/user/LanvoRix/", 
                            true, SmartServerAppFileName.Destination.SmartServer
                            );

                        appImageFileNames.Add(item);
                        item = new SmartServerAppFileName( 
                            SmartServerAppFileName.Names.BACnetS20_typ, SmartServerGlobals.GetSmartServerImageDirectory(), SmartServerGlobals.GetSmartServerImagesRootAddress(),
                            "/lonWorks/types/user/LanvoRix/", 
                            true, SmartServerAppFileName.Destination.SmartServer
                            );

                        appImageFileNames.Add(item);
                        // The interface file takes a different FTP folder from the four type files
                        // above it.
                        item = new SmartServerAppFileName( 
                            SmartServerAppFileName.Names.BACnetS20_xif, SmartServerGlobals.GetSmartServerImageDirectory(), SmartServerGlobals.GetSmartServerImagesRootAddress(),
                            "/lonWorks/Import/LanvoRix/", 
                            true, SmartServerAppFileName.Destination.SmartServer
                            );

                        appImageFileNames.Add(item);
                        // The application image goes to the same FTP folder that
                        // GetSmartServerAppFtpDirectoryAddress returns for other module files.
                        item = new SmartServerAppFileName( 
                            SmartServerAppFileName.Names.UFPTBACnetS20_app, SmartServerGlobals.GetSmartServerImageDirectory(), SmartServerGlobals.GetSmartServerImagesRootAddress(),
                            GetSmartServerAppFtpDirectoryAddress(), 
                            true, SmartServerAppFileName.Destination.SmartServer
                            );

                        appImageFileNames.Add(item);

                        // The checksum entry has a null FTP path and a ClientMachine destination,
                        // so it is kept on the client and is never given an FTP location.
                        item = new SmartServerAppFileName( SmartServerAppFileName.Names.BACnetApp_MD5, GetSmartServerImageDirectory(),
                            SmartServerGlobals.GetSmartServerImagesRootAddress(),
                            null, true, SmartServerAppFileName.Destination.ClientMachine
                            );

                        appImageFileNames.Add(item);

                        // The demo configuration is fetched from the configurations download
                        // folder and stored in the local Templates directory, unlike the image
                        // files above.
                        item = new SmartServerAppFileName( 
                            SmartServerAppFileName.Names.DemoConfigFile, SmartServerGlobals.GetTemplateFileDirectory(), 
                            Properties.Settings.Default.downloadsAddress + "SmartServerConfigurations/", 
                            GetSmartServerAppFtpDirectoryAddress(),
                            false, SmartServerAppFileName.Destination.SmartServer
                            );

                        // Overrides the FTP target so the demo file is uploaded as
                        // "configuration.sscfg" in the module folder, not under its own name.
                        item.ForceFtpLocation(SmartServerGlobals.GetSmartServerAppFtpDirectoryAddress() + "configuration.sscfg");
                        appImageFileNames.Add(item);

                        //not required on the SmartServer, but only necessary on the client machine's demo configuration
                        item = new SmartServerAppFileName( 
                            SmartServerAppFileName.Names.DemoGridView, SmartServerGlobals.GetMainFormGridViewFileDirectory(), 
                            Properties.Settings.Default.downloadsAddress + "GridViews/", 
                            null, false, SmartServerAppFileName.Destination.ClientMachine
                            );

                        appImageFileNames.Add(item);
            }
        }

        /// <summary>
        /// The parameter shadows the static field of the same name, so only the argument is
        /// checked. Returns true only when the object, its loginInfo, IpAddress2, User and Password
        /// are all non-null and non-empty. Otherwise it shows a modal warning and returns false.
        /// </summary>
        public static bool sServerLoginInfoIsValid(SmartServer sServerToUse)
        {
            if (sServerToUse != null && sServerToUse.loginInfo != null &&
                                        !String.IsNullOrEmpty(sServerToUse.loginInfo.IpAddress2) &&
                                        !String.IsNullOrEmpty(sServerToUse.loginInfo.User) &&
                                        !String.IsNullOrEmpty(sServerToUse.loginInfo.Password))
                return true;
            else
            {
                // The using statement has no braces, so it covers just the MessageBox.Show call. A
                // hidden TopMost form owns the dialog so the warning appears above other windows,
                // and that form is disposed once the dialog closes.
                using (Form parentForm = new System.Windows.Forms.Form()
                {
                    TopMost = true
                })
                MessageBox.Show(parentForm,
                                     "You are not connected to a SmartServer. Please connect to one and try again.",
                                     "SmartServer Not Connected", MessageBoxButtons.OK,
                                     MessageBoxIcon.Exclamation);
                return false;
            }
        }





        public static void BrowseToSsWebInterface(SmartServer sServerToUse)
        {
            // A null argument returns here without the warning that sServerLoginInfoIsValid would
            // show.
            if (sServerToUse == null)
                return;
            string ipAddress, user, password;
            if (sServerLoginInfoIsValid(sServerToUse))
            {
                ipAddress = sServerToUse.loginInfo.IpAddress2;
                user = sServerToUse.loginInfo.User;
                password = sServerToUse.loginInfo.Password;
            }
            else
                return;
            // Puts the user and password into the authority part of the URL, before the host.
            string url = "http://" + user + ":" + password + "@" + ipAddress + "/user/echelon/index.htm";
            

            try
            {
                // Process.Start hands the URL to whatever handler the shell has registered for
                // http.
                Process.Start(url);
            }
            catch (System.ComponentModel.Win32Exception w_ex)
            {
                // A Win32Exception is logged only when its ErrorCode matches this value; any other
                // Win32Exception is caught and dropped with no message.
                if (w_ex.ErrorCode == -2147467259)
                    Reports.MessageLog(w_ex.Message);
            }
            catch (Exception ex)
            {
                Reports.MessageLog(ex.Message);
            }
        }


        public static string GetAutoGeneratedConfigFileName()
        {
            // The time is formatted with hyphens instead of colons, which Windows does not allow
            // in file names; 14:05:09 UTC becomes "14-05-09". Two calls within the same second
            // return the same name.
            return "configuration " + DateTime.UtcNow.ToString("yyyy-MM-dd HH-mm-ss") + ".sscfg";
        }

        public static string GetSmartServerAppFtpDirectoryAddress()
        {
            return "/modules/User/LanvoRix/";
        }

        public static string GetSmartServerLicenseDirectory()
        {
            return "/config/License";
        }

        //for SmartServer recovery
        public static string GetTempFilePathForSSCFG()
        {
            // Path.GetTempPath ends with a separator, so plain concatenation gives a valid file
            // path here and in the two methods below.
            return GetTempDirectory() + "configuration.sscfg";
        }

        //for FunctionProfileManager
        public static string GetTempFilePathForFPMCFG()
        {
            return GetTempDirectory() + configurationFileForFPMCFG;
        }

        public static string GetTempFilePathForLicenseFile()
        {
            return GetTempDirectory() + "licence.xml";
        }

        public static string GetFtpPathForLicenseFile()
        {
            // Joined with "/" rather than Path.Combine because this is an FTP path on the device,
            // not a local Windows path.
            return GetSmartServerLicenseDirectory() + "/" + LicenseFileName;
        }

        private static string GetTempDirectory()
        {
            return Path.GetTempPath();
        }

        public static void SetLnsConfigFileDirectory(string newDir)
        {
            Properties.Settings.Default.LNSconfigFileDirectory = newDir;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// An empty setting is replaced by a subfolder of configFileDirectory. That folder is
        /// created if needed and saved to settings, so later calls take the else branch. Reading
        /// configFileDirectory can itself create or reset the base folder.
        /// </summary>
        public static string GetLnsConfigFileDirectory()
        {
            if (string.IsNullOrEmpty(Properties.Settings.Default.LNSconfigFileDirectory))
            {
                string lnsOverwriteImportPath = configFileDirectory + "\\LonMaker";
                if (!Directory.Exists(lnsOverwriteImportPath))
                    Directory.CreateDirectory(lnsOverwriteImportPath);
                SetLnsConfigFileDirectory(lnsOverwriteImportPath);
                return lnsOverwriteImportPath;
            }
            else
            {
                return Properties.Settings.Default.LNSconfigFileDirectory;
            }
        }

        /// <summary>
        /// Points the configuration setting at a Configurations folder under the application
        /// directory and saves it. CreateDirectory does nothing if the folder already exists.
        /// </summary>
        private static void ResetConfigDirectory()
        {

            string defaultConfigDirectory = Path.Combine(Reports.applicationFileDirectory, "Configurations");
            Directory.CreateDirectory(defaultConfigDirectory);
            Properties.Settings.Default.configFileDirectory = defaultConfigDirectory;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// The getter repairs the setting before returning it. An empty value is reset to the
        /// default folder. A missing folder is created, and if that fails the setting is reset and
        /// creation is retried. If the retry also fails, a panic is reported and a fixed fallback
        /// path is returned; that fallback is not saved, so the next read tries again.
        /// </summary>
        public static string configFileDirectory
        {
            get
            {
                if (String.IsNullOrEmpty(Properties.Settings.Default.configFileDirectory))
                    ResetConfigDirectory();
                if (!Directory.Exists(Properties.Settings.Default.configFileDirectory))
                {
                    try { Directory.CreateDirectory(Properties.Settings.Default.configFileDirectory); }
                    catch
                    {
                        ResetConfigDirectory();
                        try { Directory.CreateDirectory(Properties.Settings.Default.configFileDirectory); }
                        catch (Exception ex)
                        {
                            Reports.MessagePanic("mxxxx", ex);
                            return @"c:\temp";
                        }
                    }
                }
                return Properties.Settings.Default.configFileDirectory;
            }
            set
            {
                // The setter saves straight away and does not create or check the folder; the
                // getter handles that on the next read.
                Properties.Settings.Default.configFileDirectory = value;
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// This getter and the ones below call CreateDirectory on every call, so the returned
        /// folder exists on return. An I/O failure there is thrown to the caller.
        /// </summary>
        public static string GetSettingsDirectory()
        {
            string settingsDirectory = Path.Combine(Reports.applicationFileDirectory, "Settings");
            Directory.CreateDirectory(settingsDirectory);
            return settingsDirectory;
        }

        public static string GetLnsTemplateFileDirectory()
        {
            string lnsTemplateDirectory = Path.Combine(Reports.applicationFileDirectory, "LonMaker");
            Directory.CreateDirectory(lnsTemplateDirectory);
            return lnsTemplateDirectory;
        }

        public static string GetTemplateFileDirectory()
        {
            string templateDirectory = Path.Combine(Reports.applicationFileDirectory, "Templates");
            Directory.CreateDirectory(templateDirectory);
            return templateDirectory;
        }

        public static string GetDemoConfigPathOnWebsite()
        {
            // The remote file name matches GetDemoConfigFileName, so the downloaded file keeps the
            // same name on disk as GetDemoConfigPathOnDisk.
            return Properties.Settings.Default.downloadsAddress + "SmartServerConfigurations/" + GetDemoConfigFileName();
        }

        public static string GetDemoConfigFileName()
        {
            return "CPU, memory, battery level.sscfg";
        }

        public static string GetDemoGridVewFileName()
        {
            return "CPU, memory, battery level.bbgv";
        }

        public static string GetDemoGridViewPathOnWebsite()
        {
            return Properties.Settings.Default.downloadsAddress + "GridViews/" + GetDemoGridVewFileName();
        }

        public static string GetMainFormGridViewFileDirectory()
        {
            string gridViewDirectory = Path.Combine(Reports.applicationFileDirectory, "MainGrid");
            Directory.CreateDirectory(gridViewDirectory);
            return gridViewDirectory;
        }


        public static string GetDemoConfigPathOnDisk()
        {
            // Joins with a literal backslash instead of Path.Combine. This works because
            // GetTemplateFileDirectory returns no trailing separator.
            return GetTemplateFileDirectory() + @"\" + GetDemoConfigFileName();
        }

        public static string GetVersionsFilePathOnDisk()
        {
            return GetSmartServerImageDirectory() + @"\BACnetApp.versions";
        }

        public static string GetVersionsFilePathOnWeb()
        {
            Random rand = new Random();
            // A fresh Random value is appended as a query string, so each call returns a different
            // URL for the same file. That makes any cached copy along the way unlikely to be
            // reused.
            return GetSmartServerImagesRootAddress() + "BACnetApp.versions" + "?poison=" + rand.Next().ToString();
        }

        public static string GetSmartServerImageMD5FilePath(string version)
        {
            // Builds a path under a version subfolder but, unlike
            // GetSmartServerImageDirectory(version), does not create that subfolder.
            return GetSmartServerImageDirectory() + @"\" + version + @"\BACnetApp.md5";
        }

        /// <summary>
        /// With no version, returns the Image folder under the application directory. With a
        /// version such as "2.1", it returns Image\2.1 instead. Both branches create the folder
        /// they return.
        /// </summary>
        public static string GetSmartServerImageDirectory(string version = null)
        {
            if (String.IsNullOrEmpty(version))
            {
                string dir = Path.Combine(Reports.applicationFileDirectory, "Image");
                Directory.CreateDirectory(dir);
                return dir;
            }
            else
            {
                string dir = Path.Combine(Path.Combine(Reports.applicationFileDirectory, "Image"), version);
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static string GetSmartServerImagesRootAddress()
        {
            // downloadsAddress is concatenated directly, so it must end with a separator for this
            // and the other download URLs to be well formed.
            return Properties.Settings.Default.downloadsAddress + "SmartServerImages/";
        }
    }
}
