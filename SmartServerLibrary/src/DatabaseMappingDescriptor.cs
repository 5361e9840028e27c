/*
 * Holds one mapping row that links a SmartServer data point to a BACnet object, read from and
 * written to CSV through LINQtoCSV column attributes and shown in grids through DisplayName.
 * Columns are written in ascending FieldIndex order. Header text comes from the ColHeader
 * constants so the CSV and the grid use the same labels. The live service references itemPtr and
 * dataPoint are left out of XML and binary serialization, so a deserialized row has neither until
 * code sets them. ExtractLonTypeAndBACnetDescriptionFromDataPoint does nothing until dataPoint is
 * set, and it fills only values that are still empty.
 */
using System;
using System.ComponentModel;
using LINQtoCSV;
using BACnetLibrary;
using System.Xml.Serialization;

namespace SmartServer_Library {
    /// <summary>
    /// Header strings shared by the CsvColumn and DisplayName attributes below, so a label changed
    /// here changes in both places.
    /// </summary>
    class ColHeader {
        internal const string BACnetDescription = "BACnet Description";
        internal const string ObjectName = "Object Name";
        internal const string Units = "Units";
        internal const string Field = "Field";
        internal const string BACnetType = "BACnet Type";
        internal const string BACnetInstance = "BACnet Instance";
        internal const string AliasInstance = "Alias Instance";
        internal const string Priority = "Priority";
    }
    [Serializable]
    public class SSMappingDescriptor : IEquatable<SSMappingDescriptor> {
        /// <summary>
        /// Backing store for Priority; the getter shows it only for write mappings.
        /// </summary>
        int _Priority;
        /// <summary>
        /// Service objects have no meaning outside the running session, so both serializers skip
        /// them.
        /// </summary>
        [XmlIgnore]
        [NonSerialized]
        public ServiceReferenceLNS.Item itemPtr;
        [XmlIgnore]
        [NonSerialized]
        public ServiceReferenceLNS.Dp_Cfg_Base dataPoint;

        /// <summary>
        /// FieldIndex values only set column order; the gaps between them leave room for new
        /// columns.
        /// </summary>
        [CsvColumn(FieldIndex = 10, Name = "SmartServer Name", CanBeNull = false)]
        [DisplayName("SmartServer Name")]
        public string iLonName { get; set; }
        [CsvColumn(FieldIndex = 20, Name = "Type", CanBeNull = true)]
        [DisplayName("Type")]
        public string iLonType { get; set; }
        [CsvColumn(FieldIndex = 21, Name = ColHeader.Field, CanBeNull = true)]
        [DisplayName(ColHeader.Field)]
        public string iLonField { get; set; }
        [CsvColumn(FieldIndex = 30, Name = ColHeader.BACnetType, CanBeNull = false)]
        [DisplayName(ColHeader.BACnetType)]
        public string BACnetObjectType { get; set; }
        [CsvColumn(FieldIndex = 40, Name = ColHeader.BACnetInstance, CanBeNull = true)]
        [DisplayName(ColHeader.BACnetInstance)]
        public int BACnetInstance { get; set; }
        [CsvColumn(FieldIndex = 43, Name = ColHeader.AliasInstance, CanBeNull = true)]
        [DisplayName(ColHeader.AliasInstance)]
        public int AliasInstance { get; set; }
        [CsvColumn(FieldIndex = 45, Name = ColHeader.ObjectName, CanBeNull = true)]
        [DisplayName(ColHeader.ObjectName)]
        public string ObjectName { get; set; }
        [CsvColumn(FieldIndex = 50, Name = ColHeader.Units, CanBeNull = false)]
        [DisplayName(ColHeader.Units)]
        public string BACnetUnits { get; set; }
        [CsvColumn(FieldIndex = 60, Name = ColHeader.BACnetDescription, CanBeNull = true)]
        [DisplayName(ColHeader.BACnetDescription)]
        public string BACnetDescription { get; set; }

        /// <summary>
        /// Has no CsvColumn attribute, so this selection flag is shown in the grid but never goes
        /// to CSV.
        /// </summary>
        [DisplayName("Select")]
        public bool Selected { get; set; }

        [CsvColumn(FieldIndex = 80, Name = "ClientServer", CanBeNull = true)]
        [DisplayName("ClientServer")]
        public string BACnetClientOrServer { get; set; }
        [CsvColumn(FieldIndex = 90, Name = "Poll Interval", CanBeNull = true)]
        [DisplayName("Poll Interval")]
        public int BACnetPollInt { get; set; }
        [CsvColumn(FieldIndex = 100, Name = "Peer Instance", CanBeNull = true)]
        [DisplayName("Peer Device Instance")]
        public int BACnetPeerInst { get; set; }

        [CsvColumn(FieldIndex = 110, Name = "Client Read/Write", CanBeNull = true)]
        [DisplayName("Client Read/Write")]
        public string ClientReadOrWrite { get; set; }

        [CsvColumn(FieldIndex = 120, Name = ColHeader.Priority, CanBeNull = true)]
        [DisplayName(ColHeader.Priority)]
        public int Priority {
            get {
                // Match is case-sensitive and by substring, so "Read/Write" also counts; null or
                // "Read" gives -1.
                if (ClientReadOrWrite != null && ClientReadOrWrite.Contains("Write")) {
                    return _Priority;
                } else {
                    return -1;
                }
            }
            set { _Priority = value; }
        }

