using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Web;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using Reporters;
using BaseLibrary;

namespace SmartServer_Library
{
    public static class FTP
    {
        private static bool initialized = false;
        private static int ftpTimeout = 180000;

        #region Initialization and utility
        // Initialize the FTP properties if they have not yet been set.
        public static void Initialize()
        {
            if (!initialized)
            {
                ServicePointManager.UseNagleAlgorithm = true;
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.CheckCertificateRevocationList = false;
                SetSimultaneousConnectionLimit(20);
                initialized = true;
            }
        }
        #endregion

        #region FileExists
        // Determines if FTP file exists
        //
        // Inputs:
        // - ftpPath - the exact path to the file on the server
        public static bool FileExists(string ftpPath, string username, string password)
        {
            if (GetFileSize(ftpPath, username, password) > -1)
                return true;
            else
                return false;
        }
        #endregion

        private static long GetFileSize(string ftpPath, string username, string password)
        {
            long FileSize = -1;
            FtpWebResponse response = null;

            if (!ftpPath.StartsWith("ftp://"))
        {
                ftpPath = "ftp://" + ftpPath;
            }
        
            try
            {
                string fileName = System.IO.Path.GetFileName(ftpPath);
                string fileNameEncoded = HttpUtility.UrlEncode(fileName);
                FtpWebRequest requestFTPFileSize = (FtpWebRequest)WebRequest.Create(new Uri(ftpPath.Replace(fileName, fileNameEncoded)));
                requestFTPFileSize.Credentials = new NetworkCredential(username, password);
                IWebProxy proxy = WebRequest.GetSystemWebProxy();
                proxy.Credentials = CredentialCache.DefaultCredentials;
                requestFTPFileSize.Proxy = proxy;

                requestFTPFileSize.Method = WebRequestMethods.Ftp.GetFileSize;
                requestFTPFileSize.Timeout = 10000;
                requestFTPFileSize.UseBinary = true;
                response = (FtpWebResponse)requestFTPFileSize.GetResponse();
                FileSize = response.ContentLength;

            }
            catch (Exception)
            {
                return -1;
            }
            finally
            {
                if (response != null)
                    response.Close();
            }

            return FileSize;
        }

        #region UploadFileAsync
        // Uploads a file async across the FTP.
        //
        // Inputs:
        // - filepath - path on your file system of file
        // - uploadPath - where it should go on server
        // - username
        // - password
        // - pceh - progress changed event handler - optional
        // - rwceh - run worker completed event handler - optional
        //
        // Outputs:
        // - a background worker thread to handle the upload
        public static BackgroundWorker UploadFileAsync(string filePath, string uploadPath, string username, string password, ProgressChangedEventHandler pceh = null, RunWorkerCompletedEventHandler rwceh = null)
        {
            Initialize();
            BackgroundWorker bw = null;

            if (System.IO.File.Exists(filePath))
            {

                bw = new BackgroundWorker();

                bw.WorkerReportsProgress = true;
                bw.WorkerSupportsCancellation = true;
                bw.DoWork += new DoWorkEventHandler(uploadFileBW_DoWork);
                bw.ProgressChanged += pceh;
                bw.RunWorkerCompleted += rwceh;

                UriInfo uri = new UriInfo(filePath, uploadPath, username, password);

                bw.RunWorkerAsync(uri);
            }
            else
            {
                Reports.MessageLog("m0484 - Attempt to send a file that does not exist on disk (" + filePath + ").", true, false);
            }

            return bw;
        }
        #endregion

