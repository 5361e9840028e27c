/*
 * Models a LON network hierarchy of network, system, subsystem, device, functional block and
 * variable objects, loads it from an XML file into a WinForms TreeView, and uses it to create
 * items on a target SmartServer or to build BACnet mappings. Each TreeNode's Tag holds an
 * LnsObject, and each object keeps its node in Node, so paths and parents are found by walking the
 * tree upward. Tree.XmlToTreeView builds the nodes with AddNode, then fills every Path with
 * GeneratePaths. After that, CreateItemsOnTarget walks checked nodes top-down, and each object
 * creates its parent, checks existence through LNStools.GetConfig, and otherwise sends a LON_*_Cfg
 * item through SOAP.CreateItemOnTarget. GenerateBACnetConfiguration instead turns checked
 * variables into SSMappingDescriptor rows by looking them up in a CSV-loaded LnsPluginTemplate,
 * and both walks share static progress counters that Initialize resets before ReportProgress is
 * used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using SmartServer_Library;
using SmartServer_Library.ServiceReferenceLNS;
using LINQtoCSV;
using Reporters;
using BACnetLibrary;

using BaseLibrary;

namespace SmartServer_Library
{
    /// <summary>
    /// Static container for the LNS object model, the tree builder and walker, the CSV template,
    /// the device filter and the SOAP and XML helpers; it holds no state except the progress
    /// counters inside Tree.
    /// </summary>
    public static class LnsPluginCompanion
    {

        #region Objects

        /*
         * This class is the 'behind the scenes companion' of the SmartServer library
         * 
         * The purpose of the LnsPluginCompanion is primarily to abstract LnsObject
         * details up and out of the SmartServer configuration and state management 
         * to allow for future development on objects outside of smartserver.
         * 
         * The LnsObject is much like the component objects below. It's primary
         * purpose is only for storing information on the object and how to
         * generate or create that object.
         * 
         */

        public class LnsObject
        {
            /// <summary>
            /// Display text for the node and the last segment of every derived path; the derived
            /// classes set it from the XML element's first child.
            /// </summary>
            public string Name;
            /// <summary>
            /// Cached full item path on the target, such as "Net/Ch1/Dev1/Fb/nviTemp". An empty
            /// value means it has not been generated yet; GetPath overrides fill it lazily, and
            /// every Create* method sends it as UCPTname, so it must be generated before anything
            /// is created.
            /// </summary>
            public string Path;
            /// <summary>
            /// Back-reference to the tree node whose Tag is this object, set by Tree.AddNode.
            /// GetParent, SelectParentTreeNodes and the path generators all depend on it, so an
            /// object built outside the tree, such as the channel made inside CreateDevice, has no
            /// parent.
            /// </summary>
            public TreeNode Node;
            public LnsObject(string name)
            {
                Name = name;
            }

            /// <summary>
            /// Parameterless constructor used by the LnsDevice() constructor, which leaves Name and
            /// Path unset.
            /// </summary>
            public LnsObject()
            {
            }

            //returns name of item
            public override string ToString()
            {
                return this.Name;
            }

            //returns full path of item
            public virtual string GetPath()
            {
                // The base type has no path rule of its own; LnsNetwork, LnsSystem, LnsSubSystem,
                // LnsDevice, LnsFunctionalBlock and LnsVariable override it, while LnsChannel does
                // not.
                throw new ExceptionNeedsAnOverrideMethod("m0939", this);
            }

            //creates the object on the target
            public virtual bool CreateOnTarget(String targetIP)
            {
                // Each concrete type overrides this; System and SubSystem override it to do
                // nothing and return true.
                throw new ExceptionNeedsAnOverrideMethod("m0940", this);
            }

            /// <summary>
            /// Returns the LnsObject stored in the parent tree node's Tag. The root node's Tag is a
            /// string (the XML document element name), so top-level objects and detached objects
            /// get null.
            /// </summary>
            public LnsObject GetParent()
            {
                if (Node != null && Node.Parent != null && Node.Parent.Tag != null && Node.Parent.Tag is LnsObject)
                {
                    return (LnsObject)Node.Parent.Tag;
                }
                else return null;
            }

            /// <summary>
            /// Recursively checks every ancestor node that carries an LnsObject, stopping at the
            /// root string tag. CheckSelectedPoints uses it so that a selected variable's block,
            /// device and higher nodes are also checked and therefore visited by
            /// CreateItemOnTarget.
            /// </summary>
            public void SelectParentTreeNodes()
            {
                LnsObject parent = GetParent();
                if (parent != null)
                {
                    parent.Node.Checked = true;
                    parent.SelectParentTreeNodes();
                }
            }

            //creates the parent on the target if it does not exist
            public bool CreateParentOnTarget(string targetIP)
            {
                // With no LnsObject parent there is nothing to create, so the result is true.
                // Otherwise the parent's CreateOnTarget runs, which in turn creates its own parent
                // first. The chain stops at a System or SubSystem ancestor because their
                // CreateOnTarget returns true without going higher, so a network above them is
                // created only when its own node is checked.
                LnsObject parent = GetParent();

                if (parent != null && !parent.CreateOnTarget(targetIP))
                    return false;
                else
                    return true;
            }

            //returns whether or not an object exists on a target
            public bool FoundOnTarget(String targetIP)
            {
                // Maps the runtime type to the config type name that LNStools.GetConfig expects.
                // System, SubSystem and Channel-less types fall through to false, but System and
                // SubSystem never call this.
                String targetType;

                if (this is LnsNetwork)
                {
                    targetType = "LON_Network_Cfg";
                }
                else if (this is LnsChannel)
                {
                    targetType = "LON_Channel_Cfg";
                }
                else if (this is LnsDevice)
                {
                    targetType = "LON_Device_Cfg";
                }
                else if (this is LnsFunctionalBlock)
                {
                    targetType = "LON_Fb_Cfg";
                }
                else if (this is LnsVariable)
                {
                    targetType = "LON_Dp_Cfg";
                }
                else return false;


                //since this is a found object routine, if it didn't find it on the target, we can return false
                Item_CfgColl returnedItem = LNStools.GetConfig(targetIP, targetType, Path);
                // The item counts as present only when the query returns a collection holding
                // exactly one item that carries no fault; any other answer is treated as "not
                // found" so the caller goes on to create it.
                if (returnedItem == null || returnedItem.Item == null || returnedItem.Item[0].fault != null || returnedItem.Item.Length != 1) return false;

                //hidden items still exist on the target, but we want to create them so check for hidden
                LonItemCollection hiddenItems = LNStools.ListItems(LNStools.LonItemType.Device, targetIP, null, null);

                foreach (Item hiddenItem in hiddenItems.Item)
                {
                    if (hiddenItem.UCPTname.Equals(Path) && hiddenItem.UCPThidden != 0) return false;
                }
                return true;
            }
        }

        /// <summary>
        /// The root of every derived path; its own path is just its name.
        /// </summary>
        public class LnsNetwork : LnsObject
        {
            // apparently, these values are hard coded.
            public enum ManagementMode
            {
                LCA_ONNET,
                LCA_OFFNET,
            }

            // apparently, these values are hard coded.
            public enum SyncMode
            {
                SYNC_STANDALONE,
                SYNC_LNS,
                SYNC_NUL,
            }

            /// <summary>
            /// Network nodes come from the "Network" XML element; the name is its first child
            /// element's text.
            /// </summary>
            public LnsNetwork(String name)
            {
                Name = name;

            }

            public override string ToString()
            {
                return "Network: " + Name;
            }

            /// <summary>
            /// Returns the cached Path, or generates it on first use. For a network named "Net" the
            /// path is "Net", and every device below it uses this value as its prefix.
            /// </summary>
            public override string GetPath()
            {
                if (String.IsNullOrEmpty(Path))
                    return GeneratePath();
                else
                    return Path;
            }

            /// <summary>
            /// Stores the name as Path so later GetPath calls return the cached value.
            /// </summary>
            private string GeneratePath()
            {
                Path = Name;
                return Name;
            }

            /// <summary>
            /// The network sits under the root string tag, so CreateParentOnTarget finds no parent
            /// and returns true. The object is created only when the existence check fails, so
            /// running it twice against the same target sends one create request.
            /// </summary>
            public override bool CreateOnTarget(String targetIP)
            {
                if (!CreateParentOnTarget(targetIP))
                    return false;

                if (FoundOnTarget(targetIP))
                    return true;

                else return CreateNetwork(targetIP);
            }

            /// <summary>
            /// Builds the network config item from Path, so GetPath must have run already. The sync
            /// and management modes are fixed to the enum member names shown. Any exception is
            /// logged with MessageLog and turned into false.
            /// </summary>
            public bool CreateNetwork(String targetIP)
            {
                try
                {
                    LON_Network_Cfg xmlNetwork = new LON_Network_Cfg();

                    xmlNetwork.UCPTname = Path;

                    xmlNetwork.UCPTlnsSync = new E_LonString();
                    // The enum member's name, not its number, is the value sent, so renaming a
                    // member changes what the target receives.
                    xmlNetwork.UCPTlnsSync.Value = SyncMode.SYNC_STANDALONE.ToString();

                    xmlNetwork.UCPTmgmtMode = new E_LonString();
                    xmlNetwork.UCPTmgmtMode.Value = ManagementMode.LCA_ONNET.ToString();

                    return SOAP.CreateItemOnTarget(xmlNetwork, targetIP);
                }
                catch (Exception e)
                {
                    Reports.MessageLog(String.Format("m0941 - Failed to create network ({0}) on target ({1}). Error Message: ({2})", Path, targetIP, e.Message), true);
                    return false;
                }

            }
        }

        /// <summary>
        /// Channels are never built by Tree.AddNode; LnsDevice.CreateDevice makes one on the fly
        /// from the device path and sets Path directly, which is why no GetPath override exists.
        /// </summary>
        public class LnsChannel : LnsObject
        {
            /// <summary>
            /// Only the member names matter to the shown code, because CreateChannel sends
            /// tranceiverId.ToString(); renaming a member changes the transceiver string sent to
            /// the target.
            /// </summary>
            public enum TranceiverId
            {
                IP_10L = 0,
                IP_10W = 1,
                TP_FT_10 = 2,
                TP_XF_78 = 3,
                TP_XF_1250 = 4,
                PL_20C = 5,
                PL_20N = 6,
                PL_20C_LOW = 7,
                PL_20A = 8,
                PL_20A_LOW = 9,
                TP_RS485_39 = 10,
                TP_RS485_78 = 11,
                TP_RS485_625 = 12,
                TP_RS485_1250 = 13,
                RF_10 = 14,
                CUSTOM = 15,
            }

            public LnsChannel(String name)
            {
                Name = name;

            }
            public override string ToString()
            {
                return "Channel: " + Name;
            }

            /// <summary>
            /// Same order as the other types: parent first, then the existence check, and finally
            /// creation with the default transceiver.
            /// </summary>
            public override bool CreateOnTarget(String targetIP)
            {
                if (!CreateParentOnTarget(targetIP))
                    return false;

                if (FoundOnTarget(targetIP))
                    return true;

                else return CreateChannel(targetIP);
            }

            /// <summary>
            /// Creates a LON channel named by Path using the given transceiver, or TP_FT_10 when
            /// none is passed. It returns the SOAP result, or false after logging any exception.
            /// </summary>
            public bool CreateChannel(string targetIP, TranceiverId tranceiverId = TranceiverId.TP_FT_10)
            {
                try
                {
                    LON_Channel_Cfg xmlChannel = new LON_Channel_Cfg();

                    xmlChannel.UCPTname = Path;

                    xmlChannel.UCPTchannelType = new E_LonString();
                    // The channel type string is fixed; only the transceiver varies.
                    xmlChannel.UCPTchannelType.Value = "CT_LON";

                    xmlChannel.UCPTtransceiverId = new E_LonString();
                    xmlChannel.UCPTtransceiverId.Value = tranceiverId.ToString();

                    return SOAP.CreateItemOnTarget(xmlChannel, targetIP);
                }
                catch (Exception e)
                {
                    Reports.LogDiagnosticMessageToFile(String.Format("m0942 - Failed to create channel ({0}) on target ({1}). Error Message: ({2})", Path, targetIP, e.Message));
                    return false;
                }
            }
        }

        /// <summary>
        /// A grouping level with no item of its own on the target, so it adds no segment to the
        /// path.
        /// </summary>
        public class LnsSystem : LnsObject
        {

            public LnsSystem(String name)
            {
                Name = name;

            }
            public override string ToString()
            {
                return "System: " + Name;
            }

            /// <summary>
            /// Returns the parent's path unchanged and does not cache it in Path, so the System
            /// node's own Path and tooltip stay empty. For example, a Network "Net" above it gives
            /// "Net", and a device below uses "Net" as its prefix.
            /// </summary>
            public override string GetPath()
            {
                // A System directly under the root has a string Tag there, so the "as" cast yields
                // null and the path is empty.
                LnsObject parent = Node.Parent.Tag as LnsObject;

                if (parent != null)
                    return parent.GetPath();
                else
                    return String.Empty;
            }

            /// <summary>
            /// Always succeeds and does not call CreateParentOnTarget, which is where the upward
            /// creation chain from a device stops.
            /// </summary>
            public override bool CreateOnTarget(String targetIP)
            {
                // this method doesn't do anything
                return true;
            }
        }

        /// <summary>
        /// Same role as LnsSystem, one level lower; it also adds no path segment and creates
        /// nothing.
        /// </summary>
        public class LnsSubSystem : LnsObject
        {

            public LnsSubSystem(String name)
            {
                Name = name;

            }
            public override string ToString()
            {
                return "SubSystem: " + Name;
            }

            /// <summary>
            /// Passes the parent's path through, for example the System's value, which in turn is
            /// the network's name.
            /// </summary>
            public override string GetPath()
            {
                LnsObject parent = Node.Parent.Tag as LnsObject;

                if (parent != null)
                    return parent.GetPath();
                else
                    return String.Empty;
            }

            /// <summary>
            /// Returns true so that children below a subsystem can continue with their own
            /// creation.
            /// </summary>
            public override bool CreateOnTarget(String targetIP)
            {
                // this method doesn't do anything
                return true;
            }
        }

        /// <summary>
        /// A physical device placed on a named channel; its path inserts the channel name between
        /// the parent path and its own name.
        /// </summary>
        public class LnsDevice : LnsObject
        {
            // These items are hard coded!
            public enum ApplicationStatus
            {
                AP_NULL,
                APP_RUNNING,
                APP_STOPPED
            }

            // These items are hard coded!
            public enum CommissionStatus
            {
                COMSTATE_NUL,
                COMMISSIONED,
                UNCOMMISSIONED
            }

            /// <summary>
            /// Channel name taken from the XML; it becomes the path segment before the device name
            /// and is recovered from the path again in CreateDevice.
            /// </summary>
            public string Channel;
            /// <summary>
            /// Expected to be 16 hex characters. It is converted to 8 bytes for UCPTprogramId, used
            /// as the manufacturer key in template lookups, and matched by DeviceFilter substrings.
            /// </summary>
            public string ProgramID;
            /// <summary>
            /// Expected to be 12 hex characters, converted to 6 bytes for UCPTuniqueId; it is
            /// optional when creating a device.
            /// </summary>
            public string NeuronID;

            public LnsDevice() { }

            /// <summary>
            /// Tree.CreateLnsDevice only calls this when all four strings are non-empty.
            /// </summary>
            public LnsDevice(String name, String programID, String neuronID, String channel)
            {
                Name = name;
                Channel = channel;
                ProgramID = programID;
                NeuronID = neuronID;
            }

            public override string ToString()
            {

                // The tree node text shows the program ID under the label "Type".
                return String.Format("Device: {0}, Type: {1}, Channel: {2}", Name, ProgramID, Channel);
            }

            public override string GetPath()
            {
                if (String.IsNullOrEmpty(Path))
                    return GeneratePath();
                else
                    return Path;
            }

            /// <summary>
            /// Joins the parent path, channel and name. For example, a parent path "Net" (through a
            /// System and a SubSystem), channel "Ch1" and name "Dev1" give "Net/Ch1/Dev1". On any
            /// exception, such as a device with no LnsObject parent, a fixed placeholder is stored
            /// in Path, so later GetPath calls return it without retrying.
            /// </summary>
            private string GeneratePath()
            {
                try
                {
                    LnsObject parent = Node.Parent.Tag as LnsObject;

                    String path = parent.GetPath() + "/" + Channel + "/" + Name;
                    Path = path;

                    return path;
                }
                catch (Exception e)
                {
                    Reports.LogDiagnosticMessageToFile("m0943 - Failed to generate path for type: " + GetType().ToString() + ". Error Message: " + e.Message);

                    String invalid = "Invalid Device Path";
                    Path = invalid;
                    return invalid;
                }
            }

            /// <summary>
            /// Commissions the device when it has to be created; an existing device is left
            /// untouched.
            /// </summary>
            public override bool CreateOnTarget(String targetIP)
            {
                if (!CreateParentOnTarget(targetIP))
                    return false;

                if (FoundOnTarget(targetIP))
                    return true;

                return CreateDevice(true, targetIP);
            }

            /// <summary>
            /// Creates the device item, ensuring its channel exists first. It optionally attaches a
            /// template URL, marks the device local when isInternal is set, and asks for
            /// commissioning. Any failure is logged and returns false.
            /// </summary>
            public bool CreateDevice(bool commission, String targetIP, string xifTemplate = null, bool isInternal = false)
            {
                try
                {
                    // Removes the last segment to get the channel path, for example "Net/Ch1/Dev1"
                    // becomes "Net/Ch1", and then takes segment 1, "Ch1", as the channel name. A
                    // path without a '/', or with only one segment left, throws here and ends in
                    // the catch below.
                    String parentPath = Path.Remove(Path.LastIndexOf('/'));
                    LnsChannel channel = new LnsChannel(parentPath.Split('/')[1]);
                    channel.Path = parentPath;

                    // Short-circuit order: the channel is created only when it is not found, and
                    // device creation stops if that creation fails.
                    if (!channel.FoundOnTarget(targetIP) && !channel.CreateChannel(targetIP))
                        return false;

                    LON_Device_Cfg xmlDevice = new LON_Device_Cfg();

                    xmlDevice.UCPTname = Path;
                    // A program ID that is not 16 hex characters converts to null, and the item is
                    // then sent without program ID bytes.
                    xmlDevice.UCPTprogramId = GetBytesFromProgramIdString(ProgramID);

                    if (!string.IsNullOrEmpty(NeuronID)) xmlDevice.UCPTuniqueId = GetBytesFromNeuronIdString(NeuronID);

                    if (!string.IsNullOrEmpty(xifTemplate)) xmlDevice.UCPTurlTemplate = xifTemplate;

                    // Setting 1 marks the device as local on the target; the field is left at its
                    // default otherwise.
                    if (isInternal) xmlDevice.UCPTlocal = 1;

                    // With commissioning, the item carries commissioned and running statuses plus
                    // a two-slot command array.
                    if (commission)
                    {
                        xmlDevice.UCPTcommissionStatus = new E_LonString();
                        xmlDevice.UCPTcommissionStatus.Value = CommissionStatus.COMMISSIONED.ToString();

                        xmlDevice.UCPTapplicationStatus = new E_LonString();
                        xmlDevice.UCPTapplicationStatus.Value = ApplicationStatus.APP_RUNNING.ToString();

                        xmlDevice.Command = new LON_Device_CfgCommand[2];

                        xmlDevice.Command[0] = new LON_Device_CfgCommand();
                        xmlDevice.Command[1] = new LON_Device_CfgCommand();

                        xmlDevice.Command[0].UCPTcommand = LON_Device_eCommand.Reset;
                        xmlDevice.Command[1].UCPTcommand = LON_Device_eCommand.Reset;

                        // These assignments decide the commands sent: slot 0 changes the
                        // application status and slot 1 changes the commission status.
                        xmlDevice.Command[0].UCPTcommand = LON_Device_eCommand.ChangeApplicationStatus;
                        xmlDevice.Command[1].UCPTcommand = LON_Device_eCommand.ChangeCommissionStatus;
                    }

                    return SOAP.CreateItemOnTarget(xmlDevice, targetIP);
                }
                catch (Exception e)
                {
                    Reports.LogDiagnosticMessageToFile(String.Format("m0944 - Failed to create device ({0}) on target ({1}). Error Message: ({2})", Path, targetIP, e.Message));
                    return false;
                }
            }

            /// <summary>
            /// Parses two hex characters per byte. For example, "0102030405060708" gives bytes 0x01
            /// through 0x08. A wrong length is reported through MessageLog and returns null; a
            /// non-hex pair throws, which is logged and also returns null.
            /// </summary>
            private byte[] GetBytesFromProgramIdString(String programID)
            {
                try
                {
                    if (programID.Length == 16)
                    {
                        // Put the bytes into UCPTprogramID
                        byte[] byteArray = new byte[8];

                        for (Int32 i = 0; i < 8; i++)
                        {
                            // Base-16 parsing of a two-character pair ranges from 0 to 255, so the
                            // cast to byte never truncates.
                            Int32 byteSlot = Convert.ToInt16(programID.Substring(i * 2, 2), 16);
                            byteArray[i] = (byte)byteSlot;
                        }

                        return byteArray;
                    }
                    else
                    {
                        Reports.MessageLog("m0945 - Program ID string is not 16 characters", true);
                        return null;
                    }
                }
                catch (Exception e)
                {
                    Reports.LogDiagnosticMessageToFile("m0946 - Failed to convert program ID string to bytes. Error Message: " + e.Message);
                    return null;
                }

            }

            /// <summary>
            /// Same conversion as the program ID, but for 12 characters giving 6 bytes. For
            /// example, "0A0B0C0D0E0F" gives 0x0A through 0x0F. Any other length or any non-hex
            /// pair returns null after a log entry.
            /// </summary>
            private byte[] GetBytesFromNeuronIdString(String neuronID)
            {
                try
                {
                    if (neuronID.Length == 12)
                    {
                        // Put the bytes into UCPTuniqueId
                        byte[] byteArray = new byte[6];

                        for (Int32 i = 0; i < 6; i++)
                        {
                            Int32 byteSlot = Convert.ToInt16(neuronID.Substring(i * 2, 2), 16);
                            byteArray[i] = (byte)byteSlot;
                        }

                        return byteArray;
                    }
                    else
                    {
                        Reports.LogDiagnosticMessageToFile("m0947 - Neuron ID string is not 16 characters");
                        return null;
                    }
                }
                catch (Exception e)
                {
                    Reports.LogDiagnosticMessageToFile("m0948 - Failed to convert neuron ID string to bytes. Error Message: " + e.Message);
                    return null;
                }
            }
        }
        /// <summary>
        /// A functional block inside a device; its path is the device path plus its own name.
        /// </summary>
        public class LnsFunctionalBlock : LnsObject
        {
            /// <summary>
            /// CreateLnsFunctionalBlock casts the XML type number to this enum, and each member's
            /// Description text becomes the block's UCPTfptKey. The string sent to the target
            /// therefore comes from the attribute, not from the member name or its number.
            /// </summary>
            public enum SFPT
            {
                [Description("#0000000000000000[0].SFPTnodeObject")]
                SFPTnodeObject = 0,

                [Description("#0000000000000000[0].SFPTopenLoopSensor")]
                SFPTopenLoopSensor = 2,

                [Description("#0000000000000000[0].SFPTclosedLoopSensor")]
                SFPTclosedLoopSensor = 3,

                [Description("#0000000000000000[0].SFPTopenLoopActuator")]
                SFPTopenLoopActuator = 4,

                [Description("#0000000000000000[0].SFPTclosedLoopActuator")]
                SFPTclosedLoopActuator = 5,

                [Description("#0000000000000000[0].SFPTcontroller")]
                SFPTcontroller = 6,

                [Description("#0000000000000000[0].SFPTanalogInput")]
                SFPTanalogInput = 7,

                [Description("#0000000000000000[0].SFPTanalogOutput")]
                SFPTanalogOutput = 8,

                [Description("#0000000000000000[0].SFPThvacTempSensor")]
                SFPThvacTempSensor = 1040,

                [Description("#0000000000000000[0].SFPTco2Sensor")]
                SFPTco2Sensor = 10,

                [Description("#0000000000000000[0].SFPThvacRelativeHumiditySensor")]
                SFPThvacRelativeHumiditySensor = 11,

                [Description("#0000000000000000[0].SFPTdischargeAirController")]
                SFPTdischargeAirController = 12,

                [Description("#0000000000000000[0].SFPTvariableSpeedMotorDrive")]
                SFPTvariableSpeedMotorDrive = 13,

                [Description("#0000000000000000[0].SFPTspaceComfortController")]
                SFPTspaceComfortController = 14,

                [Description("#0000000000000000[0].SFPTlightSensor")]
                SFPTlightSensor = 15,

                [Description("#0000000000000000[0].SFPTlampActuator")]
                SFPTlampActuator = 16,

                [Description("#0000000000000000[0].SFPTswitch")]
                SFPTswitch = 17,

                [Description("#0000000000000000[0].SFPTconstantLightController")]
                SFPTconstantLightController = 18,

                [Description("#0000000000000000[0].SFPToccupancyController")]
                SFPToccupancyController = 19,

                [Description("#0000000000000000[0].SFPTsceneController")]
                SFPTsceneController = 20,

                [Description("#0000000000000000[0].SFPTrealTimeKeeper")]
                SFPTrealTimeKeeper = 21,

                [Description("#0000000000000000[0].SFPTboilerController")]
                SFPTboilerController = 22,

                [Description("#0000000000000000[0].SFPTsccFanCoil")]
                SFPTsccFanCoil = 23,

                [Description("#0000000000000000[0].SFPTsccVAV")]
                SFPTsccVAV = 24,

                [Description("#0000000000000000[0].SFPTsccHeatPump")]
                SFPTsccHeatPump = 25,

                [Description("#0000000000000000[0].SFPTsccRooftop")]
                SFPTsccRooftop = 8504,

                [Description("#0000000000000000[0].SFPTsccUnitVentilator")]
                SFPTsccUnitVentilator = 27,

                [Description("#0000000000000000[0].SFPTsccChilledCeiling")]
                SFPTsccChilledCeiling = 28,

                [Description("#0000000000000000[0].SFPTsccRadiator")]
                SFPTsccRadiator = 29,

                [Description("#0000000000000000[0].SFPTsccAHU")]
                SFPTsccAHU = 30,

                [Description("#0000000000000000[0].SFPTsccSelfContained")]
                SFPTsccSelfContained = 31,

                [Description("#0000000000000000[0].SFPToccupancySensor")]
                SFPToccupancySensor = 32,

                [Description("#0000000000000000[0].SFPTscenePanel")]
                SFPTscenePanel = 33,

                [Description("#0000000000000000[0].SFPTpartitionWallController")]
                SFPTpartitionWallController = 34,

                [Description("#0000000000000000[0].SFPTrealTimeBasedScheduler")]
                SFPTrealTimeBasedScheduler = 35,

                [Description("#0000000000000000[0].SFPTfanCoilUnit")]
                SFPTfanCoilUnit = 36,

                [Description("#0000000000000000[0].SFPTdamperActuator")]
                SFPTdamperActuator = 37,

                [Description("#0000000000000000[0].SFPTsmokeFireInitiatorIntelli")]
                SFPTsmokeFireInitiatorIntelli = 38,

                [Description("#0000000000000000[0].SFPTelevatorPositionIndicator")]
                SFPTelevatorPositionIndicator = 39,

                [Description("#0000000000000000[0].SFPTentryExit")]
                SFPTentryExit = 40,

                [Description("#0000000000000000[0].SFPTelevatorHallLantern")]
                SFPTelevatorHallLantern = 41,

                [Description("#0000000000000000[0].SFPTelevatorArrivalGong")]
                SFPTelevatorArrivalGong = 42,

                [Description("#0000000000000000[0].SFPTelevatorDirectionLantern")]
                SFPTelevatorDirectionLantern = 43,

                [Description("#0000000000000000[0].SFPTelevatorFireSystemsPort")]
                SFPTelevatorFireSystemsPort = 44,

                [Description("#0000000000000000[0].SFPTelevatorVoiceAnnouncer")]
                SFPTelevatorVoiceAnnouncer = 45,

                [Description("#0000000000000000[0].SFPTchiller")]
                SFPTchiller = 46,

                [Description("#0000000000000000[0].SFPTpumpController")]
                SFPTpumpController = 47,

                [Description("#0000000000000000[0].SFPTcalendar")]
                SFPTcalendar = 48,

                [Description("#0000000000000000[0].SFPTscheduler")]
                SFPTscheduler = 49,

                [Description("#0000000000000000[0].SFPTvariableAirVolume")]
                SFPTvariableAirVolume = 8010,

                [Description("#0000000000000000[0].SFPTheatPump")]
                SFPTheatPump = 51,

                [Description("#0000000000000000[0].SFPTidentifierSensor")]
                SFPTidentifierSensor = 52,

                [Description("#0000000000000000[0].SFPTmodemController")]
                SFPTmodemController = 53,

                [Description("#0000000000000000[0].SFPTtelephoneDirectory")]
                SFPTtelephoneDirectory = 54,

                [Description("#0000000000000000[0].SFPTautomaticTransferSwitch")]
                SFPTautomaticTransferSwitch = 55,

                [Description("#0000000000000000[0].SFPTgeneratorSet")]
                SFPTgeneratorSet = 56,

                [Description("#0000000000000000[0].SFPTuniversalFireInitiator")]
                SFPTuniversalFireInitiator = 57,

                [Description("#0000000000000000[0].SFPTuniversalFireIndicator")]
                SFPTuniversalFireIndicator = 58,

                [Description("#0000000000000000[0].SFPTfireSmokeDamperActuator")]
                SFPTfireSmokeDamperActuator = 59,

                [Description("#0000000000000000[0].SFPTsmokeFireInitiatorConvent")]
                SFPTsmokeFireInitiatorConvent = 60,

                [Description("#0000000000000000[0].SFPTthermalFireInitiator")]
                SFPTthermalFireInitiator = 61,

                [Description("#0000000000000000[0].SFPTpullStationFireInitiator")]
                SFPTpullStationFireInitiator = 62,

                [Description("#0000000000000000[0].SFPTaudibleFireIndicator")]
                SFPTaudibleFireIndicator = 63,

                [Description("#0000000000000000[0].SFPTvisibleFireIndicator")]
                SFPTvisibleFireIndicator = 64,

                [Description("#0000000000000000[0].SFPTrefrigDisplayCaseControllerDefrost")]
                SFPTrefrigDisplayCaseControllerDefrost = 65,

                [Description("#0000000000000000[0].SFPTrefrigDisplayCaseControllerEvaporator")]
                SFPTrefrigDisplayCaseControllerEvaporator = 66,

                [Description("#0000000000000000[0].SFPTrefrigDisplayCaseControllerThermostat")]
                SFPTrefrigDisplayCaseControllerThermostat = 67,

                [Description("#0000000000000000[0].SFPTpressureSensor")]
                SFPTpressureSensor = 68,

                [Description("#0000000000000000[0].SFPTfrostSensor")]
                SFPTfrostSensor = 69,

                [Description("#0000000000000000[0].SFPTrainSensor")]
                SFPTrainSensor = 70,

                [Description("#0000000000000000[0].SFPTutilityDataLoggerRegister")]
                SFPTutilityDataLoggerRegister = 71,

                [Description("#0000000000000000[0].SFPTlightingPanelController")]
                SFPTlightingPanelController = 72,

                [Description("#0000000000000000[0].SFPTroofTopUnit")]
                SFPTroofTopUnit = 73,

                [Description("#0000000000000000[0].SFPTthermostat")]
                SFPTthermostat = 74,

                [Description("#0000000000000000[0].SFPTchilledCeilingController")]
                SFPTchilledCeilingController = 75,

                [Description("#0000000000000000[0].SFPTunitVentilatorController")]
                SFPTunitVentilatorController = 76,

                [Description("#0000000000000000[0].SFPTsccCommandModule")]
                SFPTsccCommandModule = 77,

                [Description("#0000000000000000[0].SFPTairVelocitySensor")]
                SFPTairVelocitySensor = 78,

                [Description("#0000000000000000[0].SFPThvacValvePositioner")]
                SFPThvacValvePositioner = 79,

                [Description("#0000000000000000[0].SFPTutilityMeter")]
                SFPTutilityMeter = 80,

                [Description("#0000000000000000[0].SFPTsunblindActuator")]
                SFPTsunblindActuator = 82,

                [Description("#0000000000000000[0].SFPTsunblindController")]
                SFPTsunblindController = 83,

                [Description("#0000000000000000[0].SFPTrailcarAudioController")]
                SFPTrailcarAudioController = 84,

                [Description("#0000000000000000[0].SFPTrailcarAudioSensor")]
                SFPTrailcarAudioSensor = 85,

                [Description("#0000000000000000[0].SFPTclothesWasherDomestic")]
                SFPTclothesWasherDomestic = 86,

                [Description("#0000000000000000[0].SFPTisiLampActuator")]
                SFPTisiLampActuator = 87,

                [Description("#0000000000000000[0].SFPTisiKeypad")]
                SFPTisiKeypad = 88,

                [Description("#0000000000000000[0].SFPTisiMonitorPoint")]
                SFPTisiMonitorPoint = 89,

                [Description("#0000000000000000[0].SFPTchannelMonitor")]
                SFPTchannelMonitor = 90,

                [Description("#0000000000000000[0].SFPTchannelContinuityMonitor")]
                SFPTchannelContinuityMonitor = 91,

                [Description("#0000000000000000[0].SFPTdeviceMonitor")]
                SFPTdeviceMonitor = 92,

                [Description("#0000000000000000[0].SFPTisiSunblindActuator")]
                SFPTisiSunblindActuator = 93,

                [Description("#0000000000000000[0].SFPTisiOccupancySensor")]
                SFPTisiOccupancySensor = 94,

                [Description("#0000000000000000[0].SFPTdataLogger")]
                SFPTdataLogger = 95,

                [Description("#0000000000000000[0].SFPToutdoorLuminairController")]
                SFPToutdoorLuminairController = 96,

                [Description("#0000000000000000[0].SFPTstaticProgrammable")]
                SFPTstaticProgrammable = 97,

                [Description("#0000000000000000[0].SFPTglobalSolarRadiation")]
                SFPTglobalSolarRadiation = 98,

                [Description("#0000000000000000[0].SFPTschedulerSimple")]
                SFPTschedulerSimple = 99
            }

            /// <summary>
            /// Block index sent as UCPTfbIndex; it is parsed from the second XML child.
            /// </summary>
            public int Index;
            /// <summary>
            /// Functional profile key sent as-is; it is taken from the SFPT member's Description.
            /// </summary>
            public string UCPTfptKey;

            public LnsFunctionalBlock(String name, int index, string ucptFptKey)
            {
                Name = name;
                Index = index;
                UCPTfptKey = ucptFptKey;
            }

            public override string ToString()
            {

                return "Functional Block: " + Name;
            }

            public override string GetPath()
            {
                if (String.IsNullOrEmpty(Path))
                    return GeneratePath();
                else
                    return Path;
            }

            /// <summary>
            /// Appends the name to the parent's path. For example, device path "Net/Ch1/Dev1" and
            /// block "Fb" give "Net/Ch1/Dev1/Fb". A failure stores and returns a fixed placeholder,
            /// which is then cached like any other path.
            /// </summary>
            private string GeneratePath()
            {

                try
                {
                    String path = (Node.Parent.Tag as LnsObject).GetPath() + "/" + Name;
                    Path = path;
                    return path;
                }
                catch (Exception e)
                {
                    Reports.LogDiagnosticMessageToFile("m0949 - Failed to generate path for type: " + GetType().ToString() + ". Error Message: " + e.Message);

                    String invalid = "Invalid FuncBlock Path";
                    Path = invalid;
                    return invalid;
                }
            }

            /// <summary>
            /// Parent first, so the device and its channel exist before the block is sent.
            /// </summary>
            public override bool CreateOnTarget(String targetIP)
            {
                if (!CreateParentOnTarget(targetIP))
                    return false;

                if (FoundOnTarget(targetIP))
                    return true;

                return CreateFunctionalBlock(targetIP);
            }

            /// <summary>
            /// Sends index, profile key and path as one LON_Fb_Cfg item; it returns the SOAP
            /// result, or false after logging.
            /// </summary>
            public bool CreateFunctionalBlock(String targetIP)
            {
                try
                {
                    LON_Fb_Cfg xmlFunctionalBlock = new LON_Fb_Cfg();

                    xmlFunctionalBlock.UCPTfbIndex = new E_UniqueKey();
                    xmlFunctionalBlock.UCPTfbIndex.Value = Index;

                    xmlFunctionalBlock.UCPTfptKey = UCPTfptKey;
                    xmlFunctionalBlock.UCPTname = Path;

                    return SOAP.CreateItemOnTarget(xmlFunctionalBlock, targetIP);
                }
                catch (Exception e)
                {
                    Reports.LogDiagnosticMessageToFile(String.Format("m0951 - Failed to create functional block ({0}) on target ({1}). Error Message: ({2})", Path, targetIP, e.Message));
                    return false;
                }

            }
        }

        /// <summary>
        /// A network variable inside a functional block; it carries the LON type, index, static or
        /// dynamic kind, and poll rate.
        /// </summary>
        public class LnsVariable : LnsObject
        {
            public enum DataDirection
            {
                DIR_NULL,
                DIR_IN,
                DIR_OUT
            }

            /// <summary>
            /// The LON type. Its description text forms part of UCPTformatDescription and becomes
            /// the mapping's iLonType.
            /// </summary>
            public iLonTypes.LonType Type;
            public Int32 Index;
            public Boolean IsDynamic;
            /// <summary>
            /// Poll rate sent to the target; zero or negative values fall back to 30.
            /// </summary>
            public Int32 PollInterval;

            public LnsVariable(String name, iLonTypes.LonType type, int index, bool isDynamic, int pollInterval)
            {
                Name = name;
                Type = type;
                Index = index;
                IsDynamic = isDynamic;
                PollInterval = pollInterval;
            }

            public override string ToString()
            {
                return String.Format("Variable: {0}, Type: {1}", Name, Type.ToString());
            }

            public override string GetPath()
            {
                if (String.IsNullOrEmpty(Path))
                    return GeneratePath();
                else
                    return Path;
            }

            /// <summary>
            /// Appends the variable name to the block path. For example, "Net/Ch1/Dev1/Fb" and
            /// "nviTemp" give "Net/Ch1/Dev1/Fb/nviTemp". Failure caches a fixed placeholder.
            /// </summary>
            private string GeneratePath()
            {
                try
                {
                    String path = (Node.Parent.Tag as LnsObject).GetPath() + "/" + Name;
                    Path = path;
                    return path;
                }
                catch (Exception e)
                {
                    Reports.LogDiagnosticMessageToFile("m0952 - Failed to generate path for type: " + GetType().ToString() + ". Error Message: " + e.Message);

                    String invalid = "Invalid Variable Path";
                    Path = invalid;
                    return invalid;
                }
            }

            /// <summary>
            /// Parent first, which creates the block, then the device and channel, before the
            /// variable.
            /// </summary>
            public override bool CreateOnTarget(String targetIP)
            {
                if (!CreateParentOnTarget(targetIP))
                    return false;

                if (FoundOnTarget(targetIP))
                    return true;

                return CreateVariable(targetIP);
            }

            /// <summary>
            /// Builds the variable config from the cached Path and fields; it returns the SOAP
            /// result, or false after logging.
            /// </summary>
            public bool CreateVariable(String targetIP, string UCPTformatDescriptionPrefix = null)
            {

                try
                {
                    DataDirection direction;

                    // The direction comes from a substring search over the whole Path, not just
                    // the name, and "nvi" is tested first. For example, ".../Fb/nvoTemp" gives
                    // DIR_OUT, but if any earlier segment contains "nvi" the result is DIR_IN; a
                    // path with neither gives DIR_NULL.
                    if (Path.Contains("nvi"))
                    {
                        direction = DataDirection.DIR_IN;
                    }
                    else if (Path.Contains("nvo"))
                    {
                        direction = DataDirection.DIR_OUT;
                    }
                    else
                    {
                        direction = DataDirection.DIR_NULL;
                    }

                    LON_Dp_Cfg xmlVariable = new LON_Dp_Cfg();

                    xmlVariable.UCPTname = Path;

                    xmlVariable.UCPTnvIndex = new E_UniqueKey();
                    xmlVariable.UCPTnvIndex.Value = Index;

                    //default to 30s if no polltime is specified
                    if (PollInterval > 0)
                        xmlVariable.UCPTpollRate = PollInterval;
                    else
                        xmlVariable.UCPTpollRate = 30;
                    // XmlSerializer writes an optional value type only when its matching Specified
                    // flag is true, so without this the poll rate would not be sent.
                    xmlVariable.UCPTpollRateSpecified = true;

                    // The static or dynamic kind is sent as one of two fixed strings chosen by
                    // IsDynamic.
                    xmlVariable.UCPTdynamic = new E_LonString();
                    if (IsDynamic)
                    {
                        xmlVariable.UCPTdynamic.Value = "DDT_DYNAMIC";
                    }
                    else
                    {
                        xmlVariable.UCPTdynamic.Value = "DDT_STATIC";
                    }

                    // With no prefix given, a fixed default prefix is used. Otherwise the caller's
                    // prefix and the type's description are joined with a dot.
                    if (UCPTformatDescriptionPrefix == null)
                        xmlVariable.UCPTformatDescription = "#0000000000000000[0]." + BACnetEnums.EnumToDescription(Type);
                    else
                        xmlVariable.UCPTformatDescription = UCPTformatDescriptionPrefix + "." + BACnetEnums.EnumToDescription(Type);


                    xmlVariable.UCPTdirection = new E_LonString();
                    xmlVariable.UCPTdirection.Value = direction.ToString();

                    return SOAP.CreateItemOnTarget(xmlVariable, targetIP);
                }
                catch (Exception e)
                {
                    Reports.LogDiagnosticMessageToFile(String.Format("m0953 - Failed to create variable ({0}) on target ({1}). Error Message: ({2})", Path, targetIP, e.Message));
                    return false;
                }
            }
        }

        /// <summary>
        /// Builds the TreeView from XML and walks it for path generation, target creation, BACnet
        /// mapping and template-based selection.
        /// </summary>
        public static class Tree
        {
            /// <summary>
            /// The progress counters and worker are shared by every walk. Initialize resets them
            /// and ReportProgress reads them, so a walk must call Initialize before its first
            /// ReportProgress.
            /// </summary>
            static int totalPoints;
            static int completedPoints;
            static BackgroundWorker treeWorker;

            private static void Initialize(int pointsToCreate, BackgroundWorker worker)
            {
                totalPoints = pointsToCreate;
                completedPoints = 0;
                treeWorker = worker;
            }

            /// <summary>
            /// Counts checked nodes at every depth by summing over each root node's subtree.
            /// </summary>
            public static int CountSelectedNodes(TreeView tree)
            {

                int total = 0;

                foreach (TreeNode node in tree.Nodes)
                {
                    total += CountSelectedNodes(node);
                }

                return total;
            }

            /// <summary>
            /// Adds one for this node if it is checked, plus the counts of all its descendants.
            /// </summary>
            private static int CountSelectedNodes(TreeNode node)
            {

                int total = 0;

                if (node.Checked) total++;

                foreach (TreeNode childNode in node.Nodes)
                {
                    total += CountSelectedNodes(childNode);
                }

                return total;
            }

            // Fills the tree UI with the information read from the XML file
            public static Boolean XmlToTreeView(string filePath, ref TreeView treeView)
            {
                // Clears and rebuilds the tree from the file. On any exception the tree is emptied
                // again and false is returned, so a failed load never leaves a half-built tree.
                try
                {
                    // Load the XML file
                    XmlDocument xDocument = new XmlDocument();
                    xDocument.Load(filePath);

                    // Clear the current settings
                    treeView.Nodes.Clear();

                    // The root node is tagged with a string rather than an LnsObject. That is why
                    // GetParent returns null for top-level objects and why GeneratePaths and the
                    // creation walk skip the root.
                    TreeNode tnNode = new TreeNode(xDocument.DocumentElement.Name);
                    tnNode.Tag = xDocument.DocumentElement.Name;

                    treeView.Nodes.Add(tnNode);

                    LnsPluginCompanion.Tree.AddNode(xDocument.DocumentElement, tnNode);

                    treeView.CheckBoxes = true;

                    // GeneratePaths must follow AddNode, because every GetPath override reads
                    // Node.Parent, which only exists once the nodes have been added.
                    GeneratePaths(ref treeView);

                    // Expands every level above the devices, leaving the device nodes collapsed.
                    ExpandToDeviceLevel(ref treeView);

                    return true;
                }
                catch (XmlException xmlExc)
                {
                    treeView.Nodes.Clear();

                    Reports.LogDiagnosticMessageToFile("m0955 - XmlException in XmlToTreeView: Error Message: " + xmlExc.Message);
                    return false;
                }
                catch (Exception e)
                {
                    treeView.Nodes.Clear();
                    Reports.LogDiagnosticMessageToFile("m0956 - Generic exception in XmlToTreeView: Error Message: " + e.Message);

                    return false;
                }
            }

            static void ExpandToDeviceLevel(ref TreeView tree)
            {
                foreach (TreeNode node in tree.Nodes)
                {
                    ExpandToDeviceLevel(node);
                }
            }

            /// <summary>
            /// Stops at a device node without expanding it, so its blocks and variables stay folded
            /// until the user opens them.
            /// </summary>
            static void ExpandToDeviceLevel(TreeNode node)
            {
                if (node.Tag is LnsDevice)
                {
                    return;
                }

                node.Expand();
                foreach (TreeNode child in node.Nodes)
                {
                    ExpandToDeviceLevel(child);
                }
            }

            //
            //enumerates through the object to find all nodes in the specified file and all sub-nodes within those nodes
            static void AddNode(XmlNode inXmlNode, TreeNode inTreeNode)
            {
                // Recursive descent over XML child elements. Each recognised element name becomes
                // an LnsObject node, and its own children are processed the same way. Unrecognised
                // elements, including the field elements that hold names and IDs, produce no node
                // and are not descended into.
                if (inXmlNode.HasChildNodes)
                {
                    //these need to be in the scope of the Addnode method because the Addnode method
                    //re-calls itself
                    XmlNodeList xNodeList = inXmlNode.ChildNodes;
                    TreeNode tNode;
                    XmlNode xNode;
                    // Declared outside the loop, so it keeps the previous iteration's object;
                    // xmlToggle is what prevents a stale object from being added again for an
                    // element that matched no case.
                    LnsObject obj = null;

                    for (int i = 0; i <= xNodeList.Count - 1; i++)
                    {
                        //nodes that are allowed to have sub nodes
                        Boolean xmlToggle = false;
                        xNode = inXmlNode.ChildNodes[i];
                        string nodeName = xNode.Name;

                        switch (nodeName)
                        {
                            case "Network":
                                // The name is the text inside the element's first child element;
                                // an element without it throws, and the exception ends the whole
                                // load in XmlToTreeView's catch.
                                obj = new LnsNetwork(xNode.FirstChild.FirstChild.Value);
                                xmlToggle = true;
                                break;

                            case "System":
                                obj = new LnsSystem(xNode.FirstChild.FirstChild.Value);
                                xmlToggle = true;
                                break;

                            case "Subsystem":
                                obj = new LnsSubSystem(xNode.FirstChild.FirstChild.Value);
                                xmlToggle = true;
                                break;

                            case "Device":
                                obj = CreateLnsDevice(xNode);
                                xmlToggle = true;
                                break;

                            case "FunctionalBlock":
                                obj = CreateLnsFunctionalBlock(xNode);
                                xmlToggle = true;
                                break;

                            case "Variable":

                                //a variable can only be put in a functional block
                                if (inTreeNode.Tag.GetType() == typeof(LnsFunctionalBlock))
                                {
                                    obj = CreateLnsVariable(xNode);
                                    xmlToggle = true;
                                }

                                break;
                        }

                        // A null object, produced when a Create* helper rejected its fields, drops
                        // the element and everything under it.
                        if (xmlToggle && obj != null)
                        {
                            TreeNode tnNode = new TreeNode(obj.ToString());
                            tnNode.Tag = obj;
                            // Linking both ways lets the object find its parent and lets the walks
                            // find the object through the Tag.
                            obj.Node = tnNode;

                            int newIndex = inTreeNode.Nodes.Add(tnNode);

                            tNode = inTreeNode.Nodes[newIndex];

                            // Recursing into the new node lets blocks appear under devices and
                            // variables under blocks.
                            LnsPluginCompanion.Tree.AddNode(xNode, tNode);
                        }
                    }
                }
                else
                {
                    // Reached when the element passed in has no child nodes, for example an empty
                    // document element; a message box is shown and the tree keeps whatever was
                    // already added.
                    MessageBox.Show(new System.Windows.Forms.Form() { TopMost = true }, "The configuration file is either corrupt or invalid. Please check your file and try again", "File Load Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Reports.LogDiagnosticMessageToFile("m0957 - LnsSiteConfig Xml file has no children!");
                }
            }

            /// <summary>
            /// Reads the device fields by position: name, program ID, neuron ID and channel. Any
            /// empty field returns null. A missing field element or missing text throws, which is
            /// logged and also returns null, so the device and its subtree are left out of the
            /// tree.
            /// </summary>
            private static LnsObject CreateLnsDevice(XmlNode xNode)
            {
                LnsObject device = null;

                try
                {
                    bool proceed = true;

                    String name = xNode.ChildNodes[0].FirstChild.Value;
                    String programID = xNode.ChildNodes[1].FirstChild.Value;
                    String neuronID = xNode.ChildNodes[2].FirstChild.Value;
                    String channel = xNode.ChildNodes[3].FirstChild.Value;

                    if (String.IsNullOrEmpty(name) || String.IsNullOrEmpty(programID) || String.IsNullOrEmpty(neuronID) || String.IsNullOrEmpty(channel))
                        proceed = false;

                    if (proceed)
                    {
                        device = new LnsDevice(name, programID, neuronID, channel);
                    }
                    else
                    {
                        device = null;
                    }

                    return device;
                }
                catch (Exception e)
                {
                    Reports.LogDiagnosticMessageToFile("m0958 - Failed to create LnsDevice object. Error Message: " + e.Message);
                    return device;
                }
            }

            /// <summary>
            /// Reads by position: name, index and type number. The index must parse as an int and
            /// the type as a short, otherwise null is returned. The type number is cast to SFPT,
            /// and that member's Description becomes the profile key.
            /// </summary>
            private static LnsObject CreateLnsFunctionalBlock(XmlNode xNode)
            {
                LnsObject functionalBlock = null;

                try
                {
                    bool proceed = true;

                    String name = xNode.ChildNodes[0].FirstChild.Value;
                    String stringIndex = xNode.ChildNodes[1].FirstChild.Value;
                    String stringFbType = xNode.ChildNodes[2].FirstChild.Value;

                    int index = 0;
                    String ucptFptKey = String.Empty;

                    int tmpInt;
                    if (int.TryParse(stringIndex, out tmpInt))
                        index = tmpInt;
                    else
                        proceed = false;

                    short tmpFbType;
                    // Any value that fits in a short casts to SFPT, even one that matches no
                    // member.
                    if (short.TryParse(stringFbType, out tmpFbType))
                        ucptFptKey = BACnetEnums.EnumToDescription((LnsFunctionalBlock.SFPT)tmpFbType);
                    else
                    {
                        Reports.MessageTodoBecauseSomeoneInTheFieldGotHere("m0959 - Someone has a type index of " + tmpFbType.ToString(), null);
                        proceed = false;
                    }

                    if (proceed)
                    {
                        functionalBlock = new LnsFunctionalBlock(name, index, ucptFptKey);
                    }
                    else
                    {
                        return null;
                    }

                    return functionalBlock;
                }
                catch (Exception e)
                {
                    Reports.LogDiagnosticMessageToFile("m0960 - Failed to create LnsFunctionalBlock object. Error Message: " + e.Message);
                    return null;
                }
            }

            /// <summary>
            /// Reads by position: name, type number, dynamic flag, index and poll interval. Every
            /// field must parse, and bool.TryParse accepts "true" or "false" in any letter case,
            /// otherwise null is returned. An empty index is not in the emptiness test but still
            /// fails int.TryParse.
            /// </summary>
            private static LnsObject CreateLnsVariable(XmlNode xNode)
            {
                LnsObject lonVariable = null;

                try
                {
                    bool proceed = true;

                    String name = xNode.ChildNodes[0].FirstChild.Value;
                    String stringType = xNode.ChildNodes[1].FirstChild.Value;
                    String stringDynamic = xNode.ChildNodes[2].FirstChild.Value;
                    String stringIndex = xNode.ChildNodes[3].FirstChild.Value;
                    String stringPollInterval = xNode.ChildNodes[4].FirstChild.Value;

                    iLonTypes.LonType type = iLonTypes.LonType.SNVT_RAW;
                    Boolean isDynamic = false;
                    int index = 0;
                    int pollInterval = 0;

                    if (String.IsNullOrEmpty(name) || String.IsNullOrEmpty(stringType) || String.IsNullOrEmpty(stringDynamic) || String.IsNullOrEmpty(stringPollInterval))
                        proceed = false;

                    int tmpInt;
                    if (int.TryParse(stringType, out tmpInt))
                    {
                        // Any int casts to LonType, including one with no matching member.
                        type = (iLonTypes.LonType)tmpInt;
                    }
                    else
                        proceed = false;

                    bool tmpBool;
                    if (bool.TryParse(stringDynamic, out tmpBool))
                        isDynamic = tmpBool;
                    else
                        proceed = false;

                    if (int.TryParse(stringIndex, out tmpInt))
                        index = tmpInt;
                    else
                        proceed = false;


                    if (int.TryParse(stringPollInterval, out tmpInt))
                        pollInterval = tmpInt;
                    else
                        proceed = false;

                    if (proceed)
                    {

                        lonVariable = new LnsVariable(name, type, index, isDynamic, pollInterval);
                    }
                    else
                    {
                        lonVariable = null;
                    }

                    return lonVariable;


                }
                catch (Exception e)
                {
                    Reports.LogDiagnosticMessageToFile("m0961 - Failed to create LnsVariable object. Error Message: " + e.Message);
                    return null;
                }
            }

            /// <summary>
            /// Calls GetPath on every LnsObject in the tree so Path is cached before creation or
            /// mapping, and copies Path into the tooltip, which the walks later report as the
            /// progress message.
            /// </summary>
            public static void GeneratePaths(ref TreeView tree)
            {
                foreach (TreeNode node in tree.Nodes)
                {
                    GeneratePaths(node);
                }
            }

            private static void GeneratePaths(TreeNode node)
            {
                LnsObject obj = node.Tag as LnsObject;

                if (obj != null)
                {
                    // GetPath caches its result in Path for all types except System and SubSystem,
                    // whose Path stays empty, so their tooltips are empty too.
                    String path = obj.GetPath(); // this generates the path

                    //update the tooltip with the path of the node
                    node.ToolTipText = obj.Path;
                }

                if (node.Nodes.Count > 0)
                {
                    foreach (TreeNode childNode in node.Nodes)
                    {
                        GeneratePaths(childNode);
                    }
                }
            }

            // creates the tree items directly on the target IP if the checkbox is checked
            public static Boolean CreateItemsOnTarget(ref TreeView tree, String targetIP, BackgroundWorker worker, DoWorkEventArgs e)
            {
                // The total counts every node at every depth, checked or not, because each visited
                // node reports progress once.
                Initialize(tree.GetNodeCount(true), worker);

                try
                {
                    foreach (TreeNode node in tree.Nodes)
                    {
                        // Cancellation is tested before each root subtree and again at every node
                        // inside it; when set, e.Cancel is raised and false is returned.
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            return false;
                        }

                        // The walk stops at the first root subtree that fails, leaving later roots
                        // untouched.
                        if (!CreateItemOnTarget(node, targetIP, worker, e))
                            return false;

                        ReportProgress(node.ToolTipText);
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    Reports.LogDiagnosticMessageToFile("m1448 - Failure in CreateItemsOnTarget(). Error Message: " + ex.Message);
                    return false;
                }
            }

            /// <summary>
            /// Returns true only if this node and all its descendants succeed. Unchecked nodes are
            /// passed over but their children are still visited, so a checked variable under an
            /// unchecked device is still created, and its CreateOnTarget creates the block and
            /// device on the way.
            /// </summary>
            private static Boolean CreateItemOnTarget(TreeNode node, String targetIP, BackgroundWorker worker, DoWorkEventArgs e)
            {
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return false;
                }

                // A null node counts as a failure.
                if (node == null)
                    return false;

                bool isCreated = false;

                //only create this object on the target if it is checked in the UI
                if (node.Checked)
                {
                    LnsObject lonObj = node.Tag as LnsObject;

                    if (lonObj != null)
                    {
                        // if the object has no path specified and is not a "tree node" then it is not in the xml parsing paterns and not valid
                        if (String.IsNullOrEmpty(lonObj.Path) && !(lonObj is LnsSubSystem || lonObj is LnsSystem)) return false;

                        isCreated = lonObj.CreateOnTarget(targetIP);

                        Reports.MessageTodo("2013.11.30 - todo");

                        // A failed creation returns at once, so that node's children are not
                        // attempted.
                        if (!isCreated) return false;

                        ReportProgress(node.ToolTipText);
                    }
                }
                else
                {
                    ReportProgress(node.ToolTipText);
                    isCreated = true;
                }

                // determines if the item has children
                if (node.Nodes.Count > 0)
                {
                    // Starts true and is ANDed with each child's result; the combined value
                    // replaces isCreated, so the node's result depends on its children.
                    bool childrenCreated = true;
                    // for all children in this node
                    foreach (TreeNode childNode in node.Nodes)
                    {
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            return false;
                        }

                        // call this method again on the child node
                        childrenCreated = CreateItemOnTarget(childNode, targetIP, worker, e) && childrenCreated;
                    }
                    isCreated = childrenCreated;
                }

                return isCreated;
            }

            /// <summary>
            /// Converts the completed count to a whole percentage with integer division. For
            /// example, 10 of 40 nodes gives 1000 / 40 = 25. An empty tree never gets here because
            /// no node is visited. BackgroundWorker.ReportProgress requires the worker to have
            /// WorkerReportsProgress enabled.
            /// </summary>
            static void ReportProgress(String message = null)
            {
                completedPoints++;

                int percentComplete = (completedPoints * 100) / totalPoints;

                treeWorker.ReportProgress(percentComplete, message);
            }

            // gernate the bacnet output file for a tree
            public static bool GenerateBACnetConfiguration(TreeView tree, LnsPluginTemplate template, SSMappingDescriptorList ssmdl, BackgroundWorker worker)
            {

                // Progress counts every node, as in CreateItemsOnTarget.
                Initialize(tree.GetNodeCount(true), worker);

                // Stays false when the tree has no nodes, so an empty tree returns false without
                // generating instance numbers.
                bool isSuccessful = false;

                // Generate the mappings for all the tree items
                foreach (TreeNode node in tree.Nodes)
                {
                    isSuccessful = GenerateBACnetConfiguration(node, template, ssmdl);

                    // if we did not create the tree items
                    if (!isSuccessful)
                    {
                        // Clearing drops every mapping added so far, including those from earlier
                        // roots, so a failed run leaves an empty list rather than a partial one.
                        ssmdl.list.Clear();
                        return false;
                    }
                }

                // Instance numbers are assigned only after every mapping has been added
                // successfully.
                ssmdl.GenerateInstanceNumbers();

                return isSuccessful;
            }

            // generate the bacnet output file for this node and all child nodes
            private static bool GenerateBACnetConfiguration(TreeNode node, LnsPluginTemplate template, SSMappingDescriptorList ssmdl)
            {

                // Result for this node and its subtree. Any failing child returns at once, so
                // reaching the end means every node succeeded.
                bool b = false;

                // only create this item if checkbox is checked
                if (node.Checked && (node.Tag is LnsVariable))
                {
                    // A checked variable with no template match yields null, which aborts the
                    // whole walk.
                    SSMappingDescriptor line = GenerateLine(node, template);
                    if (line != null)
                    {
                        ssmdl.list.Add(line);
                        b = true;
                        ReportProgress(node.ToolTipText);
                    }
                    else
                        return false; // we failed to create a tree item
                }
                else
                {
                    // Unchecked nodes and non-variable nodes pass and only report progress; their
                    // children are still visited.
                    b = true;
                    ReportProgress(node.ToolTipText);
                }

                // determines if the item has children
                foreach (TreeNode childNode in node.Nodes)
                {
                    //call this method again on the child node
                    b = GenerateBACnetConfiguration(childNode, template, ssmdl);
                    if (!b) return false;
                }

                return b;
            }

            // generate one line in the output file
            private static SSMappingDescriptor GenerateLine(TreeNode node, LnsPluginTemplate template)
            {
                // Only called for checked variables, so the exception marks a caller that broke
                // that rule.
                if (node.Tag is LnsVariable)
                {
                    LnsVariable variable = node.Tag as LnsVariable;

                    return CreateMapping(node, template, variable);
                }
                else
                {
                    throw new Exception("Only LnsVariables should reach this code!");
                }
            }


            // Creates the SSMappingDescriptor object to add to the ssmdl list.  
            // This method uses the template to figure out the BacnetObjectType, BacnetUnits, and UniqueName
            private static SSMappingDescriptor CreateMapping(TreeNode node, LnsPluginTemplate template, LnsVariable variable)
            {
                // The lookup key is the device's program ID plus "block/variable". For example, a
                // device with ProgramID P, block "Fb" and variable "nviTemp" is looked up as
                // Find(P, "Fb/nviTemp").
                String mfgId = GetVariableDeviceManufacturerId(node);
                String funcBlockName = GetVariableFunctionalBlockName(node);
                String deviceName = GetVariableDeviceName(node);

                String funcBlockAndVariable = funcBlockName + "/" + variable.Name;
                LnsPluginTemplateLineItem foundItem = template.Find(mfgId, funcBlockAndVariable);

                if (foundItem != null)
                {
                    // The mapping takes its point path and type from the variable, and its object
                    // type, units and name from the template row.
                    SSMappingDescriptor mapping = new SSMappingDescriptor();

                    // this is the OPC Item
                    mapping.iLonName = variable.Path;

                    // this is the LON type
                    mapping.iLonType = BACnetEnums.EnumToDescription(variable.Type);

                    // BACnetDescription is populated by combining the device name with the UniqueName from the template
                    mapping.BACnetDescription = deviceName + ": " + foundItem.UniqueName;

                    // this is the BACnet name, which is the same as the description
                    mapping.ObjectName = foundItem.UniqueName;

                    // defaulting these seven parameters because the LNS Plugin doesn't make use of them
                    mapping.BACnetPollInt = 0;
                    mapping.BACnetPeerInst = 0;
                    mapping.BACnetClientOrServer = "Server";
                    mapping.ClientReadOrWrite = "Read";
                    mapping.BACnetObjectType = foundItem.BACnetObjectType;
                    mapping.BACnetUnits = foundItem.BACnetUnits;
                    mapping.Selected = true;
                    // BACnet command priorities run from 1 (highest) to 16 (lowest), so this value
                    // uses the lowest level.
                    mapping.Priority = 16;

                    return mapping;
                }
                else
                {
                    Reports.LogDiagnosticMessageToFile("m0963 - Failed to find item match from template");
                }

                return null;
            }

            /// <summary>
            /// Expects the usual variable under block under device nesting. If the grandparent is
            /// not a device, null is returned, and a null manufacturer ID never matches a template
            /// row in Find.
            /// </summary>
            private static String GetVariableDeviceManufacturerId(TreeNode variableNode)
            {
                // in the LNS configuration tree, the Device node is two levels up from the Variable node
                LnsDevice device = variableNode.Parent.Parent.Tag as LnsDevice;
                if (device != null)
                {
                    return device.ProgramID;
                }
                else return null;
            }

            /// <summary>
            /// Returns null when the parent is not a functional block, which makes the key "/name"
            /// and normally finds no template row.
            /// </summary>
            private static String GetVariableFunctionalBlockName(TreeNode variableNode)
            {
                // in the LNS configuration tree, the FunctionalBlock node is one level up from the Variable node
                LnsFunctionalBlock functionalBlock = variableNode.Parent.Tag as LnsFunctionalBlock;
                if (functionalBlock != null)
                {
                    return functionalBlock.Name;
                }
                else return null;
            }

            /// <summary>
            /// Used only for the mapping description prefix, for example "Dev1: UniqueName".
            /// </summary>
            private static String GetVariableDeviceName(TreeNode variableNode)
            {
                // in the LNS configuration tree, the Device node is two levels up from the Variable node
                LnsDevice device = variableNode.Parent.Parent.Tag as LnsDevice;
                if (device != null)
                {
                    return device.Name;
                }
                else return null;
            }


            // loops every item in the tree, compares it to the plugin template, and checks it if it is in the template
            internal static void CheckSelectedPoints(ref TreeView tree, LnsPluginTemplate template)
            {
                // Marks nodes selected but never unchecks anything, so earlier manual selections
                // are kept.
                foreach (TreeNode node in tree.Nodes)
                {
                    CheckSelectedPoints(node, template);
                }
            }

            internal static void CheckSelectedPoints(TreeNode node, LnsPluginTemplate template)
            {
                // Variables are not descended into; every other node passes the check down to its
                // children.
                LnsVariable variable = node.Tag as LnsVariable;

                // if the object is a variable, then only check it if it is in the template
                if (variable != null)
                {
                    String deviceManfId = GetVariableDeviceManufacturerId(node);
                    String funcBlockName = GetVariableFunctionalBlockName(node);
                    String deviceName = GetVariableDeviceName(node);

                    String funcBlockAndVariable = funcBlockName + "/" + variable.Name;

                    // A matching, enabled template row checks the variable, and
                    // SelectParentTreeNodes then checks its block, device and every higher object
                    // node, so the creation and mapping walks reach it.
                    if (template.Find(deviceManfId, funcBlockAndVariable) != null)
                    {
                        node.Checked = true;
                        variable.SelectParentTreeNodes();
                    }
                }
                else // loop through children nodes
                {
                    foreach (TreeNode childNode in node.Nodes)
                    {
                        CheckSelectedPoints(childNode, template);
                    }
                }
            }
        }

        /// <summary>
        /// The in-memory CSV template; each row maps a manufacturer ID and "block/variable" pair to
        /// a BACnet object type, units and name.
        /// </summary>
        [Serializable]
        public class LnsPluginTemplate : List<LnsPluginTemplateLineItem>
        {
            // input the template fill path
            // returns 0 if successful, 1 if a line item didn't deserialize,
            // 2 if LINQtoCSVException 3 if general exception
            public Int32 Deserialize(String filePath)
            {
                // A manufacturer ID of the wrong length sets code 1 but reading continues. An
                // exception sets 2 or 3 and overwrites any earlier 1. Rows added before a failure
                // stay in the list, and Deserialize adds to the list without clearing it first.
                Int32 exitCode = 0;

                try
                {
                    CsvFileDescription fileDescription = new CsvFileDescription
                    {
                        SeparatorChar = ',', // comma delimited file
                        FirstLineHasColumnNames = false // excluding the header
                    };

                    // Only properties marked with CsvColumnAttribute are mapped, in FieldIndex
                    // order, matching the six columns of LnsPluginTemplateLineItem.
                    fileDescription.EnforceCsvColumnAttribute = true;

                    CsvContext csvContext = new CsvContext();
                    IEnumerable<LnsPluginTemplateLineItem> records = csvContext.Read<LnsPluginTemplateLineItem>(filePath, fileDescription);

                    foreach (LnsPluginTemplateLineItem item in records)
                    {
                        if (item != null)
                        {
                            // Object type and units are normalised through ConfigSpellChecker
                            // before they are stored, so later mappings use the corrected
                            // spellings.
                            item.BACnetObjectType = ConfigSpellChecker.AutoCorrect(item.BACnetObjectType, ConfigSpellChecker.ParameterType.BACnetObjectType);
                            item.BACnetUnits = ConfigSpellChecker.AutoCorrect(item.BACnetUnits, ConfigSpellChecker.ParameterType.BACnetEngineeringUnits);

                            // Only 16-character IDs are kept, matching the length of a device
                            // ProgramID, since Find compares the two for equality.
                            if (item.ManufacturerId.Length == 16)
                            {
                                this.Add(item);
                            }
                            else
                            {
                                Reports.MessageLog(String.Format("Manufacturer Id: {0} in file {1} is invalid!",item.ManufacturerId, filePath),true);
                                Reports.LogDiagnosticMessageToFile(String.Format("m0964 - ManufacturerId: {0} in file {1} is invalid!", item.ManufacturerId, filePath));
                                exitCode = 1;
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    if (exc is LINQtoCSVException)
                    {
                        exitCode = 2;
                    }
                    else
                    {
                        exitCode = 3;
                    }

                    Reports.LogDiagnosticMessageToFile("m0965 - Deserializing the LnsPluginTemplate failed with error code " + exitCode.ToString() + ". Error Message:" + exc.Message);
                }

                return exitCode;
            }

            /// <summary>
            /// Returns the first enabled row whose manufacturer ID and block/variable text match
            /// exactly, with case, or null. Enabled is compared without regard to case, so
            /// "enabled" and "ENABLED" both count.
            /// </summary>
            public LnsPluginTemplateLineItem Find(String ManfacturerId, String FunctionalBlockAndVariable)
            {
                foreach (LnsPluginTemplateLineItem item in this)
                {
                    if (item.Enabled.ToUpperInvariant().Equals("ENABLED") && item.ManufacturerId.Equals(ManfacturerId) && item.FunctionalBlockAndVariable.Equals(FunctionalBlockAndVariable))
                        return item;
                }

                return null;
            }
        }

        /// <summary>
        /// One CSV row. The FieldIndex order 1 to 6 is the column order in the file, and no column
        /// may be null.
        /// </summary>
        [Serializable]
        public class LnsPluginTemplateLineItem
        {

            [CsvColumnAttribute(FieldIndex = 1, Name = "ManufacturerId", CanBeNull = false)]
            public String ManufacturerId { get; set; }

            [CsvColumnAttribute(FieldIndex = 2, Name = "FunctionalBlockAndVariable", CanBeNull = false)]
            public String FunctionalBlockAndVariable { get; set; }

            [CsvColumnAttribute(FieldIndex = 3, Name = "BACnetObjectType", CanBeNull = false)]
            public String BACnetObjectType { get; set; }

            [CsvColumnAttribute(FieldIndex = 4, Name = "BACnetUnits", CanBeNull = false)]
            public String BACnetUnits { get; set; }

            [CsvColumnAttribute(FieldIndex = 5, Name = "UniqueName", CanBeNull = false)]
            public String UniqueName { get; set; }

            [CsvColumnAttribute(FieldIndex = 6, Name = "Enabled", CanBeNull = false)]
            public String Enabled { get; set; }
        }

        /// <summary>
        /// Program ID substring filters, persisted as LnsDeviceFilter.xml in the settings directory
        /// and applied to the device level of the tree.
        /// </summary>
        [Serializable]
        public class DeviceFilter
        {
            public List<String> Included = new List<string>();
            public List<String> Excluded = new List<string>();

            /// <summary>
            /// XmlSerializer needs a public parameterless constructor to recreate the object in
            /// Deserialize.
            /// </summary>
            public DeviceFilter()
            {

            }

            public void ClearAll()
            {
                this.Included.Clear();
                this.Excluded.Clear();
            }

            public int TotalEntries()
            {
                return this.Included.Count + this.Excluded.Count;
            }

            /// <summary>
            /// File.Create replaces any existing file; failures are reported through MessageLog and
            /// the stream is always closed.
            /// </summary>
            public void Serialize()
            {
                FileStream file = null;
                try
                {
                    file = File.Create(SmartServerGlobals.GetSettingsDirectory() + "\\LnsDeviceFilter.xml");
                    XmlSerializer xs = new XmlSerializer(this.GetType());
                    xs.Serialize(file, this);
                }
                catch (Exception e)
                {
                    Reports.MessageLog("m0966 - Failure to serialize DeviceFilter. Error Message: " + e.Message, true);
                }
                finally
                {
                    if (file != null) file.Close();
                }

            }

            /// <summary>
            /// Returns null on any failure, including a missing file, after reporting it, so
            /// callers must handle null.
            /// </summary>
            public static DeviceFilter Deserialize()
            {
                FileStream file = null;
                DeviceFilter items = null;

                try
                {
                    file = File.OpenRead(SmartServerGlobals.GetSettingsDirectory() + "\\LnsDeviceFilter.xml");
                    XmlSerializer deserializer = new XmlSerializer(typeof(DeviceFilter));
                    items = (DeviceFilter)deserializer.Deserialize(file);
                }
                catch (Exception e)
                {
                    Reports.MessageLog("m0967 - Failure to deserialize DeviceFilter. Error Message: " + e.Message, true);
                    return null;
                }
                finally
                {
                    if (file != null) file.Close();
                }

                return items;
            }

            /// <summary>
            /// Does nothing when both lists are empty. Only the sibling devices under the first
            /// device's parent are filtered, where that parent is found by following first children
            /// from the first root. If any Included entry exists, Excluded is ignored.
            /// </summary>
            public void ApplyToTreeView(ref TreeView tree)
            {
                if (TotalEntries() > 0)
                {
                    try
                    {
                        if (tree != null && tree.Nodes.Count > 0)
                        {
                            TreeNode tNode = tree.Nodes[0];

                            tNode = GetDeviceParent(tNode);

                            // Each Included string runs its own removal pass, so a device survives
                            // only if its ProgramID contains every included string. For example,
                            // with {"AB","CD"}, "ABCD..." is kept while "AB00..." goes on the
                            // second pass.
                            if (Included.Count > 0)
                            {
                                foreach (String inc in Included)
                                {
                                    // Nodes are collected first and removed afterwards, because
                                    // removing from tNode.Nodes while enumerating it would disturb
                                    // the enumeration.
                                    List<TreeNode> removeNodes = new List<TreeNode>();

                                    foreach (TreeNode treeItem in tNode.Nodes)
                                    {
                                        // The cast assumes every sibling is a device; a non-device
                                        // sibling throws, the catch reports it, and the removals
                                        // already made stay in effect.
                                        if (!((LnsDevice)treeItem.Tag).ProgramID.Contains(inc))
                                        {
                                            removeNodes.Add(treeItem);
                                        }
                                    }

                                    foreach (TreeNode removeNode in removeNodes)
                                    {
                                        removeNode.Remove();
                                    }
                                }
                            }
                            else
                            {
                                // Any device whose ProgramID contains any excluded string is
                                // removed.
                                foreach (String exc in Excluded)
                                {
                                    List<TreeNode> removeNodes = new List<TreeNode>();

                                    foreach (TreeNode treeItem in tNode.Nodes)
                                    {
                                        if (((LnsDevice)treeItem.Tag).ProgramID.Contains(exc))
                                        {
                                            removeNodes.Add(treeItem);
                                        }
                                    }

                                    foreach (TreeNode removeNode in removeNodes)
                                    {
                                        removeNode.Remove();
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Reports.MessageLog("m0968 - Failure to apply filter to tree. Error Message: " + e.Message, true);
                    }
                }
            }

            /// <summary>
            /// Follows FirstNode downward until it reaches a node tagged LnsDevice, then returns
            /// that node's parent, such as a SubSystem. A branch that ends before a device throws,
            /// and ApplyToTreeView's catch handles it.
            /// </summary>
            static TreeNode GetDeviceParent(TreeNode tNode)
            {
                while (tNode.Tag.GetType() != typeof(LnsDevice))
                {
                    tNode = tNode.FirstNode;
                }

                tNode = tNode.Parent;

                return tNode;
            }
        }

        enum LonXsiType
        {
            LON_Network_Cfg,
            LON_Channel_Cfg,
            LON_Device_Cfg,
            LON_Device_Router_Cfg,
            LON_Device_RNI_Cfg,    // LON net relay - not supported
            LON_Fb_Cfg,
            LON_Dp_Cfg,
            LON_Cp_Dp_Cfg,
            LON_Cp_File_Cfg        // LON net file xfer - not supported
        }

        #endregion

        #region SOAP
        public static class SOAP
        {
            /// <summary>
            /// Wraps the single item in a one-element collection for LNStools.SetConfig and returns
            /// its result; exceptions are logged and return false.
            /// </summary>
            public static Boolean CreateItemOnTarget(Item_Cfg item, String targetIP)
            {
                try
                {
                    Item_CfgColl tmpItems = new Item_CfgColl();
                    tmpItems.Item = new Item_Cfg[1];
                    tmpItems.Item[0] = item;

                    return LNStools.SetConfig(targetIP, tmpItems);
                }
                catch (Exception e)
                {
                    Reports.LogDiagnosticMessageToFile(String.Format("m0969 - Failed to create object ({0}) on target ({1}). Error Message: {2}", item.ToString(), targetIP, e.Message));
                    return false;
                }
            }
        }
        #endregion

        #region XML
        /// <summary>
        /// Reads a serialized Item_CfgColl file and returns its first item cast to the requested
        /// config type.
        /// </summary>
        internal static class XML
        {
            // takes xml as string and converts it into a network configuration object
            internal static LON_Network_Cfg LoadNetwork(String filePath)
            {
                // A failed load leaves collection null, so ExtractCfgItemFromCollection throws and
                // this catch reports it and returns null; an item of another type throws on the
                // cast and ends the same way.
                try
                {
                    Item_CfgColl collection = LoadConfigCollection(filePath);

                    Item_Cfg item = ExtractCfgItemFromCollection(collection);

                    if (collection != null)
                    {
                        LON_Network_Cfg network = (LON_Network_Cfg)item;
                        if (network != null) return network;
                    }

                    return null;
                }
                catch (Exception e)
                {
                    Reports.MessageLog("m0970 - Failed to load network. Error Message: " + e.Message, true);
                    return null;
                }
            }
            internal static LON_Channel_Cfg LoadChannel(String filePath)
            {
                try
                {
                    Item_CfgColl collection = LoadConfigCollection(filePath);

                    Item_Cfg item = ExtractCfgItemFromCollection(collection);

                    if (collection != null)
                    {
                        LON_Channel_Cfg channel = (LON_Channel_Cfg)item;
                        if (channel != null) return channel;
                    }

                    return null;
                }
                catch (Exception e)
                {
                    Reports.MessageLog("m0971 - Failed to load channel. Error Message: " + e.Message, true);
                    return null;
                }
            }
            internal static LON_Device_Cfg LoadDevice(String filePath)
            {
                try
                {
                    Item_CfgColl collection = LoadConfigCollection(filePath);

                    Item_Cfg item = ExtractCfgItemFromCollection(collection);

                    if (collection != null)
                    {
                        LON_Device_Cfg device = (LON_Device_Cfg)item;
                        if (device != null) return device;
                    }

                    return null;
                }
                catch (Exception e)
                {
                    Reports.MessageLog("m0972 - Failed to load device. Error Message: " + e.Message, true);
                    return null;
                }
            }

            internal static LON_Fb_Cfg LoadFunctionalBlock(String filePath)
            {
                try
                {
                    Item_CfgColl collection = LoadConfigCollection(filePath);

                    Item_Cfg item = ExtractCfgItemFromCollection(collection);

                    if (collection != null)
                    {
                        LON_Fb_Cfg functionalBlock = (LON_Fb_Cfg)item;
                        if (functionalBlock != null) return functionalBlock;
                    }

                    return null;
                }
                catch (Exception e)
                {
                    Reports.MessageLog("m0973 - Failed to load functional block. Error Message: " + e.Message, true);
                    return null;
                }
            }

            internal static LON_Dp_Cfg LoadVariable(String filePath)
            {
                try
                {
                    Item_CfgColl collection = LoadConfigCollection(filePath);

                    Item_Cfg item = ExtractCfgItemFromCollection(collection);

                    if (collection != null)
                    {
                        LON_Dp_Cfg variable = (LON_Dp_Cfg)item;
                        if (variable != null) return variable;
                    }

                    return null;
                }
                catch (Exception e)
                {
                    Reports.MessageLog("m0974 - Failed to load variable. Error Message: " + e.Message, true);
                    return null;
                }
            }

            /// <summary>
            /// Deserializes the whole file as an Item_CfgColl; any failure is logged and returns
            /// null, and the stream is always closed.
            /// </summary>
            internal static Item_CfgColl LoadConfigCollection(String filePath)
            {
                FileStream fs = null;
                try
                {
                    fs = File.OpenRead(filePath);

                    XmlSerializer xs = new XmlSerializer(typeof(Item_CfgColl));
                    return (Item_CfgColl)xs.Deserialize(fs);
                }
                catch (Exception ex)
                {
                    Reports.LogDiagnosticMessageToFile("m0975 - Failure in LoadConfigCollection: Error Message: " + ex.Message);
                    return null;
                }
                finally
                { 
                    if (fs != null) fs.Close(); 
                }
            }

            /// <summary>
            /// Only the first item is returned; a null Item array or a null first entry yields
            /// null.
            /// </summary>
            static Item_Cfg ExtractCfgItemFromCollection(Item_CfgColl collection)
            {
                if (collection.Item != null && collection.Item[0] != null)
                {
                    return collection.Item[0];
                }
                else return null;
            }

        }
        #endregion

        #region Test Items
        /// <summary>
        /// Helpers that read configs from the test bench address in the application settings and
        /// save them as XML files.
        /// </summary>
        public static class TestBench
        {
            #region Code
            /// <summary>
            /// Saves the config of one fixed device path; any exception is shown in a topmost
            /// message box.
            /// </summary>
            public static void TestCode()
            {
                try
                {
                    GetAndSaveDevice(@"EAB Test/LON/BACnetApp");
                }
                catch (Exception e)
                {
                    MessageBox.Show(new System.Windows.Forms.Form() { TopMost = true }, "Failure in test code. Error Message: " + e.Message, "Test Code Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            /// <summary>
            /// Returns true if the target already has a network with the same name. It creates the
            /// network when the query returns no item or a fault, and returns false otherwise or on
            /// any exception.
            /// </summary>
            private static Boolean EstablishNetwork(LON_Network_Cfg network, String targetIP)
            {

                try
                {
                    Item_CfgColl returnedValues = LNStools.GetNetworkConfig(targetIP, network.UCPTname);

                    if (returnedValues.Item == null || returnedValues.Item.Length == 0 || returnedValues.Item[0] == null || returnedValues.Item[0].fault != null)
                    {
                        return CreateObjectOnTarget(network, targetIP);
                    }
                    else if (returnedValues.Item != null && returnedValues.Item[0] != null)
                    {
                        LON_Network_Cfg tmpNetwork = (LON_Network_Cfg)returnedValues.Item[0];
                        if (tmpNetwork != null && tmpNetwork.UCPTname.Equals(network.UCPTname)) return true;
                    }

                    return false;
                }
                catch (Exception e)
                {
                    Reports.LogDiagnosticMessageToFile("m0976 - Establish failed on " + network.UCPTname + ". Error message: " + e.Message);
                    return false;
                }
            }

            private static void EstablishChannel(String name, String targetIP)
            {

                LNStools.GetNetworkConfig(targetIP, name);
            }

            private static void EstablishDevice(String name, String targetIP)
            {

                LNStools.GetNetworkConfig(targetIP, name);
            }

            private static void EstablishFunctionalBlock(String name, String targetIP)
            {

                LNStools.GetNetworkConfig(targetIP, name);
            }

            private static void EstablishVariable(String name, String targetIP)
            {

                LNStools.GetNetworkConfig(targetIP, name);
            }

            /// <summary>
            /// Same single-item wrapping as SOAP.CreateItemOnTarget, but takes an object and casts
            /// it to Item_Cfg, so a non-config object throws and is logged.
            /// </summary>
            private static Boolean CreateObjectOnTarget(object obj, String targetIP)
            {
                try
                {
                    Item_CfgColl tmpItems = new Item_CfgColl();
                    tmpItems.Item = new Item_Cfg[1];
                    tmpItems.Item[0] = (Item_Cfg)obj;

                    return LNStools.SetConfig(targetIP, tmpItems);
                }
                catch (Exception e)
                {
                    Reports.LogDiagnosticMessageToFile(String.Format("m0977 - Failed to create object ({0}) on target ({1}). Error Message: {2}", obj.ToString(), targetIP, e.Message));
                    return false;
                }
            }
            #endregion

            #region obsolete code~?
            /// <summary>
            /// Splits a full variable path into its five levels. For example, "N/C/D/F/V" saves
            /// network "N", channel "N/C", device "N/C/D", block "N/C/D/F" and variable
            /// "N/C/D/F/V". The path needs at least four '/' separators, or indexing the split
            /// throws.
            /// </summary>
            private static void GetAndSaveAll(String variableName)
            {
                String[] tmp = variableName.Split('/');

                GetAndSaveNetwork(tmp[0]);
                GetAndSaveChannel(tmp[0] + "/" + tmp[1]);
                GetAndSaveDevice(tmp[0] + "/" + tmp[1] + "/" + tmp[2]);
                GetAndSaveFunctionalBlock(tmp[0] + "/" + tmp[1] + "/" + tmp[2] + "/" + tmp[3]);
                GetAndSaveVariable(variableName);
            }

            private static void GetAndSaveNetwork(String objName)
            {
                Item_CfgColl returnedItems = GetNetwork(Properties.Settings.Default.testBenchIPAddress, objName);

                if (returnedItems == null) return;

                // The file name uses the last path segment, for example "N" becomes "Network
                // N.xml"; this file holds the single network item, while the channel, block and
                // variable files hold whole collections.
                String[] tmp = returnedItems.Item[0].UCPTname.Split('/');

                SaveObject((LON_Network_Cfg)returnedItems.Item[0], SmartServerGlobals.configFileDirectory + "\\LNS Plugin\\XML Files\\Network " + tmp[tmp.Length - 1] + ".xml");
            }

            private static void GetAndSaveChannel(String objName)
            {
                Item_CfgColl returnedItems = GetChannel(Properties.Settings.Default.testBenchIPAddress, objName);

                if (returnedItems == null) return;

                String[] tmp = returnedItems.Item[0].UCPTname.Split('/');

                SaveObject(returnedItems, SmartServerGlobals.configFileDirectory + "\\LNS Plugin\\XML Files\\Channel " + tmp[tmp.Length - 1] + ".xml");
            }

            private static void GetAndSaveDevice(String objName)
            {
                Item_Cfg returnedItem = GetDevice(Properties.Settings.Default.testBenchIPAddress, objName);

                if (returnedItem == null) return;

                // For example, "N/C/D" gives "Device D.xml", holding the single device item.
                String[] tmp = returnedItem.UCPTname.Split('/');

                SaveObject(returnedItem, SmartServerGlobals.configFileDirectory + "\\LNS Plugin\\XML Files\\Device " + tmp[tmp.Length - 1] + ".xml");
            }

            private static void GetAndSaveFunctionalBlock(String objName)
            {
                Item_CfgColl returnedItems = GetFunctionalBlock(Properties.Settings.Default.testBenchIPAddress, objName);

                if (returnedItems == null) return;

                String[] tmp = returnedItems.Item[0].UCPTname.Split('/');

                SaveObject(returnedItems, SmartServerGlobals.configFileDirectory + "\\LNS Plugin\\XML Files\\FunctionalBlock " + tmp[tmp.Length - 1] + ".xml");
            }

            private static void GetAndSaveVariable(String objName)
            {
                Item_CfgColl returnedItems = GetVariable(Properties.Settings.Default.testBenchIPAddress, objName);

                if (returnedItems == null) return;

                String[] tmp = returnedItems.Item[0].UCPTname.Split('/');

                SaveObject(returnedItems, SmartServerGlobals.configFileDirectory + "\\LNS Plugin\\XML Files\\Variable " + tmp[tmp.Length - 1] + ".xml");
            }

            private static Item_CfgColl GetNetwork(String sourceIP, String name)
            {
                return LNStools.GetNetworkConfig(sourceIP, name);
            }

            private static Item_CfgColl GetChannel(String sourceIP, String name)
            {
                return LNStools.GetChannelConfig(sourceIP, name);
            }

            /// <summary>
            /// Returns the first item only when it exists and is a LON_Device_Cfg; otherwise it
            /// returns null, so the caller saves nothing.
            /// </summary>
            private static Item_Cfg GetDevice(String sourceIP, String name)
            {
                Item_CfgColl returnedItem = LNStools.GetDeviceConfig(sourceIP, name);

                if (returnedItem != null && returnedItem.Item != null && returnedItem.Item[0] != null && returnedItem.Item[0] is LON_Device_Cfg) return returnedItem.Item[0];
                else return null;
            }

            private static Item_CfgColl GetFunctionalBlock(String sourceIP, String name)
            {
                return LNStools.GetFunctionalblockConfig(sourceIP, name);
            }

            private static Item_CfgColl GetVariable(String sourceIP, String name)
            {
                return LNStools.GetNetworkVariableConfig(sourceIP, name);
            }

            /// <summary>
            /// Serializes the object by its runtime type. File.Create overwrites an existing file,
            /// and a missing directory or serializer error is logged, with the stream always
            /// closed.
            /// </summary>
            private static void SaveObject(Object obj, String filePath)
            {
                FileStream fs = null;

                try
                {
                    fs = File.Create(filePath);
                    XmlSerializer xs = new XmlSerializer(obj.GetType());
                    xs.Serialize(fs, obj);
                }
                catch (Exception e)
                {
                    Reports.LogDiagnosticMessageToFile(String.Format("Failed to save object to ({0}). Error Message: {1}", filePath, e.Message));
                }
                finally
                {
                    if (fs != null) fs.Close();
                }
            }
            #endregion
        }
        #endregion
    }
}
