using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using FluentFTP;
using System.Threading;
using System.Windows.Forms;
using Reporters;
using BaseLibrary;

namespace SmartServer_Library
{
    /// <summary>
    /// Has no static fields, so calls made at the same time from different threads share nothing
    /// here.
    /// </summary>
    public static class NewFTP
    {
        private class FtpConnectionDetails
        {
            string host;
            NetworkCredential credentials;
            string ftpPath;
            string filePath;

            public FtpConnectionDetails(string host, NetworkCredential credentials, string ftpPath, string filePath)
            {
                this.host = host;
                this.credentials = credentials;
                this.ftpPath = ftpPath;
                this.filePath = filePath;
            }
        }

        /// <summary>
        /// Test login credentials on FTP server.
        /// </summary>
        public static bool ValidateCredentials(string host, NetworkCredential credentials)
        {
            // Stays false unless Connect returns without throwing, so a refused login, an unknown
            // host or a timeout all give false.
            bool credentialsValidated = false;

            try
            {
                using (FtpClient client = new FtpClient())
                {
                    RemoveFtpPrefix(ref host);
                    client.Host = host;
                    client.Credentials = credentials;
                    // With this off, FluentFTP runs each data transfer over this client's own
                    // connection instead of opening a cloned connection for every stream.
                    client.EnableThreadSafeDataConnections = false;
                    // Connect opens the control connection and logs in, so a successful return is
                    // the credential test itself.
                    client.Connect();
                    credentialsValidated = true;

                    client.Disconnect();
                }
            }
            catch(Exception ex)
            {
                // The exception is logged and not rethrown, so callers see only the false result.
                Reports.LogDiagnosticMessageToFile("m0690 - Failure to validate credentials. Error Message: " + ex.Message);
            }
  
            return credentialsValidated;
        }

        /// <summary>
        /// Download file from ftp server.
        /// </summary>
        /// <param name="host">IP of the FTP</param>
        /// <param name="credentials">Network Credentials</param>
        /// <param name="ftpPath">The path to the file on the server.</param>
        /// <param name="filePath">The path where the file will be written on the local hard drive.</param>
        public static int Download(string host, NetworkCredential credentials, string ftpPath, string filePath, BackgroundWorker worker = null)
        {
            // Return codes: 0 means downloaded with matching checksums, -1 any other failure, -2
            // the server answered 550, -3 the checksums differ, -4 the local write failed.
            int result = -1;

                using (FtpClient client = new FtpClient())
                {
                    RemoveFtpPrefix(ref host);
                    client.Host = host;
                    client.Credentials = credentials;
                    client.EnableThreadSafeDataConnections = false;

              try
              {
                        // Writing to disk consumes this stream, which is why the checksum step
                        // below opens a second one.
                        using (Stream ftpStream = client.OpenRead(ftpPath))
                        {
                            if (!BaseLibrary.FileHandling.WriteStreamToFile(ftpStream, filePath, worker))
                            {
                    					Reports.LogDiagnosticMessageToFile("m0916 - Failure to write stream to file: " + filePath);
                                // Returning here still disposes the stream and the client, and the
                                // checksum step is skipped.
                                return -4;
                            }
                        }

                  //Do MD5 consistency check with NEW stream
                  using (Stream ftpStream = client.OpenRead(ftpPath))
                  {
                    // The file is sent twice, once to disk and once to be hashed, so a 10 MB file
                    // costs about 20 MB of transfer.
                    string fileMD5 = BaseLibrary.FileHandling.GetMD5(ftpStream);                    
                    string diskMD5 = FileHandling.GetMD5(filePath);

                    // A mismatch leaves the written file on disk; only the -3 code reports it.
                    if (fileMD5.Equals(diskMD5))
                    {
                      result = 0;
                    }
                    else
                    {
                      result = -3;
                    }

                  }
                }
              catch (FtpCommandException ex)
              {
                // 550 is the FTP reply for an unavailable file, such as a missing path, and
                // becomes -2; any other command error becomes -1.
                if (ex.CompletionCode == "550")
                {
                  Reports.LogDiagnosticMessageToFile("m0917 - File " + ftpPath + " does not exist on server. Error Message: " + ex.Message);
                  result = -2;
                }
                else
                {
                  Reports.LogDiagnosticMessageToFile("m1034 - FtpCommandException thrown in attempt to download file: " + ftpPath + ". from FTP host " + host + ". Error Message: " + ex.Message);
                  result = -1;
                }
              }
                catch (Exception ex)
                {
                    // Any other exception goes through
                    // Reports.MessageTodoBecauseSomeoneInTheFieldGotHere instead of the log file,
                    // and it still returns -1.
                    Reports.MessageTodoBecauseSomeoneInTheFieldGotHere("m0691 - Failure to download file: " + ftpPath + ". from FTP server. Error Message: " + ex.Message, null);
                    result = -1;
                }

            }

            return result;
        }