        #region uploadFileBW_DoWork
        // DoWork method for uploadFileAsync() 
        public static void uploadFileBW_DoWork(object sender, DoWorkEventArgs e)
        {
            UriInfo uri = e.Argument as UriInfo;
            BackgroundWorker worker = sender as BackgroundWorker;

            string filePath = uri.filePath;
            string ftpPath = uri.ftpPath;
            string username = uri.username;
            string password = uri.password;

            FtpWebRequest requestFTP = null;
            Stream strmFTP = null;
            FileStream fs = null;
            FtpWebResponse responseFTP = null;

            string path = null;
            string fileName = System.IO.Path.GetFileName(ftpPath);
            string rootURL = null;

            if (ftpPath.StartsWith("ftp://"))
            {
                ftpPath = ftpPath.Substring(ftpPath.IndexOf('/') + 2);
            }

            rootURL = ftpPath.Substring(0, ftpPath.IndexOf('/'));

            if (rootURL == "")
            {
                Reports.MessageTodo("m0485 - Find out why this is empty");
                return;
            }

            if (ftpPath.Contains(rootURL))
                path = ftpPath.Replace(rootURL, "");

            if (!string.IsNullOrEmpty(fileName))
            {
                if (path.EndsWith(fileName))
                    path = path.Substring(0, path.Length - fileName.Length);
            }

            if (ftpPath.Contains(rootURL))
                ftpPath = ftpPath.Replace(rootURL, "");

            // Create directory path if it doesn't exist
            EstablishDirectoryPath(rootURL, path, username, password);

            // Create FTP Request
            // Note: This format requires you to create an FTP user
			// on your server with a directory set to the root directory
			
			requestFTP = (FtpWebRequest)WebRequest.Create("ftp://" + rootURL + path + HttpUtility.UrlEncode(fileName));
			
			// FTP userid/userpassword as set in IIS manager
            requestFTP.Credentials = new NetworkCredential(username, password);

            requestFTP.KeepAlive = true;
            requestFTP.ReadWriteTimeout = ftpTimeout;
            requestFTP.Timeout = ftpTimeout;
            // specify the type of transfer
            requestFTP.Method = WebRequestMethods.Ftp.UploadFile;
            IWebProxy proxy = WebRequest.GetSystemWebProxy();
            proxy.Credentials = CredentialCache.DefaultCredentials;
            requestFTP.Proxy = proxy;

            // Notify the server about passive mode
            requestFTP.UsePassive = true;

            try
            {
                // Load to memory and transfer
                strmFTP = requestFTP.GetRequestStream();
                fs = System.IO.File.OpenRead(filePath);
                byte[] buffer = new byte[1024];
                int bytesRead;
                int bytesSent = 0;
                int percentCompleted = 0;

                while (!worker.CancellationPending && !staticsForBaseLib.shutDownInitiated)
                {
                    bytesRead = fs.Read(buffer, 0, buffer.Length);
                    if (bytesRead == 0)
                        break;
                    strmFTP.Write(buffer, 0, bytesRead);
                    bytesSent += bytesRead;
                    percentCompleted = ((bytesSent * 100) / (int)(fs.Length)) - 20;
                    worker.ReportProgress(percentCompleted);
                }
                if (worker.CancellationPending || staticsForBaseLib.shutDownInitiated)
                {
                    requestFTP.Abort();
                    DeleteFile(rootURL + path + fileName, username, password);
                    e.Cancel = true;
                    return;
                }
            }
            catch (Exception ex)
            {
                Reports.MessageLog(
                    "m1019 - Failure in uploadFileBW_DoWork (1). File: " + fileName + ". Message: " + ex.Message,
                    true,
                    false);
                throw;
            }
            finally
            {
                if (strmFTP != null)
                    strmFTP.Close();

                if (fs != null)
                    fs.Close();
            }

            try
            {
                // Check how the upload worked out and take appropriate action
                responseFTP = (FtpWebResponse)requestFTP.GetResponse();
                worker.ReportProgress(100);
                Console.WriteLine("Upload File ({0}) Complete. Status code: '{1}'. Status description: '{2}'. Exit message: '{3}'",
                    fileName, responseFTP.StatusCode, responseFTP.StatusDescription, responseFTP.ExitMessage);
            }
            catch (Exception ex)
            {
                Reports.MessageLog(
                    "m0487 - Failure in uploadFileBW_DoWork (2) File: " + fileName + ". Message: " + ex.Message,
                    true,
                    false);
                throw;
            }
            finally
            {
                if (responseFTP != null)
                    responseFTP.Close();
            }
        }
        #endregion
        
