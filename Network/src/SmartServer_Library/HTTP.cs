/*
 * Downloads files from the web, checked by comparing MD5 hashes, and probes remote files with HTTP
 * HEAD. Download returns false at once when Internet reports no connection. It returns true
 * without downloading when a local copy's MD5 equals the web file's. Otherwise it creates the
 * folder, downloads the file and compares the hashes again. Every fetch adds a random "poison"
 * query so caches cannot serve an old copy. GetFileSize reads Content-Length, and FileExists
 * treats any size found as existence.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Cache;
using Reporters;
using BaseLibrary;
using Network;

namespace SmartServer_Library
{
    public static class HTTP
    {
        /// <summary>
        /// True only when the file on disk ends up matching the web file by MD5.
        /// </summary>
        public static bool Download(string webPath, string filePath)
        {
            bool result = false;

            // With no connection, even a file already on disk is reported as false.
            if (!Internet.IsConnected)
            {
                return result;
            }

            //if the file exists see if it is up to date.
            if (File.Exists(filePath))
            {
                // If the hashes match, the file is kept. If they differ, the download below
                // overwrites it.
                result = MD5sOfWebAndDiskMatch(webPath, filePath);

                if (result)
                {
                    return result;
                }
            }

            //File may not exist or MD5 don't match? Download
            WebClient client = new WebClient();

            //Disabling local cache
            client.CachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);

            //Make sure directory exists
            try
            {
                // A bare file name has no directory part, so nothing is created for it.
                string directoryPath = Path.GetDirectoryName(filePath);
                if (!string.IsNullOrEmpty(directoryPath) && !Directory.Exists(directoryPath))
                {
                    Directory.CreateDirectory(directoryPath);
                }

            }
            catch (Exception ex)
            {
                // The failure is logged and false is returned before any download is attempted.
                Reports.LogDiagnosticMessageToFile("m0698 - Failed to create directory for file: " + filePath + ". Error Message: " + ex.Message);
                return false;
            }


            try
            {
                //Seriously? if this wasn't already random my bet would be caching... (IE9 x64, 11)
                Random random = new Random();
                // The random number makes each URL unique. The later hash check uses the plain
                // webPath, and GetMD5 adds its own random query.
                string webPathMod = webPath + "?poison=" + random.Next().ToString();

                client.DownloadFile(webPathMod, filePath);

                // The downloaded file is hashed again against a second fetch of the web file.
                result = MD5sOfWebAndDiskMatch(webPath, filePath);

                if (!result)
                {
                    // The file stays on disk, and the method returns false.
                    Reports.LogDiagnosticMessageToFile("m0699 - Failed to download file:" + webPath + " from web to location on disk: " + filePath);
                }
            }
            catch (Exception ex)
            {
                Reports.LogDiagnosticMessageToFile("m0700 - Failed to download file:" + webPath + " from web to location on disk: " + filePath + ". Error Message: " + ex.Message);
                return false;
            }
            finally
            {
                // Runs on success and on failure, so the client is always disposed.
                if (client != null)
                {
                    client.Dispose();
                }
            }

            return result;

        }

        private static bool MD5sOfWebAndDiskMatch(string webPath, string filePath)
        {
            // The whole file is hashed from disk. The web file is hashed by streaming it without
            // saving.
            string diskMD5 = BaseLibrary.FileHandling.GetMD5(filePath);
            string webMD5 = GetMD5(webPath);

            // GetMD5 returns null when the web file cannot be read, so the comparison gives false.
            if (diskMD5.Equals(webMD5))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Logs and returns null on any failure, instead of throwing.
        /// </summary>
        public static string GetMD5(string webPath)
        {

            using (WebClient client = new WebClient())
            {
                //Diasbling local cache
                client.CachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);

                try
                {
                    //Seriously? if this wasn't already random my bet would be caching... (IE9 x64, 11)
                    Random random = new Random();
                    // The stream is hashed as it is read, with the random query defeating caches.
                    using (Stream webStream = client.OpenRead(webPath + "?poison=" + random.Next().ToString()))
                        return FileHandling.GetMD5(webStream);
                }
                catch (Exception ex)
                {
                    Reports.LogDiagnosticMessageToFile("m0701 - Failed to open file on web:" + webPath + " for read. Error Message: " + ex.Message);
                    return null;
                }
                finally
                {
                    if (client != null)
                    {
                        client.Dispose();
                    }
                }
            }

        }

        //beware of passing "http://"
        public static long GetFileSize(string address)
        {
            if (!address.Contains("http://") && !address.Contains("https://"))
            {
                address = "http://" + address;
            }

            WebResponse response = null;
            long fileSize = -1;

            try
            {
                var request = WebRequest.Create(address);
                // HEAD fetches only the headers, not the body.
                request.Method = "HEAD";
                response = request.GetResponse();
                // A missing or non-numeric Content-Length gives -1.
                if (!Int64.TryParse(response.Headers.Get("Content-Length"), out fileSize))
                    fileSize = -1;
            }
            catch (Exception ex)
            {
                // Failures are written to the console only. The method returns -1.
                Console.WriteLine(ex.Message);
            }
            finally
            {
                if (response != null)
                    response.Close();
            }
            return fileSize;


        }

        /// <summary>
        /// Any size of 0 or more means the file exists. A server that sends no Content-Length makes
        /// the file look absent.
        /// </summary>
        public static bool FileExists(string address)
        {
            if (GetFileSize(address) > -1)
            {
                return true;
            }

            return false;
        }
    }
}