        public override string ToString() {
            return iLonName;
        }
        /// <summary>
        /// Builds a row for a SmartServer item with server and read defaults and no units;
        /// BACnetInstance starts at -1, not at a real instance number.
        /// </summary>
        public SSMappingDescriptor(ServiceReferenceLNS.Item itemPtr) {
            this.itemPtr = itemPtr;
            iLonName = itemPtr.UCPTname;
            BACnetUnits = BACnetLibrary.BACnetEnums.ENGINEERING_UNITS.NO_UNITS.ToString();
            BACnetClientOrServer = "Server";
            ClientReadOrWrite = "Read";
            BACnetInstance = -1;
        }
        public SSMappingDescriptor(SSMappingDescriptor ssmd) {
            this.itemPtr = ssmd.itemPtr;
            this.iLonName = ssmd.iLonName;
            this.iLonType = ssmd.iLonType;
            this.iLonField = ssmd.iLonField;
            this.BACnetObjectType = ssmd.BACnetObjectType;
            this.BACnetUnits = ssmd.BACnetUnits;
            this.BACnetInstance = ssmd.BACnetInstance;
            this.BACnetDescription = ssmd.BACnetDescription;
            this.ObjectName = ssmd.ObjectName;
            this.BACnetPollInt = ssmd.BACnetPollInt;
            this.BACnetPeerInst = ssmd.BACnetPeerInst;
            this.BACnetClientOrServer = ssmd.BACnetClientOrServer;
            this.ClientReadOrWrite = ssmd.ClientReadOrWrite;
            this.AliasInstance = ssmd.AliasInstance;
            this.Selected = ssmd.Selected;
            // Copies the backing field, not the property, so a Read-mode row keeps its hidden
            // priority.
            this._Priority = ssmd._Priority;
        }

        /// <summary>
        /// Parameterless form used when rows are built from CSV; file values then overwrite these
        /// defaults.
        /// </summary>
        public SSMappingDescriptor() {
            BACnetDescription = "No Description"; ;
            BACnetPollInt = 0;
            BACnetPeerInst = 0;
            // Goes through the setter, so _Priority is 16 while the getter still returns -1 for
            // the default "Read" mode.
            Priority = 16;
            BACnetClientOrServer = "Server";
            ClientReadOrWrite = "Read";
        }
        /// <summary>
        /// Matches on SmartServer name and BACnet object type only.
        /// </summary>
        public bool Equals(string name, string objectType) {
            if(this.BACnetObjectType != objectType) {
                return false;
            }
            if(!this.iLonName.Equals(name)) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Matches on object type and instance; the int instance is compared with the uint argument
        /// as a widened value.
        /// </summary>
        public bool Equals(string objectType, uint instance) {
            if(this.BACnetObjectType != objectType) {
                return false;
            }
            if(this.BACnetInstance != instance) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Compares every persisted field plus Selected and itemPtr, but not dataPoint. Priority is
        /// compared through its getter, so two Read rows with different stored priorities still
        /// count as equal.
        /// </summary>
        public bool Equals(SSMappingDescriptor ssmd) {
            if(this.itemPtr != ssmd.itemPtr ||
                this.iLonName != ssmd.iLonName ||
                this.iLonType != ssmd.iLonType ||
                this.iLonField != ssmd.iLonField ||
                this.BACnetObjectType != ssmd.BACnetObjectType ||
                this.BACnetUnits != ssmd.BACnetUnits ||
                this.BACnetInstance != ssmd.BACnetInstance ||
                this.AliasInstance != ssmd.AliasInstance ||
                this.BACnetDescription != ssmd.BACnetDescription ||
                this.ObjectName != ssmd.ObjectName ||
                this.BACnetPollInt != ssmd.BACnetPollInt ||
                this.BACnetPeerInst != ssmd.BACnetPeerInst ||
                this.Priority != ssmd.Priority ||
                this.BACnetClientOrServer != ssmd.BACnetClientOrServer ||
                this.Selected != ssmd.Selected ||
                this.ClientReadOrWrite != ssmd.ClientReadOrWrite) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// dataPoint must be set before calling; values loaded from CSV are kept because only empty
        /// fields are filled.
        /// </summary>
        public void ExtractLonTypeAndBACnetDescriptionFromDataPoint() {
            if(dataPoint == null) {
                return;
            }
            if(string.IsNullOrEmpty(iLonType)) {
                string temp = dataPoint.UCPTformatDescription;
                // Keeps the text after the first '.', so "A.B" gives "B"; with no '.', IndexOf
                // gives -1, pos is 0 and the whole string is kept.
                int pos = temp.IndexOf('.') + 1;
                if(pos > -1) {
                    iLonType = temp.Substring(pos);
                } else {
                    iLonType = temp;
                }
            }
            if(string.IsNullOrEmpty(BACnetDescription)) {
                string temp = iLonName;
                // Each pass drops everything up to and including the next '/'; when none is left,
                // Substring(0) leaves the text unchanged. For "a/b/c/d/e" temp becomes "c/d/e".
                for(int i = 0; i < 2; ++i) {
                    int pos = temp.IndexOf('/') + 1;
                    temp = temp.Substring(pos);
                }
                string tail = temp;
                // Two more passes give the tail: "c/d/e" becomes "e".
                for(int i = 0; i < 2; ++i) {
                    int pos = tail.IndexOf('/') + 1;
                    tail = tail.Substring(pos);
                }
                // Cuts temp back to its first segment, "c", so the description becomes "c : e" and
                // ObjectName becomes "e".
                int pos1 = temp.IndexOf('/');
                if(pos1 > -1) {
                    temp = temp.Substring(0, pos1);
                }
                if(!string.IsNullOrEmpty(temp) && !string.IsNullOrEmpty(tail)) {
                    BACnetDescription = temp + " : " + tail;
                    ObjectName = tail;
                }
            }
        }
    }
}