        #region DeleteFile
        // Delete a file on the server, identified by URI
        //
        // Inputs:
        // - ftpPath - path of file on the server
        public static bool DeleteFile(string ftpPath, string username, string password)
        {
            FtpWebResponse responseFTP = null;

            if (!ftpPath.StartsWith("ftp://"))
            {
                ftpPath = "ftp://" + ftpPath;
            }

            string fileName = null;
            try
            {
                fileName = Path.GetFileName(ftpPath);
                string fileNameEncoded = HttpUtility.UrlEncode(fileName);
                FtpWebRequest requestFTPDeleteFile = (FtpWebRequest)WebRequest.Create(new Uri(ftpPath.Replace(fileName, fileNameEncoded)));
                requestFTPDeleteFile.Credentials = new NetworkCredential(username, password);
                IWebProxy proxy = WebRequest.GetSystemWebProxy();
                proxy.Credentials = CredentialCache.DefaultCredentials;
                requestFTPDeleteFile.Proxy = proxy;

                requestFTPDeleteFile.Method = WebRequestMethods.Ftp.DeleteFile;
                requestFTPDeleteFile.Timeout = 10000;
                requestFTPDeleteFile.UseBinary = true;
                responseFTP = (FtpWebResponse)requestFTPDeleteFile.GetResponse();
            }
            catch (Exception ex)
            {
                Reports.MessageLog(
                    "Exception while attemptiing to delete file (" + fileName + ") over FTP. Message: "  + ex.Message,
                    true,
                    false);
                return false;
            }
            finally
            {
                if (responseFTP != null)
                    responseFTP.Close();
            }

            return true;
        }
        #endregion

        #region UploadFile
        // Uploads a file to a specific destination using FTP.
        // Outputs:
        // - bool indicating whether or not transfer was succesful
        public static bool UploadFile(string filePath, string ftpPath, string username, string password)
        {
            Initialize();
            bool isTransferSuccesful = false;

            // Set up temp file 
            string fileName = System.IO.Path.GetFileName(filePath);
            string tempDirectory = System.IO.Path.GetTempPath();
            if (!System.IO.Directory.Exists(tempDirectory))
                System.IO.Directory.CreateDirectory(tempDirectory);
            tempDirectory += fileName;

            // Upload/check file 3 times 
            int TIMES_TO_UPLOAD = 3;

			for(int i = 0;i < TIMES_TO_UPLOAD;i++)
            {
                if (!FTP.FileExists(ftpPath, username, password))
                    Upload(filePath, ftpPath, username, password);

                DownloadFile(tempDirectory, ftpPath, username, password);

                string fileMD5 = FTP.GetMD5(filePath);

                string downloadMD5 = FTP.GetMD5(tempDirectory);

                if (fileMD5.Equals(downloadMD5))
                {
                    isTransferSuccesful = true;
                    break;
                }
                else
                {
                    FTP.DeleteFile(ftpPath, username, password);
                }
            }

            return isTransferSuccesful;
        }
        #endregion

        #region GetMD5
        // Returns a MD5 string
        // Inputs:
        // - fileName - the local path to the file we want an MD5 of
        // Outputs:
        // - md5String - the md5 string that represents the requested file
        private static string GetMD5(string fileName)
        {
            try
            {
                using (var md5 = new MD5CryptoServiceProvider())
                using (var stream = System.IO.File.OpenRead(fileName))
                {
                    return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "");
                }
            }
            catch (Exception ex)
            {
                Reports.MessageLog(
                    "m0488 - Failed to get MD5 of file \"" + fileName + "\". Reason: " + ex.Message,
                    true,
                    false);
                return null;
            }
        }
        #endregion

