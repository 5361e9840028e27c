/*
 * Wraps one SmartServer reached through the address and credentials in a LoginInfo, offering FTP
 * checks and uploads plus SOAP reads, searches and commands. Each SOAP method opens the binding
 * with BindSmartServer, calls the proxy through iLonSmartServer, and closes it again in a finally
 * block with UnBindSmartServer; the binding lives in iLON_SoapCalls rather than in the instance.
 * IsConnected, which lists the FTP root, gates the upload, the browser launch and the restart.
 * Browser launch, restart and upload run on BackgroundWorker threads, and most failures are
 * reported through Reports and turned into null or false rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using FluentFTP;
using System.Diagnostics;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;

using Reporters; using BaseLibrary; using GUILibrary;
using SmartServer_Library.ServiceReferenceLNS;

namespace SmartServer_Library
{
    public class SmartServer : IDisposable
    {
        /// <summary>
        /// Address (IpAddress2, possibly with a :port suffix), user and password used by the FTP
        /// and SOAP calls; the fields are read again on each call, so later changes take effect on
        /// the next call.
        /// </summary>
        public LoginInfo loginInfo;

        public SmartServer(LoginInfo loginInfo)
        {
            this.loginInfo = loginInfo;
        }

        /// <summary>
        /// Member names are inserted as text via ToString into the xsi:type test of
        /// SSfindDatapoint's XPath query, so renaming a member changes the query sent to the
        /// server.
        /// </summary>
        public enum SS_XSI_Type
        {
            LON_Dp_Cfg,
            MOD_Dp_Cfg,
            Virtual_Cp_Dp_Cfg,
            Virtual_Dp_Cfg,
            Network_Cfg,
            LON_Cp_Dp_Cfg
        };

        /// <summary>
        /// Proxy of the current binding; null until BindSmartServer succeeds.
        /// </summary>
        internal ServiceReferenceLNS.LnsProxyServiceClient iLonSmartServer
        {
            get { return iLON_SoapCalls._iLON; }
        }

        /* Note: We're not guaranteeing that this IPEP is actually one we got from the SmartServer. It could be a 
         * whatever, aside from having been looked up by host name. Yet assumedly it is!*/
        /// <summary>
        /// Remove the port-number from the IPEP and return the rest!
        /// </summary>
        /// <param name="ipep"></param>
        /// <returns></returns>
        public static string GetIPaddressStringFromIPEP(string ipep)
        {
            string[] ipaParts = ipep.Split(':');
            return ipaParts[0];
        }


        /// <summary>
        /// Closes the binding only if one exists, so it can be called after a failed bind.
        /// </summary>
        internal void UnBindSmartServer()
        {
            if (iLON_SoapCalls._iLON == null)
            {
                return;
            }

            iLON_SoapCalls.CloseBindingToSmartServer();
        }
        
        /// <summary>
        /// Binds only when no binding exists, so an existing one is reused as is; SSfindDatapoint
        /// closes it first to force a fresh bind. Bind failures are logged, not thrown, leaving the
        /// proxy null for the caller to run into.
        /// </summary>
        internal void BindSmartServer()
        {
            if (iLON_SoapCalls._iLON != null)
            {
                return;
            }

            try
            {
                iLON_SoapCalls.BindClientToSmartServer(GetIPaddressStringFromIPEP(loginInfo.IpAddress2));
            }
            catch (Exception ex)
            {
                Reports.MessageLog("Could not bind to the SmartServer: " + ex.ToString());
            }
        }



        /// <summary>
        /// Closes the binding held in iLON_SoapCalls unconditionally, not only one opened by this
        /// instance.
        /// </summary>
        void IDisposable.Dispose()
        {
            iLON_SoapCalls.CloseBindingToSmartServer();
        }

        /// <summary>
        /// i.e. be sure it's up and works!
        /// </summary>
        public bool IsConnected()
        {

            // Without login data, address, user and password, no FTP check is attempted.
            if (loginInfo == null)
            {
                return false;
            }

            if (String.IsNullOrEmpty(loginInfo.IpAddress2) || String.IsNullOrEmpty(loginInfo.Password) || String.IsNullOrEmpty(loginInfo.User))
            {
                return false;
            }


            // So, let's try to check something by ftp
            List<FtpListItem> folderList = NewFTP.GetListing(GetIPaddressStringFromIPEP(loginInfo.IpAddress2), new NetworkCredential(loginInfo.User, loginInfo.Password), null);

            // A null listing from NewFTP.GetListing of the server's root counts as not connected.
            if (folderList == null)
            {
                return false;
            }


            List<string> names = new List<string>();
            
            foreach (var item in folderList)
            {
                if (item.Type == FtpFileSystemObjectType.Directory)
                {
                    names.Add(item.Name);
                }
            }

           

            // Counts as a SmartServer only if the root has a directory named config, lonWorks or
            // modules, so a reachable FTP server without any of these still gives false.
            if(names.Contains("config") || names.Contains("lonWorks") || names.Contains("modules"))           
            {
                return true;
            }

            return false;
        }
        
        public void BrowseToWebInterface()
        {
            // Process.Start runs on a BackgroundWorker so the caller isn't blocked; nothing
            // happens when IsConnected is false.
            if (IsConnected())
            {
                BackgroundWorker browserCall = new BackgroundWorker();

                browserCall.DoWork += new DoWorkEventHandler(browserCall_DoWork);

                browserCall.RunWorkerAsync();
            }
        }

        private void browserCall_DoWork(object sender, DoWorkEventArgs e)
        {
            // Credentials go into the user-info part of the URL so the browser can log in
            // directly; IpAddress2 is used whole, keeping any port.
            string url = "http://" + loginInfo.User + ":" + loginInfo.Password + "@" + loginInfo.IpAddress2 + "/user/echelon/index.htm";
            try
            {
                Process.Start(url);
            }
            catch (Win32Exception winEx)
            {
                // Only a Win32Exception with this error code is logged; other Win32Exceptions are
                // dropped without a message.
                if (winEx.ErrorCode == -2147467259)
                {
                    Reports.MessageLog(winEx.Message);
                }
            }
            catch (Exception ex)
            {
                Reports.MessageLog(ex.Message);
            }
        }
        
        /// <summary>
        /// This fixes a common occurance where the config-file uses a different platform name than the SmartServer
        /// </summary>
        public void CheckNetworkNameAgainstSmartServer()
        {

            string sscfgPlatformName = "";
            // No mapped variables means there is no platform name to compare.
            if (SmartServerGlobals.selectedVariables.list.Count == 0)
            {
                return;
            }
            bool tryToFindName = false;
            // The platform name is the first '/'-separated segment of the first descriptor whose
            // iLonName is not "NA", e.g. "NetA/App/Dp1" gives "NetA"; with only "NA" entries the
            // check ends.
            foreach (SSMappingDescriptor ssm in SmartServerGlobals.selectedVariables.list)
            {
                if (!ssm.iLonName.Equals("NA"))
                {
                    sscfgPlatformName = ssm.iLonName.Split('/')[0];
                    tryToFindName = true;
                    break;
                }
            }
            if (!tryToFindName)
            {
                return;
            }
            string SS_NetworkName = "";
            bool alreadyGotHere = false;

            try
            {
                // Lists every Network_Cfg item; a match on any name ends the check quietly.
                // Otherwise SS_NetworkName holds the last item's name, which becomes the rename
                // target.
                Item_Coll Network_Coll = SSfindDatapoint(null, SS_XSI_Type.Network_Cfg);
                if (Network_Coll != null)
                {
                    if (Network_Coll.Item != null)
                        foreach (Item item in Network_Coll.Item)
                        {
                            SS_NetworkName = item.UCPTname;
                            if (sscfgPlatformName.Equals(SS_NetworkName))
                            {
                                return;
                            }
                        }
                }
                if (String.IsNullOrEmpty(SS_NetworkName))
                {
                    Reports.MessageLog("Could not read the SmartServer network name");
                    return;
                }
                // Ask if it should be renamed.
                DialogResult renameAnswer = MessageBox.Show(string.Format("SmartServer Network name is [{0}], but your config file uses [{1}], should this be renamed?", SS_NetworkName, sscfgPlatformName), "Names clash", MessageBoxButtons.YesNoCancel);
                // Only Yes goes on to rename; Cancel and No both leave the descriptors unchanged.
                if (renameAnswer == DialogResult.Cancel)
                {
                    return;
                }
                if (renameAnswer == DialogResult.No)
                {
                    return;
                }
                foreach (SSMappingDescriptor ssm in SmartServerGlobals.selectedVariables.list)
                {
                    if (!ssm.iLonName.Equals("NA"))
                    {
                        string[] splittedSsDatapointName = ssm.iLonName.Split('/');

                        // A descriptor whose first segment matches gets the server's name, e.g.
                        // "NetA/App/Dp1" becomes "NetB/App/Dp1"; a mismatching one keeps its
                        // segment and is reported, once for the whole run because of
                        // alreadyGotHere.
                        if (splittedSsDatapointName[0].Equals(sscfgPlatformName))
                        { // Renaming on all names regardless of the coming datapoint-name
                            splittedSsDatapointName[0] = SS_NetworkName;
                        }
                        else
                        {
                            if (!alreadyGotHere)
                            {
                                alreadyGotHere = true;
                                Reports.MessagePanic("m1190 - Unexpected name: " + splittedSsDatapointName[0] + "/" + sscfgPlatformName);
                            }
                        }
                        // Regardless, write the name now for real.
                        ssm.iLonName = splittedSsDatapointName[0];
                        // Rejoins the remaining segments with '/', so every segment after the
                        // first is kept unchanged.
                        for (int i = 1; i < splittedSsDatapointName.Length; i++)
                        {
                            ssm.iLonName += "/" + splittedSsDatapointName[i];
                        }
                    }
                }
            }

            catch (Exception ex1)
            {
                // An exception from the query handling, the dialog or the renaming loop is
                // reported through MessagePanic rather than thrown.
                Reports.MessagePanic("m1191 - " + ex1.ToString());
            }


        }

        

        /// <summary>
        /// Deletion failures are logged and swallowed so that a cleanup problem does not replace
        /// the caller's own result.
        /// </summary>
        private static void DeleteTempFile(string path)
        {
            try
            {
                File.Delete(path);
            }
            catch (Exception ex)
            {
                Reports.MessageLog("Could not delete temporary file: " + ex.Message);
            }
        }

        private void SaveErrorMessage(string msg = "")
        {
            // A TopMost owner form keeps the message box above other windows; msg goes only to the
            // log, not into the dialog.
            Form top = new Form() { TopMost = true };
            MessageBox.Show(top, "Configuration failed to persist into temporary file", "File Save Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            Reports.MessageLog("m1192 - Serialization error in SendConfigurationToSmartServer: " + msg);
        }

        /// <summary>
        /// Uploads the variable list as XML by FTP to a fixed path on the server in four steps:
        /// connection check, serialization to a temp file, creation of the remote directory, then
        /// an asynchronous upload. A true result with errorMessage "OK" means the upload was
        /// started, not finished; progress and the outcome arrive through the two callbacks. Every
        /// false path sets errorMessage and deletes the temp file.
        /// </summary>
        public bool SendConfigurationToSmartServer(SSMappingDescriptorList selectedVariableList, out string errorMessage, ProgressChangedEventHandler progressChangedCallback, RunWorkerCompletedEventHandler completeCallback)
        {
            string ip, remoteFileFullPath, username, password;
            if (IsConnected())
            {
                ip = GetIPaddressStringFromIPEP(loginInfo.IpAddress2);
                remoteFileFullPath = "/modules/User/ConnectEx/configuration.sscfg";
                username = loginInfo.User;
                password = loginInfo.Password;
            }
            else
            {
                errorMessage = "You are not connected to a SmartServer. Please connect to one and try again.";
                return false;
             }
 
            // Path.GetTempFileName creates an empty file right away, so each exit below must
            // delete it.
            string localFileName = Path.GetTempFileName();


            // Serialize to temporary file
            try
            {
                // A false return and an exception from SerializeXML both count as failure, with
                // different message codes.
                if (!selectedVariableList.SerializeXML(localFileName))
                {
                    errorMessage = "m1184 - Operation Failed";
                    Reports.MessageTodoBecauseSomeoneInTheFieldGotHere("m1185");
                    DeleteTempFile(localFileName);
                    return false;
                }
            }
            catch (Exception ex2)
            {
                errorMessage = "m1186 - Operation Failed";
                Reports.MessageTodoBecauseSomeoneInTheFieldGotHere("m1187", ex2);
                DeleteTempFile(localFileName);
                return false;
            }

            try
            {
                // Any exception here is reported as a connection failure, whatever its cause.
                FTP.EstablishDirectory(ip, remoteFileFullPath, username, password);
            }                                                                   
            catch               
            {
                errorMessage = "Could not establish connection to the SmartServer at " + ip.ToString();
                DeleteTempFile(localFileName);
                return false;
            }

            // The wrapped completion handler deletes the temp file before forwarding to
            // completeCallback, which may be null; deleting the file any earlier would remove it
            // while the upload still reads it.
            FTP.UploadFileAsync(localFileName, ip + remoteFileFullPath, username, password, progressChangedCallback, new RunWorkerCompletedEventHandler((s, ev) => { DeleteTempFile(localFileName); if (completeCallback != null) { completeCallback(s, ev); } }));

            errorMessage = "OK";
            return true;
        }
        
        /// <summary>
        /// Fetches the configuration of each descriptor lacking an iLonType or BACnetDescription
        /// and stores it in that descriptor's dataPoint, querying the server in batches of at most
        /// MAX_ITEMS.
        /// </summary>
        public void ReadDataPoints(SSMappingDescriptorList descriptorList, BackgroundWorker worker = null)
        {
            int MAX_ITEMS = 200;
            // Create the list and keep track of pointers
            SSMappingDescriptorList shortList = new SSMappingDescriptorList();

            foreach (SSMappingDescriptor ssm in descriptorList.list)
            {
                // Only descriptors missing one of these two values are fetched; complete ones are
                // skipped.
                if (String.IsNullOrEmpty(ssm.iLonType) || String.IsNullOrEmpty(ssm.BACnetDescription))
                {
                    shortList.Add(ssm);
                    }
            }

            #region Connecting

            BindSmartServer();
            #endregion

            #region Service call
            try 
            {
                int itemCount = shortList.list.Count;

                // With nothing to fetch the method returns early, and the finally block still
                // unbinds.
                if (itemCount == 0)
                {
                    return;
                }

                int min = 0;
                // max is the inclusive last index of the current batch. With 450 items, loopSize =
                // (450 + 199) / 200 = 3, and the batches cover indexes 0–199, 200–399 and 400–449.
                int max = itemCount > MAX_ITEMS ? MAX_ITEMS - 1 : itemCount - 1;

                int loopSize = (itemCount + MAX_ITEMS - 1) / MAX_ITEMS ;

                for (int loop = 0; loop < loopSize; loop++)
                {
                    int maxItems = max - min + 1;

                    // Add to the list to be sent
                    Item_Coll Coll = new Item_Coll();
                    Item[] Items = new Item[maxItems];

                    for (int i = 0; i < maxItems; i++)
                    {
                        // Sends each descriptor's own itemPtr; the loop below writes
                        // Response.Item[i] back by the same position, relying on the reply keeping
                        // request order.
                        Items[i] = shortList.list[min + i].itemPtr;
                    }

                    Coll.Item = Items;

                    messageProperties Property = new messageProperties();

                    Item_CfgColl Response = null;
                    try
                    {
                        Response = iLonSmartServer.Get(ref Property, Coll);
                        // Set the result in the proper place ...
                        for (int i = 0; i < maxItems; i++)
                        {
                            // A reply entry that is not a Dp_Cfg_Base becomes null through the as
                            // cast.
                            shortList.list[min + i].dataPoint = Response.Item[i] as Dp_Cfg_Base;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed batch is logged and the loop moves on to the next one; entries
                        // of that batch not yet assigned keep their old dataPoint.
                        Reports.MessagePanic("m0986 - Elvizo: " + ex.ToString());
                    }
                    // and the next iteration
                    min = max + 1;
                    max += MAX_ITEMS;

                    // Clamps the last batch to the final index: in the 450-item example, 599
                    // becomes 449.
                    if (max >= itemCount)
                    {
                        max = itemCount - 1;

                    }
                    if(worker != null)
                    {
                        // Reported after each batch as 100 * loop / loopSize, giving 0, 33 and 66
                        // for three batches, so 100 is never reported here.
                        worker.ReportProgress(100 * loop / loopSize);
                    }
                }
            }
            catch (Exception ex)
            {
                Reports.MessagePanic("m1105 - " + ex.ToString());
                return;
            }
            finally
            {
                UnBindSmartServer();
            }
            #endregion
        }
        
        /// <param name="variableName"></param>
        /// <returns>null or a value</returns>
        public string SSReadItemData(string variableName)
        {
            // Wraps the name in an Item and reads it through the Item overload. It returns the
            // text of the first UCPTvalue entry, null when the read failed, and throws
            // ProgrammingException when that first entry is null.
            Item itemToGet = new Item();
            itemToGet.UCPTname = variableName;
            Dp_Data returnValue = SSReadItemData(itemToGet);
            if (returnValue == null)
            {
                return null;
            }
            if (returnValue.UCPTvalue[0] != null)
            {
                return returnValue.UCPTvalue[0].Value;
            }
            else
            {
                throw new ProgrammingException("m0454 - Implement other returned data types");
            }
            
        }

        /// <summary>
        /// Reads the current data of one item, sending only its UCPTname and no other field of
        /// itemToGet. After reporting, it returns null when the reply has no items, when the item
        /// carries a fault, or when the call throws.
        /// </summary>
        public Dp_Data SSReadItemData(Item itemToGet)
         {
             
             #region Connecting

             BindSmartServer();
             #endregion

             #region Service call
             try
             {
                 // Create the list and keep track of pointers
                 Item_Coll Coll = new Item_Coll();
                 Coll.Item = new Item[1];
                 Coll.Item[0] = new Item();
                 Coll.Item[0].UCPTname = itemToGet.UCPTname;


                 // Set current strategy
                 messageProperties Property = new messageProperties();

                 // Read the relevant items, make sure they are up-to-date
                 
                 Item_DataColl Response = iLonSmartServer.Read(ref Property, Coll);

                 if (Response.Item == null)
                 {
                     Reports.MessagePanic("m0631 - No items were returned");
                     return null;
                 }
                 else if (Response.Item[0].fault != null)
                 {
                     Reports.MessagePanic("m0313");
                     return null;
                 }

                // A reply item that is not a Dp_Data also yields null through the as cast.
                return Response.Item[0] as Dp_Data;

                }
             catch (Exception ex2)
             {
                Reports.MessagePanic("m0314 - " + ex2.ToString());
             }
             finally
             {
                 UnBindSmartServer();
             }
             #endregion
            return null;
           
        }

        /// <summary>
        /// Finds the Datapoints of the given type whose name contains the substring findstring
        /// </summary>
        /// <param name="findstring"></param>
        /// <returns> the found items, or null on failure</returns>
        /// 
        public Item_Coll SSfindDatapoint(string findstring= null, SS_XSI_Type xsiType = SS_XSI_Type.LON_Dp_Cfg)
        {
           
            // Clean up, bootstrap
            if (iLON_SoapCalls._iLON != null)
            {
                // Dropping any existing binding makes BindSmartServer, which skips when one
                // exists, bind afresh with the current loginInfo.
                iLON_SoapCalls.CloseBindingToSmartServer();
            }
            #region Connecting
            BindSmartServer();
            #endregion

            #region Service call
            string typeCast = xsiType.ToString();

            // Invoke select all
            try //Issue here:  Maximum request size
            {
                E_xSelect eX = new E_xSelect();

                if(findstring == null)
                {
                    // Without findstring every item of the type is listed; with it, only items
                    // whose UCPTname contains it, e.g. LON_Dp_Cfg and "Temp" give
                    // //Item[@xsi:type="LON_Dp_Cfg"][contains(UCPTname,"Temp")].
                    eX.xSelect = "//Item[@xsi:type=\"" + typeCast +"\"]";
                }
                else
                {
                    eX.xSelect = "//Item[@xsi:type=\"" + typeCast + "\"][contains(UCPTname,\"" + findstring + "\")]";
                }

                messageProperties Property = new messageProperties();
                Item_Coll Response = iLonSmartServer.List(ref Property, eX);


                if (Response == null)
                {
                    // A null reply is turned into an exception so the catch below logs it and
                    // returns null.
                    throw new Exception("m0315 - ?");
                }
                // Any fault count on the reply discards the whole result.
                if (Response.UCPTfaultCount > 0)
                {
                    return null;
                }
                return Response; 
            }
            catch (Exception ex2)
            {
                Reports.MessageLog("m0455 - Maxreceived? " + ex2.ToString());
                return null;
            }
            finally
            {
                UnBindSmartServer();
            }
            #endregion
        }


        /// <summary>
        /// Runs the same search as SSfindDatapoint, fixed to LON_Device_Cfg and always with the
        /// name filter, but it reuses an existing binding and returns null without logging on any
        /// exception or fault.
        /// </summary>
        public Item_Coll SSfindDevice(string findstring)
        {
            #region Connecting
            BindSmartServer();
            #endregion

            #region Service call
            try // to get all the content in one sweep!
            {

                ServiceReferenceLNS.E_xSelect eX = new ServiceReferenceLNS.E_xSelect();
                
                {
                    eX.xSelect = "//Item[@xsi:type=\"LON_Device_Cfg\"][contains(UCPTname,\"" + findstring + "\")]";
                }

                ServiceReferenceLNS.messageProperties Property = new ServiceReferenceLNS.messageProperties();
                ServiceReferenceLNS.Item_Coll Response = iLonSmartServer.List(ref Property, eX);

                if (Response == null)
                {
                    throw new Exception("m1141 - ?");
                }
                if (Response.UCPTfaultCount > 0)
                {
                    return null;
                }
                return Response;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                UnBindSmartServer();
            }
            #endregion
        }

        public void SSInvokeRestart()
        {
            // The restart is sent on a BackgroundWorker only when IsConnected succeeds; the method
            // returns without waiting for it.
            if (IsConnected())
            {
                BackgroundWorker invokeRestart = new BackgroundWorker();

                invokeRestart.DoWork += new DoWorkEventHandler(invokeRestart_DoWork);

                invokeRestart.RunWorkerAsync();
                
            }
        }

        private void invokeRestart_DoWork(object sender, DoWorkEventArgs e)
        {
                     // This one initiates the restart command of the SmartServer
                    Item_Coll data = new Item_Coll();

                    // The xSelect picks the Network_Cfg item by its UCPTfptKey and asks for the
                    // Reload command; InvokeCmd sends this collection as the command.
                    data.xSelect = "//Item[@xsi:type=\"Network_Cfg\"][UCPTfptKey=\"#9FFC8F4700060400[5].UFPTBACnetS20\"][UCPTcommand=\"Reload\"]"; // Might be the platform name, or not...
                    #region Connecting
                    
                    BindSmartServer();
                 

                    #endregion

                    #region Service call
                    // Skips the call when binding failed and left no proxy.
                    if (iLonSmartServer != null)
                    {
                        try
                        {
                            ServiceReferenceLNS.messageProperties msgProps = new ServiceReferenceLNS.messageProperties();

                            // A TimeoutException from this call is ignored, while other errors are
                            // logged; in every case the binding is closed in finally.
                            iLonSmartServer.InvokeCmd(ref msgProps, ref data);

                        }
                        catch (TimeoutException)
                        {
                        }
                        catch (Exception ex)
                        {
                  
                            Reports.MessageTodoBecauseSomeoneInTheFieldGotHere("m1188 - " + ex.ToString());
                          
                        }
                        finally
                        {
                            UnBindSmartServer();
                        }
                    }
                    #endregion
        }
    }

    /// <summary>
    /// Global store of connected smartservers, there might not be a connection to them, but then a deploy will be needed to be made or something like that.
    /// </summary>
    public static class SSglobal
    {
        /// <summary>
        /// Application-wide list of SmartServer instances; an entry can be present without a live
        /// connection.
        /// </summary>
        public static List<SmartServer> sServerList = new List<SmartServer>();
    }
}