        /// <summary>
        /// Function to upload a file to a FTP server.
        /// </summary>
        public static bool Upload(string host, NetworkCredential credentials, string filePath, string ftpPath, BackgroundWorker worker = null)
        {
            bool result = false;

            // A missing local file returns false before any connection is made.
            if(!File.Exists(filePath))
            {
                return false;
            }

            using (FtpClient client = new FtpClient())
            {
                //Host with ftp prefix causes a "Host Name is not valid error". Remove it.
                RemoveFtpPrefix(ref host);

                client.Host = host;
                client.Credentials = credentials;
                client.EnableThreadSafeDataConnections = false;
                // Only Upload restricts the client to IPv4; the other methods keep FluentFTP's
                // default.
                client.InternetProtocolVersions = FtpIpVersion.IPv4;


                try
                {
                    // EstablishDirectory opens its own connection and strips the file name from
                    // ftpPath, so the remote folder exists before OpenWrite. If the folder can't
                    // be made, Upload returns false without writing.
                    if (EstablishDirectory(host, credentials, ftpPath))
                    {

                        try
                        {
                            // FtpDataStream's own Close reads the server's reply, so the read below does not take it for its own
                            using (FtpDataStream outputStream = (FtpDataStream)client.OpenWrite(ftpPath))
                            {
                                try
                                {
                                    // An exception while copying is only printed to the console.
                                    // The stream is still closed, and the checksum check below
                                    // decides the result.
                                    FileHandling.ReadFileToStream(filePath, outputStream, worker);
                                }
                                catch(Exception ex)
                                {
                                    Console.WriteLine(ex);
                                }
                                finally
                                {
                                    outputStream.Close();
                                }

                            }
                        }
                        catch (Exception ex)
                        {
                            Reports.LogDiagnosticMessageToFile("m1156 - Failure to upload file: " + filePath + ". to FTP server. Error Message: " + ex.Message);
                            // Rethrown so the outer catch also logs m0692 and sets false, which
                            // means one failure writes two log lines.
                            throw;
                        }

                        // Waits one second after the upload stream closes before the file is
                        // reopened for reading.
                        Thread.Sleep(1000);

                        try
                        {
                            using (Stream ftpstream = client.OpenRead(ftpPath))
                            {
                                try
                                {
                                    string localChecksum = BaseLibrary.FileHandling.GetMD5(filePath);

                                    // Compares the server copy, read back over a new stream, with
                                    // the local file. Any difference, such as a partial upload,
                                    // makes the result false.
                                    string remoteChecksum = FileHandling.GetMD5(ftpstream);

                                    if (remoteChecksum.Equals(localChecksum))
                                    {
                                        result = true;
                                    }
                                    else
                                    {
                                        result = false;
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                                finally
                                {
                                    ftpstream.Close();
                                }
                            }
                        }
                        catch(Exception ex)
                        {
                            Reports.LogDiagnosticMessageToFile("m1163 - Failure to upload file: " + filePath + ". to FTP server. Error Message: " + ex.Message);
                            // As above, the outer catch logs this failure again and returns false.
                            throw;
                        }
                    }
                    else
                    {
                        result = false;
                    }

                }
                catch (Exception ex)
                {
                    Reports.LogDiagnosticMessageToFile("m0692 - Failure to upload file: " + filePath + ". to FTP server. Error Message: " + ex.Message);
                    result = false;
                }

            }

            return result;
        }

        /// <summary>
        /// Copies file from a source path to a target path on an FTP server.
        /// Note that this call can take a while and you should wait for it to complete to prevent problems.
        /// </summary>
        public static bool Copy(string host, NetworkCredential credentials, string sourcePath, string targetPath)
        {
            // Two clients are used because the source read stream stays open while the target is
            // written, and one FTP connection carries only one data transfer at a time.
            bool result = false;

            try
            {
                using (FtpClient client = new FtpClient())
                {
                    client.EnableThreadSafeDataConnections = false;
                    //Host with ftp prefix causes a "Host Name is not valid error". Remove it.
                    RemoveFtpPrefix(ref host);

                    client.Host = host;
                    client.Credentials = credentials;

                    using (FtpClient target = new FtpClient())
                    {
                        target.EnableThreadSafeDataConnections = false;
                        target.Host = host;
                        target.Credentials = credentials;

                        try
                        {
                            using (Stream ftpstream = client.OpenRead(sourcePath))
                            {
                                //final directory must exist to write the file.
                                EstablishDirectory(host, credentials, targetPath);

                                using (Stream targetOutputStream = target.OpenWrite(targetPath))
                                {
                                    // Bytes go straight from the source stream to the target
                                    // stream, with no local file in between.
                                    ftpstream.CopyTo(targetOutputStream);

                                    // I tried reading from an output stream to do the md5, but it returns zero bytes,
                                    // so lets just assume it worked for now.
                                    result = true;

                                    targetOutputStream.Close();
                                }

                                Thread.Sleep(1000); //Forcing time out before return.
                                ftpstream.Close();
                            }
                        }
                        catch (Exception ex)
                        {
                             // Errors here are shown in a message box and leave result false; they
                             // don't reach the outer catch.
                             MessageBox.Show("m2146 - Failure to copy file: " + sourcePath + ". to target" + targetPath + ". Error Message: " + ex.Message);
                        }
                    }

                }


            }
            catch (Exception ex)
            {
                MessageBox.Show("m0693 - Failure to copy file: " + sourcePath + ". to target" + targetPath + ". Error Message: " + ex.Message);
                result = false;
            }

            return result;
        }


        /// <summary>
        /// Gets a listing for the directory specified.
        /// </summary>
        public static List<FtpListItem> GetListing(string host, NetworkCredential credentials, string ftpPath = null)
        {
            using (FtpClient client = new FtpClient())
            {
                //Host with ftp prefix causes a "Host Name is not valid error". Remove it.
                RemoveFtpPrefix(ref host);

                string[] hostSplitAtPort = host.Split(':');

                client.Host = hostSplitAtPort[0];
                client.Credentials = credentials;
                client.EnableThreadSafeDataConnections = false;

                if (ftpPath == null)
                {
                    try
                    {
                        // When no path is given, the listing is of the server's working directory
                        // after login.
                        ftpPath = client.GetWorkingDirectory();
                    }
                    catch (TimeoutException)
                    {
                        // A timeout returns null without any report; other errors are reported
                        // first.
                        return null;
                    }
                    catch (Exception ex)
                    {
                        Reports.MessageTodoBecauseSomeoneInTheFieldGotHere("m0918 - GetCWD on SmartServer: " + host.ToString() + Environment.NewLine + ex.ToString(), null);
                        return null;
                    }
                }

                List<FtpListItem> resultingList = null;

                try
                {
                    // Modify and Size ask FluentFTP to fill in each item's modification time and
                    // size.
                    resultingList = client.GetListing(ftpPath, FtpListOption.Modify | FtpListOption.Size).ToList();
                }
                catch (Exception ex)
                {
                    // On failure the list stays null, so callers must handle null from both this
                    // path and the working-directory path.
                    Reports.LogDiagnosticMessageToFile("m0694 - Failure to get directory listing from host: " + host + ". Error Message: " + ex.Message);
                }
                

                
                return resultingList;
            }
        }

        /// <summary>
        /// This function only works when the connection is single threaded.
        /// Determines if a file exists on the configured ftp server.
        /// </summary>
        public static bool FileExists(string host, NetworkCredential credentials, string ftpPath)
        {
            bool result = false;
            using (FtpClient client = new FtpClient())
            {
                //Host with ftp prefix causes a "Host Name is not valid error". Remove it.
                RemoveFtpPrefix(ref host);

                client.Host = host;
                client.Credentials = credentials;
                client.EnableThreadSafeDataConnections = false;
                
                try
                {
                    // Any error, including a failed connection, is logged and reported as false,
                    // so false does not prove the file is absent.
                    if (client.FileExists(ftpPath))
                    {
                        result = true;
                    }
                }
                catch(Exception ex)
                {
                    Reports.LogDiagnosticMessageToFile("m0695 - Failure to check if file exists: " + ftpPath + ". on FTP server: " + host + ". Error Message: " + ex.Message);
                }
            }

            return result;
        }

        /// <summary>
        /// Determines whether or not a directory exists on the FTP server.
        /// </summary>
        public static bool DirectoryExists(string host, NetworkCredential credentials, string ftpPath)
        {
            bool result = false;

            using (FtpClient client = new FtpClient())
            {
                //Host with ftp prefix causes a "Host Name is not valid error". Remove it.
                RemoveFtpPrefix(ref host);

                client.Host = host;
                client.Credentials = credentials;
                client.EnableThreadSafeDataConnections = false;

                // There is no catch here, so a connection or login failure throws to the caller
                // instead of returning false.
                if (client.DirectoryExists(ftpPath))
                {
                    result = true;
                }
            }

            return result;
        }

        public static bool EstablishDirectory(string host, NetworkCredential credentials, string ftpPath)
        {
            bool result = false;

            using (FtpClient client = new FtpClient())
            {
                //Host with ftp prefix causes a "Host Name is not valid error". Remove it.
                RemoveFtpPrefix(ref host);

                client.Host = host;
                client.Credentials = credentials;
                client.EnableThreadSafeDataConnections = false;

                //if we are passed a ftppath with the file name remove it.
                RemoveFileNameFromPath(ref ftpPath);

                // This check is outside the try, so its exceptions reach the caller.
                if (client.DirectoryExists(ftpPath))
                {
                    client.Disconnect();
                    result = true;
                    return result;
                }

                try
                {
                    // Passing true also creates missing parent folders, for example both /data and
                    // /data/logs.
                    client.CreateDirectory(ftpPath, true);
                    result = true;
                }
                catch (Exception ex)
                {
                    Reports.LogDiagnosticMessageToFile("m0696 - Failure to create directory: " + ftpPath + ". Error Message: " + ex.Message);
                    result = false;
                }

                client.Disconnect();
            }

            return result;
        }

        /// <summary>
        /// Returns the md5 of a file on an ftp server.
        /// </summary>
        public static string GetMD5(string host, NetworkCredential credentials, string ftpPath)
        {
            string result = null;

            using (FtpClient client = new FtpClient())
            {
                //Host with ftp prefix causes a "Host Name is not valid error". Remove it.
                RemoveFtpPrefix(ref host);

                client.Host = host;
                client.Credentials = credentials;
                client.EnableThreadSafeDataConnections = false;

                // OpenRead is outside the try, so a missing file or a failed connection throws to
                // the caller. Only errors while hashing are logged, and they give null.
                using (Stream ftpStream = client.OpenRead(ftpPath))
                {
                    try
                    {

                        result = FileHandling.GetMD5(ftpStream);
                    }
                    catch(Exception ex)
                    {
                        Reports.LogDiagnosticMessageToFile("m0697 - Failure to obtain MD5 of file from: " + ftpPath + ". Error Message: " + ex.Message);
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Cuts off the last path segment and the separator before it. A path ending in a separator
        /// has no file name and is left unchanged. For "a.txt" the result is "", and the length
        /// check below skips the Remove.
        /// </summary>
        private static void RemoveFileNameFromPath(ref string ftpPath)
        {
            string fileName = Path.GetFileName(ftpPath);

            if (!string.IsNullOrEmpty(fileName))
            {
                ftpPath = ftpPath.Substring(0, ftpPath.Length - fileName.Length);
                if (ftpPath.Length > 0)
                {
                    // Drops the separator that was left in front of the removed name.
                    ftpPath = ftpPath.Remove(ftpPath.Length - 1, 1);
                }
            }

        }

        private static void RemoveFtpPrefix(ref string host)
        {
            //Host with ftp prefix causes a "Host Name is not valid error". Remove it.  
            if (host.Length > 0)
            {
                host = host.Replace("ftp://", "");                
            }
        }

    }
}