        #region Upload
        // Private method for uploading file
        // Inputs:
        // - filePath - path (on your filesystem) for file to upload
        // - ftpPath - requested destination of file on server
        private static bool Upload(string filePath, string ftpPath, string username, string password)
        {
            Initialize();
            FtpWebRequest requestFTP = null;
            Stream strmFTP = null;
            FileStream fs = null;
            FtpWebResponse responseFTP = null;


            // Note: FTP rootURL does not allow list_dir* command
            // Thus we'll have to extract the root folder seperately
            string rootURL = null;

            // Parse user input to extract root (host dependent)
            // Example: Host: ftp://ftp.example/user/
            if (ftpPath.StartsWith("ftp://"))
            {
                ftpPath = ftpPath.Substring(ftpPath.IndexOf('/') + 1);      // ftp:/ftp.example/user/
                ftpPath = ftpPath.Substring(ftpPath.IndexOf('/') + 1);      // ftp.example/user/
            }

            // Should give a string of "ftp.example"
            rootURL = ftpPath.Substring(0, ftpPath.IndexOf('/'));

            // Some web hosts return "" so this
            // check is to make sure things don't get messed up when 
            // this appens
            if (rootURL == "")
            {
                Reports.MessageTodo("m1020 - Find out why this is empty");
                throw new Exception("m0489");
            }

            // direch NOT mordern HomeHost convensions
            // Path becomes  "//.../...". 
            // This is NOT what we want. We fix this later.
            string path = null;
            if (ftpPath.Contains(rootURL))
                path = ftpPath.Replace(rootURL, "");



            string fileName = System.IO.Path.GetFileName(ftpPath);

            if (!string.IsNullOrEmpty(fileName))
            {
                if (path.EndsWith(fileName))
                    path = path.Substring(0, path.Length - fileName.Length);
            }

            // Create directory path if it doesn't exist
            EstablishDirectoryPath(rootURL, path, username, password);

            // remove protocal from url if exsist

            if (ftpPath.Contains(rootURL))
                ftpPath = ftpPath.Replace(rootURL, "");

            // Create FTP Request
            // Note: This format requires you to create an FTP user
			// on your server with a directory set to the root directory
			requestFTP = (FtpWebRequest)WebRequest.Create("ftp://" + rootURL + path + HttpUtility.UrlEncode(fileName));
			
			// FTP userid/userpassword as set in IIS manager
            requestFTP.Credentials = new NetworkCredential(username, password);
            requestFTP.KeepAlive = true;
            // specify the type of transfer
            requestFTP.Method = WebRequestMethods.Ftp.UploadFile;
            IWebProxy proxy = WebRequest.GetSystemWebProxy();
            proxy.Credentials = CredentialCache.DefaultCredentials;            
            requestFTP.Proxy = proxy;
            
            // Notify the server about passive mode
            requestFTP.UsePassive = true;

            try
            {
                // Load to memory and transfer
                strmFTP = requestFTP.GetRequestStream();
            }
            catch (WebException ex)
            {
                using (Form f = new Form() { TopMost = true })
                {
                    MessageBox.Show(f, ex.Message);
                }
                return false;
            }
                fs = File.OpenRead(filePath);
                byte[] buffer = new byte[1024];
                int bytesRead;

                while (!staticsForBaseLib.shutDownInitiated)
                {
                    bytesRead = fs.Read(buffer, 0, buffer.Length);
                    if (bytesRead == 0)
                        break;
                    strmFTP.Write(buffer, 0, bytesRead);
                }
                strmFTP.Close();
                fs.Close();
            

                // Check how the upload worked out and take appropriate action
                responseFTP = (FtpWebResponse)requestFTP.GetResponse();
                Console.WriteLine("Upload File Complete, status {0}", responseFTP.StatusDescription);
            responseFTP.Close();
            return true;
        }
        #endregion

        #region DownloadFileAsync
        // Download a file asynchronously.
        //
        // Inputs:
        // - filePath - path we want to save file to
        // - ftpPath - address of file to download
        // - username - username
        // - password - password
        // - pceh - progress changed event handler - optional
        // - rwceh - run worker completed event handler - optional
        //
        // Outputs:
        // - a background worker thread to handle the upload.
        public static BackgroundWorker DownloadFileAsync(string filePath, string ftpPath, string username, string password, ProgressChangedEventHandler pceh = null, RunWorkerCompletedEventHandler rwceh = null)
        {
            Initialize();
            BackgroundWorker bw = null;

            if (FTP.FileExists(ftpPath, username, password))
            {

                bw = new BackgroundWorker();

                bw.WorkerReportsProgress = true;
                bw.WorkerSupportsCancellation = true;
                bw.DoWork += new DoWorkEventHandler(downloadFileBW_DoWork);
                bw.ProgressChanged += pceh;
                bw.RunWorkerCompleted += rwceh;

                UriInfo uri = new UriInfo(filePath, ftpPath, username, password);

                bw.RunWorkerAsync(uri);
            }

            return bw;
        }
        #endregion

