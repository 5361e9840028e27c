/*
 * Tools for moving LonWorks points from an LNS server (through its LNS proxy web service) to a
 * SmartServer; both speak the same SOAP API. The SOAP helpers bind the one shared client to an
 * address, make one List, Get or Set call and close the binding again, one call at a time. Jobs
 * queued on the thread pool (DoScan, DoTransfer) report through a message queue that the LNS
 * tools window empties on a timer, and stop when cancelTransfer is set.
 *
 * The transfer list is a CSV file with a header line, one data point per line:
 *   Point,Device,Program ID,Type,Direction
 *   Net/LON/Dev1/Fb1/nvoSpaceTemp,Net/LON/Dev1,9000010102810401,SNVT_temp_p,DIR_OUT
 * Point is the full path network/channel/device/functional block/data point and is required; the
 * other columns may be empty. DoScan writes this file; DoTransfer reads it, after the user has
 * removed the points that are not to be transferred.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LINQtoCSV;
using Reporters;
using SmartServer_Library.ServiceReferenceLNS;

namespace SmartServer_Library
{
    public static class LNStools
    {
        public static Queue<string> listOfMessagesForUser = new Queue<string>();
        public static volatile bool cancelTransfer;
        public static volatile bool transferCanceled;

        private static readonly object soapLock = new object();

        public class DoScanParam
        {
            public enum Actions
            {
                Run,
                DryRun,
                CheckFiles,
                VerifyPoints,
                CreateConfig
            }

            public string fromIP;
            public string toIP;
            public string folderPath;
            public string targetFilename;
            public bool overWrite;
            public bool checkPointExists;
            public Actions actionType;
        }

        public enum LonItemType
        {
            Network,
            Channel,
            Device,
            FunctionalBlock,
            DataPoint
        }

        /// <summary>
        /// One line of the transfer list.
        /// </summary>
        public class TransferListLine
        {
            [CsvColumn(FieldIndex = 1, Name = "Point", CanBeNull = false)]
            public string Point { get; set; }
            [CsvColumn(FieldIndex = 2, Name = "Device", CanBeNull = true)]
            public string Device { get; set; }
            [CsvColumn(FieldIndex = 3, Name = "Program ID", CanBeNull = true)]
            public string ProgramId { get; set; }
            [CsvColumn(FieldIndex = 4, Name = "Type", CanBeNull = true)]
            public string Type { get; set; }
            [CsvColumn(FieldIndex = 5, Name = "Direction", CanBeNull = true)]
            public string Direction { get; set; }
        }

        // The xsi:type of each level of a point's path, from the network down.
        private static readonly string[] levelTypes = { "LON_Network_Cfg", "LON_Channel_Cfg", "LON_Device_Cfg", "LON_Fb_Cfg", "LON_Dp_Cfg" };

        #region Messages

        /// <summary>
        /// Queues a message for the LNS tools window and writes it to the user log file.
        /// </summary>
        public static void UsrMsg(string msg)
        {
            lock (listOfMessagesForUser)
            {
                listOfMessagesForUser.Enqueue(msg);
            }
            Reports.LogUserMessageToFile(msg);
        }

        #endregion

        #region SOAP helpers

        // Runs one SOAP call against ipAddress; any failure is reported and gives default(T).
        private static T SoapCall<T>(string ipAddress, string what, Func<LnsProxyServiceClient, T> call)
        {
            lock (soapLock)
            {
                LnsProxyServiceClient client = null;
                try
                {
                    iLON_SoapCalls.BindClientToSmartServer(ipAddress);
                    client = iLON_SoapCalls._iLON;
                    return call(client);
                }
                catch (Exception ex)
                {
                    UsrMsg(what + " on " + ipAddress + " failed: " + ex.Message);
                    Reports.LogErrorMessageToFile("m3410 - " + what + " on " + ipAddress + " failed: " + ex);
                    return default(T);
                }
                finally
                {
                    try
                    {
                        iLON_SoapCalls.CloseBindingToSmartServer();
                    }
                    catch
                    {
                        if (client != null) client.Abort();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the configuration of the item named itemName with the xsi:type typeName. A name the
        /// server does not know comes back as an item with a fault; null means the call failed.
        /// </summary>
        public static Item_CfgColl GetConfig(string ipAddress, string typeName, string itemName)
        {
            return GetConfig(ipAddress, typeName, new List<string> { itemName });
        }

        private static Item_CfgColl GetConfig(string ipAddress, string typeName, List<string> itemNames)
        {
            Item_Coll reqParam = new Item_Coll();
            reqParam.xSelect = "//Item[@xsi:type=\"" + typeName + "\"]";
            reqParam.Item = new Item[itemNames.Count];
            for (int i = 0; i < itemNames.Count; i++)
            {
                reqParam.Item[i] = new Item();
                reqParam.Item[i].UCPTname = itemNames[i];
            }

            return SoapCall(ipAddress, "Get " + typeName, client =>
            {
                messageProperties msgProps = new messageProperties();
                return client.Get(ref msgProps, reqParam);
            });
        }

        public static Item_CfgColl GetNetworkConfig(string ipAddress, string name)
        {
            return GetConfig(ipAddress, "LON_Network_Cfg", name);
        }

        public static Item_CfgColl GetChannelConfig(string ipAddress, string name)
        {
            return GetConfig(ipAddress, "LON_Channel_Cfg", name);
        }

        public static Item_CfgColl GetDeviceConfig(string ipAddress, string name)
        {
            return GetConfig(ipAddress, "LON_Device_Cfg", name);
        }

        public static Item_CfgColl GetFunctionalblockConfig(string ipAddress, string name)
        {
            return GetConfig(ipAddress, "LON_Fb_Cfg", name);
        }

        public static Item_CfgColl GetNetworkVariableConfig(string ipAddress, string name)
        {
            return GetConfig(ipAddress, "LON_Dp_Cfg", name);
        }

        /// <summary>
        /// Creates or replaces the items of config on the server; false when the call failed.
        /// </summary>
        public static bool SetConfig(string ipAddress, Item_CfgColl config)
        {
            messageProperties response = SoapCall(ipAddress, "Set", client =>
            {
                messageProperties msgProps = new messageProperties();
                return client.Set(ref msgProps, config);
            });
            return response != null;
        }

        /// <summary>
        /// Lists the items of one type, optionally only those whose name starts with
        /// nameStartsWith and contains nameContains. Never null: a failed call gives no items.
        /// </summary>
        public static LonItemCollection ListItems(LonItemType itemType, string ipAddress, string nameStartsWith, string nameContains)
        {
            E_xSelect select = new E_xSelect();
            select.xSelect = "//Item[@xsi:type=\"" + levelTypes[(int)itemType] + "\"]";
            if (!string.IsNullOrEmpty(nameStartsWith))
                select.xSelect += "[starts-with(UCPTname,\"" + nameStartsWith + "\")]";
            if (!string.IsNullOrEmpty(nameContains))
                select.xSelect += "[contains(UCPTname,\"" + nameContains + "\")]";

            Item_Coll response = SoapCall(ipAddress, "List " + itemType, client =>
            {
                messageProperties msgProps = new messageProperties();
                return client.List(ref msgProps, select);
            });
            return new LonItemCollection(response);
        }

        // True when a Get answer holds the item without a fault.
        private static bool Found(Item_CfgColl answer)
        {
            return answer != null && answer.Item != null && answer.Item.Length > 0 && answer.Item[0] != null && answer.Item[0].fault == null;
        }

        private static string ProgramIdToString(byte[] programId)
        {
            if (programId == null) return "";
            StringBuilder sb = new StringBuilder();
            foreach (byte b in programId)
            {
                sb.AppendFormat("{0:x2}", b);
            }
            return sb.ToString();
        }

        // The type name after the program ID and index in a format description, e.g.
        // "#0000000000000000[0].SNVT_temp_p" gives "SNVT_temp_p".
        private static string TypeFromFormatDescription(string formatDescription)
        {
            if (string.IsNullOrEmpty(formatDescription)) return "";
            return formatDescription.Substring(formatDescription.IndexOf('.') + 1);
        }

        #endregion

        #region Transfer of one point

        /// <summary>
        /// Starts a fresh session with the server at ipAddress: drops a binding left open by an
        /// earlier call and lists the server's networks to check that it answers; false when it
        /// does not.
        /// </summary>
        public static bool CleanStartLNS(string ipAddress)
        {
            lock (soapLock)
            {
                LnsProxyServiceClient leftOver = iLON_SoapCalls._iLON;
                iLON_SoapCalls._iLON = null;
                if (leftOver != null) leftOver.Abort();
            }

            E_xSelect select = new E_xSelect();
            select.xSelect = "//Item[@xsi:type=\"" + levelTypes[(int)LonItemType.Network] + "\"]";
            Item_Coll networks = SoapCall(ipAddress, "List networks", client =>
            {
                messageProperties msgProps = new messageProperties();
                return client.List(ref msgProps, select);
            });
            if (networks == null)
            {
                UsrMsg("No answer from " + ipAddress);
                return false;
            }
            LonItemCollection found = new LonItemCollection(networks);
            UsrMsg(ipAddress + " networks: " + (found.Item.Length == 0 ? "none" : string.Join(", ", found.Item.Select(n => n.UCPTname))));
            return true;
        }

        /// <summary>
        /// Transfers one data point (path network/channel/device/functional block/point) from the
        /// LNS server at fromIP to the SmartServer at toIP. Run creates the network, channel, device
        /// and functional block on the target where they are missing, then the point, replacing an
        /// existing one only with param.overWrite. DryRun reports what Run would do, and
        /// VerifyPoints reports whether the point exists on both sides.
        /// </summary>
        public static bool TransferPoint(string fromIP, string toIP, string pointPath, DoScanParam param, DoScanParam.Actions action)
        {
            string[] parts = (pointPath ?? "").Split('/');
            if (parts.Length != levelTypes.Length || parts.Any(string.IsNullOrEmpty))
            {
                UsrMsg("Not a data point path (network/channel/device/block/point): " + pointPath);
                return false;
            }
            if (action != DoScanParam.Actions.Run && action != DoScanParam.Actions.DryRun && action != DoScanParam.Actions.VerifyPoints)
            {
                UsrMsg(action + " does not apply to a single point");
                return false;
            }

            if (action == DoScanParam.Actions.VerifyPoints)
            {
                bool onSource = Found(GetNetworkVariableConfig(fromIP, pointPath));
                bool onTarget = Found(GetNetworkVariableConfig(toIP, pointPath));
                UsrMsg(pointPath + ": " + (onSource ? "on source" : "MISSING on source") + ", " + (onTarget ? "on target" : "MISSING on target"));
                return onSource && onTarget;
            }

            for (int level = 0; level < levelTypes.Length; level++)
            {
                string name = string.Join("/", parts, 0, level + 1);
                bool isPoint = level == levelTypes.Length - 1;

                Item_CfgColl source = GetConfig(fromIP, levelTypes[level], name);
                if (!Found(source))
                {
                    UsrMsg(name + " not found on " + fromIP);
                    return false;
                }

                bool onTarget = Found(GetConfig(toIP, levelTypes[level], name));
                if (onTarget && !(isPoint && param != null && param.overWrite))
                {
                    if (isPoint) UsrMsg(name + " exists on " + toIP + ", kept");
                    continue;
                }

                string verb = onTarget ? "replace" : "create";
                if (action == DoScanParam.Actions.DryRun)
                {
                    UsrMsg("Would " + verb + " " + name + " on " + toIP);
                    continue;
                }

                Item_CfgColl copy = new Item_CfgColl();
                copy.Item = new Item_Cfg[] { source.Item[0] };
                if (!SetConfig(toIP, copy))
                {
                    UsrMsg("Could not " + verb + " " + name + " on " + toIP);
                    return false;
                }
                UsrMsg((onTarget ? "Replaced " : "Created ") + name + " on " + toIP);
            }
            return true;
        }

        #endregion

        #region Jobs for the thread pool

        // Clears the cancel flags at the start of a job, so a cancel left from an earlier job does
        // not stop this one.
        private static void StartJob()
        {
            cancelTransfer = false;
            transferCanceled = false;
        }

        // True when the user asked to cancel; marks the job as canceled.
        private static bool Canceled()
        {
            if (!cancelTransfer) return false;
            cancelTransfer = false;
            transferCanceled = true;
            UsrMsg("Canceled");
            return true;
        }

        private static string CsvField(string value)
        {
            value = value ?? "";
            if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0) return value;
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Scans the LNS server at param.fromIP: every device with its program ID and every data
        /// point under it, with its type and direction, written as a transfer list to
        /// param.targetFilename.
        /// </summary>
        public static void DoScan(object state)
        {
            DoScanParam param = state as DoScanParam;
            if (param == null) return;
            StartJob();

            try
            {
                UsrMsg("Scanning " + param.fromIP);
                List<string> devices = ListItems(LonItemType.Device, param.fromIP, null, null).Item
                    .Select(i => i.UCPTname).OrderBy(n => n, StringComparer.Ordinal).ToList();

                List<TransferListLine> lines = new List<TransferListLine>();
                foreach (string device in devices)
                {
                    if (Canceled()) return;

                    Item_CfgColl deviceConfig = GetDeviceConfig(param.fromIP, device);
                    LON_Device_Cfg deviceCfg = Found(deviceConfig) ? deviceConfig.Item[0] as LON_Device_Cfg : null;
                    string programId = deviceCfg != null ? ProgramIdToString(deviceCfg.UCPTprogramId) : "";

                    List<string> points = ListItems(LonItemType.DataPoint, param.fromIP, device + "/", null).Item
                        .Select(i => i.UCPTname).OrderBy(n => n, StringComparer.Ordinal).ToList();
                    UsrMsg(device + " " + programId + ": " + points.Count + " points");
                    if (points.Count == 0) continue;

                    Item_CfgColl pointConfigs = GetConfig(param.fromIP, "LON_Dp_Cfg", points);
                    for (int i = 0; i < points.Count; i++)
                    {
                        LON_Dp_Cfg dp = null;
                        if (pointConfigs != null && pointConfigs.Item != null && i < pointConfigs.Item.Length)
                            dp = pointConfigs.Item[i] as LON_Dp_Cfg;

                        lines.Add(new TransferListLine
                        {
                            Point = points[i],
                            Device = device,
                            ProgramId = programId,
                            Type = dp != null ? TypeFromFormatDescription(dp.UCPTformatDescription) : "",
                            Direction = dp != null && dp.UCPTdirection != null ? dp.UCPTdirection.Value : ""
                        });
                    }
                }

                using (StreamWriter sw = new StreamWriter(param.targetFilename, false, new UTF8Encoding(false)))
                {
                    sw.WriteLine("Point,Device,Program ID,Type,Direction");
                    foreach (TransferListLine line in lines)
                    {
                        sw.WriteLine(string.Join(",", new[] { line.Point, line.Device, line.ProgramId, line.Type, line.Direction }.Select(CsvField)));
                    }
                }
                UsrMsg("Scan complete: " + devices.Count + " devices, " + lines.Count + " points written to " + param.targetFilename);
            }
            catch (Exception ex)
            {
                UsrMsg("Scan failed: " + ex.Message);
                Reports.LogErrorMessageToFile("m3411 - DoScan failed: " + ex);
            }
        }

        /// <summary>
        /// Works through the transfer list param.targetFilename with param.actionType: CheckFiles
        /// checks the file only; Run, DryRun and VerifyPoints call TransferPoint for each point;
        /// CreateConfig writes the BACnet point map for the listed points to a .sscfg file next
        /// to the list, checking first that each point exists on the SmartServer when
        /// param.checkPointExists is set.
        /// </summary>
        public static void DoTransfer(object state)
        {
            DoScanParam param = state as DoScanParam;
            if (param == null) return;
            StartJob();

            try
            {
                List<TransferListLine> lines = ReadTransferList(param.targetFilename);
                if (lines == null) return;

                switch (param.actionType)
                {
                    case DoScanParam.Actions.CheckFiles:
                        CheckTransferList(lines);
                        break;

                    case DoScanParam.Actions.CreateConfig:
                        CreateConfig(lines, param);
                        break;

                    default:
                        UsrMsg(param.actionType + ": " + lines.Count + " points from " + param.fromIP + " to " + param.toIP);
                        if (!CleanStartLNS(param.fromIP) || !CleanStartLNS(param.toIP)) return;

                        int good = 0, bad = 0;
                        foreach (TransferListLine line in lines)
                        {
                            if (Canceled()) break;
                            if (TransferPoint(param.fromIP, param.toIP, line.Point, param, param.actionType)) good++;
                            else bad++;
                        }
                        UsrMsg(param.actionType + " done: " + good + " points OK, " + bad + " failed");
                        break;
                }
            }
            catch (Exception ex)
            {
                UsrMsg(param.actionType + " failed: " + ex.Message);
                Reports.LogErrorMessageToFile("m3412 - DoTransfer failed: " + ex);
            }
        }

        private static List<TransferListLine> ReadTransferList(string path)
        {
            if (!File.Exists(path))
            {
                UsrMsg("Transfer list not found: " + path);
                return null;
            }
            try
            {
                CsvFileDescription description = new CsvFileDescription
                {
                    SeparatorChar = ',',
                    FirstLineHasColumnNames = true,
                    EnforceCsvColumnAttribute = true
                };
                List<TransferListLine> lines = new CsvContext().Read<TransferListLine>(path, description).ToList();
                UsrMsg(lines.Count + " points in " + path);
                return lines;
            }
            catch (LINQtoCSVException ex)
            {
                UsrMsg("Transfer list is not valid: " + ex.Message);
                return null;
            }
        }

        // Reports every line whose point path, device, program ID or type is not usable.
        private static void CheckTransferList(List<TransferListLine> lines)
        {
            int problems = 0;
            HashSet<string> seen = new HashSet<string>();
            for (int i = 0; i < lines.Count; i++)
            {
                TransferListLine line = lines[i];
                string where = "Line " + (i + 2) + " (" + line.Point + "): ";
                List<string> faults = new List<string>();

                string[] parts = line.Point.Split('/');
                if (parts.Length != levelTypes.Length || parts.Any(string.IsNullOrEmpty))
                    faults.Add("not a network/channel/device/block/point path");
                if (!seen.Add(line.Point))
                    faults.Add("listed twice");
                if (!string.IsNullOrEmpty(line.Device) && !line.Point.StartsWith(line.Device + "/"))
                    faults.Add("not under device " + line.Device);
                if (!string.IsNullOrEmpty(line.ProgramId) &&
                    (line.ProgramId.Length != 16 || !line.ProgramId.All(Uri.IsHexDigit)))
                    faults.Add("program ID is not 16 hex digits");
                if (!string.IsNullOrEmpty(line.Type) && iLonTypes.StringToType(line.Type) == iLonTypes.LonType.UNKNOWN)
                    faults.Add("unknown type " + line.Type);

                if (faults.Count > 0)
                {
                    problems++;
                    UsrMsg(where + string.Join("; ", faults));
                }
            }
            UsrMsg(problems == 0 ? "File OK: " + lines.Count + " points" : "File has " + problems + " lines with problems");
        }

        // The BACnet point map of the listed points, one server object per point with the default
        // object type and units of its LonWorks type.
        private static void CreateConfig(List<TransferListLine> lines, DoScanParam param)
        {
            SSMappingDescriptorList config = new SSMappingDescriptorList();
            int skipped = 0;

            foreach (TransferListLine line in lines)
            {
                if (Canceled()) return;

                string type = line.Type;
                string direction = line.Direction;
                if (param.checkPointExists || string.IsNullOrEmpty(type))
                {
                    Item_CfgColl answer = GetNetworkVariableConfig(param.toIP, line.Point);
                    if (!Found(answer))
                    {
                        UsrMsg(line.Point + " not found on " + param.toIP + ", left out");
                        skipped++;
                        continue;
                    }
                    LON_Dp_Cfg dp = answer.Item[0] as LON_Dp_Cfg;
                    if (dp != null && string.IsNullOrEmpty(type)) type = TypeFromFormatDescription(dp.UCPTformatDescription);
                    if (dp != null && string.IsNullOrEmpty(direction) && dp.UCPTdirection != null) direction = dp.UCPTdirection.Value;
                }
                if (string.IsNullOrEmpty(type))
                {
                    UsrMsg(line.Point + " has no type, left out");
                    skipped++;
                    continue;
                }

                LonToBACnetTypeMapping.iLonDirection lonDirection =
                    direction == "DIR_IN" ? LonToBACnetTypeMapping.iLonDirection.Input :
                    direction == "DIR_OUT" ? LonToBACnetTypeMapping.iLonDirection.Output :
                    LonToBACnetTypeMapping.iLonDirection.InputOrOutput;

                string bacnetObject, field, units;
                LonToBACnetMapper.GetDefault(type, "", lonDirection, out bacnetObject, out field, out units);

                string[] parts = line.Point.Split('/');
                string deviceName = parts.Length > 2 ? parts[2] : line.Point;
                string pointName = parts[parts.Length - 1];

                SSMappingDescriptor mapping = new SSMappingDescriptor();
                mapping.iLonName = line.Point;
                mapping.iLonType = type;
                mapping.iLonField = field;
                mapping.BACnetObjectType = bacnetObject;
                mapping.BACnetUnits = units;
                mapping.BACnetInstance = -1;
                mapping.BACnetDescription = deviceName + ": " + pointName;
                mapping.ObjectName = deviceName + " " + pointName;
                mapping.Selected = true;
                config.Add(mapping);
            }

            config.GenerateInstanceNumbers();

            string folder = string.IsNullOrEmpty(param.folderPath) ? Path.GetDirectoryName(param.targetFilename) : param.folderPath;
            string configPath = Path.Combine(folder, Path.GetFileNameWithoutExtension(param.targetFilename) + ".sscfg");
            if (File.Exists(configPath) && !param.overWrite)
            {
                UsrMsg(configPath + " exists; tick Overwrite to replace it");
                return;
            }
            if (config.SerializeXML(configPath))
                UsrMsg("Configuration with " + config.list.Count + " points written to " + configPath + (skipped > 0 ? " (" + skipped + " left out)" : ""));
            else
                UsrMsg("Could not write " + configPath);
        }

        #endregion
    }
}
