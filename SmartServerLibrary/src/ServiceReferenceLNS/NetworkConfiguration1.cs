namespace SmartServer_Library.ServiceReferenceLNS {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ComponentModel;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    [XmlInclude(typeof(MBS_Dp_Cfg))]
    [XmlInclude(typeof(MOD_Dp_Cfg))]
    [XmlInclude(typeof(Virtual_Dp_Cfg))]
    [XmlInclude(typeof(LON_Cp_File_Cfg))]
    [XmlInclude(typeof(LON_Dp_Cfg))]
    [XmlInclude(typeof(LON_Cp_Dp_Cfg))]
    [XmlInclude(typeof(Dp_Cfg))]
    public abstract class Dp_Cfg_Base : Item_Cfg {
        
        private string uCPTformatDescriptionField;
        
        private int uCPTlengthField;

        private bool uCPTlengthFieldSpecified;

        private E_LonString uCPTdirectionField;
        
        private short uCPTpersistField;

        private bool uCPTpersistFieldSpecified;

        private E_LonString uCPTdefOutputField;

        private E_Unit[] uCPTunitField;

        /// <remarks/>
        [XmlElement(Order=0)]
        public string UCPTformatDescription {
            get {
                return this.uCPTformatDescriptionField;
            }
            set {
                this.uCPTformatDescriptionField = value;
                this.RaisePropertyChanged("UCPTformatDescription");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=1)]
        public int UCPTlength {
            get {
                return this.uCPTlengthField;
            }
            set {
                this.uCPTlengthField = value;
                this.RaisePropertyChanged("UCPTlength");
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool UCPTlengthSpecified {
            get {
                return this.uCPTlengthFieldSpecified;
            }
            set {
                this.uCPTlengthFieldSpecified = value;
                this.RaisePropertyChanged("UCPTlengthSpecified");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=2)]
        public E_LonString UCPTdirection {
            get {
                return this.uCPTdirectionField;
            }
            set {
                this.uCPTdirectionField = value;
                this.RaisePropertyChanged("UCPTdirection");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=3)]
        public short UCPTpersist {
            get {
                return this.uCPTpersistField;
            }
            set {
                this.uCPTpersistField = value;
                this.RaisePropertyChanged("UCPTpersist");
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool UCPTpersistSpecified {
            get {
                return this.uCPTpersistFieldSpecified;
            }
            set {
                this.uCPTpersistFieldSpecified = value;
                this.RaisePropertyChanged("UCPTpersistSpecified");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=4)]
        public E_LonString UCPTdefOutput {
            get {
                return this.uCPTdefOutputField;
            }
            set {
                this.uCPTdefOutputField = value;
                this.RaisePropertyChanged("UCPTdefOutput");
            }
        }
        
        /// <remarks/>
        [XmlElement("UCPTunit", Order=5)]
        public E_Unit[] UCPTunit {
            get {
                return this.uCPTunitField;
            }
            set {
                this.uCPTunitField = value;
                this.RaisePropertyChanged("UCPTunit");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public class MBS_Dp_Cfg : Dp_Cfg_Base {
        
        private E_UniqueKey uCPThandleField;
        
        private double uCPTpollRateField;

        private bool uCPTpollRateFieldSpecified;

        /// <remarks/>
        [XmlElement(Order=0)]
        public E_UniqueKey UCPThandle {
            get {
                return this.uCPThandleField;
            }
            set {
                this.uCPThandleField = value;
                this.RaisePropertyChanged("UCPThandle");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=1)]
        public double UCPTpollRate {
            get {
                return this.uCPTpollRateField;
            }
            set {
                this.uCPTpollRateField = value;
                this.RaisePropertyChanged("UCPTpollRate");
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool UCPTpollRateSpecified {
            get {
                return this.uCPTpollRateFieldSpecified;
            }
            set {
                this.uCPTpollRateFieldSpecified = value;
                this.RaisePropertyChanged("UCPTpollRateSpecified");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public class MOD_Dp_Cfg : Dp_Cfg_Base {
        
        private E_UniqueKey uCPThandleField;
        
        private E_LonString uCPTbaseTypeField;
        
        private E_LonString uCPTmodbusTableField;
        
        private int uCPTstartAddressField;
        
        private int uCPTstartBitField;
        
        private int uCPTbitLengthField;

        private bool uCPTbitLengthFieldSpecified;

        private E_LonString uCPTdataOrderingField;
        
        private double uCPTpollRateField;

        private bool uCPTpollRateFieldSpecified;

        /// <remarks/>
        [XmlElement(Order=0)]
        public E_UniqueKey UCPThandle {
            get {
                return this.uCPThandleField;
            }
            set {
                this.uCPThandleField = value;
                this.RaisePropertyChanged("UCPThandle");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=1)]
        public E_LonString UCPTbaseType {
            get {
                return this.uCPTbaseTypeField;
            }
            set {
                this.uCPTbaseTypeField = value;
                this.RaisePropertyChanged("UCPTbaseType");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=2)]
        public E_LonString UCPTmodbusTable {
            get {
                return this.uCPTmodbusTableField;
            }
            set {
                this.uCPTmodbusTableField = value;
                this.RaisePropertyChanged("UCPTmodbusTable");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=3)]
        public int UCPTstartAddress {
            get {
                return this.uCPTstartAddressField;
            }
            set {
                this.uCPTstartAddressField = value;
                this.RaisePropertyChanged("UCPTstartAddress");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=4)]
        public int UCPTstartBit {
            get {
                return this.uCPTstartBitField;
            }
            set {
                this.uCPTstartBitField = value;
                this.RaisePropertyChanged("UCPTstartBit");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=5)]
        public int UCPTbitLength {
            get {
                return this.uCPTbitLengthField;
            }
            set {
                this.uCPTbitLengthField = value;
                this.RaisePropertyChanged("UCPTbitLength");
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool UCPTbitLengthSpecified {
            get {
                return this.uCPTbitLengthFieldSpecified;
            }
            set {
                this.uCPTbitLengthFieldSpecified = value;
                this.RaisePropertyChanged("UCPTbitLengthSpecified");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=6)]
        public E_LonString UCPTdataOrdering {
            get {
                return this.uCPTdataOrderingField;
            }
            set {
                this.uCPTdataOrderingField = value;
                this.RaisePropertyChanged("UCPTdataOrdering");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=7)]
        public double UCPTpollRate {
            get {
                return this.uCPTpollRateField;
            }
            set {
                this.uCPTpollRateField = value;
                this.RaisePropertyChanged("UCPTpollRate");
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool UCPTpollRateSpecified {
            get {
                return this.uCPTpollRateFieldSpecified;
            }
            set {
                this.uCPTpollRateFieldSpecified = value;
                this.RaisePropertyChanged("UCPTpollRateSpecified");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public class Virtual_Dp_Cfg : Dp_Cfg_Base {
        
        private E_UniqueKey uCPThandleField;
        
        private double uCPTpollRateField;

        private bool uCPTpollRateFieldSpecified;
        
        private string uCPTprogrammaticNameField;

        /// <remarks/>
        [XmlElement(Order=0)]
        public E_UniqueKey UCPThandle {
            get {
                return this.uCPThandleField;
            }
            set {
                this.uCPThandleField = value;
                this.RaisePropertyChanged("UCPThandle");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=1)]
        public double UCPTpollRate {
            get {
                return this.uCPTpollRateField;
            }
            set {
                this.uCPTpollRateField = value;
                this.RaisePropertyChanged("UCPTpollRate");
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool UCPTpollRateSpecified {
            get {
                return this.uCPTpollRateFieldSpecified;
            }
            set {
                this.uCPTpollRateFieldSpecified = value;
                this.RaisePropertyChanged("UCPTpollRateSpecified");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=2)]
        public string UCPTprogrammaticName {
            get {
                return this.uCPTprogrammaticNameField;
            }
            set {
                this.uCPTprogrammaticNameField = value;
                this.RaisePropertyChanged("UCPTprogrammaticName");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public class LON_Cp_File_Cfg : Dp_Cfg_Base {
        
        private E_UniqueKey uCPThandleField;
        
        private int uCPToffsetField;

        private bool uCPToffsetFieldSpecified;

        private int uCPTfileIndexField;

        private bool uCPTfileIndexFieldSpecified;

        private short uCPTreadOnlyFlagField;

        private bool uCPTreadOnlyFlagFieldSpecified;

        private short uCPTdeviceFlagField;

        private bool uCPTdeviceFlagFieldSpecified;

        private short uCPTmanufactureFlagField;

        private bool uCPTmanufactureFlagFieldSpecified;

        private short uCPTobjDisableFlagField;

        private bool uCPTobjDisableFlagFieldSpecified;

        private short uCPTofflineFlagField;

        private bool uCPTofflineFlagFieldSpecified;

        private short uCPTresetFlagField;

        private bool uCPTresetFlagFieldSpecified;

        private string uCPTrelationField;

        /// <remarks/>
        [XmlElement(Order=0)]
        public E_UniqueKey UCPThandle {
            get {
                return this.uCPThandleField;
            }
            set {
                this.uCPThandleField = value;
                this.RaisePropertyChanged("UCPThandle");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=1)]
        public int UCPToffset {
            get {
                return this.uCPToffsetField;
            }
            set {
                this.uCPToffsetField = value;
                this.RaisePropertyChanged("UCPToffset");
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool UCPToffsetSpecified {
            get {
                return this.uCPToffsetFieldSpecified;
            }
            set {
                this.uCPToffsetFieldSpecified = value;
                this.RaisePropertyChanged("UCPToffsetSpecified");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=2)]
        public int UCPTfileIndex {
            get {
                return this.uCPTfileIndexField;
            }
            set {
                this.uCPTfileIndexField = value;
                this.RaisePropertyChanged("UCPTfileIndex");
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool UCPTfileIndexSpecified {
            get {
                return this.uCPTfileIndexFieldSpecified;
            }
            set {
                this.uCPTfileIndexFieldSpecified = value;
                this.RaisePropertyChanged("UCPTfileIndexSpecified");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=3)]
        public short UCPTreadOnlyFlag {
            get {
                return this.uCPTreadOnlyFlagField;
            }
            set {
                this.uCPTreadOnlyFlagField = value;
                this.RaisePropertyChanged("UCPTreadOnlyFlag");
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool UCPTreadOnlyFlagSpecified {
            get {
                return this.uCPTreadOnlyFlagFieldSpecified;
            }
            set {
                this.uCPTreadOnlyFlagFieldSpecified = value;
                this.RaisePropertyChanged("UCPTreadOnlyFlagSpecified");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=4)]
        public short UCPTdeviceFlag {
            get {
                return this.uCPTdeviceFlagField;
            }
            set {
                this.uCPTdeviceFlagField = value;
                this.RaisePropertyChanged("UCPTdeviceFlag");
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool UCPTdeviceFlagSpecified {
            get {
                return this.uCPTdeviceFlagFieldSpecified;
            }
            set {
                this.uCPTdeviceFlagFieldSpecified = value;
                this.RaisePropertyChanged("UCPTdeviceFlagSpecified");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=5)]
        public short UCPTmanufactureFlag {
            get {
                return this.uCPTmanufactureFlagField;
            }
            set {
                this.uCPTmanufactureFlagField = value;
                this.RaisePropertyChanged("UCPTmanufactureFlag");
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool UCPTmanufactureFlagSpecified {
            get {
                return this.uCPTmanufactureFlagFieldSpecified;
            }
            set {
                this.uCPTmanufactureFlagFieldSpecified = value;
                this.RaisePropertyChanged("UCPTmanufactureFlagSpecified");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=6)]
        public short UCPTobjDisableFlag {
            get {
                return this.uCPTobjDisableFlagField;
            }
            set {
                this.uCPTobjDisableFlagField = value;
                this.RaisePropertyChanged("UCPTobjDisableFlag");
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool UCPTobjDisableFlagSpecified {
            get {
                return this.uCPTobjDisableFlagFieldSpecified;
            }
            set {
                this.uCPTobjDisableFlagFieldSpecified = value;
                this.RaisePropertyChanged("UCPTobjDisableFlagSpecified");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=7)]
        public short UCPTofflineFlag {
            get {
                return this.uCPTofflineFlagField;
            }
            set {
                this.uCPTofflineFlagField = value;
                this.RaisePropertyChanged("UCPTofflineFlag");
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool UCPTofflineFlagSpecified {
            get {
                return this.uCPTofflineFlagFieldSpecified;
            }
            set {
                this.uCPTofflineFlagFieldSpecified = value;
                this.RaisePropertyChanged("UCPTofflineFlagSpecified");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=8)]
        public short UCPTresetFlag {
            get {
                return this.uCPTresetFlagField;
            }
            set {
                this.uCPTresetFlagField = value;
                this.RaisePropertyChanged("UCPTresetFlag");
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool UCPTresetFlagSpecified {
            get {
                return this.uCPTresetFlagFieldSpecified;
            }
            set {
                this.uCPTresetFlagFieldSpecified = value;
                this.RaisePropertyChanged("UCPTresetFlagSpecified");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=9)]
        public string UCPTrelation {
            get {
                return this.uCPTrelationField;
            }
            set {
                this.uCPTrelationField = value;
                this.RaisePropertyChanged("UCPTrelation");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    [XmlInclude(typeof(LON_Cp_Dp_Cfg))]
    public class LON_Dp_Cfg : Dp_Cfg_Base {
        
        private E_UniqueKey uCPTnvIndexField;
        
        private byte[] uCPTnvSelectorField;
        
        private E_LonString uCPTdynamicField;
        
        private double uCPTpollRateField;

        private bool uCPTpollRateFieldSpecified;

        /// <remarks/>
        [XmlElement(Order=0)]
        public E_UniqueKey UCPTnvIndex {
            get {
                return this.uCPTnvIndexField;
            }
            set {
                this.uCPTnvIndexField = value;
                this.RaisePropertyChanged("UCPTnvIndex");
            }
        }
        
        /// <remarks/>
        [XmlElement(DataType="hexBinary", Order=1)]
        public byte[] UCPTnvSelector {
            get {
                return this.uCPTnvSelectorField;
            }
            set {
                this.uCPTnvSelectorField = value;
                this.RaisePropertyChanged("UCPTnvSelector");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=2)]
        public E_LonString UCPTdynamic {
            get {
                return this.uCPTdynamicField;
            }
            set {
                this.uCPTdynamicField = value;
                this.RaisePropertyChanged("UCPTdynamic");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=3)]
        public double UCPTpollRate {
            get {
                return this.uCPTpollRateField;
            }
            set {
                this.uCPTpollRateField = value;
                this.RaisePropertyChanged("UCPTpollRate");
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool UCPTpollRateSpecified {
            get {
                return this.uCPTpollRateFieldSpecified;
            }
            set {
                this.uCPTpollRateFieldSpecified = value;
                this.RaisePropertyChanged("UCPTpollRateSpecified");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/")]
    public class LON_Cp_Dp_Cfg : LON_Dp_Cfg {
        
        private E_UniqueKey uCPThandleField;
        
        private short uCPTreadOnlyFlagField;

        private bool uCPTreadOnlyFlagFieldSpecified;

        private short uCPTdeviceFlagField;

        private bool uCPTdeviceFlagFieldSpecified;

        private short uCPTmanufactureFlagField;

        private bool uCPTmanufactureFlagFieldSpecified;

        private short uCPTobjDisableFlagField;

        private bool uCPTobjDisableFlagFieldSpecified;

        private short uCPTofflineFlagField;

        private bool uCPTofflineFlagFieldSpecified;

        private short uCPTresetFlagField;

        private bool uCPTresetFlagFieldSpecified;

        private string uCPTrelationField;

        /// <remarks/>
        [XmlElement(Order=0)]
        public E_UniqueKey UCPThandle {
            get {
                return this.uCPThandleField;
            }
            set {
                this.uCPThandleField = value;
                this.RaisePropertyChanged("UCPThandle");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=1)]
        public short UCPTreadOnlyFlag {
            get {
                return this.uCPTreadOnlyFlagField;
            }
            set {
                this.uCPTreadOnlyFlagField = value;
                this.RaisePropertyChanged("UCPTreadOnlyFlag");
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool UCPTreadOnlyFlagSpecified {
            get {
                return this.uCPTreadOnlyFlagFieldSpecified;
            }
            set {
                this.uCPTreadOnlyFlagFieldSpecified = value;
                this.RaisePropertyChanged("UCPTreadOnlyFlagSpecified");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=2)]
        public short UCPTdeviceFlag {
            get {
                return this.uCPTdeviceFlagField;
            }
            set {
                this.uCPTdeviceFlagField = value;
                this.RaisePropertyChanged("UCPTdeviceFlag");
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool UCPTdeviceFlagSpecified {
            get {
                return this.uCPTdeviceFlagFieldSpecified;
            }
            set {
                this.uCPTdeviceFlagFieldSpecified = value;
                this.RaisePropertyChanged("UCPTdeviceFlagSpecified");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=3)]
        public short UCPTmanufactureFlag {
            get {
                return this.uCPTmanufactureFlagField;
            }
            set {
                this.uCPTmanufactureFlagField = value;
                this.RaisePropertyChanged("UCPTmanufactureFlag");
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool UCPTmanufactureFlagSpecified {
            get {
                return this.uCPTmanufactureFlagFieldSpecified;
            }
            set {
                this.uCPTmanufactureFlagFieldSpecified = value;
                this.RaisePropertyChanged("UCPTmanufactureFlagSpecified");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=4)]
        public short UCPTobjDisableFlag {
            get {
                return this.uCPTobjDisableFlagField;
            }
            set {
                this.uCPTobjDisableFlagField = value;
                this.RaisePropertyChanged("UCPTobjDisableFlag");
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool UCPTobjDisableFlagSpecified {
            get {
                return this.uCPTobjDisableFlagFieldSpecified;
            }
            set {
                this.uCPTobjDisableFlagFieldSpecified = value;
                this.RaisePropertyChanged("UCPTobjDisableFlagSpecified");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=5)]
        public short UCPTofflineFlag {
            get {
                return this.uCPTofflineFlagField;
            }
            set {
                this.uCPTofflineFlagField = value;
                this.RaisePropertyChanged("UCPTofflineFlag");
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool UCPTofflineFlagSpecified {
            get {
                return this.uCPTofflineFlagFieldSpecified;
            }
            set {
                this.uCPTofflineFlagFieldSpecified = value;
                this.RaisePropertyChanged("UCPTofflineFlagSpecified");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=6)]
        public short UCPTresetFlag {
            get {
                return this.uCPTresetFlagField;
            }
            set {
                this.uCPTresetFlagField = value;
                this.RaisePropertyChanged("UCPTresetFlag");
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool UCPTresetFlagSpecified {
            get {
                return this.uCPTresetFlagFieldSpecified;
            }
            set {
                this.uCPTresetFlagFieldSpecified = value;
                this.RaisePropertyChanged("UCPTresetFlagSpecified");
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=7)]
        public string UCPTrelation {
            get {
                return this.uCPTrelationField;
            }
            set {
                this.uCPTrelationField = value;
                this.RaisePropertyChanged("UCPTrelation");
            }
        }
    }
}