        #region downloadFileBW_DoWork
        public static void downloadFileBW_DoWork(object sender, DoWorkEventArgs e)
        {
            UriInfo uri = e.Argument as UriInfo;
            BackgroundWorker worker = sender as BackgroundWorker;

            string filePath = uri.filePath;
            string ftpPath = uri.ftpPath;
            string username = uri.username;
            string password = uri.password;

            FtpWebRequest requestFTP = null;
            FtpWebResponse responseFTP = null;

            //To view directory names, simply ommit the file name part from the passed URI
            requestFTP = (FtpWebRequest)WebRequest.Create("ftp://" + ftpPath);
            requestFTP.KeepAlive = true;
            requestFTP.UsePassive = true;
            requestFTP.UseBinary = true;
            requestFTP.Timeout = ftpTimeout;
            requestFTP.Method = WebRequestMethods.Ftp.DownloadFile;
            IWebProxy proxy = WebRequest.GetSystemWebProxy();
            proxy.Credentials = CredentialCache.DefaultCredentials;            
            requestFTP.Proxy = proxy;
            requestFTP.Credentials = new NetworkCredential(username, password);

            try
            {
                responseFTP = (FtpWebResponse)requestFTP.GetResponse();
                using (FileStream destination = System.IO.File.Create(filePath))
                {
                    responseFTP.GetResponseStream().CopyTo(destination);
                }
            }
            catch (Exception ex)
            {
                worker.CancelAsync();
                e.Cancel = true;
                Reports.MessageLog("m0490 - Exception in FTP.DownloadFileAsync: " + ex.Message, true, false);
            }
            finally
            {
                if (responseFTP != null)
                    responseFTP.Close();
            }

            e.Result = uri;
        }
        #endregion

        #region DownloadFile
        // Download a file from the ftp server
        //
        // Inputs:
        // - filePath - path we want to save file to, include file name
        // - ftpPath - path to file we want to download, include file name and ext
        // - username
        // - password
        //
        // Outputs:
        // - a bool indicating success or not, specifically, whether the file
        //   was found on the ftp or not
        public static bool DownloadFile(string filePath, string ftpPath, string username, string password, bool showMessages = false)
        {
            Initialize();
            if (!FTP.FileExists(ftpPath, username, password))
                return false;

            FtpWebRequest requestFTP = null;
            Stream responseStream = null;
            FtpWebResponse responseFTP = null;

            string fileName = System.IO.Path.GetFileName(ftpPath);
            string fileNameEncoded = HttpUtility.UrlEncode(fileName);
            string ftpPathEncoded = ftpPath.Replace(fileName, fileNameEncoded);

            //To view directory names, simply ommit the file name part from the passed URI
            requestFTP = (FtpWebRequest)WebRequest.Create("ftp://" + ftpPathEncoded);
            requestFTP.KeepAlive = true;
            requestFTP.UsePassive = true;
            requestFTP.UseBinary = true;
            requestFTP.Method = WebRequestMethods.Ftp.DownloadFile;
            IWebProxy proxy = WebRequest.GetSystemWebProxy();
            proxy.Credentials = CredentialCache.DefaultCredentials;            
            requestFTP.Proxy = proxy;
            requestFTP.Credentials = new NetworkCredential(username, password);

            try
            {
                responseFTP = (FtpWebResponse)requestFTP.GetResponse();
                responseStream = responseFTP.GetResponseStream();

                using (FileStream fileForDownload = System.IO.File.Create(filePath))
                {
                    byte[] buffer = new byte[1024];

                    while (!staticsForBaseLib.shutDownInitiated)
                    {
                        int bytesRead = responseStream.Read(buffer, 0, buffer.Length);
                        if (bytesRead == 0)
                            break;
                        fileForDownload.Write(buffer, 0, bytesRead);
                    }

                    fileForDownload.Close();
                }
            }
            catch (Exception exception)
            {
                if(showMessages)
                {

                    if (exception.Message == "Unable to connect to the remote server")
                    {
                        using (Form f = new Form() { TopMost = true })
                        {
                            DialogResult result = MessageBox.Show(f, "Please check your host address and try again.", "Cannot connect to FTP host", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else if (exception.Message == "The remote server returned an error: (530) Not logged in.")
                    {
                        using (Form f = new Form() { TopMost = true })
                        {
                            DialogResult result = MessageBox.Show(f, "Please check your login credentials and try again.", "Cannot not log in to FTP server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else if (exception.Message == "The remote server returned an error: (550) File unavailable (e.g., file not found, no access).")
                    {
                        using (Form f = new Form() { TopMost = true })
                        {
                            DialogResult result = MessageBox.Show(f, "The selected file is not on the server.", "File not found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        using (Form f = new Form() { TopMost = true })
                        {
                            DialogResult result = MessageBox.Show(f, exception.Message, "FTP connection failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                return false;
            }
            finally
            {
                if (responseFTP != null)
                    responseFTP.Close();
            }

            return true;
        }
        #endregion

        #region DirectoryExists
        // Checks to see if the given path exists
        // Note that we only care about the path until the
        // last folder name: ftp://192.168.1.25/Public/Captures/.
        public static bool DirectoryExists(string directoryPath,
            string username, string password)
        {
            Initialize();
            FtpWebResponse response = null;
            bool exists = false;

            try
            {
                // Create a new web request out of the full path
                FtpWebRequest request = WebRequest.Create(directoryPath) as FtpWebRequest;

                request.Credentials = new NetworkCredential(username, password);
                request.KeepAlive = true;
                request.UsePassive = true;
                request.Timeout = ftpTimeout;
                request.ReadWriteTimeout = ftpTimeout;
                request.Method = WebRequestMethods.Ftp.ListDirectory;



                response = request.GetResponse() as FtpWebResponse;

                if (response != null)
                {
                    FtpStatusCode status = response.StatusCode;

                    // See https://en.wikipedia.org/wiki/List_of_FTP_server_return_codes
                    // Ideally this would be written to use LIST but it's so much slower
                    // than NLST.
                    if (status == FtpStatusCode.PathnameCreated || status == FtpStatusCode.OpeningData || status == FtpStatusCode.DataAlreadyOpen)
                        exists = true;
                    else
                        exists = false;
                }
            }
            // 501 indicates we tried to call NLST on a folder that doesn't have
            // any contents. Thus, we check for that. Any other 501 is probably
            // legit though.
            catch (WebException ex)
            {
                if((ex.Response as FtpWebResponse)?.StatusCode == FtpStatusCode.ArgumentSyntaxError)
                    exists = true;
                else
                    exists = false;
            }
            finally
            {
                if (response != null)
                    response.Close();
                else
                    Reports.MessageLog("m0491 - Null response in DirectoryExists method.", true, false);
            }

            return exists;
        }
        #endregion

        #region GetDirectoryListing
        // This method lists all directories in a certain directory.
        // The network can be sorted into one or more directoires where one
        // networks passwords, id, port, notes, etc.
        // GetDirectoryListing("aspnet_client/system_web", name,pass)
        //
        // Inputs:
        // - uploadURL - full ftp path
        // - username - username
        // - password - password
        // - entry - ftpDirectoryEntry object. The root node of the directory tree
        // - searchDepth - used to find all nodes, pass in -1
        public static void GetDirectoryListing(string uploadURL,
            string username, string password, ftpDirectoryEntry entry, int searchDepth)
        {
            Initialize();
            //searchDepth 0 will always be false. -1 means look forever
            if (searchDepth == 0) return;

            FtpWebRequest request = null;
            /*
             * NLST - Used to obtain a list of the names of all the files and folders
             * located in a specified directory. This does not present error when
             * trying to find a file or directory that does not exist.
             * This shows ALL contained nodes, folder/files
             */
            request = WebRequest.Create("ftp://" + uploadURL + "/") as FtpWebRequest;
            request.Credentials = new NetworkCredential(username, password);
            request.Proxy = null;
            request.KeepAlive = true;
            request.Timeout = ftpTimeout;
            request.Method = WebRequestMethods.Ftp.ListDirectory;

            WebResponse response = null;
            try { response = request.GetResponse(); }
            catch (WebException)
            {
                //Timeout or does not exsist
                return;
            }
            catch
            {
                return;
            }



            StreamReader reader = new StreamReader(response.GetResponseStream());

            List<string> nlstFiles = new List<string>();

            String str = reader.ReadLine();
            while (str != null)
            {
                ftpDirectoryEntry files = new ftpDirectoryEntry(str);
                if (entry.FindNode(str) == null)
                    entry.Nodes.Add(files);
                nlstFiles.Add(str);
                str = reader.ReadLine();
            }

            reader.DiscardBufferedData();
            reader.Close();
            response.Close();

            request = WebRequest.Create("ftp://" + uploadURL + "/") as FtpWebRequest;
            request.Credentials = new NetworkCredential(username, password);
            request.Proxy = null;
            request.KeepAlive = true;
            request.Timeout = ftpTimeout;
            request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;

            try { response = request.GetResponse(); }
            catch (WebException)
            {
                //Timeout or does not exsist
                //Cannot seem to find a way of knowing if dir is empty from here
                return;
            }
            catch
            {
                return;
            }

            reader = new StreamReader(response.GetResponseStream());

            List<string> lstFiles = new List<string>();

            str = reader.ReadLine();
            while (str != null)
            {
                lstFiles.Add(str);
                str = reader.ReadLine();
            }

            reader.Close();
            response.Close();

            //Look for all directories
            int counter = 0;
            foreach (string name in lstFiles)
            {
                //No nodes?
                if (counter >= nlstFiles.Count)
                    return;

                if (name.Contains(nlstFiles[counter]))
                {
                    //Look for folders to recurse - important
                    if (name[0] == 'd' && name[1] =='r')
                    {
                        ftpDirectoryEntry folder = entry.Nodes[counter] as ftpDirectoryEntry;
                        folder.IsFolder();
                        if (searchDepth > 0)
                            GetDirectoryListing(uploadURL + "/" + folder.Text, username, password, folder, searchDepth - 1);
                        if (searchDepth < 0)
                            GetDirectoryListing(uploadURL + "/" + folder.Text, username, password, folder, searchDepth);
                    }
                    counter++;
                }
            }
        }
        #endregion

        #region SplitPath
        // splits a full path into list
        // "ftp://192.168.1.25/asp_client/" to
        // ["ftp://192.168.1.25/", "asp_client/", "system_web/", "CC1001/"]
        // handles "C://" to ["C://"]
		//
		// This removes the root URL and trailing / from a user-provided path and 
		// breaks it down into a list of strings which we can run DirectoryExists on
		public static string[] SplitPath(string fullPath, string rootURL)
        {
            fullPath = RemovePrefix(fullPath);

            string[] temp = fullPath.Split('/');
            List<string> dirs = new List<string>();
            int count = 0;
            foreach (string str in temp)
            {
                //protect against double forward
                //shows in windows as "My Computer\"
                //Unix "~/"?
                if (str.Length > 0 && str != rootURL) {
                    dirs.Add(str);
                    count++;
                }
            }
            return dirs.ToArray();
        }
        #endregion

        #region establishDirectoryPath
        // Made to overwrite Directory.CreateDirectory(#\#\)
        // This method creates following paths
        // given input: ftp://server/example/public/, user, pass
        // results: server/
        // server/example/
        // server/example/public/
        //
        // Inputs:
        // - rootURL - domain name in certian format. This determains which case things dont work because
        //             it can't find a dir that is suppose to be there (site admin dependent).
        //             This is manual because there is no way of determining the starting string from the user
        // - fullPath - full path to file/folder to upload

        public static void EstablishDirectoryPath(string rootURL, string fullPath, string username, string password)
        {
            Initialize();
            string[] temporary = SplitPath(fullPath, rootURL);
            string tempFolderName = "";
            if (string.IsNullOrEmpty(username) ||
                string.IsNullOrEmpty(password))
            {
                Reports.MessagePanic("m1021 - Password or Username is null");
                throw new Exception("m0492");
            }

            foreach (string str in temporary)
            {
                tempFolderName += str + "/";
                EstablishDirectory(rootURL, tempFolderName, username, password);
            }
        }
        #endregion

        #region EstablishDirectory
        // This method assumes the root directory exsist as given by the user.
        // Creates folders if missing on the FTP server. This method builds
        // directories seq.
        //
        // Inputs:
        // - rootURL - domain name in certian format. This determains which case things dont work because
        //             it can't find a dir that is suppose to be there (site admin dependent).
        //             This is manual because there is no way of determining the starting string from the user
        // - fullPath - full path to file/folder to upload
        public static void EstablishDirectory(string rootURL, string fullPath, string username, string password)
        {
            Initialize();
            if (DirectoryExists("ftp://" + rootURL + "/" + fullPath, username, password))
            {
                return;
            }

            FtpWebRequest requestDir = null;
            WebResponse response = null;

            // This accounts for taking the domain name in several different formats.
            // Ex: Next line of codes expects no protocol at the front and a
            // / at the end. If user enters protocal - remove it.
            rootURL = FTP.RemovePrefix(rootURL);

            rootURL = Regex.Replace(rootURL, "/$", "");

            // Move right to left, first encounter  in orginal full directory preserved
            // Remove file name in path, example: dir1/file1.txt -> dir1/
            // Create directory paths that dont exist
            Initialize();
            string fileName = System.IO.Path.GetFileName(fullPath);
            if (!string.IsNullOrEmpty(fileName))
                fullPath = fullPath.Substring(0, fullPath.Length - fileName.Length);

            // This is for input that only has a first folder - Example: "asp_client"
            if (fullPath[0].ToString() == "/")
            {
                fullPath = fullPath.Substring(1);
            }

            // try to make directory
            // NOTE: MKD really means MAKE a new directory
            requestDir = FtpWebRequest.Create("ftp://" + rootURL + "/" + fullPath) as FtpWebRequest;
            requestDir.Credentials = new NetworkCredential(username, password);
            requestDir.Proxy = null;
            requestDir.KeepAlive = false;
            requestDir.Timeout = ftpTimeout;
            requestDir.Method = WebRequestMethods.Ftp.MakeDirectory;

            try
            {
                // Create directory
                response = requestDir.GetResponse();
                return;
            }
            catch (WebException ex)
            {
                if (ex.Status != WebExceptionStatus.ProtocolError)
                {
                    Reports.MessageLog("m0493 - Establish Directory Failed. Message: " + ex.Message, true, false);
                    throw;
                }
            }
            finally
            {
                if (response != null)
                    response.Close();
            }
        }
        #endregion

        #region ExtractDirectoryFromPath
        // Ex: ftp://192.168.1.25/asp_client/file.txt is
        // ftp://192.168.1.25/asp_client/
        public static string ExtractDirectoryFromPath(string filePath)
        {
            // This covers the following cases:
            // ftp://192.168.1.25/
            // ftp://192.168.1.25/asp_client/folder --> folder can be folder name OR file name
            // ftp://192.168.1.25/asp_client/folder/file.txt
            // ftp://192.168.1.25/asp_client/folder/
            // Extract the file/folder now
            string fileName = System.IO.Path.GetFileName(filePath);

            // Remove / at end if exists
            filePath = Regex.Replace(filePath, "/$", "");

            // Trim folder/file we extraced at the beginning (**/folder/file.txt)
            if (fileName.Length > 0)
                filePath = filePath.Replace(fileName, "");

            // Gives us back: ftp://192.168.1.25/asp_client/
            return filePath;
        }
        #endregion

        #region RemovePrefix
        // Remove ftp:// from a uri
        public static string RemovePrefix(string URI)
        {
            string uri;
            if (URI.Length > 0)
                uri = URI.Replace("ftp://", "");
            else
                return null;

            return uri;
        }
        #endregion

        #region SetSimultaniousConnectionLimit
        // Sets the number of connections that the FTP thread pool will open for each server.
        // If an attempt is made to download/upload a file when the number of connect
        // exceeds this threashold, the download will automatically retry itself once
        // a connection is freed up.
        // NOTE: by default, a .NET application can only open 2 connections per server
        // NOTE: if you have a very large number of files to download/upload, make the
        // TIMEOUT setting large after changing this number. The reason is that because
        // we will be waiting in the queue of other downloads presumably.
        //
        // Inputs:
        // - limit - the new limit to use.
        public static void SetSimultaneousConnectionLimit(int limit)
        {
            ServicePointManager.DefaultConnectionLimit = limit;
        }
        #endregion
    }
}
